/*
 * Handles the scope window's cursor readouts, graph zooming, exit and background monitoring. While
 * `frm1.monitor` is off, tab selection, zoom and cursor moves work on the history already held by
 * the waveform plots: they compute channel statistics, axis ranges and the time and value
 * differences between the two vertical cursors. `OnGraphPlotAreaMouseDown`,
 * `OnGraphPlotAreaMouseUp` and `waveformGraph_CursorChanged` share `cursor_on_focus`, `start_x`
 * and `start_y`, so that dragging a cursor does not start a zoom and a plain click cancels zoom
 * mode. `DoMonitor` runs a polling loop for as long as `frm1.monitor` is set. `Send_Monitor_Data`
 * picks one Modbus request per call, pending button commands first, and records the expected reply
 * length in `ModbusAckLen`.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Timer = System.Windows.Forms.Timer;

namespace VFD_Soft
{
    public partial class Scope : Form
    {
        /// <summary>
        /// 切換頁籤時計算通道最大、最小及平均值
        /// </summary>        
        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            // `sum` is shared by all four branches, but only one branch runs per selection, so
            // each average starts from zero.
            double sum = 0;
            // Statistics are only computed from stored history when live monitoring is off.
            if (!frm1.monitor)
            {
                // Each tab page maps to one channel: tabPage2 to plot 1, up to tabPage5 to plot 4.
                // A channel whose address combo box is at index 0 is skipped, and its text boxes
                // keep their previous contents.
                if (e.TabPage.Name == tabPage2.Name && Address_cbo0.SelectedIndex != 0)
                {
                    tmp_History_Data = waveformGraph1.waveformPlot1.GetYData();
                    // `Max` and `Min` throw on an empty array, so a plot with no history leaves
                    // the fields untouched.
                    if (waveformGraph1.waveformPlot1.HistoryCount > 0)
                    {
                        // "#0.##" keeps at least one integer digit and at most two decimals, so
                        // 3.14159 shows as "3.14" and 0.5 as "0.5".
                        ch1_max_tb.Text = String.Format("{0:#0.##}", tmp_History_Data.Max());
                        ch1_min_tb.Text = String.Format("{0:#0.##}", tmp_History_Data.Min());
                        for (var i = 0; i < tmp_History_Data.Length; i++)
                        {
                            sum += tmp_History_Data[i];
                        }
                        // The average is the plain mean of every stored sample. For example,
                        // samples 1, 2 and 6 give 9 / 3 = "3".
                        ch1_average_tb.Text = String.Format("{0:#0.##}", sum / tmp_History_Data.Length);
                    }
                }
                else if (e.TabPage.Name == tabPage3.Name && Address_cbo1.SelectedIndex != 0)
                {
                    tmp_History_Data = waveformGraph1.waveformPlot2.GetYData();
                    if (waveformGraph1.waveformPlot2.HistoryCount > 0)
                    {
                        ch2_max_tb.Text = String.Format("{0:#0.##}", tmp_History_Data.Max());
                        ch2_min_tb.Text = String.Format("{0:#0.##}", tmp_History_Data.Min());
                        for (var i = 0; i < tmp_History_Data.Length; i++)
                        {
                            sum += tmp_History_Data[i];
                        }
                        ch2_average_tb.Text = String.Format("{0:#0.##}", sum / tmp_History_Data.Length);
                    }
                }
                else if (e.TabPage.Name == tabPage4.Name && Address_cbo2.SelectedIndex != 0)
                {
                    tmp_History_Data = waveformGraph1.waveformPlot3.GetYData();
                    if (waveformGraph1.waveformPlot3.HistoryCount > 0)
                    {
                        ch3_max_tb.Text = String.Format("{0:#0.##}", tmp_History_Data.Max());
                        ch3_min_tb.Text = String.Format("{0:#0.##}", tmp_History_Data.Min());
                        for (var i = 0; i < tmp_History_Data.Length; i++)
                        {
                            sum += tmp_History_Data[i];
                        }
                        ch3_average_tb.Text = String.Format("{0:#0.##}", sum / tmp_History_Data.Length);
                    }
                }
                else if (e.TabPage.Name == tabPage5.Name && Address_cbo3.SelectedIndex != 0)
                {
                    tmp_History_Data = waveformGraph1.waveformPlot4.GetYData();
                    if (waveformGraph1.waveformPlot4.HistoryCount > 0)
                    {
                        ch4_max_tb.Text = String.Format("{0:#0.##}", tmp_History_Data.Max());
                        ch4_min_tb.Text = String.Format("{0:#0.##}", tmp_History_Data.Min());
                        for (var i = 0; i < tmp_History_Data.Length; i++)
                        {
                            sum += tmp_History_Data[i];
                        }
                        ch4_average_tb.Text = String.Format("{0:#0.##}", sum / tmp_History_Data.Length);
                    }
                }
            }
        }

        /// <summary>
        /// 縮放坐標軸范围
        /// </summary>        
        private void waveformGraph_Zoom(object sender, NationalInstruments.UI.ActionEventArgs e)
        {
            if (!frm1.monitor)
            {
                // After a zoom the axes are rebuilt from the new visible range. Each call gets the
                // minimum, one twentieth of the span, the minimum and the maximum, so a visible x
                // range of 0 to 400 passes 0, 20, 0 and 400.
                set_xaxis_range(waveformGraph1.xAxis.Range.Minimum, (waveformGraph1.xAxis.Range.Maximum - waveformGraph1.xAxis.Range.Minimum) / 20, waveformGraph1.xAxis.Range.Minimum, waveformGraph1.xAxis.Range.Maximum);
                set_yaxis_range(waveformGraph1.yAxis.Range.Minimum, (waveformGraph1.yAxis.Range.Maximum - waveformGraph1.yAxis.Range.Minimum) / 20, waveformGraph1.yAxis.Range.Minimum, waveformGraph1.yAxis.Range.Maximum);
                // Both cursors are moved to the middle of the new x range (200 for 0 to 400), so
                // they stay visible after the zoom.
                waveformGraph1.xyCursor1.XPosition = (waveformGraph1.xAxis.Range.Maximum + waveformGraph1.xAxis.Range.Minimum) / 2;
                waveformGraph1.xyCursor2.XPosition = (waveformGraph1.xAxis.Range.Maximum + waveformGraph1.xAxis.Range.Minimum) / 2;
            }
            // The zoom flag and the interaction reset apply even while monitoring. Zoom mode is
            // switched off here so the next drag only zooms if `OnGraphPlotAreaMouseDown` enables
            // it again.
            Global.zoom_flag = true;
            waveformGraph1.graph.InteractionModeDefault = GraphDefaultInteractionMode.None;

            //滑鼠焦點從Graph控件轉移至別項控件
            label6.Focus();
        }

        /// <summary>
        /// 是否選中選標
        /// </summary>        
        private void waveformGraph_CursorChanged(object sender, System.EventArgs e)
        {
            // The graph shows the horizontal-resize pointer while the mouse is over a cursor. That
            // state is stored so `OnGraphPlotAreaMouseDown` can tell a cursor drag from a zoom
            // drag.
            var graph = (NationalInstruments.UI.WindowsForms.WaveformGraph)sender;
            if (graph.Cursor == Cursors.SizeWE)
            {
                cursor_on_focus = true;
            }
            else
            {
                cursor_on_focus = false;
            }
        }


        /// <summary>
        /// 滑鼠左鍵點選圖形區（未拖曳）時，取消縮放模式
        /// </summary>        
        private void OnGraphPlotAreaMouseUp(object sender, MouseEventArgs e)
        {
            // This works together with `OnGraphPlotAreaMouseDown`, which records `start_x` and
            // `start_y`. A release within 10 pixels of that point on both axes counts as a click,
            // not a drag.
            if (e.Button == MouseButtons.Left)
            {
                // For example, a press at (100, 50) and a release at (105, 58) is a click, so zoom
                // mode is cancelled. A release at (100, 70) is a drag and leaves the zoom in
                // place.
                if (Math.Abs(e.X - start_x) < 10 && Math.Abs(e.Y - start_y) < 10)
                {
                    waveformGraph1.graph.InteractionModeDefault = GraphDefaultInteractionMode.None;

                    //滑鼠焦點從Graph控件轉移至別項控件
                    label6.Focus();
                }
            }
        }

        /// <summary>
        /// 滑鼠左鍵按下且未選中游標時，啟用放大模式
        /// </summary>        
        private void OnGraphPlotAreaMouseDown(object sender, MouseEventArgs e)
        {
            // When the pointer is on a cursor, the press is left to the cursor drag. Zoom mode is
            // not enabled and the start point is not updated.
            if (e.Button == MouseButtons.Left && !cursor_on_focus)
            {
                start_x = e.X;
                start_y = e.Y;
                // ZoomXY is only enabled while the button is held. `OnGraphPlotAreaMouseUp` or
                // `waveformGraph_Zoom` switch it back to None afterwards.
                waveformGraph1.graph.InteractionModeDefault = GraphDefaultInteractionMode.ZoomXY;
            }
        }

        /// <summary>
        /// 退出
        /// </summary>        
        private void scope_frm_exit_btn_Click(object sender, EventArgs e)
        {
            // The form is hidden rather than closed, so its state remains for the next time it is
            // shown.
            Hide();
            // A running capture is stopped first, and only then is the main form's receive
            // watchdog timer started again.
            if (Global.Scope_Run_flag)
            {
                Scope_Stop_Process();
                frm1.DoRecvWatchDogTimer.Start();
            }
            // Both form timers are stopped whether or not a capture was running.
            timer1.Stop();
            timer2.Stop();
        }


        /// <summary>
        /// 游標移動時，計算時間差及各通道數值
        /// </summary>        
        private void OnCursor1AfterMove(object sender, AfterMoveXYCursorEventArgs e)
        {
            if (!frm1.monitor)
            {
                // `SetHexDecimalType` runs before any value text is built, and the collected texts
                // are handed to `SetValueText` at the end.
                SetHexDecimalType();
                string[] values_pack = new string[8];
                // The cursor's x position is scaled by 200 / 1 000 000 and then by
                // `times_mutiple`. For example, x = 500 with a multiple of 1 gives 500 × 200 / 1
                // 000 000 = 0.1.
                time_Cursor1 = (e.XPosition * 200.0 / 1000000) * times_mutiple; //從滑鼠的位置去換算成時間
                time_sec_tb.Text = string.Format("{0:#,0.##}", time_Cursor1);
                // The time difference is always cursor 2 minus cursor 1, whichever cursor moved.
                // With cursor 1 at 0.1 and cursor 2 at 0.3, the delta is 0.2 and its reciprocal is
                // 5.
                delta_time_sec_tb.Text = string.Format("{0:#,0.##}", (time_Cursor2 - time_Cursor1));
                // Equal times would divide by zero, so the reciprocal box shows "INF" instead.
                if (!(time_Cursor2 == time_Cursor1))
                    delta_time_sec_divid1_tb.Text = string.Format("{0:#,0.##}", (1 / (time_Cursor2 - time_Cursor1)));
                else
                    delta_time_sec_divid1_tb.Text = "INF";

                //以下計算可用的參考值及Y軸的delta值

                // A cursor left of x = 0 (after zoom out) has no sample either: it counts as past the data.
                var xCursor1 = waveformGraph1.xyCursor1.XPosition < 0 ? int.MaxValue : (int)waveformGraph1.xyCursor1.XPosition;
                // Casting to int truncates, so a position of 12.7 reads sample 12. All range
                // checks below compare against plot 1's sample count.
                var xCursor2 = waveformGraph1.xyCursor2.XPosition < 0 ? int.MaxValue : (int)waveformGraph1.xyCursor2.XPosition;
                tmp_History_Data = waveformGraph1.waveformPlot1.GetYData();
                // Only cursor 1 lies within the data. Values are read at cursor 1, and each delta
                // is computed as if cursor 2's sample were 0. For example, y = 3.5 at cursor 1
                // gives a delta of -3.5.
                if (xCursor2 > tmp_History_Data.Length && xCursor1 < tmp_History_Data.Length)
                {
                    value_0.Text = Convert.ToString(tmp_History_Data[xCursor1]);
                    delta_Y1_tb.Text = Convert.ToString(0 - tmp_History_Data[xCursor1]);
                    tmp_History_Data = waveformGraph1.waveformPlot2.GetYData();
                    value_1.Text = Convert.ToString(tmp_History_Data[xCursor1]);
                    delta_Y2_tb.Text = Convert.ToString(0 - tmp_History_Data[xCursor1]);
                    tmp_History_Data = waveformGraph1.waveformPlot3.GetYData();
                    value_2.Text = Convert.ToString(tmp_History_Data[xCursor1]);
                    delta_Y3_tb.Text = Convert.ToString(0 - tmp_History_Data[xCursor1]);
                    tmp_History_Data = waveformGraph1.waveformPlot4.GetYData();
                    value_3.Text = Convert.ToString(tmp_History_Data[xCursor1]);
                    delta_Y4_tb.Text = Convert.ToString(0 - tmp_History_Data[xCursor1]);
                    // Plots 6 to 9 are only read when they hold history. Otherwise their labels
                    // keep whatever text they had before this move.
                    if (waveformGraph1.waveformPlot6.HistoryCount != 0)
                    {
                        tmp_History_Data = waveformGraph1.waveformPlot6.GetYData();
                        // A raw 0 is shown as "0" as it stands. Any other value is reduced by its
                        // offset and divided by `vfdstatus_valuegain`. For example, raw 150 with
                        // offset 100 and gain 10 shows 5.
                        if (!(tmp_History_Data[xCursor1] == 0))
                        {
                            // `PlotData_offset` indexes 5 to 8 belong to plots 6 to 9 in turn.
                            value_4.Text = Convert.ToString((tmp_History_Data[xCursor1] - PlotData_offset[5]) / vfdstatus_valuegain);
                        }
                        else
                        {
                            value_4.Text = "0";
                        }
                    }
                    if (waveformGraph1.waveformPlot7.HistoryCount != 0)
                    {
                        tmp_History_Data = waveformGraph1.waveformPlot7.GetYData();
                        if (!(tmp_History_Data[xCursor1] == 0))
                        {
                            value_5.Text = Convert.ToString((tmp_History_Data[xCursor1] - PlotData_offset[6]) / vfdstatus_valuegain);
                        }
                        else
                        {
                            value_5.Text = "0";
                        }
                    }
                    if (waveformGraph1.waveformPlot8.HistoryCount != 0)
                    {
                        tmp_History_Data = waveformGraph1.waveformPlot8.GetYData();
                        if (!(tmp_History_Data[xCursor1] == 0))
                        {
                            value_6.Text = Convert.ToString((tmp_History_Data[xCursor1] - PlotData_offset[7]) / vfdstatus_valuegain);
                        }
                        else
                        {
                            value_6.Text = "0";
                        }
                    }
                    if (waveformGraph1.waveformPlot9.HistoryCount != 0)
                    {
                        tmp_History_Data = waveformGraph1.waveformPlot9.GetYData();
                        if (!(tmp_History_Data[xCursor1] == 0))
                        {
                            value_7.Text = Convert.ToString((tmp_History_Data[xCursor1] - PlotData_offset[8]) / vfdstatus_valuegain);
                        }
                        else
                        {
                            value_7.Text = "0";
                        }
                    }
                }
                else if (xCursor1 > tmp_History_Data.Length && xCursor2 < tmp_History_Data.Length)
                {
                    delta_Y1_tb.Text = Convert.ToString(tmp_History_Data[xCursor2]);
                    tmp_History_Data = waveformGraph1.waveformPlot2.GetYData();

                    delta_Y2_tb.Text = Convert.ToString(tmp_History_Data[xCursor2]);
                    tmp_History_Data = waveformGraph1.waveformPlot3.GetYData();

                    delta_Y3_tb.Text = Convert.ToString(tmp_History_Data[xCursor2]);
                    tmp_History_Data = waveformGraph1.waveformPlot4.GetYData();

                    delta_Y4_tb.Text = Convert.ToString(tmp_History_Data[xCursor2]);
                    value_0.Text = "0";
                    value_1.Text = "0";
                    value_2.Text = "0";
                    value_3.Text = "0";
                    value_4.Text = "0";
                    value_5.Text = "0";
                    value_6.Text = "0";
                    value_7.Text = "0";
                }
                else if (xCursor2 < tmp_History_Data.Length && xCursor1 < tmp_History_Data.Length)
                {
                    value_0.Text = Convert.ToString(tmp_History_Data[xCursor1]);

                    delta_Y1_tb.Text = Convert.ToString(tmp_History_Data[xCursor2] - tmp_History_Data[xCursor1]);
                    tmp_History_Data = waveformGraph1.waveformPlot2.GetYData();

                    value_1.Text = Convert.ToString(tmp_History_Data[xCursor1]);
                    delta_Y2_tb.Text = Convert.ToString(tmp_History_Data[xCursor2] - tmp_History_Data[xCursor1]);
                    tmp_History_Data = waveformGraph1.waveformPlot3.GetYData();

                    value_2.Text = Convert.ToString(tmp_History_Data[xCursor1]);
                    delta_Y3_tb.Text = Convert.ToString(tmp_History_Data[xCursor2] - tmp_History_Data[xCursor1]);
                    tmp_History_Data = waveformGraph1.waveformPlot4.GetYData();

                    value_3.Text = Convert.ToString(tmp_History_Data[xCursor1]);
                    delta_Y4_tb.Text = Convert.ToString(tmp_History_Data[xCursor2] - tmp_History_Data[xCursor1]);
                    // The status plots follow the same rules as in the one-cursor case: skip a
                    // plot with no history, show raw 0 as "0", otherwise use (raw − offset) /
                    // gain.
                    if (waveformGraph1.waveformPlot6.HistoryCount != 0)
                    {
                        tmp_History_Data = waveformGraph1.waveformPlot6.GetYData();
                        if (!(tmp_History_Data[xCursor1] == 0))
                        {
                            value_4.Text = Convert.ToString((tmp_History_Data[xCursor1] - PlotData_offset[5]) / vfdstatus_valuegain);
                        }
                        else
                        {
                            value_4.Text = "0";
                        }
                    }
                    if (waveformGraph1.waveformPlot7.HistoryCount != 0)
                    {
                        tmp_History_Data = waveformGraph1.waveformPlot7.GetYData();
                        if (!(tmp_History_Data[xCursor1] == 0))
                        {
                            value_5.Text = Convert.ToString((tmp_History_Data[xCursor1] - PlotData_offset[6]) / vfdstatus_valuegain);
                        }
                        else
                        {
                            value_5.Text = "0";
                        }
                    }
                    if (waveformGraph1.waveformPlot8.HistoryCount != 0)
                    {
                        tmp_History_Data = waveformGraph1.waveformPlot8.GetYData();
                        if (!(tmp_History_Data[xCursor1] == 0))
                        {
                            value_6.Text = Convert.ToString((tmp_History_Data[xCursor1] - PlotData_offset[7]) / vfdstatus_valuegain);
                        }
                        else
                        {
                            value_6.Text = "0";
                        }
                    }
                    if (waveformGraph1.waveformPlot9.HistoryCount != 0)
                    {
                        tmp_History_Data = waveformGraph1.waveformPlot9.GetYData();
                        if (!(tmp_History_Data[xCursor1] == 0))
                        {
                            value_7.Text = Convert.ToString((tmp_History_Data[xCursor1] - PlotData_offset[8]) / vfdstatus_valuegain);
                        }
                        else
                        {
                            value_7.Text = "0";
                        }
                    }
                }
                else
                {
                    // This case is reached when both cursors are past the data, or when either
                    // position equals the sample count exactly. For example, with 1000 samples, x
                    // = 1000 is neither below nor above 1000, so every field falls back to "0".
                    delta_Y1_tb.Text = "0";
                    delta_Y2_tb.Text = "0";
                    delta_Y3_tb.Text = "0";
                    delta_Y4_tb.Text = "0";
                    value_0.Text = "0";
                    value_1.Text = "0";
                    value_2.Text = "0";
                    value_3.Text = "0";
                    value_4.Text = "0";
                    value_5.Text = "0";
                    value_6.Text = "0";
                    value_7.Text = "0";
                }
                // The eight value labels are collected in order, channel values 0 to 3 and then
                // the four status values, and passed together to `SetValueText`.
                values_pack[0] = value_0.Text;
                values_pack[1] = value_1.Text;
                values_pack[2] = value_2.Text;
                values_pack[3] = value_3.Text;
                values_pack[4] = value_4.Text;
                values_pack[5] = value_5.Text;
                values_pack[6] = value_6.Text;
                values_pack[7] = value_7.Text;
                SetValueText(values_pack);
            }
        }

        /// <summary>
        /// 游標移動時，計算時間差及各通道數值
        /// </summary>         
        private void OnCursor2AfterMove(object sender, AfterMoveXYCursorEventArgs e)
        {
            // This mirrors `OnCursor1AfterMove`, but the time box shows cursor 2 and the value
            // labels are read at cursor 2 instead of cursor 1.
            if (!frm1.monitor)
            {
                SetHexDecimalType();
                string[] values_pack = new string[8];
                // The same scaling as for cursor 1 applies: x = 1500 with a multiple of 2 gives
                // 1500 × 200 / 1 000 000 × 2 = 0.6.
                time_Cursor2 = (e.XPosition * 200.0 / 1000000) * times_mutiple; //從滑鼠的位置去換算成時間
                time_sec_tb.Text = string.Format("{0:#,0.##}", time_Cursor2);
                delta_time_sec_tb.Text = string.Format("{0:#,0.##}", (time_Cursor2 - time_Cursor1));
                if (!(time_Cursor2 == time_Cursor1))
                    delta_time_sec_divid1_tb.Text = string.Format("{0:#,0.##}", (1 / (time_Cursor2 - time_Cursor1)));
                else
                    delta_time_sec_divid1_tb.Text = "INF";

                //以下計算可用的參考值及Y軸的delta值

                // A cursor left of x = 0 (after zoom out) has no sample either: it counts as past the data.
                var xCursor1 = waveformGraph1.xyCursor1.XPosition < 0 ? int.MaxValue : (int)waveformGraph1.xyCursor1.XPosition;
                var xCursor2 = waveformGraph1.xyCursor2.XPosition < 0 ? int.MaxValue : (int)waveformGraph1.xyCursor2.XPosition;
                tmp_History_Data = waveformGraph1.waveformPlot1.GetYData();
                // Only cursor 1 lies within the data. Deltas are taken as 0 − y(cursor 1), and the
                // value labels are reset to "0", because the moved cursor has no sample.
                if (xCursor2 > tmp_History_Data.Length && xCursor1 < tmp_History_Data.Length)
                {
                    delta_Y1_tb.Text = Convert.ToString(0 - tmp_History_Data[xCursor1]);
                    tmp_History_Data = waveformGraph1.waveformPlot2.GetYData();

                    delta_Y2_tb.Text = Convert.ToString(0 - tmp_History_Data[xCursor1]);
                    tmp_History_Data = waveformGraph1.waveformPlot3.GetYData();

                    delta_Y3_tb.Text = Convert.ToString(0 - tmp_History_Data[xCursor1]);
                    tmp_History_Data = waveformGraph1.waveformPlot4.GetYData();

                    delta_Y4_tb.Text = Convert.ToString(0 - tmp_History_Data[xCursor1]);
                    value_0.Text = "0";
                    value_1.Text = "0";
                    value_2.Text = "0";
                    value_3.Text = "0";
                    value_4.Text = "0";
                    value_5.Text = "0";
                    value_6.Text = "0";
                    value_7.Text = "0";
                }
                else if (xCursor1 > tmp_History_Data.Length && xCursor2 < tmp_History_Data.Length)
                {
                    value_0.Text = Convert.ToString(tmp_History_Data[xCursor2]);
                    delta_Y1_tb.Text = Convert.ToString(tmp_History_Data[xCursor2]);
                    tmp_History_Data = waveformGraph1.waveformPlot2.GetYData();

                    value_1.Text = Convert.ToString(tmp_History_Data[xCursor2]);
                    delta_Y2_tb.Text = Convert.ToString(tmp_History_Data[xCursor2]);
                    tmp_History_Data = waveformGraph1.waveformPlot3.GetYData();

                    value_2.Text = Convert.ToString(tmp_History_Data[xCursor2]);
                    delta_Y3_tb.Text = Convert.ToString(tmp_History_Data[xCursor2]);
                    tmp_History_Data = waveformGraph1.waveformPlot4.GetYData();

                    value_3.Text = Convert.ToString(tmp_History_Data[xCursor2]);
                    delta_Y4_tb.Text = Convert.ToString(tmp_History_Data[xCursor2]);
                    if (waveformGraph1.waveformPlot6.HistoryCount != 0)
                    {
                        tmp_History_Data = waveformGraph1.waveformPlot6.GetYData();
                        if (!(tmp_History_Data[xCursor2] == 0))
                        {
                            value_4.Text = Convert.ToString((tmp_History_Data[xCursor2] - PlotData_offset[5]) / vfdstatus_valuegain);
                        }
                        else
                        {
                            value_4.Text = "0";
                        }
                    }
                    if (waveformGraph1.waveformPlot7.HistoryCount != 0)
                    {
                        tmp_History_Data = waveformGraph1.waveformPlot7.GetYData();
                        if (!(tmp_History_Data[xCursor2] == 0))
                        {
                            value_5.Text = Convert.ToString((tmp_History_Data[xCursor2] - PlotData_offset[6]) / vfdstatus_valuegain);
                        }
                        else
                        {
                            value_5.Text = "0";
                        }
                    }
                    if (waveformGraph1.waveformPlot8.HistoryCount != 0)
                    {
                        tmp_History_Data = waveformGraph1.waveformPlot8.GetYData();
                        if (!(tmp_History_Data[xCursor2] == 0))
                        {
                            value_6.Text = Convert.ToString((tmp_History_Data[xCursor2] - PlotData_offset[7]) / vfdstatus_valuegain);
                        }
                        else
                        {
                            value_6.Text = "0";
                        }
                    }
                    if (waveformGraph1.waveformPlot9.HistoryCount != 0)
                    {
                        tmp_History_Data = waveformGraph1.waveformPlot9.GetYData();
                        if (!(tmp_History_Data[xCursor2] == 0))
                        {
                            value_7.Text = Convert.ToString((tmp_History_Data[xCursor2] - PlotData_offset[8]) / vfdstatus_valuegain);
                        }
                        else
                        {
                            value_7.Text = "0";
                        }
                    }
                }
                else if (xCursor2 < tmp_History_Data.Length && xCursor1 < tmp_History_Data.Length)
                {
                    value_0.Text = Convert.ToString(tmp_History_Data[xCursor2]);

                    delta_Y1_tb.Text = Convert.ToString(tmp_History_Data[xCursor2] - tmp_History_Data[xCursor1]);
                    tmp_History_Data = waveformGraph1.waveformPlot2.GetYData();

                    value_1.Text = Convert.ToString(tmp_History_Data[xCursor2]);
                    delta_Y2_tb.Text = Convert.ToString(tmp_History_Data[xCursor2] - tmp_History_Data[xCursor1]);
                    tmp_History_Data = waveformGraph1.waveformPlot3.GetYData();

                    value_2.Text = Convert.ToString(tmp_History_Data[xCursor2]);
                    delta_Y3_tb.Text = Convert.ToString(tmp_History_Data[xCursor2] - tmp_History_Data[xCursor1]);
                    tmp_History_Data = waveformGraph1.waveformPlot4.GetYData();

                    value_3.Text = Convert.ToString(tmp_History_Data[xCursor2]);
                    delta_Y4_tb.Text = Convert.ToString(tmp_History_Data[xCursor2] - tmp_History_Data[xCursor1]);
                    if (waveformGraph1.waveformPlot6.HistoryCount != 0)
                    {
                        tmp_History_Data = waveformGraph1.waveformPlot6.GetYData();
                        if (!(tmp_History_Data[xCursor2] == 0))
                        {
                            value_4.Text = Convert.ToString((tmp_History_Data[xCursor2] - PlotData_offset[5]) / vfdstatus_valuegain);
                        }
                        else
                        {
                            value_4.Text = "0";
                        }
                    }
                    if (waveformGraph1.waveformPlot7.HistoryCount != 0)
                    {
                        tmp_History_Data = waveformGraph1.waveformPlot7.GetYData();
                        if (!(tmp_History_Data[xCursor2] == 0))
                        {
                            value_5.Text = Convert.ToString((tmp_History_Data[xCursor2] - PlotData_offset[6]) / vfdstatus_valuegain);
                        }
                        else
                        {
                            value_5.Text = "0";
                        }
                    }
                    if (waveformGraph1.waveformPlot8.HistoryCount != 0)
                    {
                        tmp_History_Data = waveformGraph1.waveformPlot8.GetYData();
                        if (!(tmp_History_Data[xCursor2] == 0))
                        {
                            value_6.Text = Convert.ToString((tmp_History_Data[xCursor2] - PlotData_offset[7]) / vfdstatus_valuegain);
                        }
                        else
                        {
                            value_6.Text = "0";
                        }
                    }
                    if (waveformGraph1.waveformPlot9.HistoryCount != 0)
                    {
                        tmp_History_Data = waveformGraph1.waveformPlot9.GetYData();
                        if (!(tmp_History_Data[xCursor2] == 0))
                        {
                            value_7.Text = Convert.ToString((tmp_History_Data[xCursor2] - PlotData_offset[8]) / vfdstatus_valuegain);
                        }
                        else
                        {
                            value_7.Text = "0";
                        }
                    }
                }
                else
                {
                    // This case covers both cursors past the data, or a position equal to the
                    // sample count. All readouts are reset to "0".
                    delta_Y1_tb.Text = "0";
                    delta_Y2_tb.Text = "0";
                    delta_Y3_tb.Text = "0";
                    delta_Y4_tb.Text = "0";
                    value_0.Text = "0";
                    value_1.Text = "0";
                    value_2.Text = "0";
                    value_3.Text = "0";
                    value_4.Text = "0";
                    value_5.Text = "0";
                    value_6.Text = "0";
                    value_7.Text = "0";
                }
                // The texts are packed in the same order as in `OnCursor1AfterMove`, so
                // `SetValueText` gets one layout from either cursor.
                values_pack[0] = value_0.Text;
                values_pack[1] = value_1.Text;
                values_pack[2] = value_2.Text;
                values_pack[3] = value_3.Text;
                values_pack[4] = value_4.Text;
                values_pack[5] = value_5.Text;
                values_pack[6] = value_6.Text;
                values_pack[7] = value_7.Text;
                SetValueText(values_pack);
            }
        }


        /// <summary>
        /// 背景Send模仿Run Modbus
        /// </summary>
        private void Send_Monitor_Data()
        {
            // Only one request is sent per call. Pending button commands win in the order Run,
            // Stop, Fwd, Rev, Jog, then a frequency command change, and only after those come the
            // idle request and register polling.
            if (Global.btnRun_flag) {
                // The flag is cleared under its lock before the write is sent, so one button press
                // produces exactly one Modbus function 0x06 write to register 0x2000.
                lock (Global.btnRunLocker) {
                    Global.btnRun_flag = false;
                    frm1.Send_Data(255, 0x06, 0x2000, 0x2);
                }
                // ModbusAckLen holds the reply length expected for the request just sent.
                ModbusAckLen = 8;
            } else if (Global.btnStop_flag) {
                lock (Global.btnStopLocker) {
                    Global.btnStop_flag = false;
                    frm1.Send_Data(255, 0x06, 0x2000, 0x1);
                }
                // Every single-register write here expects an 8-byte reply.
                ModbusAckLen = 8;
            } else if (Global.btnFwd_flag) {
                lock (Global.btnFwdLocker) {
                    Global.btnFwd_flag = false;
                    frm1.Send_Data(255, 0x06, 0x2000, 0x10);
                }
                ModbusAckLen = 8;
            } else if (Global.btnRev_flag) {
                lock (Global.btnRevLocker) {
                    Global.btnRev_flag = false;
                    frm1.Send_Data(255, 0x06, 0x2000, 0x20);
                }
                ModbusAckLen = 8;
            } else if (Global.btnJog_flag) {
                lock (Global.btnJogLocker) {
                    Global.btnJog_flag = false;
                    frm1.Send_Data(255, 0x06, 0x2000, 0x03);
                }
                ModbusAckLen = 8;
            } else if (Global.f_cmd_change) {
                // Only the flag reset is locked. `Global.f_cmd_value` is read afterwards, outside
                // the lock, and written to register 0x2001.
                lock (Global.fcmdLocker) {
                    Global.f_cmd_change = false;
                }
                frm1.Send_Data(255, 0x06, 0x2001, Global.f_cmd_value);
                ModbusAckLen = 8;
            } else if (!Global.Scope_Run_flag) {
                frm1.Send_Data(255, 0x72, 0, 0);
                ModbusAckLen = 8;
                Global.SendDatastopwatch.Stop();
            } else if (monitor_step == 0) {

                // `monitor_step` cycles 0 → 1 → 2 → 0, so a full round of polling takes three
                // calls: ten registers from 0x2116, then one from 0x2210, then one from 0x2211.
                // Each call advances the step before it sends.
                monitor_step = 1;
                const int address = 0x2116;
                const int len = 10;
                frm1.Send_Data(255, 0x03, address, len);
                // The ten-register read is the only request that expects 26 reply bytes. All the
                // others expect 8.
                ModbusAckLen = 26;
            } else if (monitor_step == 1) {

                monitor_step = 2;
                const int address = 0x2210;
                const int len = 1;
                frm1.Send_Data(255, 0x03, address, len);
                ModbusAckLen = 8;
            } else if (monitor_step == 2) {

                monitor_step = 0;
                const int address = 0x2211;
                const int len = 1;
                frm1.Send_Data(255, 0x03, address, len);
                ModbusAckLen = 8;
            }
        }
        /// <summary>
        /// LED indexes 0 to 15 follow the value's bits, least significant first.
        /// </summary>
        public void SetUpperLed(ushort value)
        {
            // `BitArray` built from an int puts bit 0 of the integer at index 0. For example,
            // 0x0005 turns on LEDs 0 and 2 and turns the others off.
            var bits = new BitArray(new int[] { value });
            for (var i = 0; i < 16; i++)
            {
                if (bits[i])
                {
                    (ledArray[i]).Value = true;
                }
                else
                {
                    (ledArray[i]).Value = false;
                }
            }
        }
        /// <summary>
        /// The same bit mapping feeds LED indexes 16 to 31, so `ledArray` needs at least 32
        /// entries.
        /// </summary>
        public void SetLowerLed(ushort value)
        {
            var bits = new BitArray(new int[] { value });
            // LED i shows bit i − 16. For example, 0x8001 turns on LED 16 (bit 0) and LED 31 (bit
            // 15).
            for (var i = 16; i < 32; i++)
            {
                if (bits[i - 16])
                {
                    (ledArray[i]).Value = true;
                }
                else
                {
                    (ledArray[i]).Value = false;
                }
            }
        }

        /// <summary>
        /// This loop keeps polling until `frm1.monitor` is cleared. The check runs once per pass,
        /// so a pass already under way finishes first.
        /// </summary>
        public void DoMonitor()
        {
            // The receive buffer is created once and reused across passes, so bytes kept by
            // `DoMonitor_Network` carry over to the next iteration.
            var rcv = new List<Byte>();

            while (frm1.monitor)
            {
                try
                {
                    if (ConnSetting.ConnectType == ConnectType.Com) {
                        DoMonitor_COM();

                    } else if (ConnSetting.ConnectType == ConnectType.Ethernet) {
                        // On Ethernet, each pass first handles received network data and then runs
                        // a Modbus TCP send and receive. A COM connection uses `DoMonitor_COM`
                        // alone.
                        DoMonitor_Network(rcv);
                        SendAndReceiveModbusTCP_InMonitor();
                    }
                }
                catch (Exception ex)
                {
                    // A thread abort ends the loop. Any other error is shown in a message box,
                    // which holds this thread until it is dismissed, and then polling carries on.
                    if (ex is ThreadAbortException)
                        return;
                    MessageBox.Show(ex.Message, "Information", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                }
                // The 50 ms pause comes after every pass, including failed ones, so one pass
                // finishes at most about every 50 ms plus its own work time.
                Thread.Sleep(50);
            }
        }
    }
}
