using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AAC20Updater;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The updates, clicked through the main window, the update wizard and the Installer
    /// against the controller stand-in, which reports version 1.2.
    /// </summary>
    public class InstallerTests : IDisposable
    {
        private readonly ushort port = Ui.FreePort();
        private readonly string deviceFolder = Ui.TempFolder();
        private readonly Device.Device device;

        public InstallerTests()
        {
            device = new Device.Device(port, 12, deviceFolder);
            device.Start();
        }

        public void Dispose()
        {
            Ui.CloseDialogs();
            device.Stop();
        }

        [Fact]
        public void FirmwareIsUploadedAndTheControllerRestartsOnIt()
        {
            string firmware = Ui.TempFile(300);
            Installer installer = Ui.OpenInstaller(port, 1.2m, firmware);
            Ui.Click(installer, "btn_Next");
            // The version check waits 4 s for the restarted controller, off the window's thread.
            Assert.True(SpinWait.SpinUntil(() => device.Restarts == 1, 60000));
            Thread.Sleep(300);
            Stopwatch answer = Stopwatch.StartNew();
            Ui.On(() => { });
            Assert.True(answer.ElapsedMilliseconds < 2000, "the window froze during the version check");

            Assert.StartsWith("Firmware successfully uploaded to 1.2 version.", Ui.LastPage(installer));
            Assert.Equal(File.ReadAllBytes(firmware), File.ReadAllBytes(Path.Combine(deviceFolder, "firmware.bin")));
            Assert.Equal(1, device.Restarts);
        }

        [Fact]
        public void FirstPageRecommendsAppAndKitsOrABackupAndCloseClosesIt()
        {
            Installer installer = Ui.OpenInstaller(port, 1.2m, Ui.TempFile(300));
            Assert.Contains("upload default app and kits", Ui.Control<Label>(installer, "lbl_FirstPage").Text);
            Ui.Click(installer, "btn_Close");
            Ui.WaitFor(() => !Application.OpenForms.OfType<Installer>().Any());

            var wizard = Application.OpenForms.OfType<UpdateWizardForm>().Single();
            Ui.On(() => Ui.Control<CheckBox>(wizard, "chk_AppAndKits").Checked = true);
            Ui.Click(wizard, "btn_Next");
            installer = Ui.WaitForForm<Installer>();
            Assert.Contains("make a backup", Ui.Control<Label>(installer, "lbl_FirstPage").Text);
        }

        [Fact]
        public void AppAndKitsAreUploadedAndTheControllerReboots()
        {
            string appSab = Ui.TempFile(300), kitsScode = Ui.TempFile(200);
            Installer installer = Ui.OpenInstaller(port, 1.2m, null, appSab, kitsScode);
            Ui.Click(installer, "btn_Next");

            Assert.Equal("Firmware version is 1.2.\nDefault app.sab and kits.scode were successfully \nuploaded to the device.",
                         Ui.LastPage(installer));
            Assert.Equal(File.ReadAllBytes(appSab), File.ReadAllBytes(Path.Combine(deviceFolder, "app.sab")));
            Assert.Equal(File.ReadAllBytes(kitsScode), File.ReadAllBytes(Path.Combine(deviceFolder, "kits.scode")));
            Assert.Equal(1, device.Restarts);
        }

        [Fact]
        public void AnotherVersionThanTheWizardsFails()
        {
            Installer installer = Ui.OpenInstaller(port, 1.3m, Ui.TempFile(300));
            Ui.Click(installer, "btn_Next");

            Assert.Equal("Uploading failed.", Ui.LastPage(installer));
        }

        [Fact]
        public void AMissingAppSabStopsTheRunBeforeTheReload()
        {
            Installer installer = Ui.OpenInstaller(port, 1.2m, Ui.TempFile(300), "missing.sab", Ui.TempFile(200));
            Ui.Click(installer, "btn_Next");
            Form error = Ui.WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Error"));
            error.Invoke(new Action(error.Close));

            Assert.Equal("Uploading failed.", Ui.LastPage(installer));
            Assert.Equal(0, device.Restarts);
        }

        [Fact]
        public void NoControllerFails()
        {
            Installer installer = Ui.OpenInstaller(Ui.FreePort(), 1.2m, Ui.TempFile(300));
            Ui.Click(installer, "btn_Next");

            Assert.Equal("Uploading failed.", Ui.LastPage(installer));
        }

        [Fact]
        public void AControllerThatRefusesEveryBlockFailsAfterFiveTries()
        {
            ushort refusingPort;
            var offsets = Ui.StartRefusingDevice(out refusingPort);
            Installer installer = Ui.OpenInstaller(refusingPort, 1.2m, Ui.TempFile(300));
            Ui.Click(installer, "btn_Next");

            Assert.Equal("Uploading failed.", Ui.LastPage(installer));
            Assert.Equal(new uint[] { 0, 0, 0, 0, 0 }, offsets);
        }

        [Fact]
        public void CancelStopsTheUploadBeforeTheFileIsClosed()
        {
            Installer installer = Ui.OpenInstaller(port, 1.2m, Ui.TempFile(2000000));
            Ui.Click(installer, "btn_Next");
            Ui.WaitFor(() => Ui.Control<ProgressBar>(installer, "progressBar1").Value > 0);
            Ui.Click(installer, "btn_Cancel");

            Assert.Equal("Uploading failed.", Ui.LastPage(installer));
            Assert.False(File.Exists(Path.Combine(deviceFolder, "firmware.bin")));
            Assert.Equal(0, device.Restarts);
        }
    }
}
