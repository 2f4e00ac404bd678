// Stand-in for the National Instruments Measurement Studio Led control (and its LedStyle), with only the
// members that VFD_Soft calls, written from its callers: a lamp drawn with System.Drawing in OnColor while
// Value is true and in OffColor while it is false. Value may be set from any thread.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NationalInstruments.UI
{
    public enum LedStyle { Round3D, Square3D }
}

namespace NationalInstruments.UI.WindowsForms
{
    public class Led : Control, ISupportInitialize
    {
        private volatile bool value;
        private Color onColor = Color.Lime, offColor = Color.DarkGreen;
        private LedStyle ledStyle = LedStyle.Round3D;

        public Led()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            Size = new Size(32, 32);
        }

        /// <summary>On (true) or off. Set from a worker thread, the redraw is handed to the control's thread.</summary>
        public bool Value
        {
            get => value;
            set
            {
                if (this.value == value)
                    return;
                this.value = value;
                if (!InvokeRequired)
                    Invalidate();
                else if (IsHandleCreated && !IsDisposed)
                    BeginInvoke((MethodInvoker)Invalidate);
            }
        }

        public Color OnColor { get => onColor; set { onColor = value; Invalidate(); } }
        public Color OffColor { get => offColor; set { offColor = value; Invalidate(); } }
        public LedStyle LedStyle { get => ledStyle; set { ledStyle = value; Invalidate(); } }

        public void BeginInit() { }

        public void EndInit() { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            var color = value ? onColor : offColor;
            var lamp = new Rectangle(2, 2, Width - 5, Height - 5);
            if (lamp.Width <= 0 || lamp.Height <= 0)
                return;
            using (var brush = new LinearGradientBrush(lamp, ControlPaint.Light(color), ControlPaint.Dark(color), 45f))
            using (var edge = new Pen(ControlPaint.Dark(color, 0.5f), 2))
            {
                if (ledStyle == LedStyle.Square3D)
                {
                    g.FillRectangle(brush, lamp);
                    g.DrawRectangle(edge, lamp);
                }
                else
                {
                    g.FillEllipse(brush, lamp);
                    g.DrawEllipse(edge, lamp);
                }
            }
        }
    }
}
