/*
 * Shows a fixed-size dialog whose progress bar fills over a set duration and then closes the
 * dialog. ShowModal must run first: it stores the total duration and the UTC end time, then opens
 * the dialog. OnShown then starts a 10 ms timer that works out the elapsed share of the time from
 * those two fields on every tick. When the end time passes, the timer ends the dialog and disposes
 * itself.
 */
using System;
using System.Windows.Forms;
using ProgressODoom;

namespace JalleLiaConfig
{
    public partial class FormSaving : Form
    {
        private System.Windows.Forms.Label lSavingSettings;
        private ProgressODoom.ProgressBarEx pbSaving2;
        private Timer _timer;
        /// <summary>
        /// Uses UTC time, so local clock changes such as daylight saving do not shift the end time.
        /// </summary>
        private DateTime _endTimeUtc;
        private TimeSpan _totalTime;

        public FormSaving()
        {
            InitializeComponent();

            ProgressODoom.ProgressBarEx oldProgressBar2 = pbSaving2;
            // The painters are set here in code after InitializeComponent, so they replace the
            // bar's designer appearance.
            oldProgressBar2.BackgroundPainter = new ProgressODoom.GradientBackgroundPainter { TopColor = System.Drawing.Color.FromArgb(253, 253, 253), BottomColor = System.Drawing.SystemColors.ControlLight };
            oldProgressBar2.BorderPainter = new ProgressODoom.PlainBorderPainter(System.Drawing.SystemColors.ControlDark) { RoundedCorners = true, Style = ProgressODoom.PlainBorderPainter.PlainBorderStyle.Thin };
            ProgressODoom.AbstractProgressPainter painter = new ProgressODoom.PlainProgressPainter(System.Drawing.Color.FromArgb(0, 143, 197)) { LeadingEdge = System.Drawing.Color.FromArgb(0, 143, 197) };
            painter.GlossPainter = new ProgressODoom.GradientGlossPainter { Color = System.Drawing.Color.White, Style = ProgressODoom.GlossStyle.BothHorizontal, PercentageCovered = 40, AlphaHigh = 240, AlphaLow = 64, Angle = 90 };
            oldProgressBar2.ProgressPainter = painter;

            TranslateForm();
        }

        private void TranslateForm()
        {
             lSavingSettings.Text = TranslationManager.T("Saving settings to JalleLia");
       }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);

            _timer = new Timer { Interval = 10 };
            _timer.Tick += (sender, args) =>
            {
                // The fill is based on the real time left, not on a tick count, so slow or skipped
                // ticks still show the right amount.
                TimeSpan timeLeft = _endTimeUtc - DateTime.UtcNow;
                if (timeLeft <= TimeSpan.Zero)
                {
                    // Setting DialogResult closes a dialog opened with ShowDialog; a form shown
                    // without a modal loop has to be closed explicitly.
                    if (Modal)
                        DialogResult = DialogResult.OK;
                    else
                        Close();
                    _timer.Dispose();
                }
                else
                {
                    // The fill is the elapsed share of the total time. For example, with 2000 ms
                    // total and 500 ms left: (2000 − 500) / 2000 × 100 = 75.
                    int percent = (int)((double)(_totalTime.Ticks - timeLeft.Ticks) / _totalTime.Ticks * 100);
                    pbSaving2.Value = percent;
                }
            };
            _timer.Start();
        }

        internal void ShowModal(IWin32Window parent, int milliseconds)
        {
            // Zero is rejected along with negative values, which keeps _totalTime nonzero for the
            // division in the tick handler.
            if (milliseconds <= 0)
                throw new Exception("Time cannot be negative");

            _totalTime = TimeSpan.FromMilliseconds(milliseconds);
            _endTimeUtc = DateTime.UtcNow.AddMilliseconds(milliseconds);
            ShowDialog(parent);
        }
    }
}
