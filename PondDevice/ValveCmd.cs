/*
 * Builds request frames for the valve controller. A frame is start byte C6, the total frame
 * length, a 4-byte message id, a 2-byte address and the number of command blocks. Then come the
 * blocks, each a command type, parameter and 2-byte value, with a zero byte between blocks, and
 * finally a zero byte, an XOR check byte and end byte 6C. The four GetCmd overloads differ only in
 * carrying one to four blocks. Multi-byte fields are written by reversing BitConverter output,
 * which gives high byte first on little-endian machines.
 */
using System;
using System.Text;

namespace PondDevice
{
    public class ValveCmd
    {
        #region 数据定义

        // 驱动命令
        public enum CmdType : byte
        {
            SLAVE_CMD_QUERY =0x10,            //查询命令
            SLAVE_CMD_VALVE = 0x11,           //驱动阀
            SLAVE_CMD_ADR = 0x12,             //驱动命令
        }

        // 状态查询命令
        public enum QueryParam : byte
        {
            SLAVE_QRY_ONLINE = 0x21,    //探测在线
            SLAVE_QRY_SENSOR = 0x22,    //查询传感器
            SLAVE_QRY_VALVE = 0x23,     //查询阀状态
        }

        // 阀命令
        public enum ValveParam : byte
        {
            SLAVE_VALVE_CLOSE = 0x00, //关阀
            SLAVE_VALVE_OPEN = 0x01,  //开阀            
        }

        // 地址命令
        public enum AddrParam : byte
        {
            SLAVE_ADR_CANCEL = 0x31, // 撤销命令
            SLAVE_ADR_SET = 0x32,    //设置地址命令
        }

        #endregion

        const byte START = 0xC6;
        const byte END = 0x6C;

        /// <summary>
        /// XORs every byte from the length byte up to the one before the check slot, skipping the
        /// start byte, the check slot and the end byte. The result goes into the second-to-last
        /// byte of the array it was given.
        /// </summary>
        private static byte[] getBcc(byte[] cmd)
        {
            int n = 0;
            for (int i = 1; i < cmd.Length - 2; i++)
            {
                n = n ^ cmd[i];
            }
            cmd[cmd.Length - 2] = (byte)n;
            return cmd;
        }

        // 一个参数
        public static byte[] GetCmd(int messageId, UInt16 addr, CmdType cmd, byte param, UInt16 value)
        {
            // Only the four bytes of the int message id are sent, and a ushort address or value
            // gives two bytes, so address 0x0A00 is sent as 0A 00.
            byte[] msgId = BitConverter.GetBytes(messageId);
            byte[] addrBytes = BitConverter.GetBytes(addr);
            byte[] data = BitConverter.GetBytes(value);

            // Layout by index: 0 C6, 1 length 0x10 (16 bytes), 2 to 5 message id, 6 and 7 address,
            // 8 block count 1, 9 command, 10 parameter, 11 and 12 value, 13 zero, 14 check, 15 6C.
            // Index 13 is the byte Tank reads from replies.
            return getBcc(new byte[] { START, 0x10, 
                msgId[3], msgId[2], msgId[1], msgId[0], 
                addrBytes[1], addrBytes[0], 0x01, (byte)cmd, param, 
                data[1], data[0],
                0x00, 0x00,
                END 
            });
        }

        // 二个参数
        public static byte[] GetCmd(int messageId, UInt16 addr, CmdType cmd, byte param, UInt16 value, CmdType cmd1, byte param1, UInt16 value1)
        {
            byte[] msgId = BitConverter.GetBytes(messageId);
            byte[] addrBytes = BitConverter.GetBytes(addr);
            byte[] data = BitConverter.GetBytes(value);
            byte[] data1 = BitConverter.GetBytes(value1);

            // Each extra block adds five bytes, a zero separator plus command, parameter and
            // value, so the length byte goes 0x10, 0x15, 0x1A, 0x1F for one to four blocks.
            return getBcc(new byte[] { START, 0x15, 
                msgId[3], msgId[2], msgId[1], msgId[0], 
                addrBytes[1], addrBytes[0], 0x02, (byte)cmd, param, data[1], data[0],  0x00,
                (byte)cmd1, param1, data1[1], data1[0],
                0x00, 0x00,
                END 
            });
        }

        // 三个参数
        public static byte[] GetCmd(int messageId, UInt16 addr, CmdType cmd, byte param, UInt16 value,
                                    CmdType cmd1, byte param1, UInt16 value1,
                                    CmdType cmd2, byte param2, UInt16 value2)
        {
            byte[] msgId = BitConverter.GetBytes(messageId);
            byte[] addrBytes = BitConverter.GetBytes(addr);
            byte[] data = BitConverter.GetBytes(value);
            byte[] data1 = BitConverter.GetBytes(value1);
            byte[] data2 = BitConverter.GetBytes(value2);

            return getBcc(new byte[] { START, 0x1A, 
                msgId[3], msgId[2], msgId[1], msgId[0], 
                addrBytes[1], addrBytes[0], 0x03, (byte)cmd, param, data[1], data[0],  0x00,
                (byte)cmd1, param1, data1[1], data1[0],  0x00,
                (byte)cmd2, param2, data2[1], data2[0],
                0x00, 0x00,
                END 
            });
        }

        // 四个参数
        public static byte[] GetCmd(int messageId, UInt16 addr, CmdType cmd, byte param, UInt16 value,
                                    CmdType cmd1, byte param1, UInt16 value1,
                                    CmdType cmd2, byte param2, UInt16 value2,
                                    CmdType cmd3, byte param3, UInt16 value3)
        {
            byte[] msgId = BitConverter.GetBytes(messageId);
            byte[] addrBytes = BitConverter.GetBytes(addr);
            byte[] data = BitConverter.GetBytes(value);
            byte[] data1 = BitConverter.GetBytes(value1);
            byte[] data2 = BitConverter.GetBytes(value2);
            byte[] data3 = BitConverter.GetBytes(value3);

            return getBcc(new byte[] { START, 0x1F, 
                msgId[3], msgId[2], msgId[1], msgId[0], 
                addrBytes[1], addrBytes[0], 0x04, (byte)cmd, param, data[1], data[0],  0x00,
                (byte)cmd1, param1, data1[1], data1[0],  0x00,
                (byte)cmd2, param2, data2[1], data2[0],  0x00,
                (byte)cmd3, param3, data3[1], data3[0],
                0x00, 0x00,
                END 
            });
        }
    }
}
