/*
 * Builds Modbus TCP request frames by hand and exchanges them over one blocking socket per
 * instance. Each request method fills the header (big-endian transaction id, zero protocol id,
 * length, unit id) and a function code, then passes the frame to WriteData. WriteData sends the
 * frame, reads one reply into the shared buffer and returns only its payload, or null on any
 * error. The FC_SFAR_CMD methods all use function code 0x64 with a command byte at offset 8, while
 * SendFc3 uses the standard read function 3. A caller connects through the constructor, runs its
 * requests in order and calls disconnect, after which the socket is gone.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace AAC20Updater
{
    public class ModbusTCPMaster
    {
        /// <summary>
        /// Null before connect and after Dispose.
        /// </summary>
        private Socket tcpSocket;
        /// <summary>
        /// Every reply overwrites this buffer, so an instance handles one request at a time; a
        /// reply is taken from a single Receive call.
        /// </summary>
        private readonly byte[] tcpBuffer = new byte[2048];

        public ModbusTCPMaster()
        {
        }

        /// <summary>
        /// Connects immediately, so an unreachable device surfaces as an exception from new;
        /// Installer relies on this to fail an upload or to retry the connection.
        /// </summary>
        public ModbusTCPMaster(string ip, ushort port)
        {
            connect(ip, port);
        }

        public void connect(string ip, ushort port)
        {
            try
            {
                IPAddress ipAddress;
                // A host name that does not parse as an IP address is resolved through DNS, and
                // the first address returned is used.
                if (!IPAddress.TryParse(ip, out ipAddress))
                    ip = Dns.GetHostEntry(ip).AddressList[0].ToString();
                tcpSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // Waits at most 3 s for the connection. On timeout the socket is closed and
                // ApplicationException is thrown; a refused connection throws from EndConnect.
                IAsyncResult connecting = tcpSocket.BeginConnect(IPAddress.Parse(ip), port, null, null);
                if (!connecting.AsyncWaitHandle.WaitOne(3000, true))
                {
                    tcpSocket.Close();
                    throw new ApplicationException("Could not Connect");
                }
                tcpSocket.EndConnect(connecting);
                // With one-second send and receive timeouts, a silent device makes Receive throw a
                // SocketException, which WriteData turns into null.
                tcpSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 1000);
                tcpSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 1000);
                tcpSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Debug, 1);
            }
            catch (System.IO.IOException ex)
            {
                // Only IOException is caught here; ApplicationException from the timeout and
                // socket errors from EndConnect reach the caller unchanged.
                throw ex;
            }
        }

        public void disconnect()
        {
            Dispose();
        }

        /// <summary>
        /// The finalizer also calls Dispose, so an instance that was never disconnected still
        /// closes its socket when it is collected.
        /// </summary>
        ~ModbusTCPMaster()
        {
            Dispose();
        }

        /// <summary>
        /// Calling this more than once is harmless, because the first call sets tcpSocket to null;
        /// Shutdown errors are ignored so that Close still runs.
        /// </summary>
        public void Dispose()
        {
            if (tcpSocket != null)
            {
                if (tcpSocket.Connected)
                {
                    try
                    {
                        tcpSocket.Shutdown(SocketShutdown.Both);
                    }
                    catch
                    {

                    }
                }
                tcpSocket.Close();
                tcpSocket = null;
            }
        }

        /// <summary>
        /// Sends a request without waiting for a reply and then disconnects the socket; send errors
        /// are swallowed, and nothing is sent when the socket is not connected.
        /// </summary>
        void WriteOnlyData(byte[] data)
        {
            if (tcpSocket.Connected)
            {
                try
                {
                    tcpSocket.Send(data, 0, data.Length, SocketFlags.None);
                    tcpSocket.Disconnect(false);
                    return;
                }
                catch (Exception)
                {
                }
            }
        }

        byte[] WriteData(byte[] data)
        {
            if (tcpSocket.Connected)
            {
                try
                {
                    tcpSocket.Send(data, 0, data.Length, SocketFlags.None);

                    // Zero bytes received means the device closed the connection.
                    if (tcpSocket.Receive(tcpBuffer, 0, tcpBuffer.Length, SocketFlags.None) == 0)
                    {
                        return null;
                    }

                    //FC
                    if (tcpBuffer[7] > 0x80)
                    {
                        // Byte 7 is the reply's function code; an exception reply sets its high
                        // bit, for example 0x83 for a failed function 3, and yields null here.
                        return null;
                    }

                    byte[] returnBytes;
                    // Replies to functions 0x64 and 0x65 carry one status byte at offset 9. Other
                    // replies carry a byte count at offset 8 followed by the data; a function 3
                    // reply for two registers, for example, has 4 at offset 8 and four data bytes
                    // from offset 9.
                    if (tcpBuffer[7] == 0x64 || tcpBuffer[7] == 0x65)
                    {
                        returnBytes = new byte[1];
                        returnBytes[0] = tcpBuffer[9];
                    }
                    else
                    {
                        returnBytes = new byte[tcpBuffer[8]];
                        Array.Copy(tcpBuffer, 9, returnBytes, 0, tcpBuffer[8]);
                    }

                    return returnBytes;
                }
                catch (Exception)
                {

                }
            }
            // Reached when the socket is not connected or when any send, receive or parse step
            // threw.
            return null;
        }

        /// <summary>
        /// Builds a 14-byte frame with sub-command 0x01, the register file number and a four-byte
        /// value in host byte order.
        /// </summary>
        public byte[] FC_SFAR_CMD_WriteToREGFILE(ushort id, byte unit, byte regFileNo, uint regFileValue)
        {
            //data length = 10 + 4 
            byte[] buffer = new byte[14];
            byte[] idBytes = BitConverter.GetBytes(id);
            buffer[0] = idBytes[1];
            buffer[1] = idBytes[0];
            // The length counts the bytes after the six-byte prefix, 14 - 6 = 8 here;
            // HostToNetworkOrder followed by GetBytes stores it big-endian.
            byte[] calc = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)(buffer.Length - 6)));
            buffer[4] = calc[0];
            buffer[5] = calc[1];
            buffer[6] = unit;
            buffer[7] = 0x64; // user fc
            buffer[8] = 0x01;
            buffer[9] = regFileNo;
            BitConverter.GetBytes(regFileValue).CopyTo(buffer, 10);
            return WriteData(buffer);
        }

        public byte[] FC_SFAR_CMD_DefSet(ushort id, byte unit)
        {
            byte[] buffer = new byte[9];
            byte[] idBytes = BitConverter.GetBytes(id);
            buffer[0] = idBytes[1];
            buffer[1] = idBytes[0];
            byte[] calc = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)(buffer.Length - 6)));
            buffer[4] = calc[0];
            buffer[5] = calc[1];
            buffer[6] = unit;
            buffer[7] = 0x64; // user fc
            buffer[8] = 0x20; // CMD
            return WriteData(buffer);
        }

        /// <summary>
        /// Returns nothing, because WriteOnlyData never reads a reply and disconnects the socket
        /// after sending.
        /// </summary>
        public void FC_SFAR_CMD_Reset(ushort id, byte unit)
        {
            byte[] buffer = new byte[9];
            byte[] idBytes = BitConverter.GetBytes(id);
            buffer[0] = idBytes[1];
            buffer[1] = idBytes[0];
            byte[] calc = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)(buffer.Length - 6)));
            buffer[4] = calc[0];
            buffer[5] = calc[1];
            buffer[6] = unit;
            buffer[7] = 0x64; // user fc
            buffer[8] = 0x00; // CMD
            WriteOnlyData(buffer);
        }

        public byte[] FC_SFAR_CMD_FORMAT(ushort id, byte unit)
        {
            byte[] buffer = new byte[9];
            byte[] idBytes = BitConverter.GetBytes(id);
            buffer[0] = idBytes[1];
            buffer[1] = idBytes[0];
            byte[] calc = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)(buffer.Length - 6)));
            buffer[4] = calc[0];
            buffer[5] = calc[1];
            buffer[6] = unit;
            buffer[7] = 0x64; // user fc
            buffer[8] = 12; // CMD
            return WriteData(buffer);
        }

        public byte[] FC_SFAR_CMD_OpenFile(ushort id, byte unit, string fileName, byte mode)
        {
            // The name is followed by one zero byte that the array already holds; "app.sab" gives
            // an 18-byte frame with length 12. Encoding.ASCII replaces any non-ASCII character
            // with '?'.
            byte[] buffer = new byte[10 + fileName.Length + 1];
            byte[] idBytes = BitConverter.GetBytes(id);
            buffer[0] = idBytes[1];
            buffer[1] = idBytes[0];
            byte[] calc = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)(buffer.Length - 6)));
            buffer[4] = calc[0];
            buffer[5] = calc[1];
            buffer[6] = unit;
            buffer[7] = 0x64; // user fc
            buffer[8] = 2; // CMD
            buffer[9] = mode;
            Encoding.ASCII.GetBytes(fileName).CopyTo(buffer, 10);
            return WriteData(buffer);
        }

        public byte[] FC_SFAR_CMD_CloseFile(ushort id, byte unit)
        {
            byte[] buffer = new byte[9];
            byte[] idBytes = BitConverter.GetBytes(id);
            buffer[0] = idBytes[1];
            buffer[1] = idBytes[0];
            byte[] calc = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)(buffer.Length - 6)));
            buffer[4] = calc[0];
            buffer[5] = calc[1];
            buffer[6] = unit;
            buffer[7] = 0x64; // user fc
            buffer[8] = 5; // CMD
            return WriteData(buffer);
        }

        /// <summary>
        /// The frame is 14 + bytes long, with the four-byte offset in host byte order at 9, the
        /// count at 13 and the data from 14; a 128-byte chunk gives 142 bytes and length 136. It
        /// returns true only when the reply's status byte is 0.
        /// </summary>
        public bool FC_SFAR_CMD_WriteFile(ushort id, byte unit, uint offset, byte bytes, byte[] dataToWrite)
        {
            byte[] buffer = new byte[14 + bytes];
            byte[] idBytes = BitConverter.GetBytes(id);
            buffer[0] = idBytes[1];
            buffer[1] = idBytes[0];
            byte[] calc = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)(buffer.Length - 6)));
            buffer[4] = calc[0];
            buffer[5] = calc[1];
            buffer[6] = unit;
            buffer[7] = 0x64; // user fc
            buffer[8] = 4; // CMD
            BitConverter.GetBytes(offset).CopyTo(buffer, 9);
            buffer[13] = bytes;
            Array.Copy(dataToWrite, 0, buffer, 14, bytes);
            byte[] ans = WriteData(buffer);
            if (ans != null && ans.Length > 0)
            {
                if (ans[0] == 0)
                    return true;
                else
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Sends a standard read-holding-registers request with start and count big-endian. The
        /// reply's byte count decides how many entries of values are written, so the array must
        /// hold at least that many.
        /// </summary>
        public bool SendFc3(ushort id, byte address, ushort start, ushort registers, ref short[] values)
        {
            byte[] buffer = new byte[12];
            buffer[0] = (byte) (id >> 8);
            buffer[1] = (byte) id;
            byte[] calc = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short) (buffer.Length - 6)));
            buffer[4] = calc[0];
            buffer[5] = calc[1];
            buffer[6] = address;
            buffer[7] = 0x03;
            buffer[8] = (byte) (start >> 8);
            buffer[9] = (byte) start;
            buffer[10] = (byte) (registers >> 8);
            buffer[11] = (byte) registers;
            byte[] readings = WriteData(buffer);
            // No reply, an exception reply or a socket error leaves values untouched.
            if (readings == null)
                return false;
            // Each register comes as a big-endian word, so values[0] is the first register.
            for (int i = 0; i < readings.Length / 2; i++)
                values[i] = (short) ((readings[2 * i] << 8) | readings[2 * i + 1]);
            return true;
        }
    }
}
