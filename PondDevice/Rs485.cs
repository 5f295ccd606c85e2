/*
 * Holds the connection side shared by the valve-controller classes: either a serial port with
 * settable baud rate and parity, or a TCP address that is probed for reachability. ComStyle picks
 * which one applies, and CanWork reports whether commands may be sent over it. Failures never
 * throw out of Open or TryNet; they show up in Error and in counters.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;

namespace PondDevice
{
    public class Rs485
    {
        public const int COM_SERIAL = 0;

        public const int COM_NET = 1;

        public Rs485()
        {
            Error = "未连接设备";
        }
        private int mBaudRate = 115200;
        public void SetBaudRate(int baudRate)
        {
            mBaudRate = baudRate;
        }
        // Get BaudRate
        public int GetBaudRate()
        {
            return mBaudRate;
        }

        private Parity mParity = Parity.None;
        private SerialPort mPort;

        private const int PORT_TIMEOUT = 1000;

        // 连接时间
        public const int CONNECT_TIME = 500;

        public string Error { get; set; }

        /// <summary>
        /// Only ever incremented, by failed Open calls here and by failed TCP connects in Tank.
        /// </summary>
        public int ConnectError { get; set; }

        // Port
        protected SerialPort Port
        {
            get { return mPort; }
        }

        protected bool IsClosing { get; set; }

        // 未连接设备
        public bool NoConnect { get; set; }

        /// <summary>
        /// Baud rate and parity are read only here, so SetBaudRate or SetParity must be called
        /// before Open to take effect. Any earlier port is closed first, and an open failure sets
        /// Error with the port name and bumps ConnectError.
        /// </summary>
        public void Open(string comName)
        {
            try
            {
                Close();
                IsClosing = false;
                mPort = new SerialPort();
                mPort.PortName = comName;
                mPort.Parity = mParity;
                mPort.BaudRate = mBaudRate;
                mPort.ReadTimeout = PORT_TIMEOUT;
                mPort.WriteTimeout = PORT_TIMEOUT;
                mPort.Open();
                Error = null;
            }
            catch (Exception ex)
            {
                ConnectError++;
                Error = "无法连接串口：" + comName;
            }
        }

        public void Close()
        {
            if (mPort != null && mPort.IsOpen)
            {
                // IsClosing is raised before closing and lowered again in Open.
                IsClosing = true;
                mPort.Close();
            }
        }

        // 串口连接
        protected bool IsSerial()
        {
            return ComStyle == COM_SERIAL;
        }


        // IP
        public string NetIp { get; private set; }

        // 端口
        public int NetPort { get; private set; }

        // 设置IP
        public void SetNet(string ip, int port)
        {
            NetIp = ip;
            NetPort = port;
        }

        // 尝试连接
        public void TryNet()
        {
            // A missing IP counts as a failed probe, the same as a network failure, so it moves
            // CanWork toward false.
            if (string.IsNullOrEmpty(NetIp))
            {
                mNetFailCount ++;
                Error = "未设置IP";
                return;
            }
            TcpClient client = new TcpClient();
                             
            // This only probes reachability: the client is closed right away, and success resets
            // the failure count. A refused connect or an unknown name counts as a failed probe.
            try
            {
                if (client.ConnectAsync(NetIp, NetPort).Wait(CONNECT_TIME))
                {
                    client.Close();
                    mNetFailCount = 0;
                    Error = null;
                    return;
                }
            }
            catch (AggregateException)
            {
            }
            client.Close();
            mNetFailCount ++;
            Error = "网络错误";
        }

        // 网络连接
        protected bool IsNet()
        {
            return ComStyle == COM_NET;
        }

        int mNetFailCount;

        // 工作
        public bool CanWork
        {
            // For the serial style this is just whether the port is open. For TCP it stays true
            // until six probes in a row have failed, and it is also true before any probe has run,
            // since the count starts at 0.
            get
            {
                if(IsSerial())
                    return (mPort != null && mPort.IsOpen);
                else
                {
                    return mNetFailCount < 6;
                }
            }
        }
        
        // 连接方式
        public int ComStyle { get; set; }

        // 调试
        public bool IsDebug { get; set; }

        // Log
        public event Action<String> Log;

        protected void SendLog(string log)
        {
            if (Log != null)
            {
                Log(log);
            }
        }

        protected void SetParity(Parity parity)
        {
            mParity = parity;
        }
    }
}
