// Stand-in for NModbus4, which the NuGet registry here does not serve. It holds only the members
// CollectorV1 calls: a Modbus RTU master that sends real frames with CRC-16 over the given serial
// port, and the word helpers that join registers into numbers.
using System;
using System.IO.Ports;
using System.Threading;

namespace Modbus.Device
{
    public class ModbusTransport
    {
        /// <summary>
        /// Milliseconds to wait for a whole reply.
        /// </summary>
        public int ReadTimeout { get; set; }
    }

    public class ModbusSerialMaster
    {
        private SerialPort mPort;

        private ModbusSerialMaster(SerialPort port)
        {
            mPort = port;
            Transport = new ModbusTransport { ReadTimeout = 1000 };
        }

        public ModbusTransport Transport { get; private set; }

        public static ModbusSerialMaster CreateRtu(SerialPort port)
        {
            return new ModbusSerialMaster(port);
        }

        // 功能3
        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return readRegisters(slaveAddress, 3, startAddress, numberOfPoints);
        }

        // 功能4
        public ushort[] ReadInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return readRegisters(slaveAddress, 4, startAddress, numberOfPoints);
        }

        // 功能6，从站原样回送
        public void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value)
        {
            request(slaveAddress, 6, registerAddress, value, 8);
        }

        private ushort[] readRegisters(byte slave, byte function, ushort start, ushort count)
        {
            byte[] res = request(slave, function, start, count, 5 + count * 2);
            ushort[] data = new ushort[count];
            for (int i = 0; i < count; i++)
            {
                data[i] = (ushort)((res[3 + i * 2] << 8) | res[4 + i * 2]);
            }
            return data;
        }

        /// <summary>
        /// Sends one request and reads the reply of the given length. No answer in time, a bad
        /// CRC or an exception reply throws.
        /// </summary>
        private byte[] request(byte slave, byte function, ushort first, ushort second, int length)
        {
            byte[] frame = ModbusCrc.Append(new byte[] { slave, function, (byte)(first >> 8), (byte)first, (byte)(second >> 8), (byte)second, 0, 0 });
            mPort.DiscardInBuffer();
            mPort.Write(frame, 0, frame.Length);

            byte[] res = new byte[length];
            int got = 0;
            DateTime outTime = DateTime.Now.AddMilliseconds(Transport.ReadTimeout);
            while (got < length)
            {
                // 异常应答只有5个字节
                if (got >= 5 && (res[1] & 0x80) != 0)
                {
                    break;
                }
                if (DateTime.Now > outTime)
                {
                    throw new TimeoutException("Modbus 响应超时");
                }
                if (mPort.BytesToRead > 0)
                {
                    got += mPort.Read(res, got, Math.Min(mPort.BytesToRead, length - got));
                }
                else
                {
                    Thread.Sleep(2);
                }
            }
            int size = (res[1] & 0x80) != 0 ? 5 : length;
            if (!ModbusCrc.Check(res, size))
            {
                throw new System.IO.IOException("Modbus CRC 错误");
            }
            if (res[0] != slave || (res[1] & 0x80) != 0 || res[1] != function)
            {
                throw new InvalidOperationException(string.Format("Modbus 异常应答 {0:X2} {1:X2}", res[1], res[2]));
            }
            return res;
        }
    }

    /// <summary>
    /// CRC-16 of Modbus RTU (polynomial 0xA001, start 0xFFFF), low byte first.
    /// </summary>
    public static class ModbusCrc
    {
        public static ushort Compute(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int b = 0; b < 8; b++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }

        /// <summary>
        /// Writes the CRC of all but the last two bytes into those two bytes.
        /// </summary>
        public static byte[] Append(byte[] frame)
        {
            ushort crc = Compute(frame, frame.Length - 2);
            frame[frame.Length - 2] = (byte)crc;
            frame[frame.Length - 1] = (byte)(crc >> 8);
            return frame;
        }

        public static bool Check(byte[] frame, int length)
        {
            ushort crc = Compute(frame, length - 2);
            return frame[length - 2] == (byte)crc && frame[length - 1] == (byte)(crc >> 8);
        }
    }
}

namespace Modbus.Utility
{
    public static class ModbusUtility
    {
        /// <summary>
        /// A float from two registers, the first the most significant word.
        /// </summary>
        public static float GetSingle(ushort highOrderValue, ushort lowOrderValue)
        {
            return BitConverter.ToSingle(BitConverter.GetBytes(GetUInt32(highOrderValue, lowOrderValue)), 0);
        }

        public static uint GetUInt32(ushort highOrderValue, ushort lowOrderValue)
        {
            return ((uint)highOrderValue << 16) | lowOrderValue;
        }

        /// <summary>
        /// A double from four registers, the first the most significant word.
        /// </summary>
        public static double GetDouble(ushort b3, ushort b2, ushort b1, ushort b0)
        {
            ulong value = ((ulong)b3 << 48) | ((ulong)b2 << 32) | ((ulong)b1 << 16) | b0;
            return BitConverter.Int64BitsToDouble((long)value);
        }
    }
}
