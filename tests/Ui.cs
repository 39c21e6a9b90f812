using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using AAC20Updater;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Drives the program as its user does: the main window runs on a thread of its own as
    /// Program.Main runs it, and the test types into controls and clicks buttons by their names.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// One main window for all tests, as the program has one: under Mono, Windows Forms stops
        /// serving forms on new threads once a thread's message loop has ended.
        /// </summary>
        public static readonly Form1 MainWindow = StartMainWindow();

        private static Form1 StartMainWindow()
        {
            Form1 main = null;
            var shown = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                main = new Form1();
                main.Shown += (s, e) => shown.Set();
                Application.Run(main);
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(shown.WaitOne(20000), "the main window did not open");
            return main;
        }

        public static void CloseDialogs()
        {
            On(() =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != MainWindow).Reverse().ToList())
                    form.Close();
            });
        }

        public static T Control<T>(Form form, string name) where T : Control
        {
            return (T) form.Controls.Find(name, true).Single();
        }

        public static void On(Action action)
        {
            MainWindow.Invoke(action);
        }

        // BeginInvoke, since a click may open a dialog that does not return before it closes.
        public static void Click(Form form, string button)
        {
            MainWindow.BeginInvoke(new Action(() => Control<Button>(form, button).PerformClick()));
        }

        public static T WaitFor<T>(Func<T> value)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            T result;
            while ((result = (T) MainWindow.Invoke(value)) == null || result.Equals(false))
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(50);
            }
            return result;
        }

        public static T WaitForForm<T>() where T : Form
        {
            return WaitFor(() => Application.OpenForms.OfType<T>().FirstOrDefault());
        }

        /// <summary>
        /// Types the controller's address into the main window, opens the update wizard, fills it
        /// in and goes on to the Installer's first page.
        /// </summary>
        public static Installer OpenInstaller(ushort port, decimal version, string firmwarePath,
                                              string appSabPath = null, string kitsScodePath = null)
        {
            On(() =>
            {
                Control<TextBox>(MainWindow, "txt_IP").Text = "127.0.0.1";
                Control<NumericUpDown>(MainWindow, "num_Port").Value = port;
            });
            Click(MainWindow, "btn_UpdateFirmware");
            UpdateWizardForm wizard = WaitForForm<UpdateWizardForm>();
            On(() =>
            {
                Control<CheckBox>(wizard, "chk_Firmware").Checked = firmwarePath != null;
                Control<TextBox>(wizard, "txt_FirmwarePath").Text = firmwarePath;
                Control<CheckBox>(wizard, "chk_AppAndKits").Checked = appSabPath != null;
                Control<TextBox>(wizard, "txt_AppSabPath").Text = appSabPath;
                Control<TextBox>(wizard, "txt_KitsScodePath").Text = kitsScodePath;
                Control<NumericUpDown>(wizard, "num_Version").Value = version;
            });
            Click(wizard, "btn_Next");
            return WaitForForm<Installer>();
        }

        public static string LastPage(Installer installer)
        {
            // Under Mono, showing panel3 may run the test's Invoke before the label is written.
            return WaitFor(() => Control<Label>(installer, "lbl_ThirdPage").Text != "Warning Text"
                                           ? Control<Label>(installer, "lbl_ThirdPage").Text
                                           : null);
        }

        public static ushort FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = (ushort) ((IPEndPoint) listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string TempFile(int length)
        {
            string path = Path.Combine(TempFolder(), "upload.bin");
            File.WriteAllBytes(path, Enumerable.Range(0, length).Select(i => (byte) (i * 7)).ToArray());
            return path;
        }

        /// <summary>
        /// A controller that opens files but answers every other request with an exception reply.
        /// Returns the offsets of the blocks it was sent.
        /// </summary>
        public static List<uint> StartRefusingDevice(out ushort port)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = (ushort) ((IPEndPoint) listener.LocalEndpoint).Port;
            var offsets = new List<uint>();
            new Thread(() =>
            {
                while (true)
                {
                    NetworkStream stream = listener.AcceptTcpClient().GetStream();
                    new Thread(() =>
                    {
                        var request = new byte[300];
                        while (stream.Read(request, 0, request.Length) > 0)
                        {
                            if (request[7] == 0x64 && request[8] == 4)
                                lock (offsets)
                                    offsets.Add(BitConverter.ToUInt32(request, 9));
                            byte[] reply = request[7] == 0x64 && request[8] == 2
                                ? new byte[] { request[0], request[1], 0, 0, 0, 4, request[6], 0x64, 2, 0 }
                                : new byte[] { request[0], request[1], 0, 0, 0, 3, request[6], (byte) (request[7] | 0x80), 1 };
                            stream.Write(reply, 0, reply.Length);
                        }
                    }) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            return offsets;
        }
    }
}
