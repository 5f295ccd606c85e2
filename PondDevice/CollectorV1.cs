/*
 * Polls serial sensors over Modbus RTU on the Port from the Com base and keeps the latest result
 * for each slave address in StatusDict. Every public method locks the instance, builds a fresh RTU
 * master on Port, exchanges registers and, for reads, scales the words into a double array.
 * markState and the Data assignment then store that array together. A failed read updates only the
 * state code and timestamp, so the earlier Data stays in place. The SetAddr and GetAddr methods
 * write or query a device address and leave StatusDict alone, while GetYH2 reads its cached entry
 * back to limit how far a new value may move.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Net.Sockets;
using Modbus.Device;
using Modbus.Utility;

namespace PondDevice
{
    /// <summary>
    /// Relies on Port and SetBaudRate from Com. All device traffic is serialised by locking on the
    /// instance itself, so outside code that holds a lock on the same object blocks every poll and
    /// write here.
    /// </summary>
    public class CollectorV1 : Com
    {
        /// <summary>
        /// Age limit in seconds, used only by GetYH2. A cached reading stamped 8 s ago still limits
        /// the next value; one stamped 12 s ago is ignored.
        /// </summary>
        public const int FIX_SECOND = 10;

        /// <summary>
        /// Keyed by the int address passed in, not the byte sent on the wire. An entry appears on
        /// the first Get call for an address, however that call ends, and nothing here removes it.
        /// </summary>
        Dictionary<int, CollectorStatus> mStatusDict = new Dictionary<int, CollectorStatus>();

        /// <summary>
        /// Last known outcome for one address. State and LastTime change on every read attempt,
        /// while only a successful read replaces Data. After a failure Data still holds the
        /// previous good values, or null if the address never read successfully. Its length and
        /// meaning depend on which Get method filled it.
        /// </summary>
        public class CollectorStatus
        {
            /// <summary>
            /// Set only after the exchange and the conversion both finish without throwing.
            /// </summary>
            public const int STATE_NORMAL = 0;
            /// <summary>
            /// Set when anything inside the try throws, so it covers any failed exchange or
            /// conversion and not just a timeout.
            /// </summary>
            public const int STATE_TIMEOUT = 1;
            /// <summary>
            /// Set when Port is null or closed, meaning no request went out.
            /// </summary>
            public const int STATE_COM = 2;

            /// <summary>
            /// Stamped with local DateTime.Now on every attempt, success or failure; GetYH2
            /// compares its age against FIX_SECOND.
            /// </summary>
            public DateTime LastTime { get; set; }
            public int State { get; set; }
            /// <summary>
            /// Scaled values in a device-specific order, e.g. two entries from GetTemp and five
            /// from GetFlow.
            /// </summary>
            public double[] Data { get; set; }
        }

        public CollectorV1()
        { 
            // Passes 9600 to the base class when the object is built, before any method below
            // checks Port.
            this.SetBaudRate(9600);
        }

        /// <summary>
        /// Returns the live dictionary itself, so holders see each update as it is made; methods
        /// here change it only while holding the instance lock.
        /// </summary>
        public Dictionary<int, CollectorStatus> StatusDict
        {
            get { return this.mStatusDict; }
        }

        /// <summary>
        /// Creates the entry on first use, then stamps the time and state. It never writes Data,
        /// which is why a failure keeps the old values and why each successful read assigns Data
        /// right after calling it. With no status given it records 0, the same value as
        /// STATE_NORMAL.
        /// </summary>
        private void markState(int addr, int status=0)
        {
            if (!this.StatusDict.ContainsKey(addr))
            {
                // From here on the key exists, so the Data assignment that follows a successful
                // read cannot miss it.
                this.StatusDict[addr] = new CollectorStatus();
            }
            this.StatusDict[addr].LastTime = DateTime.Now;
            this.StatusDict[addr].State = status;
        }


        //温度2
        public bool GetTemp(int addr)
        {
            // The lock keeps this exchange from interleaving with any other method's traffic on
            // the same Port. Returns true only after the new values are stored; on false the state
            // code tells a closed port apart from a failed exchange.
            lock (this)
            {
                bool ok = false;
                // A null or closed Port sends nothing yet still records STATE_COM, so the
                // timestamp advances even though no device was asked.
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        // A new master is built on each call, so the 500 ms read timeout has to be
                        // set each time. Without it, a silent device would hold the lock for the
                        // transport's default timeout instead.
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        // (byte)addr keeps only the low eight bits, e.g. 300 is sent as 44, while
                        // StatusDict stays keyed by 300.
                        ushort[] res = master.ReadHoldingRegisters((byte)addr, 0x0000, 4);
                        double[] d = new double[2];
                        // Registers hold tenths: raw 253 becomes 25.3. Because the words are
                        // unsigned, results range from 0 to 6553.5.
                        d[0] = res[0] / 10.0;
                        d[1] = res[1] / 10.0;

                        // This has to run before the Data assignment, because it is what creates
                        // the entry on a first read.
                        this.markState(addr, CollectorStatus.STATE_NORMAL);
                        this.StatusDict[addr].Data = d;

                        ok = true;
                    }
                    catch (Exception ex)
                    {
                        // Whatever failed, the exchange or the scaling, callers see the same
                        // STATE_TIMEOUT with Data left as it was.
                        this.markState(addr, CollectorStatus.STATE_TIMEOUT);
                    }

                }
                else
                {
                    this.markState(addr, CollectorStatus.STATE_COM);
                }
                return ok;
            }
        }
        //溶氧2
        public bool GetO2(int addr)
        {
            lock (this)
            {
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        // Six registers make three 32-bit floats. In each pair the lower index is
                        // passed as the high-order word, the opposite of GetRC and GetFlow.
                        ushort[] res = master.ReadHoldingRegisters((byte)addr, 0x0000, 6);
                        double[] d = new double[3];
                        // The first float is multiplied by 100 in single precision before widening
                        // to double, so 0.85f becomes about 85.
                        d[0] = ModbusUtility.GetSingle(res[0],res[1])*100f;
                        d[1] = ModbusUtility.GetSingle(res[2],res[3]);
                        d[2] = ModbusUtility.GetSingle(res[4], res[5]);

                        this.markState(addr, CollectorStatus.STATE_NORMAL);
                        this.StatusDict[addr].Data = d;

                        ok = true;
                    }
                    catch (Exception ex)
                    {
                        this.markState(addr, CollectorStatus.STATE_TIMEOUT);
                    }

                }
                else
                {
                    this.markState(addr, CollectorStatus.STATE_COM);
                }
                return ok;
            }
        }
        //ORP2/
        public bool GetYH(int addr)
        {
            lock (this)
            {
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        ushort[] res = master.ReadHoldingRegisters((byte)addr, 0x0000, 6);
                        double[] d = new double[2];
                        // The first register holds hundredths and the second tenths: raw 3456 and
                        // 251 give 34.56 and 25.1.
                        d[0] = res[0] / 100.0;
                        d[1] = res[1] / 10.0;  

                        this.markState(addr, CollectorStatus.STATE_NORMAL);
                        this.StatusDict[addr].Data = d;

                        ok = true;
                    }
                    catch (Exception ex)
                    {
                        this.markState(addr, CollectorStatus.STATE_TIMEOUT);
                    }

                }
                else
                {
                    this.markState(addr, CollectorStatus.STATE_COM);
                }
                return ok;
            }
        }
        //losei8
        public bool GetDeep(int addr, double offset)
        {
            lock (this)
            {
                // This method returns true from inside the try, so both a thrown exchange and a
                // closed port fall through to the final return false.
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        // Eight holding registers from address 0, so res[k] is register k.
                        ushort[] res = master.ReadHoldingRegisters((byte)addr, 0x0000, 8);                  
                        double[] d = new double[5];

                        // Register 4 holds thousandths added to the caller's offset: raw 1520 with
                        // offset 0.3 gives 1.82. Registers 2, 3, 5 and 6 go into d[1] to d[4]
                        // unscaled.
                        d[0] = offset + res[4] / 1000.0;
                        d[1] = res[2] ;
                        d[2] = res[3];
                        d[3] = res[5];
                        d[4] =  res[6];

                        this.markState(addr, CollectorStatus.STATE_NORMAL);
                        this.StatusDict[addr].Data = d;

                        return true;
                    }
                    catch (Exception ex)
                    {
                        this.markState(addr, CollectorStatus.STATE_TIMEOUT);
                    }

                }
                else
                {
                    this.markState(addr, CollectorStatus.STATE_COM);
                }
                return false;
            }
        }
        //液氨
        public bool GetNH(int addr)
        {
            lock (this)
            {
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        // Three registers scaled by 100, 100 and 10: raw 512, 730 and 248 give
                        // 5.12, 7.3 and 24.8.
                        ushort[] res = master.ReadHoldingRegisters((byte)addr, 0x0000,3);
                        double[] d = new double[3];
                        d[0] = res[0] / 100.0;
                        d[1] = res[1] / 100.0;
                        d[2] = res[2] / 10.0;

                        this.markState(addr, CollectorStatus.STATE_NORMAL);
                        this.StatusDict[addr].Data = d;

                        ok = true;
                    }
                    catch (Exception ex)
                    {
                        this.markState(addr, CollectorStatus.STATE_TIMEOUT);
                    }

                }
                else
                {
                    this.markState(addr, CollectorStatus.STATE_COM);
                }
                return ok;
            }
        }
        //pH2
        public bool GetPH(int addr)
        {
            lock (this)
            {
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        // From the six registers at address 0, d takes register 2 in hundredths
                        // and register 4 in tenths: raw 712 and 236 give 7.12 and 23.6.
                        ushort[] res = master.ReadHoldingRegisters((byte)addr, 0x0000, 6);
                        double[] d = new double[2];
                        d[0] = res[2] / 100.0;
                        d[1] = res[4] / 10.0;

                        this.markState(addr, CollectorStatus.STATE_NORMAL);
                        this.StatusDict[addr].Data = d;

                        ok = true;
                    }
                    catch (Exception ex)
                    {
                        this.markState(addr, CollectorStatus.STATE_TIMEOUT);
                    }

                }
                else
                {
                    this.markState(addr, CollectorStatus.STATE_COM);
                }
                return ok;
            }
        }
        //压力2
        public bool GetPS(int addr,double offset)
        {
            lock (this)
            {
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        // Three registers from address 2: res[0] is a unit code, res[1] a count of
                        // decimal places and res[2] the raw value.
                        ushort[] res = master.ReadHoldingRegisters((byte)addr, 0x0002, 3);                           
                        double[] d = new double[3];
                        // The raw unit code is kept in d[2] so callers can tell which branch
                        // produced d[0].
                        d[2] = res[0];
                        // The raw value is divided by ten to the decimal count: raw 12345 with
                        // res[1] = 2 gives 123.45, and a count of 0 divides by 1.
                        d[1] = res[2] / Math.Pow(10,res[1]);
                        // d[0] converts d[1] by unit code, and codes 0, 6, 10, 11 and 12 pass it
                        // through unchanged. A code above 12 matches no branch, so d[0] keeps the
                        // array default 0 and ends up equal to the offset. Example: code 1 with
                        // d[1] = 123.45 gives 1.2345.
                        if (res[0] == 0)
                        {
                            d[0] = d[1];
                        }
                        else if (res[0] == 1)
                        {
                            d[0] = d[1]/100.0;
                        }
                        else if (res[0] == 2)
                        {
                            d[0] = d[1] / 1000.0;
                        }
                        else if (res[0] == 3)
                        {
                            // Example: d[1] = 0.098 gives 0.098 * 1000 / 9.8 = 10.
                            d[0] = d[1] * 1000.0 / 9.8;
                        }
                        else if (res[0] == 4)
                        {
                            d[0] = d[1] / 1000.0 / 9.8;
                        }
                        else if (res[0] == 5)
                        {
                            d[0] = d[1] / 9.8;
                        }
                        else if (res[0] == 6)
                        {
                            d[0] = d[1];
                        }
                        else if (res[0] == 7)
                        {
                            d[0] = d[1] * 100 / 9.8;
                        }
                        else if (res[0] == 8)
                        {
                            d[0] = d[1] * 0.70307;
                        }
                        else if (res[0] == 9)
                        {
                            d[0] = d[1] / 1000.0;
                        }
                        else if (res[0] == 10)
                        {
                            d[0] = d[1];
                        }
                        else if (res[0] == 11)
                        {
                            d[0] = d[1];
                        }
                        else if (res[0] == 12)
                        {
                            d[0] = d[1];
                        }
                        // The offset is added after conversion, so it is in the converted unit
                        // rather than the raw one.
                        d[0] = d[0] + offset;
                        this.markState(addr, CollectorStatus.STATE_NORMAL);
                        this.StatusDict[addr].Data = d;

                        ok = true;
                    }
                    catch (Exception ex)
                    {
                        this.markState(addr, CollectorStatus.STATE_TIMEOUT);
                    }

                }
                else
                {
                    this.markState(addr, CollectorStatus.STATE_COM);
                }
                return ok;
            }
        }
        //分体
        public bool GetRC(int addr)
        {
            lock (this)
            {
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        // Ten registers from address 0. The three floats come from pairs 0–1, 2–3
                        // and 8–9, each with the higher index passed as the high-order word.
                        ushort[] res = master.ReadHoldingRegisters((byte)addr, 0x0000, 10);                  
                        double[] d = new double[3];
                        // Values are rounded to 3, 3 and 1 decimals before storing, so StatusDict
                        // holds the rounded numbers for this device.
                        d[0] =Math.Round(ModbusUtility.GetSingle(res[1],res[0]),3);
                        d[1] =Math.Round(ModbusUtility.GetSingle(res[3],res[2]),3);
                        d[2] = Math.Round(ModbusUtility.GetSingle(res[9], res[8]),1);

                        this.markState(addr, CollectorStatus.STATE_NORMAL);
                        this.StatusDict[addr].Data = d;

                        ok = true;
                    }
                    catch (Exception ex)
                    {
                        this.markState(addr, CollectorStatus.STATE_TIMEOUT);
                    }

                }
                else
                {
                    this.markState(addr, CollectorStatus.STATE_COM);
                }
                return ok;
            }
        }
        public bool SetAddrRC(int addr, int nAddr)
        {
            // Writes nAddr into register 0x1e (30) of the device currently at addr. StatusDict is
            // not touched: the entry under the old address stays, and later reads must use nAddr.
            // A closed port or any exception gives false.
            lock (this)
            {
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        // (ushort)nAddr keeps only the low 16 bits, and no range is checked here
                        // before writing.
                        master.WriteSingleRegister((byte)addr, 0x001e, (ushort)nAddr);                       
                        ok = true;
                    }
                    catch (Exception ex)
                    {
                        
                    }

                }
                return ok;
            }
        }
        //质量流量
        public bool GetFlow(int addr)
        {
            lock (this)
            {
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;

                        // Reads input registers rather than holding registers: 14 of them starting
                        // at 0x03e8 (1000), so res[k] is register 1000 + k.
                        ushort[] res = master.ReadInputRegisters((byte)addr, 0x03e8, 14);    

                        double[] d = new double[5];
                        // d[0], d[3] and d[4] are floats from pairs 0–1, 10–11 and 12–13. d[1] and
                        // d[2] are 64-bit doubles from registers 2–5 and 6–9, each with the
                        // highest index passed first as the most significant word.
                        d[0] = Math.Round(ModbusUtility.GetSingle(res[1], res[0]),4);       
                        d[1] = Math.Round(ModbusUtility.GetDouble(res[5], res[4], res[3], res[2]), 4);
                        d[2] = Math.Round(ModbusUtility.GetDouble(res[9], res[8], res[7], res[6]), 4);
                        d[3] = Math.Round(ModbusUtility.GetSingle(res[11], res[10]), 3);
                        d[4] = Math.Round(ModbusUtility.GetSingle(res[13], res[12]), 3);

                        this.markState(addr, CollectorStatus.STATE_NORMAL);
                        this.StatusDict[addr].Data = d;

                        ok = true;
                    }
                    catch (Exception ex)
                    {
                        this.markState(addr, CollectorStatus.STATE_TIMEOUT);
                    }

                }
                else
                {
                    this.markState(addr, CollectorStatus.STATE_COM);
                }
                return ok;
            }
        }
        //溶氧2二代
        public bool GetO22(int addr)
        {
            lock (this)
            {
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        // Three registers from address 2. d[0] is register 2 in hundredths and
                        // d[1] is register 4 in tenths: raw 815 and 262 give 8.15 and 26.2.
                        ushort[] res = master.ReadHoldingRegisters((byte)addr, 0x0002, 3);
                        double[] d = new double[2];
                        d[0] = res[0] / 100.0;
                        d[1] = res[2] / 10.0;
                        
                        this.markState(addr, CollectorStatus.STATE_NORMAL);
                        this.StatusDict[addr].Data = d;

                        ok = true;
                    }
                    catch (Exception ex)
                    {
                        this.markState(addr, CollectorStatus.STATE_TIMEOUT);
                    }

                }
                else
                {
                    this.markState(addr, CollectorStatus.STATE_COM);
                }
                return ok;
            }
        }
        //流量2二代
        public bool GetFlow2(int addr)
        {
            lock (this)
            {
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;

                        // Sixteen input registers from address 99, so res[k] is register 99 + k.
                        ushort[] res = master.ReadInputRegisters((byte)addr, 99, 16);

                        double[] d = new double[5];
                        d[0] = Math.Round(ModbusUtility.GetSingle(res[1], res[0]), 2);
                        // Each total is an integer part plus a thousandths part, both unsigned
                        // 32-bit pairs with the higher index as the high word. Example: 1500 and
                        // 250 give 1500.25. A fractional word of 1000 or more spills into the
                        // integer digits, e.g. 1500 and 1250 give 1501.25.
                        d[1] = ModbusUtility.GetUInt32(res[9], res[8])+ModbusUtility.GetUInt32(res[11], res[10])/1000.0;
                        d[2] = ModbusUtility.GetUInt32(res[13], res[12])+ModbusUtility.GetUInt32(res[15], res[14])/1000.0;
                        // d[3] comes from pair 4–5 and d[4] from pair 2–3, so the stored order is
                        // the reverse of the register order.
                        d[3] = Math.Round(ModbusUtility.GetSingle(res[5], res[4]), 3);
                        d[4] = Math.Round(ModbusUtility.GetSingle(res[3], res[2]), 3);

                        this.markState(addr, CollectorStatus.STATE_NORMAL);
                        this.StatusDict[addr].Data = d;
                        ok = true;
                    }
                    catch (Exception ex)
                    {
                        this.markState(addr, CollectorStatus.STATE_TIMEOUT);
                    }

                }
                else
                {
                    this.markState(addr, CollectorStatus.STATE_COM);
                }
                return ok;
            }
        }
        //鲁赛5
        public bool GetLL(int addr,double offset)
        {
            lock (this)
            {
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        // Same three-register layout as GetPS (unit code, decimal count, raw
                        // value), but here the codes map to different factors, so the two tables
                        // cannot be swapped.
                        ushort[] res = master.ReadHoldingRegisters((byte)addr, 0x0002, 3);                         
                        double[] d = new double[3];
                        d[2] = res[0];
                        d[1] = res[2] / Math.Pow(10, res[1]);
                        // Codes above 8 match nothing and leave d[0] at 0 before the offset.
                        // Example: code 7 with d[1] = 1.25 and offset 0.1 gives 1.35, and code 5
                        // gives 12.5 plus the offset.
                        if (res[0] == 0)
                        {
                            d[0] = d[1] * 1000.0 / 9.8;
                        }
                        else if (res[0] == 1)
                        {
                            d[0] = d[1] / 9.8;
                        }
                        else if (res[0] == 2)
                        {
                            d[0] = d[1] / 1000.0 / 9.8;
                        }
                        else if (res[0] == 3) 
                        {
                            d[0] = d[1] * 100 / 9.8;
                        }
                        else if (res[0] == 4) 
                        {
                            d[0] = d[1] / 10.0 / 9.8;
                        }
                        else if (res[0] == 5)
                        {
                            d[0] = d[1] * 10.0;
                        }
                        else if (res[0] == 6)
                        {
                            d[0] = d[1] * 0.70307;
                        }
                        else if (res[0] == 7) 
                        {
                            d[0] = d[1];
                        }
                        else if (res[0] == 8) 
                        {
                            d[0] = d[1] / 1000.0;
                        }
                        d[0] = d[0] + offset;
                        this.markState(addr, CollectorStatus.STATE_NORMAL);
                        this.StatusDict[addr].Data = d;

                        ok = true;
                    }
                    catch (Exception ex)
                    {
                        this.markState(addr, CollectorStatus.STATE_TIMEOUT);
                    }

                }
                else
                {
                    this.markState(addr, CollectorStatus.STATE_COM);
                }
                return ok;
            }
        }
        //鲁赛5
        public bool SetAddrLL(int addr, int nAddr)
        {
            // Writes nAddr to register 0 of the device at addr, the same register SetAddrWL
            // writes. A closed port or any exception gives false, and StatusDict is left alone.
            lock (this)
            {
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        master.WriteSingleRegister((byte)addr, 0x0000, (ushort)nAddr);
                        ok = true;
                    }
                    catch (Exception ex)
                    {

                    }

                }
                return ok;
            }
        }

        //氧化还原(水产)
        public bool GetYH2(int addr,double fix)
        {
            lock (this)
            {
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        // Four input registers from address 3 form two floats, each pair with the
                        // lower index as the high word. d[0] is rounded to 3 decimals before the
                        // clamp compares it.
                        ushort[] res = master.ReadInputRegisters((byte)addr, 3, 4);                        
                        double[] d = new double[2];
                        d[0] = Math.Round(ModbusUtility.GetSingle(res[0], res[1]), 3);
                        d[1] = ModbusUtility.GetSingle(res[2], res[3]);  // 单位 度

                        // A fix of 0 or less turns the clamp off, and the first reading for an
                        // address has no entry to compare against, so both store the value as
                        // read.
                        if (fix > 0 && StatusDict.ContainsKey(addr))
                        {
                            // The previous reading is only trusted if the last attempt read it, under
                            // 10 seconds ago, and it holds data. A failed attempt also stamps
                            // LastTime, so it ends the trust. Otherwise the new value is stored
                            // unclamped.
                            if ((DateTime.Now - StatusDict[addr].LastTime).TotalSeconds < FIX_SECOND
                                && StatusDict[addr].State == CollectorStatus.STATE_NORMAL
                                && StatusDict[addr].Data != null)
                            {
                                // Only d[0] is limited, to at most fix away from the cached value.
                                // Example: cached 1.200, fix 0.050, new 1.000; the drop of 0.2
                                // exceeds 0.05, so 1.150 is stored. A new 1.230 is within fix and
                                // kept.
                                if (StatusDict[addr].Data[0] - d[0] > fix)
                                {
                                    d[0] = StatusDict[addr].Data[0] - fix;
                                }
                                else if (d[0] - StatusDict[addr].Data[0] > fix)
                                {
                                    d[0] = StatusDict[addr].Data[0] + fix;
                                }
                            }
                        }

                        // The clamped value becomes the next reference, so a real step change is
                        // followed in moves of at most fix per successful read.
                        this.markState(addr, CollectorStatus.STATE_NORMAL);
                        this.StatusDict[addr].Data = d;

                        ok = true;
                    }
                    catch (Exception ex)
                    {
                        this.markState(addr, CollectorStatus.STATE_TIMEOUT);
                    }

                }
                else
                {
                    this.markState(addr, CollectorStatus.STATE_COM);
                }
                return ok;
            }
        }
        public int GetAddrYH2()
        {
            // Sends the request to slave 0xff and returns holding register 6, the register
            // SetAddrYH2 writes. It returns 0 when the port is closed or the read throws, and
            // records nothing in StatusDict.
            lock (this)
            {
                int ret = 0;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        ret = master.ReadHoldingRegisters(0xff, 6, 1)[0];   
                    }
                    catch (Exception ex)
                    {
                    }
                }
                return ret;
            }
        }
  
        public bool SetAddrYH2(int addr, int nAddr)
        {
            // Writes nAddr into register 6 of the device at addr, the register GetAddrYH2 reads
            // back. Returns false on a closed port or any exception.
            lock (this)
            {
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        master.WriteSingleRegister((byte)addr, 6, (ushort)nAddr);
                        ok = true;
                    }
                    catch (Exception ex)
                    {

                    }

                }
                return ok;
            }
        }

        public bool GetNH2(int addr)
        {
            lock (this)
            {
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        // Two registers from address 0 form one float, with register 0 as the high
                        // word, rounded to 3 decimals into a one-element Data.
                        ushort[] res = master.ReadHoldingRegisters((byte)addr, 0x0000, 2);
                        double[] d = new double[1];
                        d[0] = Math.Round(ModbusUtility.GetSingle(res[0], res[1]), 3);

                        this.markState(addr, CollectorStatus.STATE_NORMAL);
                        this.StatusDict[addr].Data = d;

                        ok = true;
                    }
                    catch (Exception ex)
                    {
                        this.markState(addr, CollectorStatus.STATE_TIMEOUT);
                    }

                }
                else
                {
                    this.markState(addr, CollectorStatus.STATE_COM);
                }
                return ok;
            }
        }
        public bool SetAddrNH2(int addr, int nAddr)
        {
            lock (this)
            {
                // Same pattern as the other address writers, with register 20 holding this
                // device's address; failures give false and leave StatusDict alone.
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        master.WriteSingleRegister((byte)addr, 20, (ushort)nAddr);
                        ok = true;
                    }
                    catch (Exception ex)
                    {

                    }

                }
                return ok;
            }
        }
        public bool GetYH3(int addr)
        {
            lock (this)
            {
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        ushort[] res = master.ReadHoldingRegisters((byte)addr, 0x0003, 2);
                        double[] d = new double[1];
                        // An unsigned 32-bit value with register 3 as the high word, in
                        // thousandths: words 0 and 7350 give 7.35.
                        d[0] = ModbusUtility.GetUInt32(res[0], res[1]) * 0.001;

                        this.markState(addr, CollectorStatus.STATE_NORMAL);
                        this.StatusDict[addr].Data = d;

                        ok = true;
                    }
                    catch (Exception ex)
                    {
                        this.markState(addr, CollectorStatus.STATE_TIMEOUT);
                    }

                }
                else
                {
                    this.markState(addr, CollectorStatus.STATE_COM);
                }
                return ok;
            }
        }
        public bool SetAddrYH3(int addr, int nAddr)
        {
            lock (this)
            {
                // Writes register 33, the same register SetAddrNH3 writes.
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        master.WriteSingleRegister((byte)addr, 33, (ushort)nAddr);
                        ok = true;
                    }
                    catch (Exception ex)
                    {

                    }

                }
                return ok;
            }
        }
        public bool GetNH3(int addr)
        {
            lock (this)
            {
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        ushort[] res = master.ReadHoldingRegisters((byte)addr, 0x0003, 2);
                        double[] d = new double[1];
                        // Same layout and scaling as GetYH3: words 1 and 0 give 65536 * 0.001 =
                        // 65.536.
                        d[0] = ModbusUtility.GetUInt32(res[0], res[1]) * 0.001;

                        this.markState(addr, CollectorStatus.STATE_NORMAL);
                        this.StatusDict[addr].Data = d;

                        ok = true;
                    }
                    catch (Exception ex)
                    {
                        this.markState(addr, CollectorStatus.STATE_TIMEOUT);
                    }

                }
                else
                {
                    this.markState(addr, CollectorStatus.STATE_COM);
                }
                return ok;
            }
        }
        public bool SetAddrNH3(int addr, int nAddr)
        {
            lock (this)
            {
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        master.WriteSingleRegister((byte)addr, 33, (ushort)nAddr);
                        ok = true;
                    }
                    catch (Exception ex)
                    {

                    }

                }
                return ok;
            }
        }

        //溶氧23型
        public bool GetO23(int addr)
        {
            lock (this)
            {
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        // Eight registers from 0x0010 (16), so res[k] is register 16 + k. d takes
                        // registers 20, 18 and 17 in that order, each in hundredths: raw 812 gives
                        // 8.12.
                        ushort[] res = master.ReadHoldingRegisters((byte)addr, 0x0010, 8);                        
                        double[] d = new double[3];
                        d[0] = res[4] / 100.0;
                        d[1] = res[2]/100.0 ;
                        d[2] = res[1] / 100.0;  

                        this.markState(addr, CollectorStatus.STATE_NORMAL);
                        this.StatusDict[addr].Data = d;

                        ok = true;
                    }
                    catch (Exception ex)
                    {
                        this.markState(addr, CollectorStatus.STATE_TIMEOUT);
                    }

                }
                else
                {
                    this.markState(addr, CollectorStatus.STATE_COM);
                }
                return ok;
            }
        }
        //溶氧23型
        public int GetAddrO23()
        {
            // Reads two registers at address 10 from slave 0xff and returns the first, the
            // register SetAddrO23 writes. Returns 0 on a closed port or a failed read, and records
            // nothing.
            lock (this)
            {
                int ret = 0;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        ret = master.ReadHoldingRegisters(0xff, 10, 2)[0];
                    }
                    catch (Exception ex)
                    {
                    }
                }
                return ret;
            }
        }

        //溶氧23型
        public bool SetAddrO23(int addr, int nAddr)
        {
            lock (this)
            {
                // Writes nAddr into register 10 at addr, pairing with GetAddrO23; false on a
                // closed port or any exception.
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        master.WriteSingleRegister((byte)addr, 10, (ushort)nAddr);
                        ok = true;
                    }
                    catch (Exception ex)
                    {

                    }

                }
                return ok;
            }
        }


        //rosemount5800
        public bool GetWL(int addr, double offset)
        {
            lock (this)
            {
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        // Same layout and unit table as GetLL, code for code. Example: code 0 with
                        // d[1] = 0.0098 gives 0.0098 * 1000 / 9.8 = 1.0.
                        ushort[] res = master.ReadHoldingRegisters((byte)addr, 0x0002, 3);
                        double[] d = new double[3];
                        d[2] = res[0];
                        d[1] = res[2] / Math.Pow(10, res[1]);
                        if (res[0] == 0)
                        {
                            d[0] = d[1] * 1000.0 / 9.8;
                        }
                        else if (res[0] == 1)
                        {
                            d[0] = d[1] / 9.8;
                        }
                        else if (res[0] == 2)
                        {
                            d[0] = d[1] / 1000.0 / 9.8;
                        }
                        else if (res[0] == 3)
                        {
                            d[0] = d[1] * 100 / 9.8;
                        }
                        else if (res[0] == 4)
                        {
                            d[0] = d[1] / 10.0 / 9.8;
                        }
                        else if (res[0] == 5)
                        {
                            d[0] = d[1] * 10.0;
                        }
                        else if (res[0] == 6)
                        {
                            d[0] = d[1] * 0.70307;
                        }
                        else if (res[0] == 7)
                        {
                            d[0] = d[1];
                        }
                        else if (res[0] == 8)
                        {
                            d[0] = d[1] / 1000.0;
                        }
                        // As in GetLL, the offset is in the converted unit, and a code above 8
                        // leaves only the offset.
                        d[0] = d[0] + offset;
                        this.markState(addr, CollectorStatus.STATE_NORMAL);
                        this.StatusDict[addr].Data = d;

                        ok = true;
                    }
                    catch (Exception ex)
                    {
                        this.markState(addr, CollectorStatus.STATE_TIMEOUT);
                    }

                }
                else
                {
                    this.markState(addr, CollectorStatus.STATE_COM);
                }
                return ok;
            }
        }
        //rosemount5800
        public bool SetAddrWL(int addr, int nAddr)
        {
            lock (this)
            {
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        // Writes register 0, the same register SetAddrLL writes, so whichever
                        // device answers at addr receives the new address whichever method is
                        // called.
                        master.WriteSingleRegister((byte)addr, 0x0000, (ushort)nAddr);
                        ok = true;
                    }
                    catch (Exception ex)
                    {

                    }

                }
                return ok;
            }
        }

        //pH2
        public bool GetPH2(int addr)
        {
            lock (this)
            {
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        // Twelve registers from address 2. The floats come from registers 2–3 and
                        // 12–13, each with the higher index as the high word, rounded to 2 and 1
                        // decimals.
                        ushort[] res = master.ReadHoldingRegisters((byte)addr, 0x0002, 12);
                        double[] d = new double[2];
                        d[0] = Math.Round(ModbusUtility.GetSingle(res[1], res[0]), 2);
                        d[1] = Math.Round(ModbusUtility.GetSingle(res[11], res[10]), 1);

                        this.markState(addr, CollectorStatus.STATE_NORMAL);
                        this.StatusDict[addr].Data = d;

                        ok = true;
                    }
                    catch (Exception ex)
                    {
                        this.markState(addr, CollectorStatus.STATE_TIMEOUT);
                    }

                }
                else
                {
                    this.markState(addr, CollectorStatus.STATE_COM);
                }
                return ok;
            }
        }
        //pH2
        public bool SetAddrPH2(int addr, int nAddr)
        {
            lock (this)
            {
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        // This device's address register is 102; failures give false with no state
                        // change.
                        master.WriteSingleRegister((byte)addr, 102, (ushort)nAddr);
                        ok = true;
                    }
                    catch (Exception ex)
                    {

                    }

                }
                return ok;
            }
        }

        //AD4
        public bool GetNYH(int addr)
        {
            lock (this)
            {
                bool ok = false;
                if (this.Port != null && this.Port.IsOpen)
                {
                    try
                    {
                        var master = ModbusSerialMaster.CreateRtu(this.Port);
                        master.Transport.ReadTimeout = 500;
                        // Four separate requests of two input registers each. If any one throws,
                        // none of the four values is stored and STATE_TIMEOUT is recorded, so Data
                        // is replaced only when all four succeed.
                        ushort[] ph = master.ReadInputRegisters((byte)addr, 21, 2);
                        ushort[] wd = master.ReadInputRegisters((byte)addr, 41, 2);
                        ushort[] dd = master.ReadInputRegisters((byte)addr, 18, 2);
                        ushort[] yh = master.ReadInputRegisters((byte)addr, 61, 2);
                        double[] d = new double[4];
                        // Each pair passes the higher index as the high word. d holds the values
                        // from registers 21, 41, 18 and 61 in that order, rounded to 2, 1, 1 and 2
                        // decimals.
                        d[0] = Math.Round(ModbusUtility.GetSingle(ph[1], ph[0]), 2);
                        d[1] = Math.Round(ModbusUtility.GetSingle(wd[1], wd[0]), 1);
                        d[2] = Math.Round(ModbusUtility.GetSingle(dd[1], dd[0]), 1);
                        d[3] = Math.Round(ModbusUtility.GetSingle(yh[1], yh[0]), 2);  

                        this.markState(addr, CollectorStatus.STATE_NORMAL);
                        this.StatusDict[addr].Data = d;

                        ok = true;
                    }
                    catch (Exception ex)
                    {
                        this.markState(addr, CollectorStatus.STATE_TIMEOUT);
                    }

                }
                else
                {
                    this.markState(addr, CollectorStatus.STATE_COM);
                }
                return ok;
            }
        }
    }
}
