using System;
using System.Windows.Forms;

namespace AAC20Updater
{
    public partial class Form1 : Form
    {
        // Kept when the update wizard opens, since the Installer calls the device commands below
        // from its worker thread.
        private string ip;
        private ushort port;
        private byte address;
        private ushort tr_id;

        public Form1()
        {
            InitializeComponent();
        }

        private void btn_UpdateFirmware_Click(object sender, EventArgs e)
        {
            ip = txt_IP.Text;
            port = (ushort) num_Port.Value;
            address = (byte) num_Address.Value;
            new UpdateWizardForm(ip, port, address).ShowDialog();
        }

        public void DoRebootDevice(bool silent)
        {
            try
            {
                var modbusTCPMaster = new ModbusTCPMaster(ip, port);
                modbusTCPMaster.FC_SFAR_CMD_Reset(tr_id++, address);
                modbusTCPMaster.disconnect();
            }
            catch (Exception)
            {
                // A controller that can't be reached fails the Installer's version check.
            }
        }

        public void DoReloadFirmware(bool silent)
        {
            // The controller starts on the uploaded firmware.bin when it restarts.
            DoRebootDevice(silent);
        }
    }
}
