/*
 * Shows log entries in a window by registering its list view as a sink with the given log manager
 * control. An autoscroll checkbox is copied into the list's AutoScroll whenever it changes. The
 * level and filter controls are created but hidden. A close made by the user only hides the
 * window.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Utiles.Controles;
using Utiles.GUI;
using Utiles.Log;

namespace JalleLiaConfig
{
    public class FormLog: Form
    {
        private IContainer components;
        private CheckBoxEx chAutoScroll;
        private Label lMaxLogLevelShown;
        private ComboBox cbMaxLogLevel;
        private Label lFilter;
        private TextBox tLogFilter;
        private LogListView lvLog;

        public FormLog(ILogManagerControl logManagerControl)
        {
            InitializeComponent();

            logManagerControl.AddLogSink(lvLog);

            // This is set before the handler is attached, so it raises nothing. It matches the
            // designer's lvLog.AutoScroll = true, so both start in agreement.
            chAutoScroll.Checked = true;
            chAutoScroll.CheckedChanged += (param0, param1) => lvLog.AutoScroll = chAutoScroll.Checked;

            // No handler is attached to these controls in this class, so hiding them leaves only
            // the autoscroll option visible.
            lMaxLogLevelShown.Visible = false;
            cbMaxLogLevel.Visible = false;
            lFilter.Visible = false;
            tLogFilter.Visible = false;

            TranslateForm();
        }

        void TranslateForm()
        {
            this.Text = "Log";
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Closing by the user only hides the window, keeping this instance and its log for
            // reopening; an application exit or a shutdown closes it.
            if (e.CloseReason != CloseReason.UserClosing)
                return;
            e.Cancel = true;
            this.Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chAutoScroll = new CheckBoxEx();
            this.lMaxLogLevelShown = new Label();
            this.cbMaxLogLevel = new ComboBox();
            this.lFilter = new Label();
            this.tLogFilter = new TextBox();
            this.lvLog = new LogListView();
            this.SuspendLayout();
            // 
            // chAutoScroll
            // 
            this.chAutoScroll.AutoSize = true;
            this.chAutoScroll.Location = new Point(13, 5);
            this.chAutoScroll.Name = "chAutoScroll";
            this.chAutoScroll.Size = new Size(72, 17);
            this.chAutoScroll.TabIndex = 1;
            this.chAutoScroll.Text = "Autoscroll";
            this.chAutoScroll.UseVisualStyleBackColor = true;
            // 
            // lMaxLogLevelShown
            // 
            this.lMaxLogLevelShown.AutoSize = true;
            this.lMaxLogLevelShown.Location = new Point(105, 6);
            this.lMaxLogLevelShown.Name = "lMaxLogLevelShown";
            this.lMaxLogLevelShown.Size = new Size(103, 13);
            this.lMaxLogLevelShown.TabIndex = 2;
            this.lMaxLogLevelShown.Text = "Max log level shown";
            // 
            // cbMaxLogLevel
            // 
            this.cbMaxLogLevel.FormattingEnabled = true;
            this.cbMaxLogLevel.Location = new Point(214, 3);
            this.cbMaxLogLevel.Name = "cbMaxLogLevel";
            this.cbMaxLogLevel.Size = new Size(137, 21);
            this.cbMaxLogLevel.TabIndex = 3;
            // 
            // lFilter
            // 
            this.lFilter.AutoSize = true;
            this.lFilter.Location = new Point(369, 6);
            this.lFilter.Name = "lFilter";
            this.lFilter.Size = new Size(29, 13);
            this.lFilter.TabIndex = 2;
            this.lFilter.Text = "Filter";
            // 
            // tLogFilter
            // 
            this.tLogFilter.Location = new Point(404, 3);
            this.tLogFilter.Name = "tLogFilter";
            this.tLogFilter.Size = new Size(150, 20);
            this.tLogFilter.TabIndex = 4;
            // 
            // lvLog
            // 
            this.lvLog.AllowReorder = false;
            this.lvLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvLog.AutoScroll = true;
            this.lvLog.FullRowSelect = true;
            this.lvLog.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvLog.LineColor = Color.Black;
            this.lvLog.Location = new Point(0, 30);
            this.lvLog.MaximumLogLevelShown = 0;
            this.lvLog.MaxLogMessageCount = 10000;
            this.lvLog.Name = "lvLog";
            this.lvLog.Size = new Size(641, 354);
            this.lvLog.TabIndex = 5;
            this.lvLog.UseCompatibleStateImageBehavior = false;
            this.lvLog.View = View.Details;
            this.lvLog.VirtualMode = true;
            // 
            // FormLog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(641, 384);
            this.Controls.Add(this.lvLog);
            this.Controls.Add(this.tLogFilter);
            this.Controls.Add(this.cbMaxLogLevel);
            this.Controls.Add(this.lFilter);
            this.Controls.Add(this.lMaxLogLevelShown);
            this.Controls.Add(this.chAutoScroll);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLog3";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}
