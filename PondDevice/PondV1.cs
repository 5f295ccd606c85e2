/*
 * Talks to pond controllers over the serial port inherited from Com, one request and one reply at
 * a time. GetStatus, SetValve and SetAddr each lock the instance, pack a frame with PondCmd and
 * write it. GetRes then collects the reply and hands it to a parser, and the outcome is recorded
 * in a PondRes as one of the STATE_ codes plus a timestamp. Status results are kept per address in
 * a shared dictionary so their error counters accumulate, and a successful valve change is copied
 * into that cached status.
 */
using System;
using System.Collections.Generic;

namespace PondDevice
{
    // 池塘设备
    public class PondV1 : Com
    {
        public PondV1()
        {
            Timeout = 500;
        }

        // 日志
        public Action<String> Log;

        protected void SendLog(string log)
        {
            if (Log != null)
            {
                Log(log);
            }
        }

        public const int STATE_INIT = 0x00;    // 开始
        public const int STATE_TIMEOUT = 0x01; // 超时
        public const int STATE_COM = 0x02;     // 没连上
        public const int STATE_DATA = 0x03;    // 数据错
        public const int STATE_RES = 0x04;     // 池塘返回失败
        public const int STATE_NORMAL = 0x05;  // 正常

        /// <summary>
        /// Result of one command: State holds a STATE_ code and LastTime when it was set, the two
        /// counters count failures, and Data stays null until a reply parses.
        /// </summary>
        public class PondRes<T>
        {
            public int State { get; set; }

            // 超时故障
            public int TimeoutError { get; set; }

            // 数据故障
            public int DataError { get; set; }

            public DateTime LastTime { get; set; }

            public T Data { get; set; }

        }

        // 状态集合
        private Dictionary<int, PondRes<PondCmd.State>> mStatus = new Dictionary<int, PondRes<PondCmd.State>>();

        // 状态
        public Dictionary<int, PondRes<PondCmd.State>> Status
        {
            get { return mStatus; }
        }

        // 新生成池塘状态
        private PondRes<PondCmd.State> makePondStatus(byte addr)
        {
            // Returns the same PondRes for an address on every call, so its counters and last Data
            // carry over between GetStatus calls.
            PondRes<PondCmd.State> status;
            if (mStatus.ContainsKey(addr))
            {
                status = mStatus[addr];
            }
            else
            {
                status = new PondRes<PondCmd.State>();
                mStatus.Add(addr, status);
            }
            return status;
        }

        // 标记状态
        private void markState<T>(PondRes<T> status, int state)
        {
            status.State = state;
            status.LastTime = DateTime.Now;
        }

        // 超时时间
        public int Timeout { get; set; }

        // 取指令响应
        protected void GetRes<T>(PondRes<T> res, byte code, Action<byte[]> callback)
        {
            // Reads bytes as they arrive and appends each chunk to buf by copying into a new
            // array, until a full reply is seen or Timeout milliseconds have passed since the call
            // began.
            int total = 0;
            byte[] buf = new byte[0];
            DateTime outTime = DateTime.Now;
            while (true)
            {
                // 超时
                if (DateTime.Now > outTime.AddMilliseconds(Timeout))
                {
                    SendLog(string.Format("超时返回：{0}", BitConverter.ToString(buf).Replace("-", " ")));
                    res.TimeoutError++;
                    markState(res, STATE_TIMEOUT);
                    return;
                }
                int len = Port.BytesToRead;
                if (len > 0)
                {
                    // 读取数据
                    byte[] chunk = new byte[len];
                    Port.Read(chunk, 0, len);
                    total += len;
                    byte[] merged = new byte[total];
                    Array.Copy(buf, merged, buf.Length);
                    Array.Copy(chunk, 0, merged, buf.Length, len);

                    // 接受成功
                    buf = merged;
                    // The first byte of the accumulated reply must be the reply start byte;
                    // anything else ends the call with STATE_RES without waiting further.
                    if (buf[0] != PondCmd.START_RES)
                    {
                        markState(res, STATE_RES);
                        return;
                    }
                    else
                    {
                        if (buf.Length >= 5)
                        {
                            // A reply is complete once its length byte fits in what has arrived
                            // beyond the 5 bytes of start, address, code, length and check, so a
                            // length of 6 needs 11 bytes. A reply carrying a different code keeps
                            // the loop waiting until timeout.
                            if (buf[3] <= buf.Length - 5 && buf[2] == code)
                                break;
                        }
                    }
                }
            }
            // A parser that throws, for example parseValve reading a payload shorter than two
            // bytes, is counted as a data error instead of propagating.
            try
            {
                if (callback != null)
                {
                    callback(buf);
                }
            }
            catch (Exception ex)
            {
                res.DataError++;
                markState(res, STATE_DATA);
                return;
            }

            markState(res, STATE_NORMAL);
        }



        // 取状态
        public PondRes<PondCmd.State> GetStatus(byte addr)
        {
            // The lock keeps commands from different threads from interleaving on the one port,
            // where one call could consume another's reply.
            lock (this)
            {
                PondRes<PondCmd.State> res = makePondStatus(addr);
                if (IsOpen)
                {
                    byte code = PondCmd.CMD_STATUS;
                    byte[] cmd = PondCmd.packSend(addr, code, null);
                    // Timeout is reset to 500 ms before every command, so any value set on the
                    // property is overwritten here.
                    Timeout = 500;
                    SendLog(string.Format("获取状态请求：{0}", BitConverter.ToString(cmd).Replace("-", " ")));
                    Port.Write(cmd, 0, cmd.Length);
                    GetRes<PondCmd.State>(res, code, buf =>
                    {
                        SendLog(string.Format("获取状态返回：{0}", BitConverter.ToString(buf).Replace("-", " ")));
                        res.Data = PondCmd.parseState(buf);
                    });
                }
                else
                {
                    // Nothing is sent when the port is closed; the cached result keeps its
                    // previous Data and is only re-marked STATE_COM.
                    markState(res, STATE_COM);
                }

                return res;
            }
           
        }

        // 设置阀
        public PondRes<PondCmd.Valve> SetValve(byte addr, PondCmd.Valve cmd)
        {
            lock (this)
            {
                // Unlike GetStatus, each call gets a fresh result object, so its counters never go
                // above 1.
                PondRes<PondCmd.Valve> res = new PondRes<PondCmd.Valve>();
                if (IsOpen)
                {
                    byte code = PondCmd.CMD_VALVE;
                    byte[] data = PondCmd.packValve(cmd);
                    byte[] buf = PondCmd.packSend(addr, code, data);

                    Timeout = 500;

                    SendLog(string.Format("设置阀请求：{0}", BitConverter.ToString(buf).Replace("-", " ")));

                    Port.Write(buf, 0, buf.Length);
                    GetRes<PondCmd.Valve>(res, code, x =>
                    {
                        SendLog(string.Format("设置阀返回：{0}", BitConverter.ToString(x).Replace("-", " ")));
                        res.Data = PondCmd.parseValve(x);
                        if (mStatus.ContainsKey(addr) && mStatus[addr].Data != null && res.Data.Num >= 1 && res.Data.Num <= mStatus[addr].Data.Valves.Count)
                        {
                            // Keeps the cached pond status in step with the new valve state, using
                            // Num as a 1-based index into Valves; a status never read, or a valve it
                            // does not list, is left alone.
                            mStatus[addr].Data.Valves[res.Data.Num - 1].Status = res.Data.Status;
                        }
                    });
                }
                else
                {
                    markState(res, STATE_COM);
                }

                return res;
            }
        }

        // 设置地址
        public PondRes<PondCmd.Addr> SetAddr(byte addr, PondCmd.Addr cmd)
        {
            lock (this)
            {
                PondRes<PondCmd.Addr> res = new PondRes<PondCmd.Addr>();
                if (IsOpen)
                {
                    byte code = PondCmd.CMD_ADDR;
                    byte[] data = PondCmd.packAddr(cmd);
                    byte[] buf = PondCmd.packSend(addr, code, data);
                    Timeout = 500;
                    Port.Write(buf, 0, buf.Length);
                    GetRes<PondCmd.Addr>(res, code, x =>
                    {
                        res.Data = PondCmd.parseAddr(x);
                    });
                }
                else
                {
                    markState(res, STATE_COM);
                }

                return res;
            }
        }
    }
}
