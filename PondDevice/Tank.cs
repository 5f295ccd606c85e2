/*
 * Drives up to 30 numbered valves on one controller at address 0x0A00 using the ValveCmd frame
 * format, over serial or TCP as chosen by the Rs485 base. OpenValve and CloseValve build one frame
 * and send it up to three times until a reply arrives; on success they record the new state in the
 * Valves cache. QueryValve sends a single query and stores what the reply says. Every public
 * command locks the instance, catches any exception into FuncError and returns false on failure
 * rather than throwing. When the link can't be used and NoConnect is set, open and close only
 * update the cache and report success.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net.Sockets;

namespace PondDevice
{
    public class Tank : MultiPort
    {
        /// <summary>
        /// Valve number that addresses every valve at once; the cache update then sets all entries
        /// rather than one.
        /// </summary>
        public const ushort ALL_VALVE = 0xFF00;

        public const int MAX_PORT = 30;
        public const ushort ADDR = 0x0A00;

        /// <summary>
        /// Most send attempts per open or close, each waiting for its own reply.
        /// </summary>
        public const int TIMEOUT_NUM = 3;

        public Tank()
        {
            // Even parity is set here, before any Open, since Rs485 applies parity only when it
            // opens the port.
            SetParity(Parity.Even);
            // Seeds the cache with valves 1 to 30, all closed, so GetValveStatus has an entry for
            // each.
            for (int i = 0; i < MAX_PORT;i++ )
            {
                mValve.Add((ushort)(i+1), ValveCmd.ValveParam.SLAVE_VALVE_CLOSE);
            }
        }

        Dictionary<ushort, ValveCmd.ValveParam> mValve = new Dictionary<ushort,ValveCmd.ValveParam>();

        public Dictionary<ushort, ValveCmd.ValveParam> Valves
        {
            get { return mValve; }
        }

        /// <summary>
        /// These level flags and their timestamp are plain settable values; nothing in this class
        /// reads or writes them.
        /// </summary>
        public bool BHigh { get; set; }
        public bool BLow { get; set; }
        public bool AHigh { get; set; }
        public bool ALow { get; set; }
        public DateTime HighLowTime { get; set; }

        /// <summary>
        /// Identifies this tank in Gather events and is not part of any frame sent.
        /// </summary>
        public int No { get; set; }

        #region 故障统计

        /// <summary>
        /// Raised before each send attempt with the controller number No, the valve number and
        /// whether the attempt opens; a retried command raises it once per attempt.
        /// </summary>
        public event Action<int, int, bool> Gather;

        public void MakeGather(int num, bool open)
        {
            if (Gather != null)
                Gather(No, num, open);
        }

        #endregion

        // 获取阀状态
        public ValveCmd.ValveParam GetValveStatus(ushort valve)
        {
            // An unknown valve number reads as closed rather than failing.
            if (!mValve.ContainsKey(valve))
                return ValveCmd.ValveParam.SLAVE_VALVE_CLOSE;
            return mValve[valve];
        }

        // 开阀
        public bool OpenValve(ushort num)
        {
            // One lock per instance serializes all commands, so replies on the shared port or
            // stream can't be taken by another call.
            lock (this)
            {
                bool OpenRes = false;
                try
                {
                    if (CanWork)
                    {
                        // 响应请求
                        int tryNum = 0;
                        if (IsSerial())
                        {
                            // The frame, and with it the message id, is built once, so every retry
                            // resends the same id. Example: message id 10001 and valve 3 give C6
                            // 10 00 00 27 11 0A 00 01 11 01 00 03 00, then the check byte and 6C,
                            // on a little-endian machine.
                            byte[] cmd = ValveCmd.GetCmd(getMessageId(), ADDR, ValveCmd.CmdType.SLAVE_CMD_VALVE, (byte)ValveCmd.ValveParam.SLAVE_VALVE_OPEN, num);
                            while (!OpenRes && (tryNum < TIMEOUT_NUM))
                            {
                                SendLog("打开阀：" + num.ToString());
                                MakeGather(num, true);
                                Port.Write(cmd, 0, cmd.Length);
                                // GetRes returns true for any long enough reply. A reply whose
                                // byte 13 is 0 is only counted in FailCount and logged; the
                                // attempt still counts as answered, so no retry follows.
                                OpenRes = GetRes(cmd, x =>
                                {
                                    if (x[13] == 0)
                                    {
                                        FailCount++;
                                        SendErrorLog(string.Format("打开阀{0}失败", num));
                                    }
                                });
                                tryNum++;
                            }
                        }
                        else
                        {
                            byte[] cmd = ValveCmd.GetCmd(getMessageId(), ADDR, ValveCmd.CmdType.SLAVE_CMD_VALVE, (byte)ValveCmd.ValveParam.SLAVE_VALVE_OPEN, num);
                            while (!OpenRes && (tryNum < TIMEOUT_NUM))
                            {
                                // Each attempt opens a new TCP connection, and a connect that does
                                // not finish within CONNECT_TIME uses up an attempt and counts in
                                // ConnectError. A connect that fails with an exception ends the
                                // whole call through the catch below.
                                TcpClient client = new TcpClient();
                                if (!client.ConnectAsync(NetIp, NetPort).Wait(CONNECT_TIME))
                                {
                                    client.Close();
                                    ConnectError++;
                                    tryNum++;
                                    continue;
                                }

                                // GetNetRes reads with its own 500 ms limit; the stream and client
                                // are closed after every attempt, whether or not a reply came.
                                var stream = client.GetStream();
                                SendLog("打开阀：" + num.ToString());
                                MakeGather(num, true);
                                stream.Write(cmd, 0, cmd.Length);
                                OpenRes = GetNetRes(stream, cmd, x =>
                                {
                                    if (x[13] == 0)
                                    {
                                        FailCount++;
                                        SendErrorLog(string.Format("打开阀{0}失败", num));
                                    }
                                });
                                stream.Close();
                                client.Close();
                                tryNum++;
                            }
                        }

                        if (OpenRes)
                        {
                            // Needing more than one attempt means an earlier attempt got no reply,
                            // which is counted as a repaired timeout.
                            if (tryNum > 1)
                                TimeoutRepair++;
                            // For ALL_VALVE every cached valve is set; any other number is set on
                            // its own, and a number outside 1 to 30 becomes a new entry.
                            if (num == ALL_VALVE)
                            {
                                // The keys are copied into a list first, so the loop that rewrites
                                // values does not enumerate the dictionary it is changing.
                                List<ushort> keys = new List<ushort>();
                                foreach (var key in mValve.Keys)
                                {
                                    keys.Add(key);
                                }
                                foreach (var key in keys)
                                {
                                    mValve[key] = ValveCmd.ValveParam.SLAVE_VALVE_OPEN;
                                }
                            }
                            else
                                mValve[num] = ValveCmd.ValveParam.SLAVE_VALVE_OPEN;

                            SendLog("打开阀" + num.ToString() + "成功\n");
                        }
                        else
                        {
                            // Reached when all three attempts went unanswered or, over TCP, failed
                            // to connect; the cache keeps its previous value for this valve.
                            SendLog("打开阀" + num.ToString() + "超时\n");
                            SendErrorLog(string.Format("打开阀{0}超时", num));
                        }
                    }
                    else
                    {
                        // Without a usable link, NoConnect turns the command into a cache-only
                        // update that reports success; with NoConnect false nothing happens and
                        // false is returned.
                        if (NoConnect)
                        {
                            MakeGather(num, true);
                            if (num == ALL_VALVE)
                            {
                                List<ushort> keys = new List<ushort>();
                                foreach (var key in mValve.Keys)
                                {
                                    keys.Add(key);
                                }
                                foreach (var key in keys)
                                {
                                    mValve[key] = ValveCmd.ValveParam.SLAVE_VALVE_OPEN;
                                }
                            }
                            else
                                mValve[num] = ValveCmd.ValveParam.SLAVE_VALVE_OPEN;

                            OpenRes = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, such as a serial write timing out, is counted in FuncError
                    // instead of propagating, and the result reached so far is returned, normally
                    // false.
                    FuncError++;
                }
                return OpenRes;
            }
        }

        // 关阀
        public bool CloseValve(ushort num)
        {
            lock (this)
            {
                bool CloseRes = false;
                try
                {
                    if (CanWork)
                    {
                        // 响应请求
                        int tryNum = 0;
                        if (IsSerial())
                        {
                            // Same frame as in OpenValve except the parameter byte,
                            // SLAVE_VALVE_CLOSE (0x00) instead of open (0x01); the retry, logging
                            // and cache rules below are the same.
                            byte[] cmd = ValveCmd.GetCmd(getMessageId(), ADDR, ValveCmd.CmdType.SLAVE_CMD_VALVE, (byte)ValveCmd.ValveParam.SLAVE_VALVE_CLOSE, num);
                            while (!CloseRes && (tryNum < TIMEOUT_NUM))
                            {
                                SendLog("关闭阀：" + num.ToString());
                                MakeGather(num, false);
                                Port.Write(cmd, 0, cmd.Length);
                                CloseRes = GetRes(cmd, x =>
                                {
                                    if (x[13] == 0)
                                    {
                                        FailCount++;
                                        SendErrorLog(string.Format("关闭阀{0}失败", num));
                                    }
                                });
                                tryNum++;
                            }
                        }
                        else
                        {
                            byte[] cmd = ValveCmd.GetCmd(getMessageId(), ADDR, ValveCmd.CmdType.SLAVE_CMD_VALVE, (byte)ValveCmd.ValveParam.SLAVE_VALVE_CLOSE, num);
                            while (!CloseRes && (tryNum < TIMEOUT_NUM))
                            {
                                TcpClient client = new TcpClient();
                                if (!client.ConnectAsync(NetIp, NetPort).Wait(CONNECT_TIME))
                                {
                                    client.Close();
                                    ConnectError++;
                                    tryNum++;
                                    continue;
                                }

                                var stream = client.GetStream();
                                SendLog("关闭阀：" + num.ToString());
                                MakeGather(num, false);
                                stream.Write(cmd, 0, cmd.Length);
                                CloseRes = GetNetRes(stream, cmd, x =>
                                {
                                    if (x[13] == 0)
                                    {
                                        FailCount++;
                                        SendErrorLog(string.Format("关闭阀{0}失败", num));
                                    }
                                });
                                stream.Close();
                                client.Close();
                                tryNum++;
                            }
                        }

                        if (CloseRes)
                        {
                            if (tryNum > 1)
                                TimeoutRepair++;
                            if (num == ALL_VALVE)
                            {
                                List<ushort> keys = new List<ushort>();
                                foreach (var key in mValve.Keys)
                                {
                                    keys.Add(key);
                                }
                                foreach (var key in keys)
                                {
                                    mValve[key] = ValveCmd.ValveParam.SLAVE_VALVE_CLOSE;
                                }
                            }
                            else
                                mValve[num] = ValveCmd.ValveParam.SLAVE_VALVE_CLOSE;

                            SendLog("关闭阀" + num.ToString() + "成功\n");
                        }
                        else
                        {
                            SendLog("关闭阀" + num.ToString() + "超时\n");
                            SendErrorLog(string.Format("关闭阀{0}超时", num));
                        }
                    }
                    else
                    {
                        if (NoConnect)
                        {
                            MakeGather(num, false);
                            if (num == ALL_VALVE)
                            {
                                List<ushort> keys = new List<ushort>();
                                foreach (var key in mValve.Keys)
                                {
                                    keys.Add(key);
                                }
                                foreach (var key in keys)
                                {
                                    mValve[key] = ValveCmd.ValveParam.SLAVE_VALVE_CLOSE;
                                }
                            }
                            else
                                mValve[num] = ValveCmd.ValveParam.SLAVE_VALVE_CLOSE;

                            CloseRes = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    FuncError++;
                }
                return CloseRes;
            }
        }

        /// <summary>
        /// Asks for one valve's state once, with no retries, and returns true only when a reply
        /// says the valve is open, so false means either closed or no answer. The cache is written
        /// only when a reply arrived.
        /// </summary>
        public bool QueryValve(ushort num)
        {
            lock (this)
            {
                bool Opened = false;
                try
                {
                    if (CanWork)
                    {
                        // The frame carries the query command 0x10 with parameter 0x23, and the
                        // valve number as the two-byte value.
                        byte[] cmd = ValveCmd.GetCmd(getMessageId(), ADDR, ValveCmd.CmdType.SLAVE_CMD_QUERY, (byte)ValveCmd.QueryParam.SLAVE_QRY_VALVE, num);
                        bool res = false;
                        if (IsSerial())
                        {
                            SendLog("获取状态：" + num.ToString());
                            // The query raises Gather with open false on the serial path only.
                            MakeGather(num, false);
                            Port.Write(cmd, 0, cmd.Length);
                            res = GetRes(cmd, buf =>
                            {
                                // The state is read from the third byte from the end of the
                                // 16-byte reply, byte 13.
                                byte value = buf[buf.Length - 3];
                                Opened = (value == 1);
                            });
                        }
                        else
                        {
                            TcpClient client = new TcpClient();
                            // A connect that does not finish in time leaves res false, so the call
                            // reports failure without a retry.
                            if (!client.ConnectAsync(NetIp, NetPort).Wait(CONNECT_TIME))
                            {
                                client.Close();
                                ConnectError++;
                            }
                            else
                            {
                                var stream = client.GetStream();
                                SendLog("获取状态：" + num.ToString());
                                stream.Write(cmd, 0, cmd.Length);
                                res = GetNetRes(stream, cmd, buf =>
                                {
                                    // The sent frame is 16 bytes, so this reads byte 13 of the
                                    // 32-byte receive buffer, the same position the serial path
                                    // reads in a 16-byte reply.
                                    byte value = buf[cmd.Length - 3];
                                    Opened = (value == 1);
                                });
                                stream.Close();

                                client.Close();
                            }
                        }

                        if (res)
                        {
                            if (Opened)
                            {
                                SendLog("打开");
                                // num is written as given, so a query for a number outside the
                                // seeded keys adds it to the cache.
                                mValve[num] = ValveCmd.ValveParam.SLAVE_VALVE_OPEN;
                            }
                            else
                            {
                                SendLog("关闭");
                                mValve[num] = ValveCmd.ValveParam.SLAVE_VALVE_CLOSE;
                            }
                        }
                        else
                        {
                            SendLog("失败");
                        }
                    }
                }
                catch (Exception ex)
                {
                    FuncError++;
                }

                return Opened;
            }
        }
    }
}
