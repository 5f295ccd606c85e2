/*
 * Drives the device classes against devices played by Line on serial ports and a TCP listener,
 * checking how each class decodes replies, records timeouts and port faults, and builds its
 * frames. CollectorV1 reads registers that Line serves from "slave:table register=value" arguments
 * and writes Modbus function 06 frames. PondV1 and Tank talk their own framed protocols. The last
 * test checks those frames byte by byte.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using PondDevice;
using Xunit;

namespace Pond.Tests
{
    public class DeviceTests
    {
        /// <summary>
        /// Builds the two register arguments that carry one float by splitting its IEEE 754 bits
        /// into 16-bit words, with the high word at reg and the low word at reg + 1 when highFirst
        /// is set, and swapped otherwise. For 200f the bits are 0x43480000, giving the words 17224
        /// and 0.
        /// </summary>
        static string[] floatRegs(int slave, string table, int reg, float value, bool highFirst)
        {
            uint bits = BitConverter.ToUInt32(BitConverter.GetBytes(value), 0);
            ushort high = (ushort)(bits >> 16), low = (ushort)bits;
            return new[]
            {
                string.Format("{0}:{1}{2}={3}", slave, table, reg, highFirst ? high : low),
                string.Format("{0}:{1}{2}={3}", slave, table, reg + 1, highFirst ? low : high)
            };
        }

        [Fact]
        public void CollectorDecodesEachKindsRegisters()
        {
            // Slave 1 serves two temperature words, slave 2 three floats on six registers, slave 3
            // registers 2 to 4 for pressure, and slave 4 eight i-table registers starting at 107.
            var args = new[] { "1:h0=253", "1:h1=187" }
                .Concat(floatRegs(2, "h", 0, 0.0845f, true))
                .Concat(floatRegs(2, "h", 2, 8.45f, true))
                .Concat(floatRegs(2, "h", 4, 24.5f, true))
                .Concat(new[] { "3:h2=2", "3:h3=2", "3:h4=1234" })
                .Concat(new[] { "4:i107=5", "4:i108=0", "4:i109=250", "4:i110=0", "4:i111=0", "4:i112=1", "4:i113=500", "4:i114=0" })
                .ToArray();
            using (var line = new Line("modbus", args))
            {
                var col = new CollectorV1();
                col.Open(line.Port);
                Assert.True(col.IsOpen);

                // The words 253 and 187 read as tenths, giving 25.3 and 18.7.
                Assert.True(col.GetTemp(1));
                Assert.Equal(new[] { 25.3, 18.7 }, col.StatusDict[1].Data);

                Assert.True(col.GetO2(2));
                Assert.Equal(8.45, col.StatusDict[2].Data[0], 3);
                Assert.Equal(8.45, col.StatusDict[2].Data[1], 3);
                Assert.Equal(24.5, col.StatusDict[2].Data[2], 3);

                // The expected 12.34 is 1234 / 100. Data[0] adds the 0.5 passed in to 12.34 /
                // 1000, giving 0.51234.
                Assert.True(col.GetPS(3, 0.5));
                Assert.Equal(12.34 / 1000.0 + 0.5, col.StatusDict[3].Data[0], 6);
                Assert.Equal(12.34, col.StatusDict[3].Data[1], 6);
                Assert.Equal(2, col.StatusDict[3].Data[2]);

                // The expected values fit 32-bit counts read low word first, each followed by a
                // thousandths word: 5 + 0 × 65536 + 250 / 1000 = 5.25, and 0 + 1 × 65536 + 500 /
                // 1000 = 65536.5.
                Assert.True(col.GetFlow2(4));
                Assert.Equal(5.25, col.StatusDict[4].Data[1], 6);
                Assert.Equal(65536.5, col.StatusDict[4].Data[2], 6);
                col.Close();
            }
        }

        [Fact]
        public void CollectorMarksSilentAddressesAndClosedPortsAndWritesAddresses()
        {
            // Slave 2 serves the float 200 at i3 and i4, which GetYH2 reads.
            using (var line = new Line("modbus", new[] { "1:h0=100", "1:h1=200" }.Concat(floatRegs(2, "i", 3, 200f, true)).ToArray()))
            {
                var col = new CollectorV1();
                col.Open(line.Port);
                Assert.True(col.GetTemp(1));
                var data = col.StatusDict[1].Data;
                Assert.True(col.GetYH2(2, 5));

                // Address 9 has no registers behind it, so the read fails and its StatusDict entry
                // shows STATE_TIMEOUT.
                Assert.False(col.GetTemp(9));
                Assert.Equal(CollectorV1.CollectorStatus.STATE_TIMEOUT, col.StatusDict[9].State);

                // The write goes out as slave 01, function 06, register 0x0066, value 0x0007.
                // Address 9 gets no answer, and the call returns false.
                Assert.True(col.SetAddrPH2(1, 7));
                Assert.Contains(line.Output, l => l.StartsWith("modbus 01-06-00-66-00-07"));
                Assert.False(col.SetAddrPH2(9, 7));

                // Once the port is closed, reads fail with STATE_COM, and the earlier reading
                // stays the same array object.
                col.Close();
                Assert.False(col.GetTemp(1));
                Assert.Equal(CollectorV1.CollectorStatus.STATE_COM, col.StatusDict[1].State);
                Assert.Same(data, col.StatusDict[1].Data);

                // After a failed attempt the old reading no longer limits the step of a new one.
                Assert.False(col.GetYH2(2, 5));
                // 230 is 30 above the last good reading of 200, six times the 5 passed to GetYH2,
                // and is still taken as the new value.
                using (var next = new Line("modbus", floatRegs(2, "i", 3, 230f, true)))
                {
                    col.Open(next.Port);
                    Assert.True(col.GetYH2(2, 5));
                    Assert.Equal(230, col.StatusDict[2].Data[0], 3);
                    col.Close();
                }
            }
        }

        [Fact]
        public void PondControllerStatusValveAndAddress()
        {
            // Line plays a controller at address 3 with four valves.
            using (var line = new Line("pond", "3", "4"))
            {
                var pond = new PondV1();
                pond.Open(line.Port);

                var status = pond.GetStatus(3);
                Assert.Equal(PondV1.STATE_NORMAL, status.State);
                Assert.Equal(4, status.Data.Valves.Count);
                // Valve Num 2 sits at index 1. At the start it is shut, its flags showing not all
                // opened and all closed.
                Assert.Equal(0, status.Data.Valves[1].Status);
                Assert.Equal(0, status.Data.Valves[1].AllOpened);
                Assert.Equal(1, status.Data.Valves[1].AllClosed);

                var valve = pond.SetValve(3, new PondCmd.Valve { Num = 2, Status = 1 });
                Assert.Equal(PondV1.STATE_NORMAL, valve.State);
                // SetValve also updates the cached Status[3], and a fresh read shows AllOpened 1
                // on that valve.
                Assert.Equal(1, pond.Status[3].Data.Valves[1].Status);
                Assert.Equal(1, pond.GetStatus(3).Data.Valves[1].AllOpened);

                // Addresses 8 and 5 get no answer before the address change.
                Assert.Equal(PondV1.STATE_TIMEOUT, pond.GetStatus(8).State);
                Assert.Equal(PondV1.STATE_TIMEOUT, pond.GetStatus(5).State);

                var addr = pond.SetAddr(3, new PondCmd.Addr { Num = 5 });
                Assert.Equal(PondV1.STATE_NORMAL, addr.State);
                Assert.Equal(5, addr.Data.Num);
                // The status at 5 was never read, and setting a valve there still succeeds.
                Assert.Equal(PondV1.STATE_NORMAL, pond.SetValve(5, new PondCmd.Valve { Num = 1, Status = 1 }).State);
                Assert.Equal(PondV1.STATE_NORMAL, pond.GetStatus(5).State);
                pond.Close();
            }
        }

        [Fact]
        public void PondControllerReplyWithWrongStartByteIsRefused()
        {
            // Line(null) gives a port with nothing answering on it, and the test opens the other
            // end itself to reply.
            using (var line = new Line(null))
            using (var other = new SerialPort(line.Other, 115200))
            {
                other.Open();
                var pond = new PondV1();
                pond.Open(line.Port);
                // The other end waits for the five-byte status request, then replies with start
                // byte 0xAA. Its check byte 0xAA ^ 0x01 ^ 0x01 ^ 0x00 = 0xAA agrees with the rest,
                // so only the start byte differs from a good 0xC5 frame, and GetStatus is expected
                // to return STATE_RES.
                var answer = new Thread(() =>
                {
                    while (other.BytesToRead < 5) Thread.Sleep(5);
                    other.Write(new byte[] { 0xAA, 0x01, 0x01, 0x00, 0xAA }, 0, 5);
                });
                answer.Start();
                Assert.Equal(PondV1.STATE_RES, pond.GetStatus(1).State);
                answer.Join();
                pond.Close();
            }
        }

        [Fact]
        public void ValveBoxOpensClosesAndQueriesOverSerial()
        {
            using (var line = new Line("tank"))
            {
                var tank = new Tank();
                tank.Open(line.Port);
                // OpenValve records SLAVE_VALVE_OPEN in Valves. QueryValve returns true while the
                // valve is open and false once it is closed.
                Assert.True(tank.OpenValve(3));
                Assert.Equal(ValveCmd.ValveParam.SLAVE_VALVE_OPEN, tank.Valves[3]);
                Assert.True(tank.QueryValve(3));
                Assert.True(tank.CloseValve(3));
                Assert.False(tank.QueryValve(3));
                Assert.Equal(ValveCmd.ValveParam.SLAVE_VALVE_CLOSE, tank.GetValveStatus(3));

                // ALL_VALVE sets every entry in Valves to open, and valve 17 then queries as open
                // too.
                Assert.True(tank.OpenValve(Tank.ALL_VALVE));
                Assert.All(tank.Valves.Values, v => Assert.Equal(ValveCmd.ValveParam.SLAVE_VALVE_OPEN, v));
                Assert.True(tank.QueryValve(17));
                tank.Close();
            }
        }

        [Fact]
        public void SilentValveBoxTimesOutAfterItsTries()
        {
            using (var line = new Line(null))
            {
                var tank = new Tank();
                tank.Open(line.Port);
                // Nothing answers on this line, so OpenValve uses up its tries. TimeoutError ends
                // at TIMEOUT_NUM, and valve 2 keeps reading closed.
                Assert.False(tank.OpenValve(2));
                Assert.Equal(Tank.TIMEOUT_NUM, tank.TimeoutError);
                Assert.Equal(ValveCmd.ValveParam.SLAVE_VALVE_CLOSE, tank.GetValveStatus(2));
                tank.Close();
            }
        }

        [Fact]
        public void ValveBoxOverTcpAndWithoutLine()
        {
            // Binding port 0 lets the system choose a free port. The listener is stopped at once
            // so that Line can take the port.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            using (var line = new Line("tank", port.ToString()))
            {
                // With ComStyle set to COM_NET, the box is reached at the SetNet address and port,
                // and Line logs each command it gets as text such as "valve 5 1".
                var tank = new Tank { ComStyle = Rs485.COM_NET };
                tank.SetNet("127.0.0.1", port);
                Assert.True(tank.OpenValve(5));
                Assert.Equal(ValveCmd.ValveParam.SLAVE_VALVE_OPEN, tank.Valves[5]);
                Assert.True(tank.QueryValve(5));
                Assert.Contains("valve 5 1", line.Output);
            }

            // The stand-in has gone, so the loopback port refuses: a failed probe, not a throw.
            var refused = new Tank { ComStyle = Rs485.COM_NET };
            refused.SetNet("127.0.0.1", port);
            refused.TryNet();
            Assert.Equal("网络错误", refused.Error);

            // With NoConnect set, OpenValve succeeds and records the state with no line or socket
            // behind it.
            var offline = new Tank { NoConnect = true };
            Assert.True(offline.OpenValve(6));
            Assert.Equal(ValveCmd.ValveParam.SLAVE_VALVE_OPEN, offline.Valves[6]);
        }

        [Fact]
        public void FrameBuildersWriteTheirCheckBytes()
        {
            // packSend writes 0xC5, the address, the command, the payload length and the payload,
            // then the XOR of all earlier bytes. For the status frame that XOR is 0xC5 ^ 0x01 ^
            // 0x01 ^ 0x00 = 0xC5.
            Assert.Equal(new byte[] { 0xC5, 0x01, 0x01, 0x00, 0xC5 }, PondCmd.packSend(1, PondCmd.CMD_STATUS));
            Assert.Equal(new byte[] { 0xC5, 0x02, 0x02, 0x02, 0x03, 0x01, 0xC5 ^ 0x02 ^ 0x02 ^ 0x02 ^ 0x03 ^ 0x01 },
                PondCmd.packSend(2, PondCmd.CMD_VALVE, PondCmd.packValve(new PondCmd.Valve { Num = 3, Status = 1 })));

            // The valve-box frame starts with 0xC6 and its total length 0x10 = 16, and carries
            // 10001 as 00 00 27 11 in bytes 2 to 5. Byte 14 holds the XOR of bytes 1 to 13, and
            // byte 15 the closing 0x6C.
            var cmd = ValveCmd.GetCmd(10001, Tank.ADDR, ValveCmd.CmdType.SLAVE_CMD_VALVE, 1, 0x0102);
            Assert.Equal(new byte[] { 0xC6, 0x10, 0x00, 0x00, 0x27, 0x11, 0x0A, 0x00, 0x01, 0x11, 0x01, 0x01, 0x02, 0x00 }, cmd.Take(14).ToArray());
            byte bcc = 0;
            for (int i = 1; i < 14; i++) bcc ^= cmd[i];
            Assert.Equal(bcc, cmd[14]);
            Assert.Equal(0x6C, cmd[15]);

            // The length byte counts the whole frame, whatever the number of parameters.
            var v = ValveCmd.CmdType.SLAVE_CMD_VALVE;
            foreach (var frame in new[] { ValveCmd.GetCmd(1, Tank.ADDR, v, 1, 1, v, 1, 2), ValveCmd.GetCmd(1, Tank.ADDR, v, 1, 1, v, 1, 2, v, 1, 3), ValveCmd.GetCmd(1, Tank.ADDR, v, 1, 1, v, 1, 2, v, 1, 3, v, 1, 4) })
                Assert.Equal(frame.Length, frame[1]);
        }
    }
}
