// Stand-in for the National Instruments Measurement Studio WaveformGraph control, with only the members that
// VFD_Soft calls, written from its callers and drawn with System.Drawing. It plots the plots' histories
// against their axes, pages ScopeChart axes and fits AutoScaleLoose axes as it paints, zooms to a rectangle
// dragged with the left button while InteractionModeDefault is ZoomXY, and lets the user drag its cursors
// (the mouse pointer turns SizeWE over a cursor line). Call it on the UI thread only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms
{
    /// <summary>
    /// Plots WaveformPlot histories as a Windows Forms control. ClearData and PlotYAppendMultiple
    /// only change the plots, mark the axes for adjustment and invalidate; the next OnPaint adjusts
    /// the axes once, recomputes the plot-area rectangle, then draws the axes, the plots, the
    /// cursors and any zoom rectangle, clipped to that area. Every pixel/value conversion reads
    /// that rectangle, so the PlotAreaBounds getter and OnMouseDown refresh it before using it. The
    /// mouse handlers share the dragged cursor, the zoom start and end points and the pressed flag:
    /// a left press starts either a cursor drag or a zoom, moves update it, and release applies the
    /// zoom and then raises PlotAreaMouseUp.
    /// </summary>
    public class WaveformGraph : Control, ISupportInitialize
    {
        private static readonly Color[] generatedColors =
            { Color.Red, Color.Lime, Color.Cyan, Color.Yellow, Color.Magenta, Color.White, Color.Orange, Color.DodgerBlue, Color.Pink };
        private const int grabDistance = 4;

        private Rectangle plotAreaBounds;
        private XYCursor dragged;
        private Point? zoomStart;
        private Point zoomEnd;
        private bool pressedInPlotArea, axesToAdjust;

        public WaveformGraph()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw, true);
            Cursors = new GraphPartCollection<XYCursor>(this);
            Plots = new GraphPartCollection<WaveformPlot>(this);
            XAxes = new GraphPartCollection<XAxis>(this);
            YAxes = new GraphPartCollection<YAxis>(this);
        }

        public event MouseEventHandler PlotAreaMouseDown;
        public event MouseEventHandler PlotAreaMouseUp;
        public event EventHandler<ActionEventArgs> Zoom;
        public event EventHandler PlotAreaBoundsChanged;

        public GraphPartCollection<XYCursor> Cursors { get; }
        public GraphPartCollection<WaveformPlot> Plots { get; }
        public GraphPartCollection<XAxis> XAxes { get; }
        public GraphPartCollection<YAxis> YAxes { get; }
        /// <summary>
        /// In this stub ImmediateUpdates is only stored and never read, so drawing always waits for
        /// the next paint. In Measurement Studio, setting it to true makes the graph redraw as soon
        /// as its data changes.
        /// </summary>
        public bool ImmediateUpdates { get; set; }
        public bool UseColorGenerator { get; set; }
        /// <summary>
        /// ZoomAnimation is stored but never read, so ZoomTo always sets the new ranges in one
        /// step. The library's graph animates the zoom when this is true.
        /// </summary>
        public bool ZoomAnimation { get; set; }
        public GraphInteractionModes InteractionMode { get; set; } = GraphInteractionModes.ZoomX | GraphInteractionModes.ZoomY
            | GraphInteractionModes.DragCursor;
        /// <summary>What a left drag on the plot area does: ZoomXY zooms to the dragged rectangle.</summary>
        public GraphDefaultInteractionMode InteractionModeDefault { get; set; } = GraphDefaultInteractionMode.ZoomXY;
        public Border PlotAreaBorder { get; set; } = Border.Solid;

        public Rectangle PlotAreaBounds
        {
            get
            {
                UpdatePlotAreaBounds();
                return plotAreaBounds;
            }
        }

        public void BeginInit() { }

        public void EndInit() { Invalidate(); }

        /// <summary>Empties every plot's history; the next point appended has x = 0.</summary>
        public void ClearData()
        {
            foreach (var plot in Plots)
                plot.Clear();
            DataChanged();
        }

        /// <summary>Appends row r of data to Plots[r], with x step increment.</summary>
        public void PlotYAppendMultiple(double[,] data, DataOrientation orientation, double increment)
        {
            int rows = Math.Min(data.GetLength(0), Plots.Count);
            var row = new double[data.GetLength(1)];
            for (int r = 0; r < rows; r++)
            {
                for (int i = 0; i < row.Length; i++)
                    row[i] = data[r, i];
                Plots[r].Append(row, increment);
            }
            DataChanged();
        }

        /// <summary>The axes follow the data when the graph next paints, so that a handler that appends and
        /// then changes an axis mode, as one step, sees the mode it leaves.</summary>
        internal void DataChanged()
        {
            axesToAdjust = true;
            Invalidate();
        }

        private XAxis XAxisOf(WaveformPlot plot) => plot?.XAxis ?? (XAxes.Count > 0 ? XAxes[0] : null);

        private YAxis YAxisOf(WaveformPlot plot) => plot?.YAxis ?? (YAxes.Count > 0 ? YAxes[0] : null);

        /// <summary>Pages ScopeChart x axes ahead of the newest point; fits AutoScaleLoose axes to the data.</summary>
        private void AdjustAxes()
        {
            axesToAdjust = false;
            foreach (var axis in XAxes)
            {
                if (axis.Mode == AxisMode.Fixed)
                    continue;
                double min = double.MaxValue, max = double.MinValue;
                foreach (var plot in Plots)
                {
                    if (XAxisOf(plot) != axis || plot.HistoryCount == 0 || !plot.Visible)
                        continue;
                    min = Math.Min(min, plot.FirstX);
                    max = Math.Max(max, plot.LastX);
                }
                if (min > max)
                    continue;
                var range = axis.Range;
                double width = range.Maximum - range.Minimum;
                if (axis.Mode == AxisMode.AutoScaleLoose)
                    axis.FitLoose(min, max);
                else if (max > range.Maximum && width > 0)
                {
                    double pages = Math.Ceiling((max - range.Maximum) / width);
                    axis.Range = new Range(range.Minimum + pages * width, range.Maximum + pages * width);
                }
            }
            foreach (var axis in YAxes)
            {
                if (axis.Mode != AxisMode.AutoScaleLoose)
                    continue;
                double min = double.MaxValue, max = double.MinValue;
                foreach (var plot in Plots)
                {
                    if (YAxisOf(plot) != axis || !plot.Visible)
                        continue;
                    for (int i = 0; i < plot.HistoryCount; i++)
                    {
                        double y = plot[i];
                        if (y < min) min = y;
                        if (y > max) max = y;
                    }
                }
                if (min <= max)
                    axis.FitLoose(min, max);
            }
        }

        private void UpdatePlotAreaBounds()
        {
            var x = XAxes.Count > 0 ? XAxes[0] : null;
            var y = YAxes.Count > 0 ? YAxes[0] : null;
            int left = y != null && y.Visible && y.MajorDivisions.LabelVisible ? 64 : 8;
            int bottom = x != null && x.Visible && x.MajorDivisions.LabelVisible ? 24 : 8;
            var bounds = new Rectangle(left, 8, Math.Max(1, Width - left - 28), Math.Max(1, Height - 8 - bottom));
            if (bounds == plotAreaBounds)
                return;
            plotAreaBounds = bounds;
            PlotAreaBoundsChanged?.Invoke(this, EventArgs.Empty);
        }

        private static double Span(Axis axis)
        {
            double span = axis.Range.Maximum - axis.Range.Minimum;
            return span == 0 ? 1 : span;
        }

        private float ToPixelX(Axis axis, double x) =>
            Clamp(plotAreaBounds.Left + (x - axis.Range.Minimum) / Span(axis) * plotAreaBounds.Width);

        private float ToPixelY(Axis axis, double y) =>
            Clamp(plotAreaBounds.Bottom - (y - axis.Range.Minimum) / Span(axis) * plotAreaBounds.Height);

        private static float Clamp(double pixel) => (float)Math.Max(-100000, Math.Min(100000, pixel));

        private double ToValueX(Axis axis, int px) => axis.Range.Minimum + (px - plotAreaBounds.Left) * Span(axis) / plotAreaBounds.Width;

        private double ToValueY(Axis axis, int py) => axis.Range.Minimum + (plotAreaBounds.Bottom - py) * Span(axis) / plotAreaBounds.Height;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (axesToAdjust)
                AdjustAxes();
            UpdatePlotAreaBounds();
            var g = e.Graphics;
            var area = plotAreaBounds;
            g.FillRectangle(Brushes.Black, area);
            using (var text = new SolidBrush(ForeColor))
            {
                foreach (var axis in XAxes)
                    DrawAxis(g, text, axis, true);
                foreach (var axis in YAxes)
                    DrawAxis(g, text, axis, false);
            }
            if (PlotAreaBorder != Border.None)
                g.DrawRectangle(Pens.Gray, area);

            g.SetClip(area);
            for (int i = 0; i < Plots.Count; i++)
            {
                var plot = Plots[i];
                if (plot.Visible && plot.HistoryCount > 0 && XAxisOf(plot) != null && YAxisOf(plot) != null)
                    DrawPlot(g, plot, UseColorGenerator && plot.UsesGeneratedColor ? generatedColors[i % generatedColors.Length] : plot.LineColor);
            }
            foreach (var cursor in Cursors)
            {
                var plot = cursor.Plot as WaveformPlot;
                var xAxis = XAxisOf(plot);
                var yAxis = YAxisOf(plot);
                if (!cursor.Visible || xAxis == null || yAxis == null)
                    continue;
                using (var pen = new Pen(cursor.Color) { DashStyle = cursor.LineStyle.Dash })
                {
                    float x = ToPixelX(xAxis, cursor.XPosition);
                    g.DrawLine(pen, x, area.Top, x, area.Bottom);
                    if (cursor.HorizontalCrosshairMode != CursorCrosshairMode.None)
                    {
                        float y = ToPixelY(yAxis, cursor.YPosition);
                        g.DrawLine(pen, area.Left, y, area.Right, y);
                    }
                }
            }
            if (zoomStart != null)
            {
                using (var pen = new Pen(Color.White) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
                    g.DrawRectangle(pen, ZoomRectangle());
            }
            g.ResetClip();
        }

        private void DrawAxis(Graphics g, Brush text, Axis axis, bool horizontal)
        {
            if (!axis.Visible)
                return;
            var area = plotAreaBounds;
            var divisions = axis.MajorDivisions;
            using (var grid = new Pen(divisions.GridColor))
            {
                foreach (var value in axis.Divisions())
                {
                    string label = divisions.LabelFormat.Format(value);
                    if (horizontal)
                    {
                        float x = ToPixelX(axis, value);
                        if (divisions.GridVisible)
                            g.DrawLine(grid, x, area.Top, x, area.Bottom);
                        if (divisions.TickVisible)
                            g.DrawLine(Pens.Gray, x, area.Bottom, x, area.Bottom + 4);
                        if (divisions.LabelVisible)
                        {
                            var size = g.MeasureString(label, Font);
                            g.DrawString(label, Font, text, x - size.Width / 2, area.Bottom + 5);
                        }
                    }
                    else
                    {
                        float y = ToPixelY(axis, value);
                        if (divisions.GridVisible)
                            g.DrawLine(grid, area.Left, y, area.Right, y);
                        if (divisions.TickVisible)
                            g.DrawLine(Pens.Gray, area.Left - 4, y, area.Left, y);
                        if (divisions.LabelVisible)
                        {
                            var size = g.MeasureString(label, Font);
                            g.DrawString(label, Font, text, area.Left - 5 - size.Width, y - size.Height / 2);
                        }
                    }
                }
            }
        }

        /// <summary>Draws the points inside the x range; where they are denser than the pixels, each pixel
        /// column is drawn from its lowest to its highest point.</summary>
        private void DrawPlot(Graphics g, WaveformPlot plot, Color color)
        {
            var xAxis = XAxisOf(plot);
            var yAxis = YAxisOf(plot);
            int first = Math.Max(0, (int)Math.Floor((xAxis.Range.Minimum - plot.FirstX) / plot.Increment) - 1);
            int last = (int)Math.Min(plot.HistoryCount - 1, Math.Ceiling((xAxis.Range.Maximum - plot.FirstX) / plot.Increment) + 1);
            if (first > last)
                return;
            var points = new List<PointF>();
            bool dense = last - first > 2 * plotAreaBounds.Width;
            int column = int.MinValue;
            float low = 0, high = 0;
            for (int i = first; i <= last; i++)
            {
                double yValue = plot[i];
                if (double.IsNaN(yValue))
                    continue;
                float x = ToPixelX(xAxis, plot.FirstX + i * plot.Increment);
                float y = ToPixelY(yAxis, yValue);
                if (!dense)
                {
                    points.Add(new PointF(x, y));
                    continue;
                }
                if ((int)x != column)
                {
                    if (column != int.MinValue)
                    {
                        points.Add(new PointF(column, low));
                        points.Add(new PointF(column, high));
                    }
                    column = (int)x;
                    low = high = y;
                }
                low = Math.Min(low, y);
                high = Math.Max(high, y);
            }
            if (column != int.MinValue)
            {
                points.Add(new PointF(column, low));
                points.Add(new PointF(column, high));
            }
            if (points.Count == 1)
                points.Add(new PointF(points[0].X + 1, points[0].Y));
            if (points.Count < 2)
                return;
            using (var pen = new Pen(color, plot.LineWidth))
                g.DrawLines(pen, points.ToArray());
        }

        private XYCursor CursorAt(int px)
        {
            if ((InteractionMode & GraphInteractionModes.DragCursor) == 0)
                return null;
            foreach (var cursor in Cursors)
            {
                var axis = XAxisOf(cursor.Plot as WaveformPlot);
                if (cursor.Visible && axis != null && Math.Abs(ToPixelX(axis, cursor.XPosition) - px) <= grabDistance)
                    return cursor;
            }
            return null;
        }

        private Rectangle ZoomRectangle()
        {
            var start = zoomStart.Value;
            var r = Rectangle.FromLTRB(Math.Min(start.X, zoomEnd.X), Math.Min(start.Y, zoomEnd.Y),
                Math.Max(start.X, zoomEnd.X), Math.Max(start.Y, zoomEnd.Y));
            if ((InteractionMode & GraphInteractionModes.ZoomY) == 0)
                r = Rectangle.FromLTRB(r.Left, plotAreaBounds.Top, r.Right, plotAreaBounds.Bottom);
            if ((InteractionMode & GraphInteractionModes.ZoomX) == 0)
                r = Rectangle.FromLTRB(plotAreaBounds.Left, r.Top, plotAreaBounds.Right, r.Bottom);
            return r;
        }

        private Point ClampToPlotArea(Point p) => new Point(
            Math.Max(plotAreaBounds.Left, Math.Min(plotAreaBounds.Right, p.X)),
            Math.Max(plotAreaBounds.Top, Math.Min(plotAreaBounds.Bottom, p.Y)));

        /// <summary>Raises PlotAreaMouseDown first, so that its handlers can still change
        /// InteractionModeDefault; then a left press on a cursor line drags it, elsewhere it starts a zoom.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            UpdatePlotAreaBounds();
            if (!plotAreaBounds.Contains(e.Location))
                return;
            pressedInPlotArea = true;
            PlotAreaMouseDown?.Invoke(this, e);
            if (e.Button != MouseButtons.Left)
                return;
            dragged = CursorAt(e.X);
            if (dragged == null && InteractionModeDefault == GraphDefaultInteractionMode.ZoomXY
                && (InteractionMode & (GraphInteractionModes.ZoomX | GraphInteractionModes.ZoomY)) != 0)
            {
                zoomStart = e.Location;
                zoomEnd = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragged != null)
            {
                var axis = XAxisOf(dragged.Plot as WaveformPlot);
                dragged.MoveTo(ToValueX(axis, ClampToPlotArea(e.Location).X));
            }
            else if (zoomStart != null)
            {
                zoomEnd = ClampToPlotArea(e.Location);
                Invalidate();
            }
            else
            {
                bool overCursor = plotAreaBounds.Contains(e.Location) && CursorAt(e.X) != null;
                Cursor = overCursor ? System.Windows.Forms.Cursors.SizeWE : System.Windows.Forms.Cursors.Default;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragged = null;
            if (zoomStart != null)
            {
                var r = ZoomRectangle();
                zoomStart = null;
                Invalidate();
                if (r.Width > 3 && r.Height > 3)
                    ZoomTo(r);
            }
            if (pressedInPlotArea)
            {
                pressedInPlotArea = false;
                PlotAreaMouseUp?.Invoke(this, e);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (dragged == null)
                Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>Sets the axes to the rectangle (an auto-scaled axis becomes Fixed) and raises Zoom.</summary>
        private void ZoomTo(Rectangle r)
        {
            foreach (var axis in XAxes)
            {
                var range = new Range(ToValueX(axis, r.Left), ToValueX(axis, r.Right));
                if (axis.Mode == AxisMode.AutoScaleLoose)
                    axis.Mode = AxisMode.Fixed;
                axis.Range = range;
            }
            foreach (var axis in YAxes)
            {
                var range = new Range(ToValueY(axis, r.Bottom), ToValueY(axis, r.Top));
                if (axis.Mode == AxisMode.AutoScaleLoose)
                    axis.Mode = AxisMode.Fixed;
                axis.Range = range;
            }
            Zoom?.Invoke(this, new ActionEventArgs());
        }
    }
}
