// Stand-in for the National Instruments Measurement Studio graph parts (namespace NationalInstruments.UI):
// axes, ranges, waveform plots with their history, cursors, styles and event arguments, with only the
// members that VFD_Soft calls. Written from its callers; NationalInstruments.UI.WindowsForms.WaveformGraph
// draws them.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI
{
    public enum AxisMode { Fixed, ScopeChart, AutoScaleLoose }
    public enum DataOrientation { DataInRows }
    public enum GraphDefaultInteractionMode { None, ZoomXY }
    public enum CursorCrosshairMode { None, FullLength }
    public enum ColorPrecedence { ColorGenerator, UserColor }
    public enum FormatStringMode { Numeric }

    [Flags]
    public enum GraphInteractionModes
    {
        ZoomX = 1, ZoomY = 2, ZoomAroundPoint = 4, PanX = 8, PanY = 16, DragCursor = 32, DragAnnotationCaption = 64, EditRange = 128
    }

    /// <summary>An axis range, Minimum to Maximum.</summary>
    public class Range
    {
        public Range(double minimum, double maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public double Minimum { get; }
        public double Maximum { get; }
    }

    public class LineStyle
    {
        public static readonly LineStyle Solid = new LineStyle(DashStyle.Solid);
        public static readonly LineStyle Dot = new LineStyle(DashStyle.Dot);
        internal readonly DashStyle Dash;
        private LineStyle(DashStyle dash) { Dash = dash; }
    }

    /// <summary>The marker a cursor draws where it meets its plot; only None (no marker) is drawn.</summary>
    public class PointStyle
    {
        public static readonly PointStyle None = new PointStyle();
    }

    public class Border
    {
        public static readonly Border None = new Border();
        public static readonly Border Solid = new Border();
    }

    public class FormatString
    {
        private readonly string format;

        public FormatString(FormatStringMode mode, string format) { this.format = format; }

        internal string Format(double value) => value.ToString(format);
    }

    /// <summary>The number format of an axis end while the user edits it.</summary>
    public class NumericFormatMode
    {
        private NumericFormatMode() { }

        public static NumericFormatMode CreateGenericMode(string format) => new NumericFormatMode();
    }

    public class ActionEventArgs : EventArgs { }

    public class AfterMoveXYCursorEventArgs : EventArgs
    {
        public AfterMoveXYCursorEventArgs(double xPosition) { XPosition = xPosition; }

        public double XPosition { get; }
    }

    /// <summary>A part of a graph: it redraws the graph that holds it when it changes.</summary>
    public abstract class GraphPart : Component
    {
        internal WaveformGraph Graph;

        internal void Redraw() => Graph?.Invalidate();
    }

    /// <summary>The plots, axes or cursors of a graph.</summary>
    public class GraphPartCollection<T> : Collection<T> where T : GraphPart
    {
        private readonly WaveformGraph owner;

        internal GraphPartCollection(WaveformGraph owner) { this.owner = owner; }

        public void AddRange(T[] items)
        {
            foreach (var item in items)
                Add(item);
        }

        protected override void InsertItem(int index, T item)
        {
            item.Graph = owner;
            base.InsertItem(index, item);
            owner.Invalidate();
        }
    }

    public class AxisMajorDivisions
    {
        private readonly Axis axis;
        private double @base, interval = 1;
        private bool gridVisible, tickVisible = true, labelVisible = true;
        private Color gridColor = Color.DimGray;

        internal AxisMajorDivisions(Axis axis) { this.axis = axis; }

        public double Base { get => @base; set { @base = value; axis.Redraw(); } }
        public double Interval { get => interval; set { interval = value; axis.Redraw(); } }
        public bool GridVisible { get => gridVisible; set { gridVisible = value; axis.Redraw(); } }
        public bool TickVisible { get => tickVisible; set { tickVisible = value; axis.Redraw(); } }
        public bool LabelVisible { get => labelVisible; set { labelVisible = value; axis.Redraw(); } }
        public Color GridColor { get => gridColor; set { gridColor = value; axis.Redraw(); } }
        public FormatString LabelFormat { get; set; } = new FormatString(FormatStringMode.Numeric, "G6");
    }

    public abstract class Axis : GraphPart
    {
        private Range range = new Range(0, 10);
        private AxisMode mode = AxisMode.Fixed;
        private bool visible = true;

        protected Axis() { MajorDivisions = new AxisMajorDivisions(this); }

        public event EventHandler RangeChanged;

        public Range Range
        {
            get => range;
            set
            {
                if (value.Minimum == range.Minimum && value.Maximum == range.Maximum)
                    return;
                range = value;
                Redraw();
                RangeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Fixed keeps the range; ScopeChart (x axis) pages ahead by the range's width when the newest
        /// point passes its end; AutoScaleLoose fits the data with rounded ends. The graph applies the mode
        /// when it next paints.</summary>
        public AxisMode Mode { get => mode; set { mode = value; Graph?.DataChanged(); } }
        public bool Visible { get => visible; set { visible = value; Redraw(); } }
        /// <summary>True: the label spacing is chosen from the range; false: MajorDivisions.Interval.</summary>
        public bool AutoSpacing { get; set; } = true;
        public bool CaptionVisible { get; set; }
        public string Caption { get; set; } = "";
        public Color BaseLineColor { get; set; } = Color.Gray;
        public Color OriginLineColor { get; set; } = Color.Gray;
        public NumericFormatMode EditRangeNumericFormatMode { get; set; }
        public AxisMajorDivisions MajorDivisions { get; }

        /// <summary>The values of the major divisions inside the range: Base + k * Interval.</summary>
        internal double[] Divisions()
        {
            double span = range.Maximum - range.Minimum;
            double interval = MajorDivisions.Interval;
            if (AutoSpacing || !(interval > 0) || span / interval > 100)
                interval = NiceStep(span / 10);
            double first = MajorDivisions.Base + Math.Ceiling((range.Minimum - MajorDivisions.Base) / interval) * interval;
            int count = Math.Max(0, (int)Math.Floor((range.Maximum - first) / interval + 1e-9) + 1);
            var values = new double[count];
            for (int i = 0; i < count; i++)
                values[i] = first + i * interval;
            return values;
        }

        /// <summary>1, 2 or 5 times a power of ten, near span.</summary>
        internal static double NiceStep(double span)
        {
            if (!(span > 0) || double.IsInfinity(span))
                return 1;
            double power = Math.Pow(10, Math.Floor(Math.Log10(span)));
            double f = span / power;
            return (f < 1.5 ? 1 : f < 3 ? 2 : f < 7 ? 5 : 10) * power;
        }

        /// <summary>Sets the range to hold min..max, with ends rounded to a nice step.</summary>
        internal void FitLoose(double min, double max)
        {
            if (min == max)
            {
                double pad = min == 0 ? 1 : Math.Abs(min) / 10;
                min -= pad;
                max += pad;
            }
            double step = NiceStep((max - min) / 5);
            Range = new Range(Math.Floor(min / step) * step, Math.Ceiling(max / step) * step);
        }
    }

    public class XAxis : Axis { }

    public class YAxis : Axis { }

    /// <summary>A plot's history: the last HistoryCapacity points appended, oldest dropping out first.</summary>
    public class Plot : GraphPart
    {
        private double[] history = new double[1000];
        private int start, count;
        private bool visible = true;
        /// <summary>The x of the oldest point held, and the x step between points.</summary>
        internal double FirstX, Increment = 1;

        public int HistoryCapacity
        {
            get => history.Length;
            set
            {
                var kept = new double[value];
                int n = Math.Min(count, value);
                for (int i = 0; i < n; i++)
                    kept[i] = this[count - n + i];
                FirstX += (count - n) * Increment;
                history = kept;
                start = 0;
                count = n;
                Redraw();
            }
        }

        public int HistoryCount => count;

        public bool Visible { get => visible; set { visible = value; Graph?.DataChanged(); } }

        /// <summary>The i-th point held, oldest first.</summary>
        internal double this[int i] => history[(start + i) % history.Length];

        internal double LastX => FirstX + (count - 1) * Increment;

        internal void Append(double[] values, double increment)
        {
            Increment = increment;
            foreach (var v in values)
            {
                if (count < history.Length)
                {
                    history[(start + count) % history.Length] = v;
                    count++;
                }
                else
                {
                    history[start] = v;
                    start = (start + 1) % history.Length;
                    FirstX += increment;
                }
            }
        }

        internal void Clear()
        {
            start = count = 0;
            FirstX = 0;
        }
    }

    public class XYPlot : Plot
    {
        public double[] GetXData()
        {
            var x = new double[HistoryCount];
            for (int i = 0; i < x.Length; i++)
                x[i] = FirstX + i * Increment;
            return x;
        }

        public double[] GetYData()
        {
            var y = new double[HistoryCount];
            for (int i = 0; i < y.Length; i++)
                y[i] = this[i];
            return y;
        }
    }

    /// <summary>A plot of evenly spaced y values; after ClearData the n-th point appended has x = n.</summary>
    public class WaveformPlot : XYPlot
    {
        private Color lineColor = Color.White;
        private bool lineColorSet;
        private float lineWidth = 1;

        public Color LineColor { get => lineColor; set { lineColor = value; lineColorSet = true; Redraw(); } }
        public float LineWidth { get => lineWidth; set { lineWidth = value; Redraw(); } }
        public ColorPrecedence LineColorPrecedence { get; set; }
        /// <summary>The plot a fill would reach down to; no fill is drawn.</summary>
        public WaveformPlot BasePlot { get; set; }
        public bool Snappable { get; set; } = true;
        public XAxis XAxis { get; set; }
        public YAxis YAxis { get; set; }

        /// <summary>The colour drawn: the graph's generated colour while the user has set none.</summary>
        internal bool UsesGeneratedColor => !lineColorSet && LineColorPrecedence != ColorPrecedence.UserColor;

        public void PlotYAppend(double[] yData)
        {
            Append(yData, Increment);
            Graph?.DataChanged();
        }
    }

    /// <summary>A vertical cursor line at XPosition; the user drags it, which raises AfterMove. Setting
    /// XPosition in code raises nothing.</summary>
    public class XYCursor : GraphPart, ISupportInitialize
    {
        private double xPosition, yPosition;
        private bool visible = true;
        private Color color = Color.White;

        public event EventHandler<AfterMoveXYCursorEventArgs> AfterMove;

        public double XPosition { get => xPosition; set { xPosition = value; Redraw(); } }
        public double YPosition { get => yPosition; set { yPosition = value; Redraw(); } }
        public bool Visible { get => visible; set { visible = value; Redraw(); } }
        public Color Color { get => color; set { color = value; Redraw(); } }
        public CursorCrosshairMode HorizontalCrosshairMode { get; set; } = CursorCrosshairMode.FullLength;
        public LineStyle LineStyle { get; set; } = LineStyle.Solid;
        public PointStyle PointStyle { get; set; } = PointStyle.None;
        /// <summary>The plot the cursor belongs to; its axes place the cursor.</summary>
        public XYPlot Plot { get; set; }

        internal void MoveTo(double x)
        {
            if (x == xPosition)
                return;
            XPosition = x;
            AfterMove?.Invoke(this, new AfterMoveXYCursorEventArgs(x));
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
