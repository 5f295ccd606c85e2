/*
 * Wraps one System.IO.Ports serial port with fixed read and write timeouts. Connection failures go
 * into a counter and a text status rather than being thrown. Open closes any earlier port first,
 * and Error is null only after a successful Open.
 */
using System;
using System.IO.Ports;

namespace PondDevice
{
    public class Com
    {
        public Com()
        {
            Error = "未连接";
        }
        private int mBaudRate = 115200;
        protected void SetBaudRate(int baudRate)
        {
            mBaudRate = baudRate;
        }

        private Parity mParity = Parity.None;

        private SerialPort mPort;

        private const int PORT_TIMEOUT = 1000;

        // Port
        protected SerialPort Port
        {
            get { return mPort; }
        }

        public string Error { get; set; }

        public int ConnectError { get; set; }

        /// <summary>
        /// Any exception from opening, such as a missing or busy port name, is swallowed, so the
        /// caller learns of it only through Error and ConnectError.
        /// </summary>
        public void Open(string comName)
        {
            try
            {
                Close();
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
                Error = "无连接";
            }
        }

        public void Close()
        {
            if (mPort != null && mPort.IsOpen)
            {
                mPort.Close();
                Error = "未连接设备";
            }
        }

        // 是否开
        public bool IsOpen
        {
            get { return mPort != null && mPort.IsOpen; }
        }
    }
}
