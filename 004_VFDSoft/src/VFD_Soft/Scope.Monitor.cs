/*
 * Receives oscilloscope frames from the drive over a serial port or UDP, stages them in groups of
 * four, and copies each group into the circular ChannelData buffer ending at scope_count.
 * DoMonitor_COM and DoMonitor_Network both record per-channel sample widths in tmp_data_type,
 * advance scope_count (wrapping it and setting play_end at the end of ChannelData), and call
 * DoDraw after every fourth staged frame. DoDraw decodes the stored block, builds the run-state
 * and direction traces, and posts graph and readout updates to the UI thread with BeginInvoke.
 * SendAndReceiveModbusTCP_InMonitor sends at most one pending Modbus-TCP command or poll per call,
 * then runs the MNTR routine task. StopScopeMode, and the matching inline steps on the serial
 * path, restart frm1's receive and transfer threads and abort its monitor thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System.Net.Sockets;
using VFD_Soft.Connector;
using VFD_Soft.MNTR;



namespace VFD_Soft
{
    public partial class Scope : System.Windows.Forms.Form
    {

        #region Scope_Monitor

        #region DoMonitor_COM
        /// <summary>
        /// One serial-port pass: reads a burst of 802-byte scope frames, waits, sends the monitor
        /// request if the previous pass was recent enough, sorts its reply into status updates or
        /// extra frames, then aligns, validates and stores all frames. It does nothing unless the
        /// port is open and already holds data, so it can be called repeatedly from a polling loop.
        /// </summary>
        public void DoMonitor_COM()
        {
            #region Variable
            // braw_len is reused: first as the buffered count, then the bytes actually read, then
            // the aligned frame-byte count.
            int braw_len = 0;
            int bytes_to_read = 0;
            byte[] tmp_Rx;
            int tmp_Rxlength, k;
            #endregion Variable

            // BytesToRead > 0 keeps an idle port from entering the blocking wait below.
            if (Global.ComPort.IsOpen && Global.ComPort.BytesToRead > 0)
            {
                #region Receive Scope Data
                // 3208 equals four 802-byte frames; the spin below does not return until at least
                // that many bytes are buffered, and has no timeout.
                bytes_to_read = 3208;
                while ((braw_len = Global.ComPort.BytesToRead) < bytes_to_read) ;

                // The buffer is sized to everything buffered at this moment, which may exceed 3208
                // and need not be a whole number of frames.
                tmp_Rx = new byte[Global.ComPort.BytesToRead];

                #region Read Bytes
                // Each Read may return fewer bytes than asked, so k accumulates them; once k
                // reaches the array length the remaining count is zero and the loop ends.
                k = 0;
                while ((tmp_Rxlength = Global.ComPort.Read(tmp_Rx, k, tmp_Rx.Length - k)) > 0)
                {
                    k += tmp_Rxlength;
                }
                #endregion Read Bytes

                // From here braw_len is the number of bytes really copied into tmp_Rx.
                braw_len = k;

                // scope_data_buffer gets its own copy, which the alignment step below can later
                // overwrite from tmp_Rx.
                scope_data_buffer = new byte[braw_len];
                Array.Copy(tmp_Rx, 0, scope_data_buffer, 0, braw_len);

                // Busy-waits a little over 200 microseconds, converting Stopwatch ticks with
                // microSecPerTick, before the monitor request is sent; the start and end fields
                // are zeroed and the stopwatch stopped on the way out.
                stopwatch.Start();
                timerIntervalInMicroSec_start = (long)(stopwatch.ElapsedTicks * microSecPerTick);
                while (true)
                {
                    timerIntervalInMicroSec_end = (long)(stopwatch.ElapsedTicks * microSecPerTick);
                    if ((timerIntervalInMicroSec_end - timerIntervalInMicroSec_start) > 200)
                    {
                        timerIntervalInMicroSec_start = 0;
                        timerIntervalInMicroSec_end = 0;
                        stopwatch.Stop();
                        break;
                    }
                }

                // SendData_end and SendData_start measure the time between passes on the shared
                // SendDatastopwatch; the request is sent only when the gap is under 82000 of those
                // converted units, and SendData_start is moved to SendData_end after this block
                // either way.
                Global.SendData_end = (long)(Global.SendDatastopwatch.ElapsedTicks * Global._microSecPerTick);
                if ((Global.SendData_end - Global.SendData_start) < 82000)
                {
                    // After the request, the code spins until at least ModbusAckLen bytes have
                    // arrived, then reads everything buffered, which can include scope frames sent
                    // alongside the reply.
                    Send_Monitor_Data(); ;
                    while ((bytes_to_read = Global.ComPort.BytesToRead) < ModbusAckLen) ;
                    // Sized to the buffered count when the wait ended, so later bytes stay in the
                    // port for the next pass.
                    byte[] tmp_disable_scope_data = new byte[Global.ComPort.BytesToRead];

                    int braw_len_tmp_disable_scope_data = 0;

                    #region Read Bytes
                    int tmp_Rxlength_tmp_disable_scope_data = 0;
                    while ((tmp_Rxlength_tmp_disable_scope_data = Global.ComPort.Read(tmp_disable_scope_data, braw_len_tmp_disable_scope_data, tmp_disable_scope_data.Length - braw_len_tmp_disable_scope_data)) > 0)
                    {
                        braw_len_tmp_disable_scope_data += tmp_Rxlength_tmp_disable_scope_data;
                    }
                    #endregion Read Bytes

                    // A reply of 802 bytes or more, or an exact multiple of 802, is treated as
                    // holding scope data; the spare block further down parses it after the main
                    // frames.
                    if ((braw_len_tmp_disable_scope_data % (802)) == 0 || braw_len_tmp_disable_scope_data >= (802))
                    {
                        // The acknowledgement is checked on bytes 1 to ModbusAckLen-1, skipping
                        // byte 0; if it passes, only the bytes after the acknowledgement are kept
                        // as frame data.
                        byte[] checktmp = new byte[ModbusAckLen - 1];
                        Array.Copy(tmp_disable_scope_data, 1, checktmp, 0, ModbusAckLen - 1);
                        if (Global.fun.CheckResponse(checktmp))
                        {
                            int remain_len = braw_len_tmp_disable_scope_data - ModbusAckLen;
                            remain_scope_data = new byte[remain_len];
                            Array.Copy(tmp_disable_scope_data, ModbusAckLen, remain_scope_data, 0, remain_len);
                        }
                        else
                        {
                            // If the acknowledgement check fails, the whole reply is kept and the
                            // spare block's alignment search has to find the frames inside it.
                            remain_scope_data = new byte[braw_len_tmp_disable_scope_data];
                            Array.Copy(tmp_disable_scope_data, 0, remain_scope_data, 0, braw_len_tmp_disable_scope_data);
                        }
                        // Tells the spare block below to parse remain_scope_data in this same
                        // pass; it is cleared there before parsing.
                        spare_data_enable = true;
                    }
                    else
                    {
                        // Otherwise byte 0 is read as the length of the bytes after it, e.g. a
                        // 26-byte reply whose byte 0 is 25; short replies up to ModbusAckLen are
                        // accepted without that match.
                        if (((braw_len_tmp_disable_scope_data - 1) == tmp_disable_scope_data[0]) || braw_len_tmp_disable_scope_data <= ModbusAckLen)
                        {
                            // Bytes 1 and 2 must be 255 and then 3 or 6, the Modbus read and
                            // write-single-register function codes.
                            if ((tmp_disable_scope_data[1] == 255 && tmp_disable_scope_data[2] == 3) || (tmp_disable_scope_data[1] == 255 && tmp_disable_scope_data[2] == 6))
                            {
                                // Drops byte 0 and the last two bytes; for a 26-byte reply with
                                // byte 0 equal to 25 this leaves 23 bytes, the same count the TCP
                                // path passes to A2116_to_A211F_Process.
                                byte[] get_vfd_status = (tmp_disable_scope_data.Skip(1).Take(tmp_disable_scope_data.Length - 3).ToArray());                                    
                                // Byte 0 picks the handler: 25 for the 2116 to 211F status block,
                                // 7 for a single LED register value.
                                if (tmp_disable_scope_data[0] == 25)
                                {                                        
                                    frm1.A2116_to_A211F_Process(get_vfd_status);
                                }
                                else if (tmp_disable_scope_data[0] == 7)
                                {
                                    // monitor_step 2 selects the upper LED and 0 the lower,
                                    // matching the TCP path, where the step is advanced before its
                                    // request is sent; the value is big-endian in bytes 4 and 5,
                                    // so 0x01, 0x2C gives 300.
                                    if (monitor_step == 2)
                                    {
                                        SetUpperLed((ushort)((tmp_disable_scope_data[4] << 8) | (tmp_disable_scope_data[5])));
                                    }
                                    else if (monitor_step == 0)
                                    {
                                        SetLowerLed((ushort)((tmp_disable_scope_data[4] << 8) | (tmp_disable_scope_data[5])));
                                    }
                                }
                            }
                            else if (tmp_disable_scope_data[1] == 255 && tmp_disable_scope_data[2] == 114)
                            {
                                // A reply of 255, 114 leaves scope mode with the same steps as
                                // StopScopeMode, without stopping SendDatastopwatch.
                                frm1.transfer = true;
                                frm1.receiving = true;
                                frm1.monitor = false;

                                // A finished Thread object cannot be started again, so a new one
                                // is created only when the old one is no longer alive.
                                if (frm1.receive_thread.IsAlive == false)
                                {
                                    frm1.receive_thread = new Thread(frm1.DoReceive);
                                    frm1.receive_thread.Priority = ThreadPriority.Highest;
                                    frm1.receive_thread.IsBackground = true;
                                    frm1.receive_thread_status = 1;
                                    frm1.receive_thread.Start();
                                }

                                if (frm1.transfer_thread.IsAlive == false)
                                {
                                    frm1.Trasmit_Step = 3;
                                    frm1.transfer_thread = new Thread(frm1.DoTransfer);
                                    frm1.transfer_thread.IsBackground = true;
                                    frm1.transfer_thread.Priority = ThreadPriority.Lowest;
                                    frm1.transfer_thread_status = 1;
                                    frm1.transfer_thread.Start();
                                }

                                // Status 3 is set before the abort so code reading
                                // monitor_thread_status sees the new state even as the monitor
                                // thread ends.
                                frm1.monitor_thread_status = 3;
                                frm1.monitor_thread.Abort();
                            }
                        }
                    }
                }
                #region Scope Data Modbus Receive

                // Starts the next inter-pass interval from this pass's end time, whether or not
                // the request was sent.
                Global.SendData_start = Global.SendData_end;

                // When the burst is not a whole number of frames, each offset 0 to 801 is tried
                // until an 802-byte window passes CheckResponse; if none passes, offset 0 is used.
                if ((braw_len % 802) != 0)
                {
                    byte[] checktmp = new byte[802];
                    int temp_point = 0;
                    for (int loop = 0; loop < 802; loop++)
                    {
                        Array.Copy(scope_data_buffer, loop, checktmp, 0, 802);
                        if (Global.fun.CheckResponse(checktmp))
                        {
                            temp_point = loop;
                            break;
                        }
                    }

                    // Worked case: 3210 bytes with a valid frame at offset 8 leaves 3202, rounded
                    // down to 3 frames or 2406 bytes.
                    braw_len = braw_len - temp_point;
                    braw_len = (braw_len / 802) * 802;
                    // tmp_Rx holds the same bytes as scope_data_buffer, so copying from it shifts
                    // the aligned frames to offset 0 without copying a buffer onto itself.
                    Array.Copy(tmp_Rx, temp_point, scope_data_buffer, 0, braw_len);
                }

                // Integer division drops any partial frame at the tail; those bytes are discarded,
                // not carried to the next pass.
                int frame_cnt = braw_len / 802;
                for (int loop = 0; loop < frame_cnt; loop++)
                {
                    // Each frame is first staged in slot DoMonitor_Modbus_Count; a frame that
                    // fails the check is not counted, so the next frame overwrites that slot.
                    Array.Copy(scope_data_buffer, loop * 802, ScopeData_Modbus_tmp[DoMonitor_Modbus_Count], 0, 802);

                    if (Global.fun.CheckResponse(ScopeData_Modbus_tmp[DoMonitor_Modbus_Count]))
                    {
                        // Records a width code per channel for this frame's row: 0 for 8-bit
                        // types, 1 for 16-bit, 2 for anything else, so later code can tell how
                        // each stored frame was laid out.
                        for (int count_data_type = 0; count_data_type < 4; count_data_type++)
                        {
                            if (ch_data_type[count_data_type] == (byte)Data_Type.UNSIGNED_8_bits || ch_data_type[count_data_type] == (byte)Data_Type.SIGNED_8_bits)
                            {
                                tmp_data_type[scope_count][count_data_type] = 0;
                            }
                            else if (ch_data_type[count_data_type] == (byte)Data_Type.UNSIGNED_16_bits || ch_data_type[count_data_type] == (byte)Data_Type.SIGNED_16_bits)
                            {
                                tmp_data_type[scope_count][count_data_type] = 1;
                            }
                            else
                            {
                                tmp_data_type[scope_count][count_data_type] = 2;
                            }
                        }
                        scope_count += 1;
                        DoMonitor_Modbus_Count += 1;

                        // When scope_count reaches the end of ChannelData it wraps to 0 and
                        // play_end makes DoDraw draw the last block; drawcount is reset with it.
                        if (scope_count >= ((uint)ChannelData.Length))
                        {
                            play_end = true;
                            scope_count = 0; drawcount = 0;
                        }

                        #region save 200point for zoomfit

                        braw_len -= 802;
                        // Staged frames reach ChannelData only four at a time, placed so the group
                        // ends just before scope_count; e.g. scope_count 8 stores rows 4 to 7.
                        if (DoMonitor_Modbus_Count % 4 == 0)
                        {
                            for (uint j = 0; j < DoMonitor_Modbus_Count; j++)
                            {
                                // After a wrap scope_count is 0, so the group is put at the end of
                                // a 2000-row buffer, rows 1996 to 1999 for a group of four.
                                if (scope_count == 0)
                                {
                                    Array.Copy(ScopeData_Modbus_tmp[j], 0, ChannelData[2000 - DoMonitor_Modbus_Count + j], 0, 802);
                                }
                                else
                                {
                                    Array.Copy(ScopeData_Modbus_tmp[j], 0, ChannelData[scope_count - DoMonitor_Modbus_Count + j], 0, 802);
                                }

                            }
                            DoMonitor_Modbus_Count = 0;
                            // DoDraw only reads ChannelData, so it must follow the copy; it runs
                            // on this thread and hands UI work to BeginInvoke.
                            DoDraw();
                        }

                        #endregion save 200point for zoomfit
                    }
                    else
                    {
                        // A failed frame is only counted; it does not advance scope_count or
                        // DoMonitor_Modbus_Count.
                        crcerr_cnt++;
                    }
                }
                // Parse the frames that arrived with the acknowledgement, using the same alignment
                // search and staging as the main block. Frames are counted from the aligned offset
                // only; the search stops where no whole frame is left.
                if (spare_data_enable)
                {
                    spare_data_enable = false;
                    byte[] checktmp = new byte[802];
                    int temp_point = 0;
                    for (int loop = 0; loop < 802 && loop + 802 <= remain_scope_data.Length; loop++)
                    {
                        Array.Copy(remain_scope_data, loop, checktmp, 0, 802);
                        if (Global.fun.CheckResponse(checktmp))
                        {
                            temp_point = loop;
                            break;
                        }
                    }
                    // If no offset passes, temp_point stays 0 and the data is split from its
                    // start.
                    int spare_braw_len = remain_scope_data.Length - temp_point;
                    int spare_frame_cnt = spare_braw_len / 802;

                    // Each spare frame goes through the same check, width record, wrap and
                    // four-frame copy as the main frames, continuing the same staging count.
                    for (int loop = 0; loop < spare_frame_cnt; loop++)
                    {
                        Array.Copy(remain_scope_data, temp_point + loop * 802, ScopeData_Modbus_tmp[DoMonitor_Modbus_Count], 0, 802);

                        if (Global.fun.CheckResponse(ScopeData_Modbus_tmp[DoMonitor_Modbus_Count]))
                        {
                            for (int count_data_type = 0; count_data_type < 4; count_data_type++)
                            {
                                if (ch_data_type[count_data_type] == (byte)Data_Type.UNSIGNED_8_bits || ch_data_type[count_data_type] == (byte)Data_Type.SIGNED_8_bits)
                                {
                                    tmp_data_type[scope_count][count_data_type] = 0;
                                }
                                else if (ch_data_type[count_data_type] == (byte)Data_Type.UNSIGNED_16_bits || ch_data_type[count_data_type] == (byte)Data_Type.SIGNED_16_bits)
                                {
                                    tmp_data_type[scope_count][count_data_type] = 1;
                                }
                                else
                                {
                                    tmp_data_type[scope_count][count_data_type] = 2;
                                }
                            }
                            scope_count += 1;
                            DoMonitor_Modbus_Count += 1;

                            if (scope_count >= ((uint)ChannelData.Length))
                            {
                                play_end = true;
                                scope_count = 0; drawcount = 0;
                            }

                            #region save 200point for zoomfit
                            // The staging count carries over from the main loop, so a group can
                            // mix frames from the burst and from the reply.
                            if (DoMonitor_Modbus_Count % 4 == 0)
                            {
                                for (uint j = 0; j < DoMonitor_Modbus_Count; j++)
                                {
                                    if (scope_count == 0)
                                    {
                                        Array.Copy(ScopeData_Modbus_tmp[j], 0, ChannelData[2000 - DoMonitor_Modbus_Count + j], 0, 802);
                                    }
                                    else
                                    {
                                        Array.Copy(ScopeData_Modbus_tmp[j], 0, ChannelData[scope_count - DoMonitor_Modbus_Count + j], 0, 802);
                                    }
                                }
                                DoMonitor_Modbus_Count = 0;
                                DoDraw();
                            }
                            #endregion save 200point for zoomfit
                        }
                        else
                        {
                            crcerr_cnt++;
                        }
                    }    //for (int loop = 0; loop < spare_frame_cnt; loop++)
                }  //if (spare_data_enable) 
                // Clearing DoMonitor_receive_error_count under DoMonitor_WDTLocker marks this pass
                // as a successful receive for any code that counts failures under the same lock.
                bool lockTaken = false;
                try
                {
                    System.Threading.Monitor.Enter(DoMonitor_WDTLocker, ref lockTaken);
                    DoMonitor_receive_error_count = 0;
                }
                finally
                {
                    if (lockTaken) System.Threading.Monitor.Exit(DoMonitor_WDTLocker);
                }


                #endregion Scope Data Modbus Receive

                #endregion Receive Scope Data
            }
        }

        #endregion DoMonitor_COM
        /// <summary>
        /// Moves one 800-byte frame from the shared UDP byte queue into staging per call, copying
        /// every fourth frame into ChannelData and drawing it. Frames here are 800 bytes and have
        /// no per-frame check, unlike the 802-byte serial frames.
        /// </summary>
        public void DoMonitor_Network(System.Collections.Generic.List<byte> scope_Buf)
        {

            int modbuslength = 800;

            // Frames are taken only when Step1 found more than 160 bytes waiting on the socket;
            // bytes already queued stay in scope_Buf until such a call.
            if (DoMonitor_Network_Step1(scope_Buf))
            {

                // Step2 stages the frame at the current DoMonitor_Network_Count before the count
                // is incremented here.
                if (scope_Buf.Count >= modbuslength)
                {
                    DoMonitor_Network_Step2((scope_Buf.Take(modbuslength)).ToArray());
                    DoMonitor_Network_Count++;
                    // Same placement rule as the serial path: the group of four ends just before
                    // scope_count, or at rows 1996 to 1999 after a wrap to 0.
                    if (DoMonitor_Network_Count % 4 == 0)
                    {
                        for (uint k = 0; k < DoMonitor_Network_Count; k++)
                        {
                            if (scope_count == 0)
                            {
                                Array.Copy(ScopeData_tmp[k], 0, ChannelData[2000 - DoMonitor_Network_Count + k], 0, modbuslength);
                            }
                            else
                            {
                                Array.Copy(ScopeData_tmp[k], 0, ChannelData[scope_count - DoMonitor_Network_Count + k], 0, modbuslength);
                            }
                        }
                        DoMonitor_Network_Count = 0; DoDraw();
                    }

                    // The frame is removed from the front of the queue only after it has been
                    // copied, keeping any following bytes in order.
                    scope_Buf.RemoveRange(0, modbuslength);
                }
            }

        }

        /// <summary>
        /// Appends UDP data to scope_Buf and returns true, or returns false without reading when
        /// 160 bytes or fewer are waiting.
        /// </summary>
        public bool DoMonitor_Network_Step1(System.Collections.Generic.List<byte> scope_Buf)
        {
            int readlength = 160;
                                    
            // The test is strictly greater than 160, so exactly 160 waiting bytes are left for a
            // later call.
            if (ConnSetting.udpConnector.Available <= readlength)
                return false;
                       
            byte[] data = new byte[readlength];

            int loop = 5;
            int cnt = 0;
            // Read at most five times per call, so one call never queues more than 800 bytes. Each
            // read appends only the bytes it received.
            while (ConnSetting.udpConnector.Available > 0 && cnt < loop)
            {
                // Each Receive reads one datagram into the shared 160-byte array; only the
                // received count is appended, so a short datagram adds no stale bytes.
                int received = ConnSetting.udpConnector.Receive(data, 0, readlength, SocketFlags.None);
                scope_Buf.AddRange(new ArraySegment<byte>(data, 0, received));
                cnt++;
            }          

            // Returns true once reading was attempted, even if the loop ended early because
            // Available dropped to 0.
            return true;
        }

        /// <summary>
        /// Stages one 800-byte frame in ScopeData_tmp at DoMonitor_Network_Count, records its
        /// channel widths, and advances scope_count with the same wrap rule as the serial path. The
        /// caller increments the staging count and does the four-frame copy.
        /// </summary>
        public void DoMonitor_Network_Step2(byte[] scopeData_800byte)
        {
            // Exactly 800 bytes are copied, so the argument must hold at least that many.
            Array.Copy(scopeData_800byte, 0, ScopeData_tmp[DoMonitor_Network_Count], 0, 800);

            for (int count_data_type = 0; count_data_type < 4; count_data_type++)
            {
                if (ch_data_type[count_data_type] == (byte)Data_Type.UNSIGNED_8_bits || ch_data_type[count_data_type] == (byte)Data_Type.SIGNED_8_bits)
                {
                    tmp_data_type[scope_count][count_data_type] = 0;
                }
                else if (ch_data_type[count_data_type] == (byte)Data_Type.UNSIGNED_16_bits || ch_data_type[count_data_type] == (byte)Data_Type.SIGNED_16_bits)
                {
                    tmp_data_type[scope_count][count_data_type] = 1;
                }
                else
                {
                    tmp_data_type[scope_count][count_data_type] = 2;
                }
            }
            // scope_count advances here, before the caller's group copy, which places the group
            // relative to the new value.
            scope_count += 1;

            if (scope_count >= ((uint)ChannelData.Length))
            {
                play_end = true;
                scope_count = 0; drawcount = 0;
            }


            // Reset per staged frame, so each UDP frame counts as a successful receive.
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(DoMonitor_WDTLocker, ref lockTaken);
                DoMonitor_receive_error_count = 0;
            }
            finally
            {
                if (lockTaken) System.Threading.Monitor.Exit(DoMonitor_WDTLocker);
            }

        }

        /// <summary>
        /// Sends one Modbus-TCP request per call, chosen by priority: Run, Stop, Forward, Reverse,
        /// Jog, frequency command, scope stop, parameter write, parameter read, then the three-step
        /// status poll. Requests are six bytes: unit 0xff, function, register high and low, value
        /// high and low. The MNTR task then runs after it on every call.
        /// </summary>
        public void SendAndReceiveModbusTCP_InMonitor()
        {
            #region Scope Modbus-TCP Comm.
            Status status;
            byte[] rData;
            {
                // Each command flag is cleared inside its own lock before the request goes out, so
                // a flag set again while sending is handled on a later call.
                if (Global.btnRun_flag)
                {
                    bool lockTaken = false;
                    try
                    {
                        System.Threading.Monitor.Enter(Global.btnRunLocker, ref lockTaken);
                        // Writes 2 to register 0x2000 with function 6; the 7-byte reply is
                        // received but its contents are not used.
                        Global.btnRun_flag = false;

                        //register 8192
                        tcpConn.Send(new byte[] { 0xff, 6, 0x20, 0, 0, 2 });
                        status = tcpConn.Recv(out rData);
                        if (status == Status.Pass)
                        {
                            if (rData.Length == 7)
                            {
                            }
                        }

                    }
                    finally
                    {
                        if (lockTaken)
                            System.Threading.Monitor.Exit(Global.btnRunLocker);
                    }
                }
                else if (Global.btnStop_flag)
                {
                    bool lockTaken = false;
                    try
                    {
                        System.Threading.Monitor.Enter(Global.btnStopLocker, ref lockTaken);
                        Global.btnStop_flag = false;
                        tcpConn.Send(new byte[] { 0xff, 6, 0x20, 0, 0, 1 });
                        status = tcpConn.Recv(out rData);
                        if (status == Status.Pass)
                        {
                            if (rData.Length == 7)
                            {
                            }
                        }

                    }
                    finally
                    {
                        if (lockTaken)
                            System.Threading.Monitor.Exit(Global.btnStopLocker);
                    }
                }


                else if (Global.btnFwd_flag)
                {
                    bool lockTaken = false;
                    try
                    {
                        System.Threading.Monitor.Enter(Global.btnFwdLocker, ref lockTaken);
                        Global.btnFwd_flag = false;
                        tcpConn.Send(new byte[] { 0xff, 6, 0x20, 0, 0, 0x10 });
                        status = tcpConn.Recv(out rData);
                        if (status == Status.Pass)
                        {
                            if (rData.Length == 7)
                            {
                            }
                        }

                    }
                    finally
                    {
                        if (lockTaken)
                            System.Threading.Monitor.Exit(Global.btnFwdLocker);
                    }

                }
                else if (Global.btnRev_flag)
                {
                    bool lockTaken = false;
                    try
                    {
                        System.Threading.Monitor.Enter(Global.btnRevLocker, ref lockTaken);
                        Global.btnRev_flag = false;
                        tcpConn.Send(new byte[] { 0xff, 6, 0x20, 0, 0, 0x20 });
                        // Besides the TCP request, the same write (unit 255, function 6, register
                        // 8192 or 0x2000, value 32 or 0x20) is also passed to frm1.Send_Data.
                        frm1.Send_Data(255, 6, 8192, 32);
                        status = tcpConn.Recv(out rData);
                        
                        if (status == Status.Pass)
                        {
                            if (rData.Length == 7)
                            {
                            }
                        }
                    }
                    finally
                    {
                        if (lockTaken)
                            System.Threading.Monitor.Exit(Global.btnRevLocker);
                    }

                }

                else if (Global.btnJog_flag)
                {
                    bool lockTaken = false;
                    try
                    {
                        System.Threading.Monitor.Enter(Global.btnJogLocker, ref lockTaken);
                        Global.btnJog_flag = false;
                        tcpConn.Send(new byte[] { 0xff, 6, 0x20, 0, 0, 0x03 });
                        status = tcpConn.Recv(out rData);
                        if (status == Status.Pass)
                        {
                            if (rData.Length == 7)
                            {
                            }
                        }
                    }
                    finally
                    {
                        if (lockTaken)
                            System.Threading.Monitor.Exit(Global.btnJogLocker);
                    }

                }

                else if (Global.f_cmd_change)
                {
                    bool lockTaken = false;
                    try
                    {
                    
                        System.Threading.Monitor.Enter(Global.fcmdLocker, ref lockTaken);
                        Global.f_cmd_change = false;
                        {
                        
                            // The byte casts keep the low 8 bits, so a value of 0x1234 gives
                            // High_Byte 0x12 and Low_Byte 0x34; the frequency command goes to
                            // register 0x2001.
                            byte High_Byte = (byte)(Global.f_cmd_value >> 8);
                            byte Low_Byte = (byte)((Global.f_cmd_value << 8) >>8);
                          
                            tcpConn.Send(new byte[] { 0xff, 6, 0x20, 0x01, High_Byte, Low_Byte });
                            status = tcpConn.Recv(out rData);
                            if (status == Status.Pass)
                            {
                                if (rData.Length == 7)
                                {
                                   
                                }
                            }
                        }                   
                    }
                    finally
                    {
                        if (lockTaken)
                            System.Threading.Monitor.Exit(Global.fcmdLocker);
                    }

                }

                else if (!Global.Scope_Run_flag)
                {
                    // Reached when no command is pending and scope running is off; a 6-byte reply
                    // to this 0x72 request leaves scope mode through StopScopeMode.
                    tcpConn.Send(new byte[] { 0xff, 0x72, 0, 0, 0, 0 });
                    status = tcpConn.Recv(out rData);
                    {
                        if (status == Status.Pass)
                        {
                            if (rData.Length == 6)
                            {
                                StopScopeMode();
                            }
                        }
                    }
                   
                }
                else if (Global.Parameter_GridView_WR_flag)
                {
                    bool lockTaken = false;
                    try
                    {
                        System.Threading.Monitor.Enter(Global.Parameter_GridView_WRLocker, ref lockTaken);
                        Global.Parameter_GridView_WR_flag = false;

                        // The grid's address and value are both split big-endian; the address
                        // bytes also serve as the register field of the write.
                        byte High_Byte1 = (byte)(Global.Parameter_GridView_Address >> 8);
                        byte Low_Byte1 = (byte)((Global.Parameter_GridView_Address << 8) >> 8);
                        byte High_Byte2 = (byte)(Global.Parameter_GridView_Value >> 8);
                        byte Low_Byte2 = (byte)((Global.Parameter_GridView_Value << 8) >> 8);
                        tcpConn.Send(new byte[] { 0xff, 0x06, High_Byte1, Low_Byte1, High_Byte2, Low_Byte2 });
                      
                        status = tcpConn.Recv(out rData);
                        if (status == Status.Pass)
                        {
                            if (rData.Length == 6)
                            {
                                 
                            }
                        }
                        Console.WriteLine("Monitor Write send " + Global.Parameter_GridView_Value.ToString());
                    }
                    finally
                    {
                        if (lockTaken)
                            System.Threading.Monitor.Exit(Global.Parameter_GridView_WRLocker);
                    }
                }

                else if (Global.Parameter_GridView_RD_flag)
                {
                    bool lockTaken = false;
                    try
                    {
                        System.Threading.Monitor.Enter(Global.Parameter_GridView_RDLocker, ref lockTaken);
                        Global.Parameter_GridView_RD_flag = false;

                        byte High_Byte1 = (byte)(Global.Parameter_GridView_Address >> 8);
                        byte Low_Byte1 = (byte)((Global.Parameter_GridView_Address << 8) >> 8);
                        // Function 0x63 asks for one parameter's full record; only a 33-byte reply
                        // is parsed.
                        tcpConn.Send(new byte[] { 0xff, 0x63, High_Byte1, Low_Byte1, 0x00, 0x01 });
                       
                        status = tcpConn.Recv(out rData);
                        if (status == Status.Pass)
                        {
                            if (rData.Length == 33)
                            {
                                // The high and low address bytes index prtb, so the record lands
                                // in the same entry the request named.
                                frm1.prtb[High_Byte1, Low_Byte1].DataContent = (ushort)((rData[3] << 8) | (rData[4]));
                                Console.WriteLine("Write Value recieve: " + frm1.prtb[High_Byte1, Low_Byte1].DataContent.ToString());
                                frm1.prtb[High_Byte1, Low_Byte1].DataMax = (ushort)((rData[5] << 8) | (rData[6]));
                                frm1.prtb[High_Byte1, Low_Byte1].DataMin = (ushort)((rData[7] << 8) | (rData[8]));
                                frm1.prtb[High_Byte1, Low_Byte1].Attribute = (ushort)((rData[9] << 8) | (rData[10]));
                                frm1.prtb[High_Byte1, Low_Byte1].DataDefault = (ushort)((rData[11] << 8) | (rData[12]));
                                // Bytes 3 to 12 are five big-endian words (content, max, min,
                                // attribute, default), bytes 13 to 28 the description and bytes 29
                                // to 32 the unit text.
                                frm1.prtb[High_Byte1, Low_Byte1].PrDescription = PacketOperation.BytesOperation.ParseBytesToString(rData.Skip(13).Take(16).ToArray());
                                frm1.prtb[High_Byte1, Low_Byte1].DataUint = Encoding.ASCII.GetString(rData).Substring(29, 4);

                                // Worked attribute 0x020A: bits 8 and 9 give DecimalPoint 2, bit
                                // 0x8 is set so ReadOnly is true, and bit 0x2 is set so RunSet is
                                // true.
                                frm1.prtb[High_Byte1, Low_Byte1].DecimalPoint = (byte)((frm1.prtb[High_Byte1, Low_Byte1].Attribute & 0x300) >> 8);

                                
                                if ((frm1.prtb[High_Byte1, Low_Byte1].Attribute & 0x8) != 0)
                                    frm1.prtb[High_Byte1, Low_Byte1].ReadOnly = true;
                                else
                                    frm1.prtb[High_Byte1, Low_Byte1].ReadOnly = false;
                                if ((frm1.prtb[High_Byte1, Low_Byte1].Attribute & 0x2) != 0)
                                    frm1.prtb[High_Byte1, Low_Byte1].RunSet = true;
                                else
                                    frm1.prtb[High_Byte1, Low_Byte1].RunSet = false;
                            }
                        }
                        Console.WriteLine("Monitor Read send " + Global.Parameter_GridView_Address.ToString());
                    }
                    finally
                    {
                        if (lockTaken)
                            System.Threading.Monitor.Exit(Global.Parameter_GridView_RDLocker);
                    }
                }
                //monitor  2116-211f
                else if (monitor_step == 0)
                {
                    // The poll cycles 0 to 1 to 2 to 0, one register read per call; the step moves
                    // before sending, so a failed read does not stall the cycle.
                    monitor_step = 1;

                    // Reads ten registers from 0x2116; 23 bytes are three header bytes plus 20
                    // data bytes.
                    tcpConn.Send(new byte[] { 0xff, 0x3, 0x21, 0x16, 0, 0x0a });                 
                    status = tcpConn.Recv(out rData);
                    if (status == Status.Pass)
                    {
                        if (rData.Length == 23)
                        {
                            frm1.A2116_to_A211F_Process(rData);
                        }
                    }
                }
                //monitor  2210 vfd upper
                else if (monitor_step == 1)
                {

                    // Step 1 reads register 0x2210; a 5-byte reply carries its value in bytes 3
                    // and 4.
                    monitor_step = 2;

                    tcpConn.Send(new byte[] { 0xff, 0x3, 0x22, 0x10, 0, 0x01 });
                    status = tcpConn.Recv(out rData);
                    if (status == Status.Pass)
                    {
                        if (rData.Length == 5)
                        {
                            SetUpperLed((ushort)((rData[3] << 8) | (rData[4])));
                        }
                    }
                }
                //monitor  2211 vfd lower
                else if (monitor_step == 2)
                {

                    // Step 2 reads register 0x2211 into the lower LED and returns the cycle to
                    // step 0.
                    monitor_step = 0;

                    tcpConn.Send(new byte[] { 0xff, 0x3, 0x22, 0x11, 0, 0x01 });
                    status = tcpConn.Recv(out rData);
                    if (status == Status.Pass)
                    {
                        if (rData.Length == 5)
                        {
                            SetLowerLed((ushort)((rData[3] << 8) | (rData[4])));
                        }
                    }

                }

            }
            #endregion Scope Modbus-TCP Comm.
            #region MNTR Modbus-TCP Comm.
            // Runs on every call, after whichever scope request was sent.
            MNTR_Status mntr_status = routineTask.SendAndReceive();
            if (mntr_status == MNTR_Status.HighSpeed || mntr_status == MNTR_Status.TaskNotReady)
            {
            }
            else
            {
            }
            // A LowSpeed result during communication stops scope mode and then throws, so the
            // caller's loop ends with this exception.
            if (Global.communication_flag && mntr_status == MNTR_Status.LowSpeed)
            {
                StopScopeMode();
                {
                    throw new Exception("MNTR Low Speed, Stop Communication");
                }
            }

            #endregion MNTR Modbus-TCP Comm.

        }

        /// <summary>
        /// Leaves scope mode: stops the inter-pass stopwatch, sets frm1's flags for receiving and
        /// transferring, starts fresh receive and transfer threads where the old ones have ended,
        /// and aborts the monitor thread.
        /// </summary>
        void StopScopeMode()
        {
            Global.SendDatastopwatch.Stop();
            frm1.transfer = true;
            frm1.receiving = true;
            frm1.monitor = false;
            // A finished Thread object cannot be restarted, so a new one is built; a still-running
            // thread is left as it is.
            if (frm1.receive_thread.IsAlive == false)
            {
                frm1.receive_thread = new Thread(frm1.DoReceive);
                frm1.receive_thread.Priority = ThreadPriority.Highest;
                frm1.receive_thread.IsBackground = true;
                frm1.receive_thread_status = 1;
                frm1.receive_thread.Start();
            }

            if (frm1.transfer_thread.IsAlive == false)
            {
                // Trasmit_Step is set before the new transfer thread starts, so DoTransfer begins
                // at step 3.
                frm1.Trasmit_Step = 3;
                frm1.transfer_thread = new Thread(frm1.DoTransfer);
                frm1.transfer_thread.IsBackground = true;
                frm1.transfer_thread.Priority = ThreadPriority.Lowest;
                frm1.transfer_thread_status = 1;
                frm1.transfer_thread.Start();
            }

            // When called from the monitor thread itself, the abort ends the current call here.
            frm1.monitor_thread_status = 3;
            frm1.monitor_thread.Abort();
        }

        #endregion

        #region DoDraw

        /// <summary>
        /// Draws the four-frame block at drawcount: builds the four run-state and direction traces
        /// for 100 points, decodes one point per stored frame for channels 0 to 3, reads the status
        /// traces back, masks DI and DO channels, and posts graph, readout and optional axis-range
        /// updates to the UI thread with BeginInvoke.
        /// </summary>
        public void DoDraw()
        {
            // Needs at least one full group of four stored frames, or a wrap that leaves the last
            // group to draw.
            if (scope_count >= 4 || play_end)
            {
                // Invoke Settings
                this.BeginInvoke(new Scope.SetDataTypeCallback(SetDataType));
                // BeginInvoke queues the call on the form's UI thread and returns at once, so this
                // method never waits for the UI.
                this.BeginInvoke(new Scope.SetHexDecimalCallback(SetHexDecimalType));

                if (play_end)
                {
                    play_end = false;
                    // 500Hz /lastscope_count is not multiple of 4
                    drawcount = 499;
                }
                else
                {
                    // Selects the group just stored: scope_count 8 gives drawcount 1, rows 4 to 7;
                    // after a wrap drawcount 499 gives rows 1996 to 1999.
                    drawcount = scope_count / 4 - 1;
                }

                for (int loop_4 = 0; loop_4 < 4; loop_4++)
                {
                    for (int loop_25 = 0; loop_25 < 25; loop_25++)
                    {
                        // VFD_status is read for every point: bits 0 and 1 give Run_State, bits 3
                        // and 4 give Run_Dir.
                        byte Run_State = (byte)((Global.VFD_status) & (0x3));
                        byte Run_Dir = (byte)(((Global.VFD_status) & (0x18)) >> 3);

                        // Each trace is a two-level line: high is vfdstatus_valuegain above its
                        // own offset, low is the offset itself. Trace 0 is high when Run_State has
                        // bit 1 set (2 or 3).
                        if (Run_State == 2 || Run_State == 3)
                        {
                            tmp_vfdstatus_WaveData[0, loop_4 * 25 + loop_25] = vfdstatus_valuegain + PlotData_offset[5];
                        }
                        else
                        {
                            tmp_vfdstatus_WaveData[0, loop_4 * 25 + loop_25] = PlotData_offset[5];
                        }
                        // Trace 1 is high when Run_State has bit 0 set (1 or 3).
                        if (Run_State == 1 || Run_State == 3)
                        {

                            tmp_vfdstatus_WaveData[1, loop_4 * 25 + loop_25] = vfdstatus_valuegain + PlotData_offset[6];
                        }
                        else
                        {
                            tmp_vfdstatus_WaveData[1, loop_4 * 25 + loop_25] = PlotData_offset[6];
                        }
                        // Trace 2 is high for Run_Dir 0 or 1, trace 3 for Run_Dir 0 or 2, so
                        // Run_Dir 3 keeps both low.
                        if (Run_Dir == 0 || Run_Dir == 1)
                        {

                            tmp_vfdstatus_WaveData[2, loop_4 * 25 + loop_25] = vfdstatus_valuegain + PlotData_offset[7];
                        }
                        else
                        {
                            tmp_vfdstatus_WaveData[2, loop_4 * 25 + loop_25] = PlotData_offset[7];
                        }
                        if (Run_Dir == 0 || Run_Dir == 2)
                        {

                            tmp_vfdstatus_WaveData[3, loop_4 * 25 + loop_25] = vfdstatus_valuegain + PlotData_offset[8];
                        }
                        else
                        {
                            tmp_vfdstatus_WaveData[3, loop_4 * 25 + loop_25] = PlotData_offset[8];
                        }

                        // j walks traces 0 to 3 while i walks byte pairs 1, 3, 5, 7 within the
                        // point's 8 bytes.
                        int j = 0;
                        //store to channel_data
                        for (int i = 1; i < 9; i += 2)
                        {
                            // Each point stores four big-endian 16-bit values at offset loop_4*200
                            // + 8*loop_25; e.g. loop_4 1, loop_25 2 and trace 2 use bytes 220 and
                            // 221.
                            VfdStatus_ChannelData[n_count500][loop_4 * 200 + 8 * loop_25 + i - 1] = (byte)((((int)(tmp_vfdstatus_WaveData[j, loop_4 * 25 + loop_25]) & 0xff00) >> 8));
                            VfdStatus_ChannelData[n_count500][loop_4 * 200 + 8 * loop_25 + i] = (byte)((((int)(tmp_vfdstatus_WaveData[j, loop_4 * 25 + loop_25]) & 0xff)));
                            j++;
                        }
                    }
                }
                    // n_count500 is the write row of the status ring and wraps to 0 after 499.
                    n_count500++;
                    if (n_count500 >= 500)
                    {
                        n_count500 = 0;
                    }

                    /*Cal Data Here*/
                    int ch_count = 4;
                    int z_index = 0;

                    for (int loop_4 = 0; loop_4 < 4; loop_4++)
                    {
                        {
                            z_index = 0;
                            int plotpoints, plotpointsizewithone = 0;

                            // With one point per frame, only the first 8 bytes of each of the four
                            // frames are decoded, giving columns 0 to 3 of tmp_WaveData.
                            plotpoints = 1;
                            plotpointsizewithone = 800;
                            for (; z_index < plotpoints;)
                            {
                                for (int loop_1 = 0; loop_1 < ch_count; loop_1 += 2)
                                {
                                    // Channels are handled in pairs 0-1 and 2-3; a 32-bit type in
                                    // the first of a pair uses both words, and its partner row is
                                    // zeroed.
                                    if (ch_data_type[loop_1] >= (byte)Data_Type.UNSIGNED_32_bits) // L
                                    {
                                        // The second word forms the upper half: bytes 0x12, 0x34,
                                        // 0x00, 0x01 give 0x1234 | 0x0001 << 16 = 0x11234.
                                        tmp_WaveData[loop_1, loop_4 * plotpoints + z_index] = ChannelData[loop_4 + (drawcount * 4)][z_index * plotpointsizewithone + loop_1 * 2] << 8 | ChannelData[loop_4 + (drawcount * 4)][z_index * plotpointsizewithone + loop_1 * 2 + 1] | ((ChannelData[loop_4 + (drawcount * 4)][z_index * plotpointsizewithone + loop_1 * 2 + 2] << 8 | ChannelData[loop_4 + (drawcount * 4)][z_index * plotpointsizewithone + loop_1 * 2 + 3]) << 16);

                                        if (ch_data_type[loop_1] == (byte)Data_Type.SIGNED_32_bits)
                                        {
                                            Global.fun.Data_Type_Handler(ch_data_type[loop_1], ref tmp_WaveData[loop_1, loop_4 * plotpoints + z_index]);
                                        }

                                        tmp_WaveData[loop_1 + 1, loop_4 * plotpoints + z_index] = 0;
                                    }
                                    else
                                    {
                                        // For 8- and 16-bit types each channel takes its own
                                        // big-endian word, converted by Data_Type_Handler using
                                        // that channel's type.
                                        tmp_WaveData[loop_1, loop_4 * plotpoints + z_index] = ChannelData[loop_4 + (drawcount * 4)][z_index * plotpointsizewithone + loop_1 * 2] << 8 | ChannelData[loop_4 + (drawcount * 4)][z_index * plotpointsizewithone + loop_1 * 2 + 1];
                                        Global.fun.Data_Type_Handler(ch_data_type[loop_1], ref tmp_WaveData[loop_1, loop_4 * plotpoints + z_index]);

                                        tmp_WaveData[loop_1 + 1, loop_4 * plotpoints + z_index] = ChannelData[loop_4 + (drawcount * 4)][z_index * plotpointsizewithone + loop_1 * 2 + 2] << 8 | ChannelData[loop_4 + (drawcount * 4)][z_index * plotpointsizewithone + loop_1 * 2 + 3];
                                        Global.fun.Data_Type_Handler(ch_data_type[loop_1 + 1], ref tmp_WaveData[loop_1 + 1, loop_4 * plotpoints + z_index]);
                                    }
                                }
                                // Row 4 is held at 0 in every column.
                                tmp_WaveData[4, loop_4 * plotpoints + z_index] = 0;//for represent vfd_status line
                                z_index++;

                            }

                            z_index = 0;

                            for (; z_index < plotpoints; z_index++)
                            {
                                for (int loop_1 = 0; loop_1 < ch_count; loop_1 += 2)
                                {
                                    // Rows 5 to 8 are read from bytes 0 to 7 of status row
                                    // drawcount, so every column gets the same values there; they
                                    // are decoded as signed 16-bit.
                                    tmp_WaveData[loop_1 + 5, loop_4 * plotpoints + z_index] = VfdStatus_ChannelData[drawcount][z_index * plotpointsizewithone + loop_1 * 2] << 8 | VfdStatus_ChannelData[drawcount][z_index * plotpointsizewithone + loop_1 * 2 + 1];
                                    Global.fun.Data_Type_Handler((byte)Data_Type.SIGNED_16_bits, ref tmp_WaveData[loop_1 + 5, loop_4 * plotpoints + z_index]);

                                    tmp_WaveData[loop_1 + 5 + 1, loop_4 * plotpoints + z_index] = VfdStatus_ChannelData[drawcount][z_index * plotpointsizewithone + loop_1 * 2 + 2] << 8 | VfdStatus_ChannelData[drawcount][z_index * plotpointsizewithone + loop_1 * 2 + 3];
                                    Global.fun.Data_Type_Handler((byte)Data_Type.SIGNED_16_bits, ref tmp_WaveData[loop_1 + 5 + 1, loop_4 * plotpoints + z_index]);
                                }

                            }
                        }
                    }

                    #region DI And DO

                    // DI takes precedence: a channel flagged as both is masked with DI_And_Val
                    // only, over columns 0 to 3.
                    for (int loop_i = 0; loop_i < 4; loop_i++)
                    {
                        if (DI_Channel[loop_i] == true)
                        {
                            for (int loop_j = 0; loop_j < 4; loop_j++)
                            {
                                tmp_WaveData[loop_i, loop_j] = (int)tmp_WaveData[loop_i, loop_j] & DI_And_Val;
                            }
                        }
                        else if (DO_Channel[loop_i] == true)
                        {
                            for (int loop_j = 0; loop_j < 4; loop_j++)
                            {
                                tmp_WaveData[loop_i, loop_j] = (int)tmp_WaveData[loop_i, loop_j] & DO_And_Val;
                            }
                        }
                    }
                    #endregion

                #region SetDataTypeCallback
                // A new array every call, so the queued SetValueText can keep it while later calls
                // build their own.
                string[] values_pack = new string[8] { "0", "0", "0", "0", "0", "0", "0", "0" };

                double tmp_value = 0;
                for (int loop_1 = 0; loop_1 < 4; loop_1 += 2)
                {
                    if (ch_data_type[loop_1] >= (byte)Data_Type.UNSIGNED_32_bits) // L
                    {
                        // The readouts use column 3, the last point of the block, with the same
                        // 32-bit and 16-bit pairing as the decode above.
                        tmp_value = tmp_WaveData[loop_1, 3];
                        if (ch_data_type[loop_1] == (byte)Data_Type.SIGNED_32_bits)
                        {
                            Global.fun.Data_Type_Handler(ch_data_type[loop_1], ref tmp_value);
                        }
                        values_pack[loop_1] = tmp_value.ToString();
                        values_pack[loop_1 + 1] = "0";
                    }
                    else
                    {
                        tmp_value = tmp_WaveData[loop_1, 3];
                        Global.fun.Data_Type_Handler(ch_data_type[loop_1], ref tmp_value);
                        values_pack[loop_1] = tmp_value.ToString();
                        tmp_value = tmp_WaveData[loop_1 + 1, 3];
                        Global.fun.Data_Type_Handler(ch_data_type[loop_1 + 1], ref tmp_value);
                        values_pack[loop_1 + 1] = tmp_value.ToString();
                    }

                }

                for (int loop_1 = 4; loop_1 < 8; loop_1++)
                {
                    // Undoes the trace scaling: a high level gives (gain + offset - offset) / gain
                    // = 1 and a low level gives 0.
                    tmp_value = (tmp_WaveData[loop_1 + 1, 0] - PlotData_offset[loop_1 + 1]) / vfdstatus_valuegain;
                    Global.fun.Data_Type_Handler((byte)Data_Type.SIGNED_16_bits, ref tmp_value);
                    values_pack[loop_1] = tmp_value.ToString();
                }
                #endregion

                // Axis ranges are posted only when a scale reset was requested, and the flag is
                // cleared so the reset happens once.
                if (Global.scale_recovery_flag)
                {
                    Scope.SetWaveformXRangeCallback set_xaxis_rangeDelegate = new Scope.SetWaveformXRangeCallback(set_xaxis_range);
                    this.BeginInvoke(set_xaxis_rangeDelegate, new object[] { 0, 200, 0, 2000 });
                    Scope.SetWaveformYRangeCallback set_yaxis_rangeDelegate = new Scope.SetWaveformYRangeCallback(set_yaxis_range);
                    this.BeginInvoke(set_yaxis_rangeDelegate, new object[] { -100000, 10000, -100000, 100000 });
                    Global.scale_recovery_flag = false;
                }
                Scope.SetWaveformCallback call_data = new Scope.SetWaveformCallback(UpdateGraph);
                // A copy, since the next DoDraw refills tmp_WaveData before this update may run.
                this.BeginInvoke(call_data, new object[] { tmp_WaveData.Clone() });
                // Queued after UpdateGraph, so the UI thread runs the graph update before the
                // readout text.
                Scope.SetValueItemTextCallback call_value = new Scope.SetValueItemTextCallback(SetValueText);
                this.BeginInvoke(call_value, new object[] { values_pack });
               
            }
        }

        #endregion DoDraw

        /*On/Off Grid Line in Scope*/
        private void WaveFormGridLine(bool onoff)
        {
            // Only the major-division grid lines are toggled, on both the x and the y axis
            // together.
            waveformGraph1.xAxis.MajorDivisions.GridVisible = onoff;
            waveformGraph1.yAxis.MajorDivisions.GridVisible = onoff;
        }

    }
}
