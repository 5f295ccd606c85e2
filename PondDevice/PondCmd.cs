/*
 * Defines the byte framing for the pond device protocol and the objects its replies are parsed
 * into. A request is built as C5, address, command code, payload length, payload, then an XOR
 * check byte. Replies start with 5C and are read back by position into State, Valve or Addr.
 */
using System;
using System.Collections.Generic;

namespace PondDevice
{
    // 池塘指令
    public class PondCmd
    {
        public const byte START_REQ = 0xC5;
        public const byte START_RES = 0x5C;

        public const byte CMD_STATUS = 1;
        public const byte CMD_VALVE = 2;
        public const byte CMD_ADDR = 3;

        public class CmdHeader
        {
            public byte Code { get; set; }
        }

        public class ValveStatus
        {
            public int Status { get; set; }

            public int AllOpened { get; set; }

            public int AllClosed { get; set; }
        }

        public class State : CmdHeader
        {
            public State()
            {
                Valves = new List<ValveStatus>();
            }
            public List<ValveStatus> Valves { get; set; }
        }


        public class Valve : CmdHeader
        {
            public byte Num { get; set; }
            public byte Status { get; set; }
        }

        public class Addr : CmdHeader
        {
            public byte Num { get; set; }
        }

        /// <summary>
        /// XORs every byte except the last and writes the result into the last byte, changing the
        /// array passed in as well as returning it.
        /// </summary>
        public static byte[] getBcc(byte[] cmd)
        {
            int n = 0;
            for (int i=0;i<cmd.Length-1;i++)
            {
                n = n ^ cmd[i];
            }
            cmd[cmd.Length-1] = (byte)n;
            return cmd;
        }

        /// <summary>
        /// Example: address 1 with CMD_STATUS and no payload gives C5 01 01 00 C5, where the last
        /// byte is C5^01^01^00. A two-byte valve payload gives a 7-byte frame with length byte 2.
        /// </summary>
        public static byte[] packSend(byte addr, byte code, byte[] data = null)
        {
            byte[] buffer;
            if (data == null)
            {
                buffer = new byte[5];
                buffer[3] = 0;
            }
            else
            {
                buffer = new byte[5 + data.Length];
                buffer[3] = (byte)data.Length;
                Array.Copy(data, 0, buffer, 4, data.Length);
            }
           
            buffer[0] = START_REQ;
            buffer[1] = addr;
            buffer[2] = code;
            return getBcc(buffer);
        }

        public static byte[] packValve(Valve valve)
        {
            return new byte[]{valve.Num, valve.Status};
        }

        public static byte[] packAddr(Addr addr)
        {
            return new byte[] { addr.Num };
        }

        // 解析状态
        public static State parseState(byte[] data)
        {
            State r = new State();
            r.Code = data[2];
            // The payload holds three bytes per valve, so a length byte of 6 yields two valves; a
            // remainder, as with length 7, is dropped by the integer division.
            int num = data[3] / 3;

            for (int i = 0; i < num; i++)
            {
                var valve = new ValveStatus();
                valve.Status = data[4 + i * 3];
                // Both flags are inverted: a wire value of 1 becomes 0, and anything else becomes
                // 1.
                valve.AllOpened = (data[4 + i * 3 + 1] == 1) ? 0 : 1;
                valve.AllClosed = (data[4 + i * 3 + 2] == 1) ? 0 : 1;
                r.Valves.Add(valve);
            }
            return r;
        }

        // 解析阀
        public static Valve parseValve(byte[] data)
        {
            Valve r = new Valve();
            r.Code = data[2];
            r.Num = data[4];
            r.Status = data[5];
            return r;
        }

        // 解析地址
        public static Addr parseAddr(byte[] data)
        {
            Addr r = new Addr();
            r.Code = data[2];
            r.Num = data[4];
            return r;
        }
    }
}
