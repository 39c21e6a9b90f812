// Stand-in for the controller: not the device, only its Modbus TCP side, so that the updater can be
// run and tested where no controller is at hand. It keeps the files closed on it in a folder, the
// register file in memory, and reports a fixed firmware version in register 0.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Device
{
    public class Device
    {
        private readonly TcpListener listener;
        private readonly byte version;
        private readonly string folder;
        private readonly object sync = new object();
        private string openName;
        private MemoryStream openFile;
        private bool firmwareArrived;

        public readonly Dictionary<byte, uint> RegFile = new Dictionary<byte, uint>();
        public int Restarts { get; private set; }

        public Device(ushort port, byte version, string folder)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            this.version = version;
            this.folder = folder;
            Directory.CreateDirectory(folder);
        }

        public static void Main(string[] args)
        {
            new Device(ushort.Parse(args[0]), byte.Parse(args[1]), args[2]).Start();
            Console.WriteLine("Controller stand-in on 127.0.0.1:{0}, version {1}", args[0], args[1]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        new Thread(() => Serve(client)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException)
                {
                    // Stop ends the listener.
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                try
                {
                    while (true)
                    {
                        byte[] header = ReadExactly(stream, 6);
                        if (header == null)
                            return;
                        byte[] body = ReadExactly(stream, (header[4] << 8) | header[5]);
                        if (body == null)
                            return;
                        byte[] request = new byte[6 + body.Length];
                        header.CopyTo(request, 0);
                        body.CopyTo(request, 6);
                        byte[] reply;
                        lock (sync)
                            reply = Answer(request);
                        if (reply == null)
                            return;
                        stream.Write(reply, 0, reply.Length);
                    }
                }
                catch (IOException)
                {
                    // The updater closed the connection.
                }
            }
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] data = new byte[count];
            for (int read = 0; read < count; )
            {
                int n = stream.Read(data, read, count - read);
                if (n == 0)
                    return null;
                read += n;
            }
            return data;
        }

        // Returns the reply to one request, or null for a reset, which is not answered.
        private byte[] Answer(byte[] request)
        {
            byte function = request[7];
            if (function == 0x03)
            {
                int start = (request[8] << 8) | request[9];
                int count = (request[10] << 8) | request[11];
                Console.WriteLine("Read {0} registers from {1}", count, start);
                byte[] registers = new byte[1 + 2 * count];
                registers[0] = (byte) (2 * count);
                // Register 0 holds the version as a big-endian word.
                if (start == 0 && count > 0)
                    registers[2] = version;
                return Reply(request, registers);
            }
            if (function != 0x64)
                return Exception(request);
            byte command = request[8];
            switch (command)
            {
                case 0x00:
                    Console.WriteLine(firmwareArrived
                                          ? "Controller restarted on " + Path.Combine(folder, "firmware.bin")
                                          : "Controller restarted");
                    firmwareArrived = false;
                    Restarts++;
                    return null;
                case 0x01:
                    RegFile[request[9]] = BitConverter.ToUInt32(request, 10);
                    Console.WriteLine("Register file {0} = {1}", request[9], RegFile[request[9]]);
                    return Status(request, 0);
                case 0x02:
                    int end = Array.IndexOf(request, (byte) 0, 10);
                    openName = Encoding.ASCII.GetString(request, 10, (end < 0 ? request.Length : end) - 10);
                    openFile = new MemoryStream();
                    Console.WriteLine("Open {0}, mode {1}", openName, request[9]);
                    return Status(request, 0);
                case 0x04:
                    uint offset = BitConverter.ToUInt32(request, 9);
                    Console.WriteLine("Write {0} bytes at {1}", request[13], offset);
                    if (openFile == null)
                        return Status(request, 1);
                    openFile.Position = offset;
                    openFile.Write(request, 14, request[13]);
                    return Status(request, 0);
                case 0x05:
                    Console.WriteLine("Close {0}", openName);
                    if (openFile == null)
                        return Status(request, 1);
                    File.WriteAllBytes(Path.Combine(folder, openName), openFile.ToArray());
                    firmwareArrived |= openName == "firmware.bin";
                    openFile = null;
                    return Status(request, 0);
                case 0x0C:
                    Console.WriteLine("Format");
                    foreach (string file in Directory.GetFiles(folder))
                        File.Delete(file);
                    return Status(request, 0);
                case 0x20:
                    Console.WriteLine("Default settings");
                    RegFile.Clear();
                    return Status(request, 0);
                default:
                    return Exception(request);
            }
        }

        private static byte[] Status(byte[] request, byte status)
        {
            return Reply(request, new[] { request[8], status });
        }

        private static byte[] Exception(byte[] request)
        {
            Console.WriteLine("Exception reply to function {0}", request[7]);
            return Reply(request, new byte[] { 1 }, 0x80);
        }

        // The MBAP header with the request's transaction id, the unit, the function and the data.
        private static byte[] Reply(byte[] request, byte[] data, byte flag = 0)
        {
            byte[] reply = new byte[8 + data.Length];
            reply[0] = request[0];
            reply[1] = request[1];
            reply[4] = (byte) ((reply.Length - 6) >> 8);
            reply[5] = (byte) (reply.Length - 6);
            reply[6] = request[6];
            reply[7] = (byte) (request[7] | flag);
            data.CopyTo(reply, 8);
            return reply;
        }
    }
}
