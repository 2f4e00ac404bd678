// Plain stand-in for the variable-frequency drive (a device) that VFD_Soft talks to: the drive's
// state in memory and its answers to the program's Modbus requests, whatever the line. Requests
// and replies are PDUs [unit, fc, data...] without CRC or header; SerialLine frames them.
// The layouts follow the program's own senders and parsers (file:line in VFD_Soft):
//   fc 08        echo (Com_Port.cs probe; Form1.cs)
//   fc 03        registers, parameter records, group names and sizes, option strings, fault and
//                warning texts (Form1.cs); exception 0x83 past a table's end
//   fc 06        control word 0x2000, frequency command 0x2001, fault reset 0x2002 (bit 1),
//                parameter writes; exception 0x86
//                for a refused write (Form1.cs)
//   fc 70/71/72  high-speed mode, scope stream start/stop (Com_Port.cs, Form1.cs,
//                Scope.CursorsAndMonitorLoop.cs, MNTR_Cmd.cs)
//   fc 74/75     monitor-channel rows and scope channel assignment (Form1.cs)
// The scope samples are 16-bit words read from the drive's monitor memory (page, byte address),
// 100 samples of 4 channels every 20 ms (Scope.Monitor.cs).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;

namespace DriveStandIn
{
    class Parameter
    {
        public string Description, Unit;
        public ushort Value, Max, Min, Attribute, Default;
        public string[] Options;

        // Attribute bits as the program reads them (Form1.cs; keypad.cs).
        public const ushort RunSettable = 0x0002, ReadOnly = 0x0008, Signed = 0x0080, HasOptions = 0x2000;
        public bool IsSigned => (Attribute & Signed) != 0;
    }

    class MonitorVariable
    {
        public string Description;
        public ushort Address;
        public byte Type;   // 1 U8, 2 I8, 3 U16, 4 I16, 5 U32, 6 I32, 7 float (PublicFunction.cs)
        public Func<double> Value;
    }

    class Drive
    {
        // Board code in 0x2110's high byte: 0x01 is model 0 (GS4, Com_Port.cs), which runs
        // at 921600 after 0x70 (Com_Port.cs), a speed a pty can carry. --board sets another.
        public static byte BoardCode = 0x01;
        public const int HighSpeedBaud = 921600;
        public const byte Page = 0;

        public readonly object Sync = new object();
        public readonly List<Parameter>[] Groups;
        readonly string[] groupNames;
        readonly string[] faultTexts, warningTexts;
        readonly MonitorVariable[] monitor;
        readonly Stopwatch clock = Stopwatch.StartNew();

        // Line state.
        public bool HighSpeed, Silent;
        bool streaming;
        public bool Streaming => streaming;
        double streamFrom, holdFramesUntil, lastRequest;
        Action<byte[]> frameSink;
        readonly Queue<byte[]> readyFrames = new Queue<byte[]>();
        readonly byte[] channelPage = new byte[4];
        readonly ushort[] channelAddress = { 0x0100, 0x0102, 0x0104, 0x0106 };
        readonly List<byte> frame = new List<byte>(800);

        // Motor and control state.
        ushort controlWord, frequencyCommand;       // frequency in 0.01 Hz
        bool run, jog, reverse;
        double now, outputHz, current, busVolts = 325, heatsink = 25, angle, position;
        int rampState;                               // 1 accelerating, -1 decelerating, 0 steady
        public int Fault, Warning;
        double runSeconds, energyWh;
        int faultCount;

        public Drive(string ipAddress)
        {
            Groups = Table(ipAddress, out groupNames);
            faultTexts = new[] {
                Text("No fault", ""), Text("Over current acc", "ocA"), Text("Over current dec", "ocd"),
                Text("Over current run", "ocn"), Text("Over voltage acc", "ovA"), Text("Over voltage dec", "ovd"),
                Text("Over voltage run", "ovn"), Text("Low voltage", "LvA"), Text("Drive overheat", "oH1"),
                Text("Motor overload", "oL1"), Text("External fault", "EF"), Text("Comm time-out", "CE10") };
            warningTexts = new[] {
                Text("No warning", ""), Text("Comm error", "CE1"), Text("Keypad removed", "PAdF"),
                Text("Heatsink warm", "oH1") };
            monitor = new[] {
                Var("Not used", 0x0000, 3, () => 0),                      // row 1: the Scope's "no channel"
                Var("Output frequency (Hz)", 0x0100, 3, () => Math.Abs(outputHz) * 100),
                Var("Frequency command (Hz)", 0x0102, 3, () => frequencyCommand),
                Var("Output current (A)", 0x0104, 3, () => current * 100),
                Var("Phase U current (A)", 0x0106, 4, () => PhaseCurrent(0) * 100),
                Var("DC bus voltage (V)", 0x0108, 3, () => busVolts * 10),
                Var("Output voltage (V)", 0x010A, 3, () => OutputVolts() * 10),
                Var("Motor speed (rpm)", 0x010C, 4, () => Rpm()),
                Var("Output torque (%)", 0x010E, 4, () => Torque() * 10),
                Var("Heatsink temperature (C)", 0x0110, 4, () => heatsink * 10),
                Var("Digital input status", 0x0112, 3, () => DigitalInputs()),
                Var("Digital output status", 0x0114, 3, () => DigitalOutputs()),
                Var("Drive status", 0x0116, 1, () => Status()),
                Var("Ramp state", 0x0118, 2, () => rampState),
                Var("Output power (W)", 0x011A, 5, () => PowerWatts()),
                Var("Motor position (pulse)", 0x011E, 6, () => position),
                Var("Power factor", 0x0122, 7, () => PowerFactor()) };
        }

        static string Text(string description, string code) => description.PadRight(16).Substring(0, 16) + code.PadLeft(4);

        static MonitorVariable Var(string description, ushort address, byte type, Func<double> value) =>
            new MonitorVariable { Description = description, Address = address, Type = type, Value = value };

        static Parameter P(string description, string unit, int value, int min, int max, int attribute, params string[] options) =>
            new Parameter { Description = description, Unit = unit, Value = (ushort)value, Default = (ushort)value,
                            Min = (ushort)min, Max = (ushort)max, Attribute = (ushort)(attribute | (options.Length > 0 ? Parameter.HasOptions : 0)),
                            Options = options };

        /// <summary>
        /// The drive's own parameter table: ten groups, group 9 long enough for the parameters the
        /// connect reads for model 0 (P9.42, P9.39, P9.33, P9.00, P9.44, P9.45, Global.cs) and
        /// the address block IPConfig reads from P9.48 (Form1.cs). Attribute bits 8-9 are the
        /// decimal places.
        /// </summary>
        static List<Parameter>[] Table(string ipAddress, out string[] names)
        {
            const int D1 = 0x100, D2 = 0x200, RO = Parameter.ReadOnly, RS = Parameter.RunSettable;
            names = new[] { "Motor", "Ramps", "Volts/Hertz", "Digital I/O", "Analog I/O",
                            "Preset Speeds", "Protection", "PID Control", "Display", "Communication" };
            var g = new List<Parameter>[10];
            g[0] = new List<Parameter> {
                P("Motor Rated Volt", "V", 230, 100, 480, 0), P("Motor Rated Amps", "A", 175, 10, 600, D1),
                P("Motor Base Freq", "Hz", 6000, 1000, 40000, D2), P("Motor Base RPM", "rpm", 1750, 0, 24000, 0),
                P("Motor Max RPM", "rpm", 1800, 0, 24000, 0), P("Motor Poles", "", 4, 2, 20, 0) };
            g[1] = new List<Parameter> {
                P("Stop Method", "", 0, 0, 1, 0, "Ramp to stop", "Coast to stop"),
                P("Accel Time 1", "s", 1000, 1, 60000, D2 | RS), P("Decel Time 1", "s", 1000, 1, 60000, D2 | RS),
                P("Jog Frequency", "Hz", 600, 0, 40000, D2 | RS), P("Jog Accel/Decel", "s", 100, 1, 60000, D2 | RS),
                P("Reverse Enable", "", 0, 0, 1, 0, "Forward/Reverse", "Forward only") };
            g[2] = new List<Parameter> {
                P("V/Hz Pattern", "", 0, 0, 2, 0, "General purpose", "Fan and pump", "Custom"),
                P("Max Output Freq", "Hz", 6000, 1000, 40000, D2), P("Min Output Freq", "Hz", 0, 0, 40000, D2 | RS),
                P("Carrier Freq", "kHz", 8, 2, 15, 0) };
            g[3] = new List<Parameter> {
                P("Operation Source", "", 2, 0, 2, 0, "Keypad", "Terminals", "RS-485"),
                P("Input DI1 Func", "", 1, 0, 3, 0, "None", "FWD/STOP", "REV/STOP", "JOG"),
                P("Input DI2 Func", "", 2, 0, 3, 0, "None", "FWD/STOP", "REV/STOP", "JOG"),
                P("Output DO1 Func", "", 0, 0, 2, RS, "Running", "At speed", "Fault"),
                P("Output DO2 Func", "", 2, 0, 2, RS, "Running", "At speed", "Fault") };
            g[4] = new List<Parameter> {
                P("AI1 Bias", "%", 0, -1000, 1000, D1 | Parameter.Signed | RS), P("AI1 Gain", "%", 1000, 0, 2000, D1 | RS),
                P("AO1 Function", "", 0, 0, 1, RS, "Output freq", "Output current") };
            g[5] = new List<Parameter> {
                P("Preset Speed 1", "Hz", 1000, 0, 40000, D2 | RS), P("Preset Speed 2", "Hz", 2000, 0, 40000, D2 | RS),
                P("Preset Speed 3", "Hz", 3000, 0, 40000, D2 | RS), P("Preset Speed 4", "Hz", 4000, 0, 40000, D2 | RS) };
            g[6] = new List<Parameter> {
                P("Stall Current", "%", 170, 100, 250, RS), P("Over Volt Level", "V", 400, 350, 450, 0),
                P("Present Fault", "", 0, 0, 255, RO), P("Previous Fault", "", 0, 0, 255, RO) };
            g[7] = new List<Parameter> {
                P("PID Mode", "", 0, 0, 1, 0, "Disabled", "Enabled"), P("Proportional Gain", "", 10, 0, 1000, D1 | RS),
                P("Integral Time", "s", 100, 0, 10000, D2 | RS) };
            g[8] = new List<Parameter> {
                P("User Display", "", 1, 0, 2, RS, "Output freq", "Motor speed", "Output current"),
                P("Parameter Lock", "", 0, 0, 1, RS, "Unlocked", "Locked"),
                P("Restore Default", "", 0, 0, 1, 0, "No action", "Restore all") };
            g[9] = new List<Parameter>();
            for (int i = 0; i <= 60; i++) g[9].Add(P("Reserved", "", 0, 0, 0, RO));
            byte[] ip = ipAddress.Split('.').Select(byte.Parse).ToArray();
            g[9][0] = P("Comm Address", "", 1, 1, 254, 0);
            g[9][1] = P("Baud Rate x100", "bps", 96, 48, 1152, 0);
            g[9][2] = P("Comm Fault Act", "", 3, 0, 3, 0, "Warn, continue", "Fault, ramp stop", "Fault, coast", "No action");
            g[9][3] = P("Comm Time-out", "s", 0, 0, 600, D1);
            g[9][4] = P("Comm Protocol", "", 13, 0, 17, 0);
            g[9][5] = P("Response Delay", "ms", 20, 0, 2000, D1);
            for (int i = 6; i < 26; i++) g[9][i] = P("Block Xfer " + (i - 5), "", 0, 0, 0xFFFF, RS);
            g[9][33] = P("Rated Current", "A", 175, 0, 6000, D1 | RO);
            g[9][39] = P("Firmware Version", "", 100, 0, 65535, D2 | RO);
            g[9][42] = P("Drive Model", "", 3, 0, 35, RO);
            g[9][44] = P("Keypad Version", "", 110, 0, 65535, D2 | RO);
            g[9][45] = P("Comm Card Ver", "", 100, 0, 65535, D2 | RO);
            g[9][48] = P("IP Address 1-2", "", ip[0] << 8 | ip[1], 0, 0xFFFF, 0);
            g[9][49] = P("IP Address 3-4", "", ip[2] << 8 | ip[3], 0, 0xFFFF, 0);
            g[9][50] = P("Subnet Mask 1-2", "", 0xFFFF, 0, 0xFFFF, 0);
            g[9][51] = P("Subnet Mask 3-4", "", 0xFF00, 0, 0xFFFF, 0);
            g[9][52] = P("Gateway 1-2", "", ip[0] << 8 | ip[1], 0, 0xFFFF, 0);
            g[9][53] = P("Gateway 3-4", "", ip[2] << 8 | 1, 0, 0xFFFF, 0);
            for (int i = 54; i <= 60; i++) g[9][i] = P(i < 58 ? "DNS " + (i < 56 ? "1 " : "2 ") + (i % 2 == 0 ? "1-2" : "3-4") : "IP Data " + (i - 57), "", 0, 0, 0xFFFF, 0);
            // The other families keep the firmware version in P0.06 (DataMapper), the Ethernet access
            // in P9.74 (1 read-only, Com_Port.cs) and the address block from P9.75
            // (Form1.cs).
            if (BoardCode != 0x01)
            {
                g[0].Add(P("Firmware Version", "", 100, 0, 65535, D2 | RO));
                while (g[9].Count < 74) g[9].Add(P("Reserved", "", 0, 0, 0, RO));
                g[9].Add(P("Ethernet Access", "", 1, 0, 2, 0));
                g[9].AddRange(g[9].GetRange(48, 13).Select(p => P(p.Description, p.Unit, p.Value, p.Min, p.Max, p.Attribute)).ToList());
            }
            return g;
        }

        public ushort Get(int group, int index) => Groups[group][index].Value;

        // ---- requests ----------------------------------------------------------------------

        /// <summary>
        /// Answers one request PDU [unit, fc, aHi, aLo, vHi, vLo, ...] and returns the reply PDU, or
        /// null when the drive keeps silent (another unit, or told to). frameSink receives the scope frames
        /// (800 sample bytes each) after a 0x71.
        /// </summary>
        public byte[] Handle(byte[] pdu, Action<byte[]> sink)
        {
            if (pdu.Length < 6 || Silent) return null;
            byte unit = pdu[0], fc = pdu[1];
            if (unit != 0xFF && unit != Get(9, 0)) return null;
            ushort address = (ushort)(pdu[2] << 8 | pdu[3]), value = (ushort)(pdu[4] << 8 | pdu[5]);
            Advance();
            lastRequest = now;
            holdFramesUntil = now + 0.005;   // the reply reaches the PC alone (Scope.Monitor.cs reads it apart from frames)
            switch (fc)
            {
                case 0x08: return pdu;                                     // diagnostic echo
                case 0x03: return Read(unit, address, value);
                case 0x06: return Write(pdu, address, value);
                case 0x70:                                                  // enter high-speed mode
                    HighSpeed = true;
                    return pdu;
                case 0x71:                                                  // start the scope stream
                    if (!streaming)
                    {
                        streaming = true;
                        frameSink = sink;
                        frame.Clear();
                        readyFrames.Clear();
                        streamFrom = now + 0.05;   // the ack goes alone (Form1.cs takes it apart from frames)
                    }
                    return pdu;
                case 0x72:                                                  // stop the stream; value 1 also leaves high-speed mode
                    streaming = false;
                    frameSink = null;
                    readyFrames.Clear();
                    if (value == 1) HighSpeed = false;
                    return pdu;
                case 0x74: return MonitorRow(unit, value);
                case 0x75:                                                  // channel (1..4) <- page, address
                    int channel = pdu[2];
                    if (channel < 1 || channel > 4) return Exception(unit, fc, 0x02);
                    channelPage[channel - 1] = pdu[3];
                    channelAddress[channel - 1] = value;
                    return pdu;
                default: return Exception(unit, fc, 0x01);
            }
        }

        static byte[] Exception(byte unit, byte fc, byte code) => new[] { unit, (byte)(fc | 0x80), code };

        internal static byte[] Registers(byte unit, IEnumerable<ushort> values)
        {
            var reply = new List<byte> { unit, 0x03, 0 };
            foreach (ushort v in values) { reply.Add((byte)(v >> 8)); reply.Add((byte)v); }
            reply[2] = (byte)(reply.Count - 3);
            return reply.ToArray();
        }

        static byte[] Bytes(byte unit, string text, int length)
        {
            var reply = new List<byte> { unit, 0x03, (byte)length };
            reply.AddRange(Encoding.ASCII.GetBytes(text.PadRight(length).Substring(0, length)));
            return reply.ToArray();
        }

        byte[] Read(byte unit, ushort address, ushort count)
        {
            int hi = address >> 8, lo = address & 0xFF;
            int groups = Groups.Length;
            if (hi < groups && lo < Groups[hi].Count)
            {
                if (count == 0x0F) return Record(unit, Groups[hi][lo]);         // Form1.cs
                if (count < 1 || lo + count > Groups[hi].Count) return Exception(unit, 0x03, 0x02);
                return Registers(unit, Groups[hi].Skip(lo).Take(count).Select(p => p.Value));
            }
            if (hi == groups + 1 && count == 1 && lo < groups)                  // group size: last index (Form1.cs)
                return Registers(unit, new[] { (ushort)(Groups[lo].Count - 1) });
            if (hi >= 0x50 && hi < 0x50 + groups && lo < Groups[hi - 0x50].Count && (count & 0xFF) == 8)
                return Option(unit, Groups[hi - 0x50][lo], count >> 8);       // Form1.cs
            if (hi == 0x31 && lo < groups && count == 10) return Bytes(unit, groupNames[lo], 20);
            if (hi == 0x32 && count == 10)                                      // fault texts, 0x83 past the end
                return lo < faultTexts.Length ? Bytes(unit, faultTexts[lo], 20) : Exception(unit, 0x03, 0x02);
            if (hi == 0x33 && count == 10)
                return lo < warningTexts.Length ? Bytes(unit, warningTexts[lo], 20) : Exception(unit, 0x03, 0x02);
            if (address == 0x2001 && count == 1)
                // The parameter load reads its group count here (Form1.cs).
                return Registers(unit, new[] { (ushort)groups });
            if (address >= 0x2100 && address + count <= 0x2240 && count >= 1 && count <= 32)
                return Registers(unit, Enumerable.Range(address, count).Select(a => Register((ushort)a)));
            return Exception(unit, 0x03, 0x02);
        }

        static byte[] Record(byte unit, Parameter p)
        {
            var reply = new List<byte> { unit, 0x03, 30 };
            foreach (ushort v in new[] { p.Value, p.Max, p.Min, p.Attribute, p.Default }) { reply.Add((byte)(v >> 8)); reply.Add((byte)v); }
            reply.AddRange(Encoding.ASCII.GetBytes(p.Description.PadRight(16).Substring(0, 16)));
            reply.AddRange(Encoding.ASCII.GetBytes(p.Unit.PadRight(4).Substring(0, 4)));
            return reply.ToArray();
        }

        byte[] Option(byte unit, Parameter p, int item)
        {
            // The item index rides in the count's high byte, signed for a signed parameter (Form1.cs).
            int index = p.IsSigned ? (sbyte)item : item;
            if (p.Options == null || index < 0 || index >= p.Options.Length) return Exception(unit, 0x03, 0x02);
            return Bytes(unit, p.Options[index], 16);
        }

        byte[] MonitorRow(byte unit, ushort row)
        {
            if (row < 1 || row > monitor.Length)
                return new byte[] { unit, 0x74, 0x00, 0x00, 0xFF };            // end marker (Form1.cs)
            var v = monitor[row - 1];
            var reply = new List<byte> { unit, 0x74, (byte)row, (byte)(v.Address >> 8), (byte)v.Address, Page };
            reply.AddRange(Encoding.ASCII.GetBytes(v.Description.PadRight(25).Substring(0, 25)));
            reply.Add(v.Type);
            return reply.ToArray();
        }

        byte[] Write(byte[] pdu, ushort address, ushort value)
        {
            byte unit = pdu[0];
            if (address == 0x2000) { Command(value); return pdu; }
            if (address == 0x2001)
            {
                if (value > Get(2, 1)) return Exception(unit, 0x06, 0x03);
                frequencyCommand = value;
                return pdu;
            }
            if (address == 0x2002)
            {
                if ((value & 2) != 0) Fault = 0;
                return pdu;
            }
            int hi = address >> 8, lo = address & 0xFF;
            if (hi >= Groups.Length || lo >= Groups[hi].Count) return Exception(unit, 0x06, 0x02);
            var p = Groups[hi][lo];
            if ((p.Attribute & Parameter.ReadOnly) != 0) return Exception(unit, 0x06, 0x02);
            bool locked = Get(8, 1) != 0 && !(hi == 8 && lo == 1);
            bool running = outputHz != 0 || run;
            if (locked || (running && (p.Attribute & Parameter.RunSettable) == 0)) return Exception(unit, 0x06, 0x04);
            int v = p.IsSigned ? (short)value : value, min = p.IsSigned ? (short)p.Min : p.Min, max = p.IsSigned ? (short)p.Max : p.Max;
            if (v < min || v > max) return Exception(unit, 0x06, 0x03);
            p.Value = value;
            if (hi == 8 && lo == 2 && value == 1)                              // restore defaults
                foreach (var q in Groups.SelectMany(x => x)) q.Value = q.Default;
            return pdu;
        }

        /// <summary>
        /// Control word 0x2000: bits 0-1 1 stop, 2 run, 3 jog; bits 4-5 1 forward, 2 reverse, 3
        /// change direction (the keypad and scope send 1, 2, 3, 0x10, 0x20; Form1.cs).
        /// A fault stays until bit 1 of 0x2002 is written (the keypad's STOP/RESET key while stopped).
        /// </summary>
        void Command(ushort word)
        {
            controlWord = word;
            switch (word & 3)
            {
                case 1: run = false; jog = false; break;
                case 2: if (Fault == 0) { run = true; jog = false; } break;
                case 3: if (Fault == 0) { run = true; jog = true; } break;
            }
            bool reverseAllowed = Get(1, 5) == 0;
            switch ((word >> 4) & 3)
            {
                case 1: reverse = false; break;
                case 2: reverse = reverseAllowed; break;
                case 3: reverse = !reverse && reverseAllowed; break;
            }
        }

        // ---- live values --------------------------------------------------------------------

        double RatedAmps => Get(0, 1) / 10.0;
        double BaseHz => Get(0, 2) / 100.0;
        double Ratio => Math.Min(1.0, Math.Abs(outputHz) / BaseHz);
        double OutputVolts() => outputHz == 0 ? 0 : Get(0, 0) * Ratio;
        double Rpm() => outputHz * 120 / Get(0, 5) * (1 - 0.03 * Ratio);
        double Torque() => RatedAmps == 0 ? 0 : 100 * current / RatedAmps * (rampState < 0 ? -1 : 1);
        double PowerFactor() => current == 0 ? 0 : 0.5 + 0.35 * Ratio;
        double PowerWatts() => Math.Sqrt(3) * OutputVolts() * current * PowerFactor();
        double PhaseCurrent(int phase) => Math.Sqrt(2) * current * Math.Sin(angle - phase * 2 * Math.PI / 3);

        /// <summary>VFD_status as keypad.cs reads it: bits 0-1 run state, bit 2 jog, bits 3-4 direction.</summary>
        int Status()
        {
            int state = outputHz == 0 ? (run ? 2 : 0) : (run ? 3 : 1);
            int direction = reverse ? (outputHz > 0 ? 1 : 3) : (outputHz < 0 ? 2 : 0);
            return state | (jog ? 4 : 0) | direction << 3;
        }

        int DigitalInputs() => run ? (jog ? 4 : reverse ? 2 : 1) : 0;
        int DigitalOutputs() => (outputHz != 0 ? 1 : 0) | (run && rampState == 0 && outputHz != 0 ? 2 : 0) | (Fault != 0 ? 4 : 0);

        /// <summary>
        /// Registers 0x2100-0x223F. The program parses 0x2101 (Form1.cs), 0x2110 (Com_Port.cs)
        /// and 0x2116-0x211F (Form1.cs; keypad.cs); the other blocks it polls
        /// (0x2102, 0x2207, 0x2210, 0x2226, 0x2230) carry the values listed here.
        /// </summary>
        ushort Register(ushort address)
        {
            bool locked = Get(8, 1) != 0;
            switch (address)
            {
                case 0x2100: return (ushort)Fault;
                case 0x2101: return (ushort)((locked ? 0x0800 : 0) | Status());
                case 0x2102: return frequencyCommand;
                case 0x2103: return (ushort)(Math.Abs(outputHz) * 100);
                case 0x2104: return (ushort)(current * 100);
                case 0x2105: return (ushort)(busVolts * 10);
                case 0x2106: return (ushort)(OutputVolts() * 10);
                case 0x2107: return (ushort)(short)Rpm();
                case 0x2108: return (ushort)(PowerWatts() / 10);
                case 0x2109: return (ushort)(short)(Torque() * 10);
                case 0x210A: return (ushort)(heatsink * 10);
                case 0x210B: return (ushort)(PowerFactor() * 1000);
                case 0x2110: return (ushort)(BoardCode << 8);
                case 0x2111: return Get(9, 39);
                case 0x2116: return UserDisplay();
                case 0x2117: return (ushort)(Get(8, 0) == 1 ? 0x8000 : 0x0200);   // decimals in bits 8-9, bit 15 signed
                case 0x2118: return (ushort)(Warning << 8 | Fault);
                case 0x2119: return (ushort)((locked ? 0x0800 : 0) | Status());
                case 0x211A: return frequencyCommand;
                case 0x211B: return (ushort)(busVolts * 10);
                case 0x211C: return (ushort)(Math.Abs(outputHz) * 100);
                case 0x211D: return 0x0A00;                                    // F and H with 2 decimals
                case 0x211E: return (ushort)(current * 100);
                case 0x211F: return 0x0200;                                    // A with 2 decimals
                case 0x2207: return (ushort)(runSeconds / 3600);
                case 0x2208: return (ushort)(runSeconds / 60 % 60);
                case 0x2209: return (ushort)(now / 3600);
                case 0x220A: return (ushort)(now / 60 % 60);
                case 0x220B: return (ushort)(energyWh / 100);                 // 0.1 kWh
                case 0x220C: return (ushort)faultCount;
                case 0x220D: return Get(6, 2);
                case 0x220E: return Get(6, 3);
                case 0x2210: return (ushort)DigitalInputs();
                case 0x2211: return (ushort)DigitalOutputs();
                case 0x2212: return 0;                                          // AI1, % x10 (nothing wired)
                case 0x2213: return (ushort)(Get(4, 2) == 0 ? Math.Abs(outputHz) / (Get(2, 1) / 100.0) * 1000 : current / RatedAmps * 1000);
                case 0x2226: return (ushort)(short)(PhaseCurrent(0) * 100);
                case 0x2227: return (ushort)(short)(PhaseCurrent(1) * 100);
                case 0x2228: return (ushort)(short)(PhaseCurrent(2) * 100);
                case 0x2229: return (ushort)(int)position;
                case 0x222A: return (ushort)((int)position >> 16);
                case 0x222B: return (ushort)(short)rampState;
                case 0x222C: return controlWord;
                case 0x2230: return (ushort)now;                                // seconds since power-on
                default: return 0;
            }
        }

        ushort UserDisplay()
        {
            switch (Get(8, 0))
            {
                case 1: return (ushort)(short)Rpm();                            // signed, 0x2117 bit 15
                case 2: return (ushort)(current * 100);
                default: return (ushort)(Math.Abs(outputHz) * 100);
            }
        }

        /// <summary>The 16-bit word at a monitor address: a 32-bit variable has its low word first.</summary>
        ushort MonitorWord(byte page, ushort address)
        {
            if (page != Page) return 0;
            foreach (var v in monitor)
            {
                int size = v.Type >= 5 ? 4 : 2;
                if (address < v.Address || address >= v.Address + size) continue;
                double x = v.Value();
                uint raw;
                switch (v.Type)
                {
                    case 1: raw = (byte)x; break;
                    case 2: raw = (byte)(sbyte)x; break;
                    case 4: raw = (ushort)(short)x; break;
                    case 6: raw = (uint)(int)x; break;
                    case 7: raw = BitConverter.ToUInt32(BitConverter.GetBytes((float)x), 0); break;
                    default: raw = (uint)x; break;
                }
                return (ushort)(address == v.Address ? raw : raw >> 16);
            }
            return 0;
        }

        // ---- simulation -------------------------------------------------------------------

        const double SamplePeriod = 0.0002;   // 200 us (Scope.SaveFile.cs)

        /// <summary>
        /// Brings the drive up to the present in 200 us steps; a running stream takes one sample each
        /// step. In high-speed mode the drive goes back to normal after 3 s without a request (10 s
        /// while streaming, when the PC asks only now and then): a PC that went away without the
        /// 0x72 (the menu's Disconnect, Form1.cs) finds the drive as at power-on.
        /// </summary>
        public void Advance()
        {
            double target = clock.Elapsed.TotalSeconds;
            while (now + SamplePeriod <= target)
            {
                Step(SamplePeriod);
                now += SamplePeriod;
                if (streaming && now >= streamFrom) Sample();
            }
            if (HighSpeed && now - lastRequest > (streaming ? 10 : 3))
            {
                HighSpeed = streaming = false;
                frameSink = null;
            }
            if (Silent) readyFrames.Clear();   // a pulled cable carries no scope frames either
            while (frameSink != null && readyFrames.Count > 0 && now >= holdFramesUntil) frameSink(readyFrames.Dequeue());
        }

        void Sample()
        {
            for (int ch = 0; ch < 4; ch++)
            {
                ushort w = MonitorWord(channelPage[ch], channelAddress[ch]);
                frame.Add((byte)(w >> 8));
                frame.Add((byte)w);
            }
            if (frame.Count < 800) return;
            readyFrames.Enqueue(frame.ToArray());
            frame.Clear();
        }

        void Step(double dt)
        {
            double maxHz = Get(2, 1) / 100.0;
            double commandHz = jog ? Get(1, 3) / 100.0 : Math.Max(frequencyCommand, Get(2, 2)) / 100.0;
            double target = run && Fault == 0 ? Math.Min(commandHz, maxHz) * (reverse ? -1 : 1) : 0;
            if (!run && Get(1, 0) == 1) outputHz = 0;                       // coast to stop
            double accel = (jog ? Get(1, 4) : Get(1, 1)) / 100.0, decel = (jog ? Get(1, 4) : Get(1, 2)) / 100.0;
            bool away = Math.Abs(target) > Math.Abs(outputHz) && target * outputHz >= 0;
            double rate = maxHz / Math.Max(away ? accel : decel, 0.01);
            double change = Math.Max(-rate * dt, Math.Min(rate * dt, target - outputHz));
            outputHz += change;
            if (Math.Abs(outputHz) < 1e-9) outputHz = 0;
            rampState = change == 0 ? 0 : away ? 1 : -1;

            // Current: magnetising plus load rising with speed, plus the torque the ramp asks for.
            double ratedRate = maxHz / 10.0;
            double wanted = outputHz == 0 && !(run && Fault == 0) ? 0
                : RatedAmps * (0.3 + 0.5 * Ratio * Ratio + (rampState > 0 ? 0.1 * rate / ratedRate : 0));
            current += (wanted - current) * Math.Min(1, dt / 0.02);
            double busTarget = 325 + (rampState < 0 ? 8 * rate / ratedRate : 0);
            busVolts += (busTarget - busVolts) * Math.Min(1, dt / 0.05);
            heatsink += (25 + 30 * Math.Pow(current / RatedAmps, 2) - heatsink) * dt / 60;
            angle = (angle + 2 * Math.PI * outputHz * dt) % (2 * Math.PI);
            position += Rpm() / 60 * 4096 * dt;
            if (position > int.MaxValue || position < int.MinValue) position = 0;
            if (outputHz != 0) { runSeconds += dt; energyWh += PowerWatts() * dt / 3600; }

            if (current > RatedAmps * Get(6, 0) / 100.0) Trip(rampState > 0 ? 1 : rampState < 0 ? 2 : 3);
            else if (busVolts > Get(6, 1)) Trip(rampState > 0 ? 4 : rampState < 0 ? 5 : 6);
        }

        /// <summary>A fault stops the output at once (the motor coasts) and is kept in P6.02/P6.03.</summary>
        public void Trip(int code)
        {
            Fault = code;
            run = false;
            jog = false;
            outputHz = 0;
            current = 0;
            faultCount++;
            Groups[6][3].Value = Groups[6][2].Value;
            Groups[6][2].Value = (ushort)code;
        }

        /// <summary>Keeps the drive moving in real time and the scope frames flowing while nobody asks.</summary>
        public void Start()
        {
            new Thread(() => { while (true) { Thread.Sleep(5); lock (Sync) Advance(); } }) { IsBackground = true }.Start();
        }

        public override string ToString() =>
            string.Format("run={0} jog={1} rev={2} F={3:0.00}Hz H={4:0.00}Hz I={5:0.00}A bus={6:0.0}V fault={7} highspeed={8} stream={9} ch={10}",
                run, jog, reverse, frequencyCommand / 100.0, outputHz, current, busVolts, Fault, HighSpeed, streaming,
                string.Join(",", Enumerable.Range(0, 4).Select(i => channelPage[i].ToString("X2") + channelAddress[i].ToString("X4"))));
    }
}
