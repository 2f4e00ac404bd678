using System.Linq;

namespace VFD_Soft
{
    partial class WaveformGraph
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.graph = new NationalInstruments.UI.WindowsForms.WaveformGraph();
            this.xyCursor1 = new NationalInstruments.UI.XYCursor();
            this.waveformPlot1 = new NationalInstruments.UI.WaveformPlot();
            this.waveformPlot5 = new NationalInstruments.UI.WaveformPlot();
            this.xAxis = new NationalInstruments.UI.XAxis();
            this.yAxis = new NationalInstruments.UI.YAxis();
            this.xyCursor2 = new NationalInstruments.UI.XYCursor();
            this.waveformPlot2 = new NationalInstruments.UI.WaveformPlot();
            this.waveformPlot3 = new NationalInstruments.UI.WaveformPlot();
            this.waveformPlot4 = new NationalInstruments.UI.WaveformPlot();
            this.waveformPlot6 = new NationalInstruments.UI.WaveformPlot();
            this.waveformPlot7 = new NationalInstruments.UI.WaveformPlot();
            this.waveformPlot8 = new NationalInstruments.UI.WaveformPlot();
            this.waveformPlot9 = new NationalInstruments.UI.WaveformPlot();
            this.hScroll = new System.Windows.Forms.HScrollBar();
            ((System.ComponentModel.ISupportInitialize)(this.graph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor2)).BeginInit();
            this.SuspendLayout();
            // 
            // graph
            // 
            this.graph.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this.xyCursor1,
            this.xyCursor2});
            this.graph.ImmediateUpdates = true;
            this.graph.InteractionMode = ((NationalInstruments.UI.GraphInteractionModes)((((((((NationalInstruments.UI.GraphInteractionModes.ZoomX | NationalInstruments.UI.GraphInteractionModes.ZoomY) 
            | NationalInstruments.UI.GraphInteractionModes.ZoomAroundPoint) 
            | NationalInstruments.UI.GraphInteractionModes.PanX) 
            | NationalInstruments.UI.GraphInteractionModes.PanY) 
            | NationalInstruments.UI.GraphInteractionModes.DragCursor) 
            | NationalInstruments.UI.GraphInteractionModes.DragAnnotationCaption) 
            | NationalInstruments.UI.GraphInteractionModes.EditRange)));
            this.graph.Location = new System.Drawing.Point(4, 4);
            this.graph.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.graph.Name = "graph";
            this.graph.PlotAreaBorder = NationalInstruments.UI.Border.None;
            this.graph.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
            this.waveformPlot1,
            this.waveformPlot2,
            this.waveformPlot3,
            this.waveformPlot4,
            this.waveformPlot5,
            this.waveformPlot6,
            this.waveformPlot7,
            this.waveformPlot8,
            this.waveformPlot9});
            this.graph.Size = new System.Drawing.Size(1570, 459);
            this.graph.TabIndex = 2;
            this.graph.UseColorGenerator = true;
            this.graph.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis});
            this.graph.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis});
            this.graph.ZoomAnimation = false;
            // 
            // xyCursor1
            // 
            this.xyCursor1.Color = System.Drawing.Color.White;
            this.xyCursor1.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
            this.xyCursor1.LineStyle = NationalInstruments.UI.LineStyle.Dot;
            this.xyCursor1.Plot = this.waveformPlot1;
            this.xyCursor1.PointStyle = NationalInstruments.UI.PointStyle.None;
            this.xyCursor1.XPosition = 100000;
            this.xyCursor1.YPosition = 0;
            // 
            // waveformPlot1
            // 
            this.waveformPlot1.BasePlot = this.waveformPlot5;
            this.waveformPlot1.HistoryCapacity = 50000;
            this.waveformPlot1.LineColor = System.Drawing.Color.Red;
            this.waveformPlot1.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.waveformPlot1.Snappable = false;
            this.waveformPlot1.XAxis = this.xAxis;
            this.waveformPlot1.YAxis = this.yAxis;
            // 
            // waveformPlot5
            // 
            this.waveformPlot5.HistoryCapacity = 50000;
            this.waveformPlot5.LineColor = System.Drawing.Color.White;
            this.waveformPlot5.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.waveformPlot5.XAxis = this.xAxis;
            this.waveformPlot5.YAxis = this.yAxis;
            // 
            // xAxis
            // 
            this.xAxis.AutoSpacing = false;
            this.xAxis.BaseLineColor = System.Drawing.Color.DarkRed;
            this.xAxis.CaptionVisible = false;
            this.xAxis.EditRangeNumericFormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("F0");
            this.xAxis.MajorDivisions.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.xAxis.MajorDivisions.GridVisible = true;
            this.xAxis.MajorDivisions.Interval = 10000;
            this.xAxis.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F0");
            this.xAxis.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.xAxis.OriginLineColor = System.Drawing.Color.Red;
            this.xAxis.Range = new NationalInstruments.UI.Range(0D, 200000D);
            // 
            // yAxis
            // 
            this.yAxis.AutoSpacing = false;
            this.yAxis.Caption = "4";
            this.yAxis.CaptionVisible = false;
            this.yAxis.EditRangeNumericFormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("F0");
            this.yAxis.MajorDivisions.Base = -100000D;
            this.yAxis.MajorDivisions.GridColor = System.Drawing.Color.Gray;
            this.yAxis.MajorDivisions.GridVisible = true;
            this.yAxis.MajorDivisions.Interval = 10000;
            this.yAxis.MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F0");
            this.yAxis.MajorDivisions.TickVisible = false;
            this.yAxis.Mode = NationalInstruments.UI.AxisMode.AutoScaleLoose;
            this.yAxis.Range = new NationalInstruments.UI.Range(-100000D, 100000D);
            // 
            // xyCursor2
            // 
            this.xyCursor2.Color = System.Drawing.Color.White;
            this.xyCursor2.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
            this.xyCursor2.Plot = this.waveformPlot1;
            this.xyCursor2.PointStyle = NationalInstruments.UI.PointStyle.None;
            this.xyCursor2.XPosition = 100000;
            this.xyCursor2.YPosition = 0;
            // 
            // waveformPlot2
            // 
            this.waveformPlot2.HistoryCapacity = 50000;
            this.waveformPlot2.LineColor = System.Drawing.Color.Chartreuse;
            this.waveformPlot2.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.waveformPlot2.XAxis = this.xAxis;
            this.waveformPlot2.YAxis = this.yAxis;
            // 
            // waveformPlot3
            // 
            this.waveformPlot3.HistoryCapacity = 50000;
            this.waveformPlot3.XAxis = this.xAxis;
            this.waveformPlot3.YAxis = this.yAxis;
            // 
            // waveformPlot4
            // 
            this.waveformPlot4.HistoryCapacity = 50000;
            this.waveformPlot4.LineColor = System.Drawing.Color.Yellow;
            this.waveformPlot4.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.waveformPlot4.XAxis = this.xAxis;
            this.waveformPlot4.YAxis = this.yAxis;
            // 
            // waveformPlot6
            // 
            this.waveformPlot6.HistoryCapacity = 50000;
            this.waveformPlot6.LineColor = System.Drawing.Color.DarkGreen;
            this.waveformPlot6.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.waveformPlot6.LineWidth = 3F;
            this.waveformPlot6.XAxis = this.xAxis;
            this.waveformPlot6.YAxis = this.yAxis;
            // 
            // waveformPlot7
            // 
            this.waveformPlot7.HistoryCapacity = 50000;
            this.waveformPlot7.LineColor = System.Drawing.Color.SteelBlue;
            this.waveformPlot7.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.waveformPlot7.LineWidth = 3F;
            this.waveformPlot7.XAxis = this.xAxis;
            this.waveformPlot7.YAxis = this.yAxis;
            // 
            // waveformPlot8
            // 
            this.waveformPlot8.HistoryCapacity = 50000;
            this.waveformPlot8.LineColor = System.Drawing.Color.Orange;
            this.waveformPlot8.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.waveformPlot8.LineWidth = 3F;
            this.waveformPlot8.XAxis = this.xAxis;
            this.waveformPlot8.YAxis = this.yAxis;
            // 
            // waveformPlot9
            // 
            this.waveformPlot9.HistoryCapacity = 50000;
            this.waveformPlot9.LineColor = System.Drawing.Color.Chartreuse;
            this.waveformPlot9.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            this.waveformPlot9.LineWidth = 3F;
            this.waveformPlot9.XAxis = this.xAxis;
            this.waveformPlot9.YAxis = this.yAxis;
            // 
            // hScroll
            // 
            this.hScroll.Enabled = false;
            this.hScroll.LargeChange = 1000;
            this.hScroll.Location = new System.Drawing.Point(4, 466);
            this.hScroll.Maximum = 10000;
            this.hScroll.Name = "hScroll";
            this.hScroll.Size = new System.Drawing.Size(1341, 20);
            this.hScroll.TabIndex = 3;
            this.hScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScroll_Scroll);
            // 
            // WaveformGraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.hScroll);
            this.Controls.Add(this.graph);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "WaveformGraph";
            this.Size = new System.Drawing.Size(1580, 499);
            ((System.ComponentModel.ISupportInitialize)(this.graph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public NationalInstruments.UI.WindowsForms.WaveformGraph graph;
        public NationalInstruments.UI.XYCursor xyCursor1;
        public NationalInstruments.UI.WaveformPlot waveformPlot1;
        public NationalInstruments.UI.WaveformPlot waveformPlot5;
        public NationalInstruments.UI.XAxis xAxis;
        public NationalInstruments.UI.XYCursor xyCursor2;
        public NationalInstruments.UI.WaveformPlot waveformPlot2;
        public NationalInstruments.UI.WaveformPlot waveformPlot3;
        public NationalInstruments.UI.WaveformPlot waveformPlot4;
        private System.Windows.Forms.HScrollBar hScroll;
        public NationalInstruments.UI.YAxis yAxis;
        public NationalInstruments.UI.WaveformPlot waveformPlot6;
        public NationalInstruments.UI.WaveformPlot waveformPlot7;
        public NationalInstruments.UI.WaveformPlot waveformPlot8;
        public NationalInstruments.UI.WaveformPlot waveformPlot9;

        /// <summary>
        /// Updates the scroll bar geometry
        /// </summary>
        private void UpdateScrollDimensions()
        {
            // Update the graph bounds so they are current when we attempt to update
            // scroll geometry.
            graph.Update();

            // Left/Width of scroll bar is based on bounds of x-plot area.
            hScroll.Left = graph.PlotAreaBounds.Left;
            hScroll.Width = graph.PlotAreaBounds.Width;
        }

        /// <summary>
        /// Updates the scroll box according to plot/axis values
        /// </summary>
        private void UpdateScrollBox()
        {
            // Get the current x-axis range
            NationalInstruments.UI.Range range = xAxis.Range;

            // Unpack min and max values from the range object
            double scaleMinimum = range.Minimum;
            double scaleMaximum = range.Maximum;

            // Scale range is the distance between the min and max values of the x-axis
            // on the graph
            double scaleSize = scaleMaximum - scaleMinimum;

            // Then get the data from our first plot and determine the extent of the data set
            double[] xData = waveformPlot1.GetXData();

            // If no data return
            if (xData.Length <= 0)
            {
                return;
            }

            double xDataMin = xData.Min();
            double xDataMax = xData.Max();

            // Now we've got boundary data and can turn on the scroll bar
            if (hScroll.Enabled == false)
                hScroll.Enabled = true;

            int largeChange;
            int value;

            if (scaleMinimum <= xDataMin)
            {
                if (scaleMaximum < xDataMax)
                {
                    // The scroll box starts at the left end of the bar
                    largeChange = System.Convert.ToInt32(hScroll.Maximum * (scaleSize / (xDataMax - scaleMinimum)));
                    value = 0;

                    // If we are zoomed into more than 50 times the data scale

                    if (largeChange == 0 || (hScroll.Maximum / largeChange) > 50)
                    {
                        // expand to 100 times the data scale (a fit from about 50-150 for the box)
                        int newMax = 100 * hScroll.Maximum;

                        // Catch overflow cases
                        if (newMax < 0)
                            return;
                        else
                            hScroll.Maximum = newMax;

                        // Update the large change with new maximum
                        largeChange = System.Convert.ToInt32(hScroll.Maximum * (scaleSize / (xDataMax - scaleMinimum)));
                    }

                    hScroll.LargeChange = largeChange;
                    hScroll.Value = value;
                }
                else
                {
                    // Now we are zoomed out all the way, or beyond
                    hScroll.LargeChange = hScroll.Maximum;
                    hScroll.Value = 0;
                    hScroll.Visible = false;
                    return;
                }
            }
            else
            {
                if (scaleMaximum < xDataMax)
                {
                    double deltaMax = xDataMax - xDataMin;
                    largeChange = System.Convert.ToInt32(hScroll.Maximum * (scaleSize / deltaMax));
                    value = System.Convert.ToInt32(hScroll.Maximum * ((scaleMinimum - xDataMin) / deltaMax));

                    // If we are zoomed into more than 50 times the data scale

                    if (largeChange == 0 || (hScroll.Maximum / largeChange) > 50)
                    {
                        // expand to 100 times the data scale (a fit from about 50-150 for the box)
                        int newMax = 100 * hScroll.Maximum;

                        // Catch overflow cases
                        if (newMax < 0)
                            return;
                        else
                            hScroll.Maximum = newMax;

                        // Update the large change and value with new maximum
                        largeChange = System.Convert.ToInt32(hScroll.Maximum * (scaleSize / deltaMax));
                        value = System.Convert.ToInt32(hScroll.Maximum * ((scaleMinimum - xDataMin) / deltaMax));
                    }

                    hScroll.LargeChange = largeChange;
                    hScroll.Value = value;
                }
                else
                {
                    largeChange = System.Convert.ToInt32(hScroll.Maximum * (scaleSize / (scaleMaximum - xDataMin)));
                    value = System.Convert.ToInt32(hScroll.Maximum * (1.0 - (scaleSize / (scaleMaximum - xDataMin))));

                    //If we are zoomed into more than 50 times the data scale

                    if (largeChange == 0 || (hScroll.Maximum / largeChange) > 50)
                    {
                        // expand to 100 times the data scale (a fit from about 50-150 for the box)
                        int newMax = 100 * hScroll.Maximum;

                        // Catch overflow cases
                        if (newMax < 0)
                            return;
                        else
                            hScroll.Maximum = newMax;

                        // Update the large change and value with new maximum
                        largeChange = System.Convert.ToInt32(hScroll.Maximum * (scaleSize / (scaleMaximum - xDataMin)));
                        value = System.Convert.ToInt32(hScroll.Maximum * (1.0 - (scaleSize / (scaleMaximum - xDataMin))));
                    }

                    hScroll.LargeChange = largeChange;
                    hScroll.Value = value;
                }
            }


            if (hScroll.Visible == false)
                hScroll.Visible = true;

        }

        /// <summary>
        /// Set the x-axis range when the scroll box is dragged
        /// </summary>
        private void UpdateHorizontalAxesRange()
        {
            // Get the current axis extent
            NationalInstruments.UI.Range range = xAxis.Range;

            // Unpack min and max values from the range object
            double scaleMinimum = range.Minimum;
            double scaleMaximum = range.Maximum;

            // Scale range is the distance between the min and max values of the x-axis
            // on the graph
            double scaleSize = scaleMaximum - scaleMinimum;

            // Get the extent of the data set
            double[] xData = waveformPlot1.GetXData();
            double xDataMin = xData.Min();
            double xDataMax = xData.Max();
            double xDataSize = xDataMax - xDataMin;

            double newMinimum = xDataMin + (hScroll.Value * xDataSize / hScroll.Maximum);
            double newMaximum = newMinimum + scaleSize;

            xAxis.Range = new NationalInstruments.UI.Range(newMinimum, newMaximum);

            // Update cursor, if visible, to be centered in the xAxis
            if (xyCursor1.Visible == true)
            {
                xyCursor1.XPosition = (newMinimum + newMaximum) / 2;
                xyCursor2.XPosition = (newMinimum + newMaximum) / 2;
            }
        }

        private void graph_PlotAreaBoundsChanged(object sender, System.EventArgs e)
        {
            UpdateScrollDimensions();
        }


        private void xAxis_RangeChanged(object sender, System.EventArgs e)
        {
            if (graph != null)
                UpdateScrollBox();
        }

        private void hScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            if (graph != null)
                UpdateHorizontalAxesRange();
        }
    }
}
