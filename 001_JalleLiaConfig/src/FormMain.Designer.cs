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
