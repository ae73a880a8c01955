namespace JalleLiaConfig
{
    using System.Resources;
    using JalleLiaConfig.Properties;
    using Utiles.Log;
    using Utiles.SourceGrid;
    using SourceGrid;
    using Utiles.Gettext;
    using System;
    using Utiles.JalleLia;
    using Utiles.Hid;

    partial class FormMain
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.timerEstado = new System.Windows.Forms.Timer(this.components);
            this.trayIconIconoAviso = new System.Windows.Forms.NotifyIcon(this.components);
            this.menuTrayIcon = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.traymenuIconMostrarVentana = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.traymenuIconSalir = new System.Windows.Forms.ToolStripMenuItem();
            this.colorDialogLed = new System.Windows.Forms.ColorDialog();
            this.tabPageCalibration = new System.Windows.Forms.TabPage();
            this.labelMoveJalleliaMs = new System.Windows.Forms.Label();
            this.richTextBoxCalibracion = new System.Windows.Forms.RichTextBox();
            this.pictureBoxCalibrarMueveJalleLia = new System.Windows.Forms.PictureBox();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.groupBoxProfile = new System.Windows.Forms.GroupBox();
            this.labelProfile = new System.Windows.Forms.Label();
            this.comboBoxPerfiles = new System.Windows.Forms.ComboBox();
            this.tabControlDatos = new System.Windows.Forms.TabControl();
            this.tabConectadosEstado = new System.Windows.Forms.TabPage();
            this.groupBoxJalleliaConnect = new System.Windows.Forms.GroupBox();
            this.labelDispositivo2 = new System.Windows.Forms.Label();
            this.textBoxInfoDispositivos = new System.Windows.Forms.TextBox();
            this.buttonDispositivosEntrada = new System.Windows.Forms.Button();
            this.listViewDispositivosHid = new System.Windows.Forms.ListView();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.labelDispositivo = new System.Windows.Forms.Label();
            this.panelEstado = new System.Windows.Forms.Panel();
            this.labelIconJalleliaStatus = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.pictureBoxBotonesEvent = new System.Windows.Forms.PictureBox();
            this.pictureBoxPalancaEvent = new System.Windows.Forms.PictureBox();
            this.labelBotonActivo = new System.Windows.Forms.Label();
            this.labelPosPalanca = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.labelPosLED = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.timerConfiguracionCambiada = new System.Windows.Forms.Timer(this.components);
            this.pictureBoxColorLedJalleLia = new System.Windows.Forms.PictureBox();
            this.menuTrayIcon.SuspendLayout();
            this.tabPageCalibration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCalibrarMueveJalleLia)).BeginInit();
            this.tabPageGeneral.SuspendLayout();
            this.groupBoxProfile.SuspendLayout();
            this.tabControlDatos.SuspendLayout();
            this.tabConectadosEstado.SuspendLayout();
            this.groupBoxJalleliaConnect.SuspendLayout();
            this.panelEstado.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBotonesEvent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPalancaEvent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxColorLedJalleLia)).BeginInit();
            this.SuspendLayout();
            // 
            // timerEstado
            // 
            this.timerEstado.Enabled = true;
            this.timerEstado.Interval = 1000;
            this.timerEstado.Tick += new System.EventHandler(this.timerEstado_Tick);
            // 
            // trayIconIconoAviso
            // 
            this.trayIconIconoAviso.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.trayIconIconoAviso.ContextMenuStrip = this.menuTrayIcon;
            resources.ApplyResources(this.trayIconIconoAviso, "trayIconIconoAviso");
            this.trayIconIconoAviso.DoubleClick += new System.EventHandler(this.trayIconIconoAviso_DoubleClick);
            // 
            // menuTrayIcon
            // 
            this.menuTrayIcon.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuTrayIcon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.traymenuIconMostrarVentana,
            this.toolStripMenuItem1,
            this.traymenuIconSalir});
            this.menuTrayIcon.Name = "menuTrayIcon";
            resources.ApplyResources(this.menuTrayIcon, "menuTrayIcon");
            // 
            // traymenuIconMostrarVentana
            // 
            this.traymenuIconMostrarVentana.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.traymenuIconMostrarVentana.Name = "traymenuIconMostrarVentana";
            resources.ApplyResources(this.traymenuIconMostrarVentana, "traymenuIconMostrarVentana");
            this.traymenuIconMostrarVentana.Click += new System.EventHandler(this.traymenuIconMostrarVentana_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // traymenuIconSalir
            // 
            this.traymenuIconSalir.Name = "traymenuIconSalir";
            resources.ApplyResources(this.traymenuIconSalir, "traymenuIconSalir");
            this.traymenuIconSalir.Click += new System.EventHandler(this.traymenuIconSalir_Click);
            // 
            // colorDialogLed
            // 
            this.colorDialogLed.FullOpen = true;
            // 
            // tabPageCalibration
            // 
            this.tabPageCalibration.BackColor = System.Drawing.Color.White;
            this.tabPageCalibration.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.tabPageCalibration.Controls.Add(this.labelMoveJalleliaMs);
            this.tabPageCalibration.Controls.Add(this.richTextBoxCalibracion);
            this.tabPageCalibration.Controls.Add(this.pictureBoxCalibrarMueveJalleLia);
            resources.ApplyResources(this.tabPageCalibration, "tabPageCalibration");
            this.tabPageCalibration.Name = "tabPageCalibration";
            // 
            // labelMoveJalleliaMs
            // 
            resources.ApplyResources(this.labelMoveJalleliaMs, "labelMoveJalleliaMs");
            this.labelMoveJalleliaMs.Name = "labelMoveJalleliaMs";
            // 
            // richTextBoxCalibracion
            // 
            resources.ApplyResources(this.richTextBoxCalibracion, "richTextBoxCalibracion");
            this.richTextBoxCalibracion.Name = "richTextBoxCalibracion";
            this.richTextBoxCalibracion.ReadOnly = true;
            // 
            // pictureBoxCalibrarMueveJalleLia
            // 
            resources.ApplyResources(this.pictureBoxCalibrarMueveJalleLia, "pictureBoxCalibrarMueveJalleLia");
            this.pictureBoxCalibrarMueveJalleLia.BackColor = System.Drawing.Color.White;
            this.pictureBoxCalibrarMueveJalleLia.Name = "pictureBoxCalibrarMueveJalleLia";
            this.pictureBoxCalibrarMueveJalleLia.TabStop = false;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.BackColor = System.Drawing.Color.White;
            this.tabPageGeneral.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.tabPageGeneral.Controls.Add(this.pictureBoxColorLedJalleLia);
            this.tabPageGeneral.Controls.Add(this.label31);
            this.tabPageGeneral.Controls.Add(this.label25);
            this.tabPageGeneral.Controls.Add(this.groupBoxProfile);
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            this.tabPageGeneral.Name = "tabPageGeneral";
            // 
            // groupBoxProfile
            // 
            this.groupBoxProfile.BackColor = System.Drawing.Color.White;
            this.groupBoxProfile.Controls.Add(this.labelProfile);
            this.groupBoxProfile.Controls.Add(this.comboBoxPerfiles);
            resources.ApplyResources(this.groupBoxProfile, "groupBoxProfile");
            this.groupBoxProfile.Name = "groupBoxProfile";
            this.groupBoxProfile.TabStop = false;
            // 
            // labelProfile
            // 
            resources.ApplyResources(this.labelProfile, "labelProfile");
            this.labelProfile.Name = "labelProfile";
            // 
            // comboBoxPerfiles
            // 
            this.comboBoxPerfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPerfiles.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPerfiles, "comboBoxPerfiles");
            this.comboBoxPerfiles.Name = "comboBoxPerfiles";
            this.comboBoxPerfiles.SelectedIndexChanged += new System.EventHandler(this.comboBoxPerfiles_SelectedIndexChanged);
            // 
            // tabControlDatos
            // 
            this.tabControlDatos.Controls.Add(this.tabPageGeneral);
            this.tabControlDatos.Controls.Add(this.tabPageCalibration);
            this.tabControlDatos.Controls.Add(this.tabConectadosEstado);
            resources.ApplyResources(this.tabControlDatos, "tabControlDatos");
            this.tabControlDatos.Name = "tabControlDatos";
            this.tabControlDatos.SelectedIndex = 0;
            // 
            // tabConectadosEstado
            // 
            this.tabConectadosEstado.BackColor = System.Drawing.Color.White;
            this.tabConectadosEstado.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.tabConectadosEstado.Controls.Add(this.groupBoxJalleliaConnect);
            this.tabConectadosEstado.Controls.Add(this.panelEstado);
            resources.ApplyResources(this.tabConectadosEstado, "tabConectadosEstado");
            this.tabConectadosEstado.Name = "tabConectadosEstado";
            // 
            // groupBoxJalleliaConnect
            // 
            this.groupBoxJalleliaConnect.BackColor = System.Drawing.Color.White;
            this.groupBoxJalleliaConnect.Controls.Add(this.labelDispositivo2);
            this.groupBoxJalleliaConnect.Controls.Add(this.textBoxInfoDispositivos);
            this.groupBoxJalleliaConnect.Controls.Add(this.buttonDispositivosEntrada);
            this.groupBoxJalleliaConnect.Controls.Add(this.listViewDispositivosHid);
            this.groupBoxJalleliaConnect.Controls.Add(this.labelDispositivo);
            resources.ApplyResources(this.groupBoxJalleliaConnect, "groupBoxJalleliaConnect");
            this.groupBoxJalleliaConnect.Name = "groupBoxJalleliaConnect";
            this.groupBoxJalleliaConnect.TabStop = false;
            // 
            // labelDispositivo2
            // 
            resources.ApplyResources(this.labelDispositivo2, "labelDispositivo2");
            this.labelDispositivo2.Name = "labelDispositivo2";
            // 
            // textBoxInfoDispositivos
            // 
            this.textBoxInfoDispositivos.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            resources.ApplyResources(this.textBoxInfoDispositivos, "textBoxInfoDispositivos");
            this.textBoxInfoDispositivos.Name = "textBoxInfoDispositivos";
            this.textBoxInfoDispositivos.ReadOnly = true;
            // 
            // buttonDispositivosEntrada
            // 
            this.buttonDispositivosEntrada.BackColor = System.Drawing.Color.White;
            this.buttonDispositivosEntrada.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonDispositivosEntrada.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonDispositivosEntrada.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonDispositivosEntrada, "buttonDispositivosEntrada");
            this.buttonDispositivosEntrada.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Red;
            this.buttonDispositivosEntrada.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.buttonDispositivosEntrada.Name = "buttonDispositivosEntrada";
            this.buttonDispositivosEntrada.UseVisualStyleBackColor = false;
            this.buttonDispositivosEntrada.Click += new System.EventHandler(this.buttonDispositivosEntrada_Click);
            // 
            // listViewDispositivosHid
            // 
            this.listViewDispositivosHid.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7,
            this.columnHeader8});
            resources.ApplyResources(this.listViewDispositivosHid, "listViewDispositivosHid");
            this.listViewDispositivosHid.FullRowSelect = true;
            this.listViewDispositivosHid.HideSelection = false;
            this.listViewDispositivosHid.HoverSelection = true;
            this.listViewDispositivosHid.MultiSelect = false;
            this.listViewDispositivosHid.Name = "listViewDispositivosHid";
            this.listViewDispositivosHid.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewDispositivosHid.UseCompatibleStateImageBehavior = false;
            this.listViewDispositivosHid.View = System.Windows.Forms.View.Details;
            this.listViewDispositivosHid.SelectedIndexChanged += new System.EventHandler(this.listViewDispositivos_SelectedIndexChanged);
            this.listViewDispositivosHid.DoubleClick += new System.EventHandler(this.listViewDispositivos_DoubleClick);
            this.listViewDispositivosHid.Resize += new System.EventHandler(this.listViewDispositivos_Resize);
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // columnHeader8
            // 
            resources.ApplyResources(this.columnHeader8, "columnHeader8");
            // 
            // labelDispositivo
            // 
            resources.ApplyResources(this.labelDispositivo, "labelDispositivo");
            this.labelDispositivo.Name = "labelDispositivo";
            // 
            // panelEstado
            // 
            this.panelEstado.Controls.Add(this.labelIconJalleliaStatus);
            this.panelEstado.Controls.Add(this.labelStatus);
            this.panelEstado.Controls.Add(this.pictureBoxBotonesEvent);
            this.panelEstado.Controls.Add(this.pictureBoxPalancaEvent);
            this.panelEstado.Controls.Add(this.labelBotonActivo);
            this.panelEstado.Controls.Add(this.labelPosPalanca);
            this.panelEstado.Controls.Add(this.label14);
            this.panelEstado.Controls.Add(this.label15);
            this.panelEstado.Controls.Add(this.label16);
            this.panelEstado.Controls.Add(this.label17);
            this.panelEstado.Controls.Add(this.label5);
            this.panelEstado.Controls.Add(this.label2);
            this.panelEstado.Controls.Add(this.label8);
            this.panelEstado.Controls.Add(this.label6);
            this.panelEstado.Controls.Add(this.label11);
            this.panelEstado.Controls.Add(this.label13);
            this.panelEstado.Controls.Add(this.labelPosLED);
            resources.ApplyResources(this.panelEstado, "panelEstado");
            this.panelEstado.Name = "panelEstado";
            // 
            // labelIconJalleliaStatus
            // 
            resources.ApplyResources(this.labelIconJalleliaStatus, "labelIconJalleliaStatus");
            this.labelIconJalleliaStatus.Image = global::JalleLiaConfig.Properties.Resources.BJ_LIVE_1_color_RGB__fondo_transparente_;
            this.labelIconJalleliaStatus.Name = "labelIconJalleliaStatus";
            // 
            // labelStatus
            // 
            this.labelStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.Name = "labelStatus";
            // 
            // pictureBoxBotonesEvent
            // 
            resources.ApplyResources(this.pictureBoxBotonesEvent, "pictureBoxBotonesEvent");
            this.pictureBoxBotonesEvent.Name = "pictureBoxBotonesEvent";
            this.pictureBoxBotonesEvent.TabStop = false;
            // 
            // pictureBoxPalancaEvent
            // 
            resources.ApplyResources(this.pictureBoxPalancaEvent, "pictureBoxPalancaEvent");
            this.pictureBoxPalancaEvent.Name = "pictureBoxPalancaEvent";
            this.pictureBoxPalancaEvent.TabStop = false;
            // 
            // labelBotonActivo
            // 
            resources.ApplyResources(this.labelBotonActivo, "labelBotonActivo");
            this.labelBotonActivo.Name = "labelBotonActivo";
            // 
            // labelPosPalanca
            // 
            resources.ApplyResources(this.labelPosPalanca, "labelPosPalanca");
            this.labelPosPalanca.Name = "labelPosPalanca";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // labelPosLED
            // 
            resources.ApplyResources(this.labelPosLED, "labelPosLED");
            this.labelPosLED.Name = "labelPosLED";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // timerConfiguracionCambiada
            // 
            this.timerConfiguracionCambiada.Enabled = true;
            this.timerConfiguracionCambiada.Interval = 1000;
            this.timerConfiguracionCambiada.Tick += new System.EventHandler(this.timerConfiguracionCambiada_Tick);
            // 
            // pictureBoxColorLedJalleLia
            // 
            this.pictureBoxColorLedJalleLia.BackColor = System.Drawing.Color.White;
            this.pictureBoxColorLedJalleLia.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxColorLedJalleLia.CausesValidation = false;
            resources.ApplyResources(this.pictureBoxColorLedJalleLia, "pictureBoxColorLedJalleLia");
            this.pictureBoxColorLedJalleLia.Name = "pictureBoxColorLedJalleLia";
            this.pictureBoxColorLedJalleLia.TabStop = false;
            // 
            // FormMain
            // 
            this.AcceptButton = this.buttonDispositivosEntrada;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControlDatos);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMain";
            this.menuTrayIcon.ResumeLayout(false);
            this.tabPageCalibration.ResumeLayout(false);
            this.tabPageCalibration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCalibrarMueveJalleLia)).EndInit();
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.groupBoxProfile.ResumeLayout(false);
            this.groupBoxProfile.PerformLayout();
            this.tabControlDatos.ResumeLayout(false);
            this.tabConectadosEstado.ResumeLayout(false);
            this.groupBoxJalleliaConnect.ResumeLayout(false);
            this.groupBoxJalleliaConnect.PerformLayout();
            this.panelEstado.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBotonesEvent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPalancaEvent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxColorLedJalleLia)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Timer timerEstado;
        private System.Windows.Forms.NotifyIcon trayIconIconoAviso;
        private System.Windows.Forms.ContextMenuStrip menuTrayIcon;
        private System.Windows.Forms.ToolStripMenuItem traymenuIconMostrarVentana;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem traymenuIconSalir;
        private System.Windows.Forms.ColorDialog colorDialogLed;
        private System.Windows.Forms.TabPage tabPageCalibration;
        private System.Windows.Forms.RichTextBox richTextBoxCalibracion;
        private System.Windows.Forms.PictureBox pictureBoxCalibrarMueveJalleLia;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.Label labelPosLED;
        private System.Windows.Forms.TabControl tabControlDatos;
        private System.Windows.Forms.TabPage tabConectadosEstado;
        private System.Windows.Forms.Panel panelEstado;
        private System.Windows.Forms.Label labelBotonActivo;
        private System.Windows.Forms.Label labelPosPalanca;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.PictureBox pictureBoxBotonesEvent;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Timer timerConfiguracionCambiada;
        private System.Windows.Forms.PictureBox pictureBoxPalancaEvent;
        private System.Windows.Forms.Label labelIconJalleliaStatus;
        private System.Windows.Forms.GroupBox groupBoxProfile;
        private System.Windows.Forms.Label labelProfile;
        private System.Windows.Forms.ComboBox comboBoxPerfiles;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.GroupBox groupBoxJalleliaConnect;
        private System.Windows.Forms.Label labelDispositivo2;
        private System.Windows.Forms.TextBox textBoxInfoDispositivos;
        private System.Windows.Forms.Button buttonDispositivosEntrada;
        private System.Windows.Forms.ListView listViewDispositivosHid;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.Label labelDispositivo;
        private System.Windows.Forms.Label labelMoveJalleliaMs;
        private System.Windows.Forms.PictureBox pictureBoxColorLedJalleLia;
    }
}
