// Stand-in for the hardware on the RS-485 lines: one end of a pseudo-terminal pair answers as a
// Modbus RTU sensor line, a pond controller or a valve box, as its command line chooses. It keeps
// its state (registers, valves, address) as requests change it, and prints each frame it gets.
//   Devices modbus PORT SLAVE:hREG=VALUE SLAVE:iREG=VALUE ...   (h holding, i input register)
//   Devices pond PORT ADDR VALVES
//   Devices tank PORT [TCPPORT]                                 (TCPPORT listens on loopback)
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Modbus.Device;

namespace Devices
{
    class Program
    {
        // 寄存器：从站 -> 寄存器 -> 值
        static Dictionary<byte, Dictionary<int, ushort>> mHolding = new Dictionary<byte, Dictionary<int, ushort>>();
        static Dictionary<byte, Dictionary<int, ushort>> mInput = new Dictionary<byte, Dictionary<int, ushort>>();

        static byte mPondAddr;
        static byte[] mPondValves;

        static Dictionary<int, byte> mTankValves = new Dictionary<int, byte>();

        static object mLock = new object();

        static int Main(string[] args)
        {
            string kind = args[0];
            Func<List<byte>, byte[]> answer;
            if (kind == "modbus")
            {
                for (int i = 2; i < args.Length; i++)
                {
                    // 1:h0=250
                    string[] part = args[i].Split(':', '=');
                    var table = part[1][0] == 'i' ? mInput : mHolding;
                    byte slave = byte.Parse(part[0]);
                    if (!table.ContainsKey(slave))
                        table[slave] = new Dictionary<int, ushort>();
                    if (!mHolding.ContainsKey(slave))
                        mHolding[slave] = new Dictionary<int, ushort>();
                    table[slave][int.Parse(part[1].Substring(1))] = ushort.Parse(part[2]);
                }
                answer = modbus;
            }
            else if (kind == "pond")
            {
                mPondAddr = byte.Parse(args[2]);
                mPondValves = new byte[int.Parse(args[3])];
                answer = pond;
            }
            else
            {
                for (int i = 1; i <= 30; i++)
                    mTankValves[i] = 0;
                answer = tank;
                if (args.Length > 2)
                {
                    var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[2]));
                    listener.Start();
                    new Thread(() => serveTcp(listener)) { IsBackground = true }.Start();
                }
            }

            var port = new SerialPort(args[1], kind == "tank" ? 115200 : 9600, kind == "tank" ? Parity.Even : Parity.None);
            port.Open();
            Console.WriteLine("ready");
            Console.Out.Flush();

            var buf = new List<byte>();
            DateTime last = DateTime.Now;
            while (true)
            {
                if (port.BytesToRead == 0)
                {
                    // 帧间隔超过 100 ms 丢弃残帧
                    if (buf.Count > 0 && DateTime.Now > last.AddMilliseconds(100))
                        buf.Clear();
                    Thread.Sleep(2);
                    continue;
                }
                byte[] chunk = new byte[port.BytesToRead];
                int n = port.Read(chunk, 0, chunk.Length);
                for (int i = 0; i < n; i++)
                    buf.Add(chunk[i]);
                last = DateTime.Now;
                byte[] reply;
                lock (mLock)
                {
                    reply = answer(buf);
                }
                if (reply != null && reply.Length > 0)
                    port.Write(reply, 0, reply.Length);
            }
        }

        static void serveTcp(TcpListener listener)
        {
            while (true)
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    var buf = new List<byte>();
                    byte[] chunk = new byte[64];
                    int n;
                    while ((n = stream.Read(chunk, 0, chunk.Length)) > 0)
                    {
                        for (int i = 0; i < n; i++)
                            buf.Add(chunk[i]);
                        byte[] reply;
                        lock (mLock)
                        {
                            reply = tank(buf);
                        }
                        if (reply != null)
                        {
                            if (reply.Length > 0)
                                stream.Write(reply, 0, reply.Length);
                            break;
                        }
                    }
                }
            }
        }

        static void log(string what, List<byte> frame)
        {
            Console.WriteLine(what + " " + BitConverter.ToString(frame.ToArray()));
            Console.Out.Flush();
        }

        /// <summary>
        /// Null while the frame is incomplete; an empty reply when the frame is not answered.
        /// </summary>
        static byte[] modbus(List<byte> buf)
        {
            if (buf.Count < 8)
                return null;
            byte[] req = buf.GetRange(0, 8).ToArray();
            log("modbus", buf);
            buf.Clear();
            if (!ModbusCrc.Check(req, 8) || !mHolding.ContainsKey(req[0]))
                return new byte[0];
            byte slave = req[0];
            int start = (req[2] << 8) | req[3];
            int value = (req[4] << 8) | req[5];
            if (req[1] == 6)
            {
                mHolding[slave][start] = (ushort)value;
                return req;
            }
            if (req[1] != 3 && req[1] != 4)
            {
                return ModbusCrc.Append(new byte[] { slave, (byte)(req[1] | 0x80), 1, 0, 0 });
            }
            var table = req[1] == 3 ? mHolding : mInput;
            var regs = table.ContainsKey(slave) ? table[slave] : new Dictionary<int, ushort>();
            byte[] res = new byte[5 + value * 2];
            res[0] = slave;
            res[1] = req[1];
            res[2] = (byte)(value * 2);
            for (int i = 0; i < value; i++)
            {
                ushort v;
                regs.TryGetValue(start + i, out v);
                res[3 + i * 2] = (byte)(v >> 8);
                res[4 + i * 2] = (byte)v;
            }
            return ModbusCrc.Append(res);
        }

        static byte[] pondFrame(byte code, params byte[] data)
        {
            byte[] res = new byte[5 + data.Length];
            res[0] = 0x5C;
            res[1] = mPondAddr;
            res[2] = code;
            res[3] = (byte)data.Length;
            Array.Copy(data, 0, res, 4, data.Length);
            for (int i = 0; i < res.Length - 1; i++)
                res[res.Length - 1] ^= res[i];
            return res;
        }

        static byte[] pond(List<byte> buf)
        {
            if (buf.Count < 5 || buf.Count < 5 + buf[3])
                return null;
            byte[] req = buf.GetRange(0, 5 + buf[3]).ToArray();
            log("pond", buf);
            buf.Clear();
            byte bcc = 0;
            for (int i = 0; i < req.Length - 1; i++)
                bcc ^= req[i];
            if (req[0] != 0xC5 || req[1] != mPondAddr || bcc != req[req.Length - 1])
                return new byte[0];
            if (req[2] == 1)
            {
                // 每个阀：状态，全开标志，全关标志（0 表示是）
                byte[] data = new byte[mPondValves.Length * 3];
                for (int i = 0; i < mPondValves.Length; i++)
                {
                    data[i * 3] = mPondValves[i];
                    data[i * 3 + 1] = (byte)(mPondValves[i] == 1 ? 0 : 1);
                    data[i * 3 + 2] = (byte)(mPondValves[i] == 0 ? 0 : 1);
                }
                return pondFrame(1, data);
            }
            if (req[2] == 2)
            {
                mPondValves[req[4] - 1] = req[5];
                return pondFrame(2, req[4], req[5]);
            }
            if (req[2] == 3)
            {
                var res = pondFrame(3, req[4]);
                mPondAddr = req[4];
                Console.WriteLine("addr " + mPondAddr);
                return res;
            }
            return new byte[0];
        }

        static byte[] tank(List<byte> buf)
        {
            while (buf.Count > 0 && buf[0] != 0xC6)
                buf.RemoveAt(0);
            if (buf.Count < 16)
                return null;
            byte[] req = buf.GetRange(0, 16).ToArray();
            log("tank", buf);
            buf.Clear();
            byte bcc = 0;
            for (int i = 1; i < 14; i++)
                bcc ^= req[i];
            if (req[15] != 0x6C || bcc != req[14])
                return new byte[0];
            int num = (req[11] << 8) | req[12];
            byte done = 1;
            if (req[9] == 0x11)
            {
                if (num == 0xFF00)
                {
                    foreach (var key in new List<int>(mTankValves.Keys))
                        mTankValves[key] = req[10];
                }
                else
                    mTankValves[num] = req[10];
            }
            else if (req[9] == 0x10)
            {
                byte state;
                mTankValves.TryGetValue(num, out state);
                done = state;
            }
            Console.WriteLine("valve " + num + " " + (num == 0xFF00 ? req[10] : mTankValves.ContainsKey(num) ? mTankValves[num] : 0));
            byte[] res = (byte[])req.Clone();
            res[13] = done;
            res[14] = 0;
            for (int i = 1; i < 14; i++)
                res[14] ^= res[i];
            return res;
        }
    }
}
