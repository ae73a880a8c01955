namespace JalleLiaConfig
{
    partial class FormSelectJalleLia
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
            this.bOK = new System.Windows.Forms.Button();
            this.lJalleLiaListHeader = new System.Windows.Forms.Label();
            this.lbJalleliaList = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // bOK
            // 
            this.bOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bOK.Location = new System.Drawing.Point(227, 199);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 0;
            this.bOK.Text = "&OK";
            this.bOK.UseVisualStyleBackColor = true;
            // 
            // lJalleLiaListHeader
            // 
            this.lJalleLiaListHeader.AutoSize = true;
            this.lJalleLiaListHeader.Location = new System.Drawing.Point(13, 7);
            this.lJalleLiaListHeader.Name = "lJalleLiaListHeader";
            this.lJalleLiaListHeader.Size = new System.Drawing.Size(45, 13);
            this.lJalleLiaListHeader.TabIndex = 2;
            this.lJalleLiaListHeader.Text = "JalleLia list";
            // 
            // lbJalleliaList
            // 
            this.lbJalleliaList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbJalleliaList.FormattingEnabled = true;
            this.lbJalleliaList.Location = new System.Drawing.Point(12, 23);
            this.lbJalleliaList.Name = "lbJalleliaList";
            this.lbJalleliaList.Size = new System.Drawing.Size(290, 160);
            this.lbJalleliaList.TabIndex = 3;
            // 
            // FormSelectJalleLia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 234);
            this.Controls.Add(this.lbJalleliaList);
            this.Controls.Add(this.lJalleLiaListHeader);
            this.Controls.Add(this.bOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectJalleLia";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Label lJalleLiaListHeader;
        private System.Windows.Forms.ListBox lbJalleliaList;
    }
}
