/*
 * Runs a three-page upload wizard: a warning page, a progress page while a BackgroundWorker sends
 * files to the device over Modbus TCP, and a result page. Next starts the worker with the upload
 * parameters. DoWork sends the firmware and then app.sab and kits.scode through uploadFile, which
 * opens its own connection for each file. After a successful upload it asks the main form to
 * reload or reboot the device and reads back the firmware version. When the worker ends,
 * RunWorkerCompleted shows the result page from isProperlyRestarted and deviceFirmwareVersion,
 * which the worker set, and the transaction counter tr_id is shared by every request on every
 * connection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace AAC20Updater
{
    public partial class Installer : Form
    {
        private readonly string ip;
        private readonly ushort port;
        private readonly byte address;
        /// <summary>
        /// Modbus transaction id, incremented after every request on any connection; as a ushort it
        /// wraps from 65535 back to 0.
        /// </summary>
        private ushort tr_id;
        /// <summary>
        /// The version the device must report after the restart for the update to count as
        /// successful; compared at the end of IsFirmwareProperlyUpdated.
        /// </summary>
        private readonly Version firmwareForHardware;
        private UpdateWizardForm.UploadParameters up;
        /// <summary>
        /// Set on the worker thread and read by ShowLastPage once the worker completes; it stays
        /// false whenever an upload fails or is cancelled, and that selects the failure page.
        /// </summary>
        private bool isProperlyRestarted;
        /// <summary>
        /// Set only when uploadFile sees a pending cancellation; it keeps RunWorkerCompleted from
        /// filling the progress bar.
        /// </summary>
        private bool wasCancelled;
        /// <summary>
        /// Filled by IsFirmwareProperlyUpdated from the device's register 0 and shown in the text
        /// of both success pages.
        /// </summary>
        private Version deviceFirmwareVersion;
        /// <summary>
        /// Receives the registers of the version read. Only register 0 feeds the version.
        /// </summary>
        private short[] values = new short[4];

        public Installer()
        {
            InitializeComponent();
        }

        public Installer(string ip, ushort port, byte address, Version firmwareForHardware, UpdateWizardForm.UploadParameters up)
            : this()
        {
            // Shrinks the form to the size of one panel and moves panels 2 and 3 onto panel 1's
            // position, so the three overlap and toggling Visible switches the page.
            Size = new System.Drawing.Size(546, 209);
            panel2.Location = new System.Drawing.Point(12, 12);
            panel3.Location = new System.Drawing.Point(12, 12);
            this.ip = ip;
            this.port = port;
            this.address = address;
            this.firmwareForHardware = firmwareForHardware;
            this.up = up;
            // The warning suggests also sending the default app and kits when they are not part of
            // this upload, and suggests a backup of the application when they are.
            if (!up.sendAppAndKits)
                lbl_FirstPage.Text = "It is strongly recommended to upload default app and kits \nalong "
                                     + "with the new firmware.";
            else
                lbl_FirstPage.Text = "It is strongly recommended to\n make a backup of your application.";
        }

        

        private void btn_Next_Click(object sender, EventArgs e)
        {
            panel1.Visible = false;
            panel2.Visible = true;
            panel3.Visible = false;
            // The parameters reach DoWork as e.Argument; hiding panel1 also hides this button, so
            // the worker is not started a second time while it is busy.
            backgroundWorker1.RunWorkerAsync(up);
        }

        private void btn_ClosePg3_Click(object sender, EventArgs e)
        {
            Close();
        }

        // Method that uploads firmware or app/scode to the device
        private bool uploadFile(string fileToUpload, string fileName)
        {
            ModbusTCPMaster modbusTCPMaster;
            try
            {
                // The constructor connects at once and throws on failure, so a device that cannot
                // be reached fails the file without a message.
                modbusTCPMaster = new ModbusTCPMaster(ip, port);
            }
            catch (Exception)
            {
                return false;
            }

            if (File.Exists(fileToUpload))
            {
                // The whole file is held in memory and sent in chunks of at most 128 bytes, each
                // written at its byte offset in the device file.
                byte[] fileBytes = File.ReadAllBytes(fileToUpload);
                var sendingBuffer = new byte[128];
                // A null reply means an exception reply, no answer or a socket error; the file is
                // then not sent at all.
                if (modbusTCPMaster.FC_SFAR_CMD_OpenFile(tr_id++, address, fileName, 0x000A) == null)
                {
                    modbusTCPMaster.disconnect();
                    return false;
                }
                byte maxSendingAttempts = 5;
                // i advances only after a chunk is acknowledged, so a failed chunk is retried at
                // the same offset; five failures in a row abort, and each success restores the
                // five tries. A 300-byte file goes as 128, 128 and 44 bytes, with progress 42, 85
                // and 100.
                for (uint i = 0; i < fileBytes.Length; )
                {
                    // Cancellation is checked only between chunks, so Cancel takes effect once the
                    // current write has returned.
                    if (!backgroundWorker1.CancellationPending)
                    {
                        Array.Copy(fileBytes, i, sendingBuffer, 0, Math.Min(128, fileBytes.Length - i));
                        if (
                            modbusTCPMaster.FC_SFAR_CMD_WriteFile(tr_id++, address, i,
                                                                  (byte) Math.Min(128, fileBytes.Length - i), sendingBuffer))
                        {
                            i = i + (byte) Math.Min(128, fileBytes.Length - i);
                            // The progress bar belongs to the UI thread, so the update is
                            // marshalled with Invoke, which blocks the worker until the UI thread
                            // has run it.
                            Invoke(new Action(() => { progressBar1.Value = (int) ((i*100)/fileBytes.Length); }));
                            maxSendingAttempts = 5;
                        }
                        else
                        {
                            maxSendingAttempts--;
                            if (maxSendingAttempts == 0)
                            {
                                modbusTCPMaster.disconnect();
                                return false;
                            }
                        }
                    }
                    // If the cancel button was clicked, this option will be executed
                    else
                    {
                        // Marks the run as cancelled so RunWorkerCompleted leaves the progress bar
                        // where it stopped.
                        wasCancelled = true;
                        modbusTCPMaster.disconnect();
                        return false;
                    }
                }
                // The close must also succeed for the file to count; a null reply fails the upload
                // even after all data was sent.
                if (modbusTCPMaster.FC_SFAR_CMD_CloseFile(tr_id++, address) == null)
                {
                    modbusTCPMaster.disconnect();
                    return false;
                }
            }
            else
            {
                MessageBox.Show("Could not open file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                modbusTCPMaster.disconnect();
                return false;
            }
            modbusTCPMaster.disconnect();
            return true;
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            var upParams = (UpdateWizardForm.UploadParameters) e.Argument;
            bool firmwareSuccessfulUpload = false;
            bool sabSuccessfulUpload = false;
            bool kitsSuccessfulUpload = false;
            // Reset at the start of each run so results from an earlier run cannot reach the
            // result page.
            isProperlyRestarted = false;
            wasCancelled = false;
            if (upParams.sendFirmware)
            {
                    Invoke(new Action(() => lbl_Uploading.Text = "Uploading firmware."));
                    // A failed firmware upload ends the run before app and kits are sent, and no
                    // reload is requested.
                    firmwareSuccessfulUpload = uploadFile(upParams.firmwarePath, "firmware.bin");
                    if (!firmwareSuccessfulUpload)
                    {
                        return;
                    }
            }
            if (upParams.sendAppAndKits)
            {
                    Invoke(new Action(() => lbl_Uploading.Text = "Uploading app.sab."));
                    sabSuccessfulUpload = uploadFile(upParams.appSabPath, "app.sab");
                    if (sabSuccessfulUpload)
                    {
                       Invoke(new Action(() => lbl_Uploading.Text = "Uploading kits.scode."));
                    }
                    // kits.scode is sent whatever the app.sab result, but the run goes on only
                    // when both succeed.
                    kitsSuccessfulUpload = uploadFile(upParams.kitsScodePath, "kits.scode");
                    if (!sabSuccessfulUpload || !kitsSuccessfulUpload)
                    {
                         // Every failed upload returns before this point, so the final else-if
                         // below runs only when neither sendFirmware nor sendAppAndKits is set.
                         return;
                    }
            }
            // New firmware leads to a firmware reload, and app and kits alone lead to a reboot.
            // Both go through the main window, taken as the first open form, and the version
            // check follows on this thread. A failed upload has returned above, so it never
            // reaches the check.
            if (upParams.sendFirmware && firmwareSuccessfulUpload)
            {                
                    Invoke(new Action(() => lbl_Uploading.Text = "Reloading firmware in the device."));
                    ((Form1) Application.OpenForms[0]).DoReloadFirmware(true);               
                    // Blocks this thread for at least four seconds while the device restarts, then
                    // sets the result from the version check.
                    isProperlyRestarted = IsFirmwareProperlyUpdated();
            }
            else if (!upParams.sendFirmware && upParams.sendAppAndKits && sabSuccessfulUpload &&
                     kitsSuccessfulUpload)
            {               
                    Invoke(new Action(() => lbl_Uploading.Text = "Rebooting device."));
                    ((Form1) Application.OpenForms[0]).DoRebootDevice(true); 
                    isProperlyRestarted = IsFirmwareProperlyUpdated();
            }
            else if(!firmwareSuccessfulUpload || !sabSuccessfulUpload || !kitsSuccessfulUpload)
                MessageBox.Show("Upload error.", "Error", MessageBoxButtons.OK);
           
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender,
                                                          System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // After a failure the bar is still filled to its maximum; only a cancel leaves it
            // partly filled.
            if (!wasCancelled)
                progressBar1.Value = progressBar1.Maximum;
            // Every ending, whether cancelled, failed or successful, leads to the result page.
            ShowLastPage();
        }

        private void ShowLastPage()
        {
            panel1.Visible = false;
            panel2.Visible = false;
            panel3.Visible = true;
            // isProperlyRestarted can only become true after a reload or a reboot, so one of the
            // first two branches covers every success.
            if (isProperlyRestarted && up.sendFirmware)
            {
                pictureBox2.Image = new Bitmap(Properties.Resources.success);
                lbl_ThirdPage.Text = string.Format(
                    "Firmware successfully uploaded to {0} version.\nYou may restore your previously saved application.",
                    deviceFirmwareVersion);
            }
            else if (isProperlyRestarted && !up.sendFirmware && up.sendAppAndKits)
            {
                pictureBox2.Image = new Bitmap(Properties.Resources.success);
                lbl_ThirdPage.Text = string.Format(
                    "Firmware version is {0}.\nDefault app.sab and kits.scode were successfully \nuploaded to the device.",
                    deviceFirmwareVersion);
            }
            else if (!isProperlyRestarted)
            {
                pictureBox2.Image = new Bitmap(Properties.Resources.fail);
                lbl_ThirdPage.Text = "Uploading failed.";
                lbl_ThirdPage.ForeColor = Color.Red;
            }
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        { 
            // Only requests cancellation: the worker notices it in uploadFile before the next
            // chunk, and a restart or version check that is already running continues.
            backgroundWorker1.CancelAsync();
            backgroundWorker1.Dispose();
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Waits for the restarted device, reconnects with up to 12 attempts one second apart,
        /// reads two registers from address 0 up to five times, and reports whether the version in
        /// register 0 equals firmwareForHardware. Each attempt can also spend up to 3 s inside the
        /// ModbusTCPMaster constructor.
        /// </summary>
        private bool IsFirmwareProperlyUpdated()
        {
            ModbusTCPMaster modbusTCPMaster = null;
            bool readingValue = false;
            short i = 0;
            // Wait 4 seconds for the device to connect after reload
            Thread.Sleep(4000);
            while (i++ < 12)
                try
                {
                    modbusTCPMaster = new ModbusTCPMaster(ip, port);
                    break;
                }
                catch
                {
                    Thread.Sleep(1000);
                }
            // i reaches 13 only when all 12 connection attempts threw; a success on the twelfth
            // attempt leaves it at 12.
            if (i > 12)
                return false;
            // Reading the firmware version
            i = 0;
            while (i++ < 5 && !readingValue)
            {
                // Stops at the first successful read; each try, including the successful one, is
                // followed by a 100 ms pause.
                readingValue = modbusTCPMaster.SendFc3(tr_id++, address, 0, 2, ref values);
                Thread.Sleep(100);
            }
            modbusTCPMaster.disconnect();
            // Uses only register 0, divided by ten: 12 becomes "1.2" and Version 1.2. Replace
            // turns a comma decimal separator into a dot.
            deviceFirmwareVersion = new Version((values[0]/10f).ToString("0.0").Replace(",", "."));
            // Version equality compares every component, so the two-part version parsed here, with
            // build and revision undefined, matches firmwareForHardware only if that also has
            // exactly two components.
            if (deviceFirmwareVersion == firmwareForHardware)
                return true;
            return false;
        }
    }
}
