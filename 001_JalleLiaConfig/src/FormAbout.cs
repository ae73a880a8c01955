/*
 * Shows a fixed-size, modal about dialog. The constructor builds the controls and makes OK close
 * the dialog with DialogResult.OK. It wires the link to open the about URL through Process.Start,
 * then fills every text through TranslationManager.T. The title and version come from the assembly
 * that contains FormAbout, and the version is its AssemblyInformationalVersionAttribute.
 */
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace JalleLiaConfig
{
    /// <summary>
    /// About box: product name, version and the vendor link.
    /// </summary>
    public class FormAbout : Form
    {
        private Label lProduct;
        private Label lVersion;
        private LinkLabel llUrl;
        private Button bOK;

        public FormAbout()
        {
            InitializeComponent();

            bOK.DialogResult = DialogResult.OK;
            llUrl.LinkClicked += delegate { Process.Start(JalleLiaConfigConstants.JalleLiaConfigAboutUrl); };

            // Runs after InitializeComponent, because it writes to controls that only exist once
            // that method has created them.
            TranslateForm();
        }

        void TranslateForm()
        {
            // The program's own assembly: another exe (the stand-in start) may be the entry one.
            Assembly program = typeof(FormAbout).Assembly;
            this.Text = TranslationManager.T("About {0}", program.GetName().Name);
            lProduct.Text = TranslationManager.T("JalleLia configurator");
            // The assembly must carry an AssemblyInformationalVersionAttribute; GetCustomAttribute
            // returns null without it.
            lVersion.Text = TranslationManager.T("Version {0}", program.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion);
            // The link text is set as it is, not passed through TranslationManager.T.
            llUrl.Text = JalleLiaConfigConstants.JalleLiaConfigAboutUrlText;
            bOK.Text = TranslationManager.T("&OK");
        }

        private void InitializeComponent()
        {
            this.lProduct = new Label();
            this.lVersion = new Label();
            this.llUrl = new LinkLabel();
            this.bOK = new Button();
            this.SuspendLayout();
            this.lProduct.Location = new Point(12, 12);
            this.lProduct.Size = new Size(260, 20);
            this.lProduct.Font = new Font(this.Font, FontStyle.Bold);
            this.lVersion.Location = new Point(12, 36);
            this.lVersion.Size = new Size(260, 20);
            this.llUrl.Location = new Point(12, 60);
            this.llUrl.Size = new Size(260, 20);
            this.bOK.Location = new Point(197, 88);
            this.bOK.Size = new Size(75, 23);
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 123);
            this.Controls.Add(this.lProduct);
            this.Controls.Add(this.lVersion);
            this.Controls.Add(this.llUrl);
            this.Controls.Add(this.bOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
