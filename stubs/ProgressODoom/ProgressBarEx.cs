// Stand-in for the ProgressODoom library, written from the callers (FormSaving): a progress bar
// that draws a gradient background, a plain fill up to its value and a thin border.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ProgressODoom
{
    public enum ProgressType
    {
        Forward
    }

    public enum GlossStyle
    {
        BothHorizontal
    }

    public class ProgressBarEx : Control
    {
        private int _value;

        public ProgressBarEx()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;

        /// <summary>
        /// Kept between Minimum and Maximum.
        /// </summary>
        public int Value
        {
            get { return _value; }
            set
            {
                _value = Math.Max(Minimum, Math.Min(Maximum, value));
                Invalidate();
            }
        }

        // Stored only: the stand-in always fills forward, with no marquee, padding or text.
        public ProgressType ProgressType { get; set; }
        public int ProgressPadding { get; set; }
        public bool ShowPercentage { get; set; }
        public int MarqueePercentage { get; set; }
        public int MarqueeSpeed { get; set; }
        public int MarqueeStep { get; set; }

        public GradientBackgroundPainter BackgroundPainter { get; set; }
        public PlainBorderPainter BorderPainter { get; set; }
        public AbstractProgressPainter ProgressPainter { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle area = ClientRectangle;
            BackgroundPainter?.Paint(e.Graphics, area);
            int width = Maximum > Minimum ? area.Width * (Value - Minimum) / (Maximum - Minimum) : 0;
            if (width > 0)
                ProgressPainter?.Paint(e.Graphics, new Rectangle(area.X, area.Y, width, area.Height));
            BorderPainter?.Paint(e.Graphics, area);
        }
    }

    public class GradientBackgroundPainter
    {
        public Color TopColor { get; set; }
        public Color BottomColor { get; set; }

        internal void Paint(Graphics g, Rectangle area)
        {
            using (var brush = new LinearGradientBrush(area, TopColor, BottomColor, LinearGradientMode.Vertical))
                g.FillRectangle(brush, area);
        }
    }

    public class PlainBorderPainter
    {
        public enum PlainBorderStyle
        {
            Thin
        }

        private readonly Color _color;

        public PlainBorderPainter(Color color)
        {
            _color = color;
        }

        // Stored only: the stand-in draws a one-pixel square border.
        public bool RoundedCorners { get; set; }
        public PlainBorderStyle Style { get; set; }

        internal void Paint(Graphics g, Rectangle area)
        {
            using (var pen = new Pen(_color))
                g.DrawRectangle(pen, area.X, area.Y, area.Width - 1, area.Height - 1);
        }
    }

    public abstract class AbstractProgressPainter
    {
        /// <summary>
        /// Stored only: the stand-in draws no gloss.
        /// </summary>
        public GradientGlossPainter GlossPainter { get; set; }

        internal abstract void Paint(Graphics g, Rectangle area);
    }

    public class PlainProgressPainter : AbstractProgressPainter
    {
        private readonly Color _color;

        public PlainProgressPainter(Color color)
        {
            _color = color;
        }

        /// <summary>
        /// Stored only.
        /// </summary>
        public Color LeadingEdge { get; set; }

        internal override void Paint(Graphics g, Rectangle area)
        {
            using (var brush = new SolidBrush(_color))
                g.FillRectangle(brush, area);
        }
    }

    /// <summary>
    /// Stored only: the stand-in draws no gloss.
    /// </summary>
    public class GradientGlossPainter
    {
        public Color Color { get; set; }
        public GlossStyle Style { get; set; }
        public int PercentageCovered { get; set; }
        public int AlphaHigh { get; set; }
        public int AlphaLow { get; set; }
        public float Angle { get; set; }
    }
}
