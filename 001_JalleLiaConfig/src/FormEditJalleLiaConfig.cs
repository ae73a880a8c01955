/*
 * Shows an empty fixed-size form. The constructor only builds the designer layout, and Dispose
 * releases the designer's component container when one exists.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalleLiaConfig
{
    public class FormEditJalleLiaConfig: Form
    {
        private IContainer components;

        public FormEditJalleLiaConfig()
        {
            InitializeComponent();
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
            this.SuspendLayout();
            // 
            // FormEditJalleLiaConfig
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(473, 372);
            this.Name = "FormEditJalleLiaConfig";
            this.Text = "FormEditJalleLiaConfig";
            this.ResumeLayout(false);
        }
    }
}
