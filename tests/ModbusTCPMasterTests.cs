using System.IO;
using System.Net.Sockets;
using AAC20Updater;
using Xunit;

namespace Tests
{
    public class ModbusTCPMasterTests
    {
        [Fact]
        public void DeviceCommandsHaveTheirEffectOnTheController()
        {
            ushort port = Ui.FreePort();
            string folder = Ui.TempFolder();
            var device = new Device.Device(port, 12, folder);
            device.Start();
            var master = new ModbusTCPMaster("127.0.0.1", port);

            Assert.Equal(new byte[] { 0 }, master.FC_SFAR_CMD_WriteToREGFILE(1, 1, 7, 0x12345678));
            Assert.Equal(0x12345678u, device.RegFile[7]);
            Assert.Equal(new byte[] { 0 }, master.FC_SFAR_CMD_DefSet(2, 1));
            Assert.Empty(device.RegFile);

            var values = new short[4];
            Assert.True(master.SendFc3(3, 1, 0, 1, ref values));
            Assert.Equal(new short[] { 12, 0, 0, 0 }, values);

            File.WriteAllBytes(Path.Combine(folder, "app.sab"), new byte[3]);
            Assert.Equal(new byte[] { 0 }, master.FC_SFAR_CMD_FORMAT(4, 1));
            Assert.Empty(Directory.GetFiles(folder));
            master.disconnect();
            device.Stop();
        }

        [Fact]
        public void AnExceptionReplyGivesNull()
        {
            ushort port;
            Ui.StartRefusingDevice(out port);
            var master = new ModbusTCPMaster("127.0.0.1", port);
            var values = new short[4];

            Assert.Null(master.FC_SFAR_CMD_DefSet(1, 1));
            Assert.False(master.SendFc3(2, 1, 0, 2, ref values));
            master.disconnect();
        }

        [Fact]
        public void ARefusedConnectionThrows()
        {
            Assert.ThrowsAny<SocketException>(() => new ModbusTCPMaster("127.0.0.1", Ui.FreePort()));
        }
    }
}
