/*
 * Adds request and reply handling to the Rs485 transport, over either the serial port or a TCP
 * stream, plus fault counters that callers such as Tank update. A caller writes a frame, then
 * calls GetRes or GetNetRes with that same frame. Each waits about 500 ms for a reply and passes
 * the reply bytes to the callback only when the sent frame is 16 bytes long. With no reply, each
 * sets Error to the timeout text and bumps TimeoutError. getMessageId supplies a rolling message
 * number for building frames.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;

namespace PondDevice
{
    public class MultiPort : Rs485
    {
        public const string ERROR_TIMEOUT = "响应超时";

        private int mMessageId = 10000;

        /// <summary>
        /// Counts upward and wraps: the first call returns 10001, and the call after 20000 returns
        /// 10001 again, so ids stay in 10001..20000.
        /// </summary>
        protected int getMessageId()
        {
            mMessageId++;
            if (mMessageId > 20000)
                mMessageId = 10001;
            return mMessageId;
        }

        protected bool GetRes(byte[] send, Action<byte[]> callback)
        {
            DateTime outTime = DateTime.Now;
            // Clears only a timeout left by an earlier exchange, so Error shows this exchange's
            // outcome without hiding other errors such as a failed open.
            if (ERROR_TIMEOUT == Error)
                Error = null;
            if (IsDebug)
            {
                SendLog(string.Format("发送数据：{0}", BitConverter.ToString(send)));
            }
            const int LOCK_TIME = 500;
            while (true)
            {
                if (DateTime.Now > outTime.AddMilliseconds(LOCK_TIME))
                {
                    Error = ERROR_TIMEOUT;
                    TimeoutError++;
                    if (IsDebug)
                    {
                        SendLog("响应超时：" + BitConverter.ToString(send).Replace("-", " "));
                    }
                    return false;
                }

                // Keeps polling until at least as many bytes as were sent are buffered, then takes
                // everything waiting in one read. A shorter reply is never read and ends in the
                // timeout branch.
                int length = Port.BytesToRead;
                if (send == null || length < send.Length)
                    continue;

                byte[] res = new byte[length];
                Port.Read(res, 0, length);

                if (send.Length == 16 && callback != null)
                {
                    callback.Invoke(res);
                }
                if (IsDebug)
                {
                    SendLog(string.Format("返回数据({0}),{1}", length, BitConverter.ToString(res)));
                }
                return true;
            }
        }

        protected bool GetNetRes(NetworkStream stream, byte[] send, Action<byte[]> callback)
        {
            if (ERROR_TIMEOUT == Error)
                Error = null;
            if (IsDebug)
            {
                SendLog(string.Format("发送数据：{0}", BitConverter.ToString(send)));
            }
            // One blocking read of up to 32 bytes with a 500 ms limit; any exception from it,
            // including the read timing out, is treated as a timeout.
            stream.ReadTimeout = 500;
            try
            {
                int bufSize = 32;
                byte[] res = new byte[bufSize];
                stream.Read(res, 0, bufSize);

                if (send.Length == 16 && callback != null)
                {
                    callback.Invoke(res);
                }
                if (IsDebug)
                {
                    SendLog(string.Format("返回数据({0}),{1}", bufSize, BitConverter.ToString(res)));
                }
            }
            catch (Exception ex)
            {
                Error = ERROR_TIMEOUT;
                TimeoutError++;
                if (IsDebug)
                {
                    SendLog("响应超时：" + BitConverter.ToString(send).Replace("-", " "));
                }
                return false;
            }
            return true;
        }

        // 响应超时
        public int TimeoutError { get; set; }

        // 修复数
        public int TimeoutRepair { get; set; }

        // 故障数
        public int FailCount { get; set; }

        // 功能错误
        public int FuncError { get; set; }


        #region 错误记录

        public event Action<string> ErrorLog;

        public void SendErrorLog(string txt)
        {
            if (ErrorLog != null)
                ErrorLog(txt);
        }

        #endregion
    }
}
