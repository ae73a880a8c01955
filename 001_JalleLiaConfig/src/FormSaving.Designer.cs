namespace JalleLiaConfig
{
    partial class FormSaving
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.lSavingSettings = new System.Windows.Forms.Label();
            this.pbSaving2 = new ProgressODoom.ProgressBarEx();
            this.SuspendLayout();
            // 
            // lSavingSettings
            // 
            this.lSavingSettings.Location = new System.Drawing.Point(12, 9);
            this.lSavingSettings.Name = "lSavingSettings";
            this.lSavingSettings.Size = new System.Drawing.Size(247, 23);
            this.lSavingSettings.TabIndex = 0;
            this.lSavingSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbSaving2
            // 
            this.pbSaving2.Location = new System.Drawing.Point(53, 35);
            this.pbSaving2.MarqueePercentage = 25;
            this.pbSaving2.MarqueeSpeed = 30;
            this.pbSaving2.MarqueeStep = 1;
            this.pbSaving2.Maximum = 100;
            this.pbSaving2.Minimum = 0;
            this.pbSaving2.Name = "pbSaving2";
            this.pbSaving2.ProgressPadding = 0;
            this.pbSaving2.ProgressType = ProgressODoom.ProgressType.Forward;
            this.pbSaving2.ShowPercentage = false;
            this.pbSaving2.Size = new System.Drawing.Size(165, 17);
            this.pbSaving2.TabIndex = 2;
            this.pbSaving2.Value = 0;
            // 
            // FormSaving
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(271, 57);
            this.ControlBox = false;
            this.Controls.Add(this.pbSaving2);
            this.Controls.Add(this.lSavingSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSaving";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
