/*
 * Shows a confirmation dialog with a 15-second countdown. Yes and No close it with
 * DialogResult.Yes or DialogResult.No. If nobody answers before the count reaches zero, the timer
 * closes it with DialogResult.Abort. The countdown starts only once the form is shown. Each tick
 * refreshes the translated seconds label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalleLiaConfig
{
    public class FormConfirmSettings : Form
    {
        private IContainer components;
        private Button bYes;
        private Button bNo;
        private Label lConfirmationQuestion;
        private Label lTimeLeft;
        private PictureBox pQuestionIcon;

        /// <summary>
        /// Ticks once per second and is disposed together with the form in Dispose.
        /// </summary>
        private readonly Timer _timer = new Timer { Interval = 1000 };
        /// <summary>
        /// Each tick takes one from this value, so reaching zero takes 15 ticks.
        /// </summary>
        int _segundosRestantes = 15;

        public FormConfirmSettings()
        {
            InitializeComponent();

            pQuestionIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            pQuestionIcon.Image = SystemIcons.Question.ToBitmap();


            // A button's DialogResult makes a click close a modal dialog with that result, without
            // a click handler.
            bNo.DialogResult = DialogResult.No;
            bYes.DialogResult = DialogResult.Yes;

            // Shows the starting value before the first tick.
            UpdateTimeLeft();

            TranslateForm();
        }

        void TranslateForm()
        {
            this.Text = TranslationManager.T("Change settings confirmation");
            lConfirmationQuestion.Text = TranslationManager.T("Device configuration has changed. Do you want to keep the changes?");
            bYes.Text = TranslationManager.T("&Yes");
            bNo.Text = TranslationManager.T("&No");
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            _timer.Tick += (param0, param1) => {
                _segundosRestantes--;
                if (_segundosRestantes == 0)
                {
                    _timer.Stop();
                    // Setting DialogResult closes the modal dialog; Abort keeps a timeout apart
                    // from an explicit No.
                    DialogResult = DialogResult.Abort;
                }
                UpdateTimeLeft();
            };

            _timer.Start();

        }

        void UpdateTimeLeft()
        {
            lTimeLeft.Text = TranslationManager.T("{0} seconds", _segundosRestantes);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                _timer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.bYes = new Button();
            this.bNo = new Button();
            this.lConfirmationQuestion = new Label();
            this.lTimeLeft = new Label();
            this.pQuestionIcon = new PictureBox();
            ((ISupportInitialize)(this.pQuestionIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // bYes
            // 
            this.bYes.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.bYes.Location = new Point(259, 84);
            this.bYes.Name = "bYes";
            this.bYes.Size = new Size(75, 23);
            this.bYes.TabIndex = 1;
            this.bYes.Text = "&Yes";
            this.bYes.UseVisualStyleBackColor = true;
            // 
            // bNo
            // 
            this.bNo.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.bNo.Location = new Point(340, 84);
            this.bNo.Name = "bNo";
            this.bNo.Size = new Size(75, 23);
            this.bNo.TabIndex = 0;
            this.bNo.Text = "&No";
            this.bNo.UseVisualStyleBackColor = true;
            // 
            // lConfirmationQuestion
            // 
            this.lConfirmationQuestion.Location = new Point(83, 30);
            this.lConfirmationQuestion.Name = "lConfirmationQuestion";
            this.lConfirmationQuestion.Size = new Size(344, 40);
            this.lConfirmationQuestion.TabIndex = 1;
            this.lConfirmationQuestion.Text = "Device configuration has changed. Do you want to keep the changes?";
            // 
            // lTimeLeft
            // 
            this.lTimeLeft.AutoSize = true;
            this.lTimeLeft.Location = new Point(13, 84);
            this.lTimeLeft.Name = "lTimeLeft";
            this.lTimeLeft.Size = new Size(13, 13);
            this.lTimeLeft.TabIndex = 2;
            this.lTimeLeft.Text = "_";
            // 
            // pQuestionIcon
            // 
            this.pQuestionIcon.Location = new Point(12, 12);
            this.pQuestionIcon.Name = "pQuestionIcon";
            this.pQuestionIcon.Size = new Size(65, 69);
            this.pQuestionIcon.TabIndex = 3;
            this.pQuestionIcon.TabStop = false;
            // 
            // FormConfirmSettings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(427, 119);
            this.Controls.Add(this.pQuestionIcon);
            this.Controls.Add(this.lTimeLeft);
            this.Controls.Add(this.lConfirmationQuestion);
            this.Controls.Add(this.bNo);
            this.Controls.Add(this.bYes);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConfirmSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((ISupportInitialize)(this.pQuestionIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
