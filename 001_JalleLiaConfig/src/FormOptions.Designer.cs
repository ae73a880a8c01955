namespace JalleLiaConfig {
	partial class FormOptions {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.bCancel = new System.Windows.Forms.Button();
			this.bOK = new System.Windows.Forms.Button();
			this.cbApplicationLanguage = new System.Windows.Forms.ComboBox();
			this.lApplicationLanguage = new System.Windows.Forms.Label();
			this.lCheckForUpdates = new System.Windows.Forms.Label();
			this.cbCheckForUpdates = new System.Windows.Forms.ComboBox();
			this.pmOptions = new Utiles.Controles.PanelManager();
			this.mpOptions = new Utiles.Controles.ManagedPanel();
			this.mpAdvancedOptions = new Utiles.Controles.ManagedPanel();
			this.gbRfOptions = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.udStatusPollingInterval = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.udRfStatusLostBeforeDisconnect = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.udRfSaveConfigurationMaxRetries = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.udRfMaxRetries = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.udRfMaxStatusRetries = new System.Windows.Forms.NumericUpDown();
			this.pmOptions.SuspendLayout();
			this.mpOptions.SuspendLayout();
			this.mpAdvancedOptions.SuspendLayout();
			this.gbRfOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.udStatusPollingInterval)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.udRfStatusLostBeforeDisconnect)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.udRfSaveConfigurationMaxRetries)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.udRfMaxRetries)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.udRfMaxStatusRetries)).BeginInit();
			this.SuspendLayout();
			// 
			// bCancel
			// 
			this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bCancel.Location = new System.Drawing.Point(289, 305);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(75, 23);
			this.bCancel.TabIndex = 0;
			this.bCancel.Text = "&Cancel";
			this.bCancel.UseVisualStyleBackColor = true;
			// 
			// bOK
			// 
			this.bOK.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bOK.Location = new System.Drawing.Point(208, 305);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(75, 23);
			this.bOK.TabIndex = 0;
			this.bOK.Text = "&OK";
			this.bOK.UseVisualStyleBackColor = true;
			// 
			// cbApplicationLanguage
			// 
			this.cbApplicationLanguage.FormattingEnabled = true;
			this.cbApplicationLanguage.Location = new System.Drawing.Point(163, 25);
			this.cbApplicationLanguage.Name = "cbApplicationLanguage";
			this.cbApplicationLanguage.Size = new System.Drawing.Size(201, 21);
			this.cbApplicationLanguage.TabIndex = 1;
			// 
			// lApplicationLanguage
			// 
			this.lApplicationLanguage.Location = new System.Drawing.Point(3, 23);
			this.lApplicationLanguage.Name = "lApplicationLanguage";
			this.lApplicationLanguage.Size = new System.Drawing.Size(154, 23);
			this.lApplicationLanguage.TabIndex = 2;
			this.lApplicationLanguage.Text = "Application language";
			this.lApplicationLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lCheckForUpdates
			// 
			this.lCheckForUpdates.Location = new System.Drawing.Point(3, 67);
			this.lCheckForUpdates.Name = "lCheckForUpdates";
			this.lCheckForUpdates.Size = new System.Drawing.Size(154, 23);
			this.lCheckForUpdates.TabIndex = 2;
			this.lCheckForUpdates.Text = "Check for updates";
			this.lCheckForUpdates.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbCheckForUpdates
			// 
			this.cbCheckForUpdates.FormattingEnabled = true;
			this.cbCheckForUpdates.Location = new System.Drawing.Point(163, 69);
			this.cbCheckForUpdates.Name = "cbCheckForUpdates";
			this.cbCheckForUpdates.Size = new System.Drawing.Size(201, 21);
			this.cbCheckForUpdates.TabIndex = 1;
			// 
			// pmOptions
			// 
			this.pmOptions.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pmOptions.Controls.Add(this.mpOptions);
			this.pmOptions.Controls.Add(this.mpAdvancedOptions);
			this.pmOptions.Location = new System.Drawing.Point(0, 0);
			this.pmOptions.Name = "pmOptions";
			this.pmOptions.SelectedIndex = 1;
			this.pmOptions.SelectedPanel = this.mpAdvancedOptions;
			this.pmOptions.Size = new System.Drawing.Size(376, 299);
			this.pmOptions.TabIndex = 3;
			this.pmOptions.TabStop = false;
			// 
			// mpOptions
			// 
			this.mpOptions.Controls.Add(this.lApplicationLanguage);
			this.mpOptions.Controls.Add(this.lCheckForUpdates);
			this.mpOptions.Controls.Add(this.cbApplicationLanguage);
			this.mpOptions.Controls.Add(this.cbCheckForUpdates);
			this.mpOptions.Name = "mpOptions";
			this.mpOptions.Size = new System.Drawing.Size(376, 299);
			// 
			// mpAdvancedOptions
			// 
			this.mpAdvancedOptions.Controls.Add(this.gbRfOptions);
			this.mpAdvancedOptions.Name = "mpAdvancedOptions";
			this.mpAdvancedOptions.Size = new System.Drawing.Size(376, 299);
			// 
			// gbRfOptions
			// 
			this.gbRfOptions.Controls.Add(this.label1);
			this.gbRfOptions.Controls.Add(this.udStatusPollingInterval);
			this.gbRfOptions.Controls.Add(this.label2);
			this.gbRfOptions.Controls.Add(this.udRfStatusLostBeforeDisconnect);
			this.gbRfOptions.Controls.Add(this.label4);
			this.gbRfOptions.Controls.Add(this.udRfSaveConfigurationMaxRetries);
			this.gbRfOptions.Controls.Add(this.label3);
			this.gbRfOptions.Controls.Add(this.udRfMaxRetries);
			this.gbRfOptions.Controls.Add(this.label5);
			this.gbRfOptions.Controls.Add(this.udRfMaxStatusRetries);
			this.gbRfOptions.Location = new System.Drawing.Point(12, 12);
			this.gbRfOptions.Name = "gbRfOptions";
			this.gbRfOptions.Size = new System.Drawing.Size(352, 173);
			this.gbRfOptions.TabIndex = 5;
			this.gbRfOptions.TabStop = false;
			this.gbRfOptions.Text = "Advanced RF options";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(100, 33);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(117, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Read status max retries";
			// 
			// udStatusPollingInterval
			// 
			this.udStatusPollingInterval.Location = new System.Drawing.Point(223, 135);
			this.udStatusPollingInterval.Name = "udStatusPollingInterval";
			this.udStatusPollingInterval.Size = new System.Drawing.Size(51, 20);
			this.udStatusPollingInterval.TabIndex = 4;
			this.udStatusPollingInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(31, 111);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(186, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "RF status fail count before disconnect";
			// 
			// udRfStatusLostBeforeDisconnect
			// 
			this.udRfStatusLostBeforeDisconnect.Location = new System.Drawing.Point(223, 109);
			this.udRfStatusLostBeforeDisconnect.Name = "udRfStatusLostBeforeDisconnect";
			this.udRfStatusLostBeforeDisconnect.Size = new System.Drawing.Size(51, 20);
			this.udRfStatusLostBeforeDisconnect.TabIndex = 4;
			this.udRfStatusLostBeforeDisconnect.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(62, 85);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(155, 13);
			this.label4.TabIndex = 3;
			this.label4.Text = "Other RF operations max retries";
			// 
			// udRfSaveConfigurationMaxRetries
			// 
			this.udRfSaveConfigurationMaxRetries.Location = new System.Drawing.Point(223, 57);
			this.udRfSaveConfigurationMaxRetries.Name = "udRfSaveConfigurationMaxRetries";
			this.udRfSaveConfigurationMaxRetries.Size = new System.Drawing.Size(51, 20);
			this.udRfSaveConfigurationMaxRetries.TabIndex = 4;
			this.udRfSaveConfigurationMaxRetries.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(61, 137);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(156, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Status polling interval (seconds)";
			// 
			// udRfMaxRetries
			// 
			this.udRfMaxRetries.Location = new System.Drawing.Point(223, 83);
			this.udRfMaxRetries.Name = "udRfMaxRetries";
			this.udRfMaxRetries.Size = new System.Drawing.Size(51, 20);
			this.udRfMaxRetries.TabIndex = 4;
			this.udRfMaxRetries.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(68, 59);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(149, 13);
			this.label5.TabIndex = 3;
			this.label5.Text = "Write configuration max retries";
			// 
			// udRfMaxStatusRetries
			// 
			this.udRfMaxStatusRetries.Location = new System.Drawing.Point(223, 31);
			this.udRfMaxStatusRetries.Name = "udRfMaxStatusRetries";
			this.udRfMaxStatusRetries.Size = new System.Drawing.Size(51, 20);
			this.udRfMaxStatusRetries.TabIndex = 4;
			this.udRfMaxStatusRetries.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// FormOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(376, 340);
			this.Controls.Add(this.pmOptions);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.bCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.pmOptions.ResumeLayout(false);
			this.mpOptions.ResumeLayout(false);
			this.mpAdvancedOptions.ResumeLayout(false);
			this.gbRfOptions.ResumeLayout(false);
			this.gbRfOptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize) (this.udStatusPollingInterval)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.udRfStatusLostBeforeDisconnect)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.udRfSaveConfigurationMaxRetries)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.udRfMaxRetries)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.udRfMaxStatusRetries)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Button bCancel;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.ComboBox cbApplicationLanguage;
		private System.Windows.Forms.Label lApplicationLanguage;
		private System.Windows.Forms.Label lCheckForUpdates;
		private System.Windows.Forms.ComboBox cbCheckForUpdates;
		private Utiles.Controles.PanelManager pmOptions;
		private Utiles.Controles.ManagedPanel mpOptions;
		private Utiles.Controles.ManagedPanel mpAdvancedOptions;
		private System.Windows.Forms.NumericUpDown udRfMaxStatusRetries;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown udStatusPollingInterval;
		private System.Windows.Forms.NumericUpDown udRfStatusLostBeforeDisconnect;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown udRfMaxRetries;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox gbRfOptions;
		private System.Windows.Forms.NumericUpDown udRfSaveConfigurationMaxRetries;
		private System.Windows.Forms.Label label5;
	}
}
