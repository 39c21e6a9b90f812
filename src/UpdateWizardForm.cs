using System;
using System.Globalization;
using System.Windows.Forms;

namespace AAC20Updater
{
    public partial class UpdateWizardForm : Form
    {
        /// <summary>
        /// What the Installer sends: the firmware file as firmware.bin, and the default app and
        /// kits as app.sab and kits.scode.
        /// </summary>
        public struct UploadParameters
        {
            public bool sendFirmware;
            public bool sendAppAndKits;
            public string firmwarePath;
            public string appSabPath;
            public string kitsScodePath;
        }

        private readonly string ip;
        private readonly ushort port;
        private readonly byte address;

        public UpdateWizardForm(string ip, ushort port, byte address)
        {
            InitializeComponent();
            this.ip = ip;
            this.port = port;
            this.address = address;
        }

        private void btn_Next_Click(object sender, EventArgs e)
        {
            var up = new UploadParameters
            {
                sendFirmware = chk_Firmware.Checked,
                sendAppAndKits = chk_AppAndKits.Checked,
                firmwarePath = txt_FirmwarePath.Text,
                appSabPath = txt_AppSabPath.Text,
                kitsScodePath = txt_KitsScodePath.Text
            };
            // Written as the Installer writes the version it reads, so 1.2 gives Version 1.2.
            var version = new Version(num_Version.Value.ToString("0.0", CultureInfo.InvariantCulture));
            new Installer(ip, port, address, version, up).ShowDialog();
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
