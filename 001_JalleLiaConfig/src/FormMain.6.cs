/*
 * Builds the main configuration window: a menu strip, an Apply button and a panel manager. The
 * panel manager holds two panels of the same size, one showing only a prompt to connect a device
 * and one holding a fourteen-page tab control of settings, calibration, firmware and status
 * controls. InitializeComponent first creates every control, then suspends layout and opens
 * initialization on the controls that support it. It then sets each control's properties and
 * children, and finally ends initialization and resumes layout, with the form itself last. No
 * event handlers are attached in this method.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;

namespace JalleLiaConfig
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		#region Designer
		/// <summary>
		/// Every field below stays null until this method constructs its control, so this must run
		/// before any of them is read. The BeginInit and EndInit calls on the ISupportInitialize
		/// controls bracket their property assignments, so any new Minimum, Maximum or Value
		/// belongs between them. Likewise, assignments placed after the final ResumeLayout calls
		/// would trigger a layout pass for each change.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.bApply = new System.Windows.Forms.Button();
			this.msMainMenu = new System.Windows.Forms.MenuStrip();
			this.miFile = new System.Windows.Forms.ToolStripMenuItem();
			this.miMainFileLoadSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.miMainFileSaveSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.miFileSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.miFileExit = new System.Windows.Forms.ToolStripMenuItem();
			this.miTools = new System.Windows.Forms.ToolStripMenuItem();
			this.miMainToolsSelectJalleLia = new System.Windows.Forms.ToolStripMenuItem();
			this.miToolsOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.miMainToolsShowLogWindow = new System.Windows.Forms.ToolStripMenuItem();
			this.miMainHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.miMainHelpJalleLiaConfigHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.miMainHelpCheckForUpdates = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.miMainHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.pmJalleLia = new Utiles.Controles.PanelManager();
			this.mpNoDevice = new Utiles.Controles.ManagedPanel();
			this.dividerPanel2 = new Utiles.GUI.DividerPanel();
			this.panelTabControl1 = new Utiles.GUI.PanelTabControl();
			this.dividerPanel1 = new Utiles.GUI.DividerPanel();
			this.lConnectCompatibleEmulator = new System.Windows.Forms.Label();
			this.mpJalleLia = new Utiles.Controles.ManagedPanel();
			this.tabJalleLia = new Utiles.GUI.TabControlEx();
			this.tabpSpeed = new System.Windows.Forms.TabPage();
			this.gbDirectionControlsLatch = new Utiles.Controles.CheckGroupBox();
			this.lMovementInputLatchTime = new System.Windows.Forms.Label();
			this.lMovementInputLatchTimeMax = new System.Windows.Forms.Label();
			this.tbMovementInputLatchTime = new Utiles.Controles.TrackBarEx();
			this.lMovementInputLatchTimeMin = new System.Windows.Forms.Label();
			this.gbPointerSpeed = new System.Windows.Forms.GroupBox();
			this.tbPointerSpeed = new Utiles.Controles.TrackBarEx();
			this.lPointerSpeedFast = new System.Windows.Forms.Label();
			this.lPointerSpeedSlow = new System.Windows.Forms.Label();
			this.tabpClick = new System.Windows.Forms.TabPage();
			this.gbClickControlsLatch = new Utiles.Controles.CheckGroupBox();
			this.lLatchTime = new System.Windows.Forms.Label();
			this.tbLatchTime = new Utiles.Controles.TrackBarEx();
			this.lLatchTimeMin = new System.Windows.Forms.Label();
			this.lLatchTimeMax = new System.Windows.Forms.Label();
			this.gbFilterRepeatClick = new Utiles.Controles.CheckGroupBox();
			this.lAntiRepeatClickTime = new System.Windows.Forms.Label();
			this.lAntiRepeatClickTimeMax = new System.Windows.Forms.Label();
			this.tbAntiRepeatClickTime = new Utiles.Controles.TrackBarEx();
			this.lAntiRepeatClickTimeMin = new System.Windows.Forms.Label();
			this.lAcceptTime = new System.Windows.Forms.Label();
			this.lAcceptTimeMax = new System.Windows.Forms.Label();
			this.lAcceptTimeMin = new System.Windows.Forms.Label();
			this.cbSwitchD = new System.Windows.Forms.ComboBox();
			this.lSwitchD = new System.Windows.Forms.Label();
			this.cbSwitchC = new System.Windows.Forms.ComboBox();
			this.lSwitchC = new System.Windows.Forms.Label();
			this.cbSwitchB = new System.Windows.Forms.ComboBox();
			this.lSwitchB = new System.Windows.Forms.Label();
			this.cbSwitchA = new System.Windows.Forms.ComboBox();
			this.lSwitchA = new System.Windows.Forms.Label();
			this.tbAcceptTime = new Utiles.Controles.TrackBarEx();
			this.tabpRotate = new System.Windows.Forms.TabPage();
			this.pbRotateImage = new System.Windows.Forms.PictureBox();
			this.gbInvert = new System.Windows.Forms.GroupBox();
			this.chInvertVertical = new System.Windows.Forms.CheckBox();
			this.chInvertHorizontal = new System.Windows.Forms.CheckBox();
			this.gbRotation = new System.Windows.Forms.GroupBox();
			this.rbRotate270 = new System.Windows.Forms.RadioButton();
			this.rbRotate180 = new System.Windows.Forms.RadioButton();
			this.rbRotate90 = new System.Windows.Forms.RadioButton();
			this.rbRotate0 = new System.Windows.Forms.RadioButton();
			this.tabpLimit = new System.Windows.Forms.TabPage();
			this.rbDiscretizeLimitedToVertical = new System.Windows.Forms.RadioButton();
			this.rbDiscretizeLimitedToHorizontal = new System.Windows.Forms.RadioButton();
			this.rbDiscretizeLimitedTo4 = new System.Windows.Forms.RadioButton();
			this.rbDiscretizeLimitedTo8 = new System.Windows.Forms.RadioButton();
			this.rbDiscretizeNoLimit = new System.Windows.Forms.RadioButton();
			this.tabpAcceleration = new System.Windows.Forms.TabPage();
			this.cbAccelerationMode = new System.Windows.Forms.ComboBox();
			this.lAccelerationMode = new System.Windows.Forms.Label();
			this.tabpInitializeDevice = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tNewJalleLiaSerialString2 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cbJalleLiaModel = new System.Windows.Forms.ComboBox();
			this.lJalleLiaModel = new System.Windows.Forms.Label();
			this.udNewJalleLiaSerialString4 = new System.Windows.Forms.NumericUpDown();
			this.udJalleLiaModel = new System.Windows.Forms.NumericUpDown();
			this.lJalleLiaSerialString3 = new System.Windows.Forms.Label();
			this.tJalleLiaSerialString1 = new System.Windows.Forms.TextBox();
			this.udNewJalleLiaSerialString5 = new System.Windows.Forms.NumericUpDown();
			this.tJalleLiaSerialString4 = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.tJalleLiaSerialString5 = new System.Windows.Forms.TextBox();
			this.lNewJalleLiaSerialString3 = new System.Windows.Forms.Label();
			this.tJalleLiaSerialString2 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.dudNewJalleLiaSerialString1 = new System.Windows.Forms.DomainUpDown();
			this.gbInitRf = new System.Windows.Forms.GroupBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.udRemoteRfAddress4 = new Utiles.Controles.HexNumericUpDown();
			this.udRemoteRfAddress3 = new Utiles.Controles.HexNumericUpDown();
			this.udRemoteRfAddress2 = new Utiles.Controles.HexNumericUpDown();
			this.udRemoteRfAddress1 = new Utiles.Controles.HexNumericUpDown();
			this.udLocalRfAddress = new Utiles.Controles.HexNumericUpDown();
			this.bEnterBootloader = new System.Windows.Forms.Button();
			this.tabpSounds = new System.Windows.Forms.TabPage();
			this.lValidClickBeepDuration = new System.Windows.Forms.Label();
			this.lValidClickBeepDurationMax = new System.Windows.Forms.Label();
			this.lValidClickBeepDurationMin = new System.Windows.Forms.Label();
			this.chLowBatterySound = new System.Windows.Forms.CheckBox();
			this.chDragBeep = new System.Windows.Forms.CheckBox();
			this.chValidClickBeep = new System.Windows.Forms.CheckBox();
			this.tbBeepDuration = new Utiles.Controles.TrackBarEx();
			this.tabpShutdown = new System.Windows.Forms.TabPage();
			this.gbAlternateReceivers = new System.Windows.Forms.GroupBox();
			this.chUseBDoubleClickForPattern = new Utiles.GUI.CheckBoxEx();
			this.gbShutdown = new System.Windows.Forms.GroupBox();
			this.chIdleMinutesToDisableradio = new System.Windows.Forms.CheckBox();
			this.cbShutdownSwitch = new System.Windows.Forms.ComboBox();
			this.lIdleMinutesToDisableRadio = new System.Windows.Forms.Label();
			this.lShutdownSwitch = new System.Windows.Forms.Label();
			this.bShutdownNow = new System.Windows.Forms.Button();
			this.udIdleTimeDisableRadio = new System.Windows.Forms.NumericUpDown();
			this.lShutdownAcceptTime = new System.Windows.Forms.Label();
			this.tbShutdownTime = new Utiles.Controles.TrackBarEx();
			this.lShutdownAcceptTimeMax = new System.Windows.Forms.Label();
			this.lShutdownAcceptTimeMin = new System.Windows.Forms.Label();
			this.tabpCalibration = new System.Windows.Forms.TabPage();
			this.lMinDeadZoneWidth = new System.Windows.Forms.Label();
			this.lMaxDeadZoneWidth = new System.Windows.Forms.Label();
			this.lEstadoZ = new System.Windows.Forms.Label();
			this.lEstadoY = new System.Windows.Forms.Label();
			this.lEstadoX = new System.Windows.Forms.Label();
			this.lCalibrationText = new System.Windows.Forms.Label();
			this.lDeadZoneWidth = new System.Windows.Forms.Label();
			this.bAdvancedCalibrationParameters = new System.Windows.Forms.Button();
			this.bStartCalibration = new System.Windows.Forms.Button();
			this.pbCalibrationLeft = new System.Windows.Forms.PictureBox();
			this.pbCalibrationDown = new System.Windows.Forms.PictureBox();
			this.pbCalibrationRight = new System.Windows.Forms.PictureBox();
			this.pbCalibrationUp = new System.Windows.Forms.PictureBox();
			this.prCalibrationY = new System.Windows.Forms.ProgressBar();
			this.prCalibrationX = new System.Windows.Forms.ProgressBar();
			this.tbDeadZoneWidth = new Utiles.Controles.TrackBarEx();
			this.tabpManualCalibration = new System.Windows.Forms.TabPage();
			this.lCalibrationMode = new System.Windows.Forms.Label();
			this.bReadDebug = new System.Windows.Forms.Button();
			this.bEnterCalibrationMode = new System.Windows.Forms.Button();
			this.gValoresTabla = new SourceGrid.Grid();
			this.tabpBootloader = new System.Windows.Forms.TabPage();
			this.lNewFirmwareVersionValue = new System.Windows.Forms.Label();
			this.lCurrentSerialNumberValue = new System.Windows.Forms.Label();
			this.lFirmwareVersionValue = new System.Windows.Forms.Label();
			this.lNewFirmwareVersion = new System.Windows.Forms.Label();
			this.lCurrentSerialNumber = new System.Windows.Forms.Label();
			this.lFirmwareVersion = new System.Windows.Forms.Label();
			this.chOverwriteSerialNumber = new System.Windows.Forms.CheckBox();
			this.chOverwriteConfigurationBits = new System.Windows.Forms.CheckBox();
			this.chOverwriteConfiguration = new System.Windows.Forms.CheckBox();
			this.tBootloaderInfo = new System.Windows.Forms.TextBox();
			this.bProgramFirmware = new System.Windows.Forms.Button();
			this.bResetInBootloaderMode = new System.Windows.Forms.Button();
			this.bLoadFirmware = new System.Windows.Forms.Button();
			this.tabpFirmwareUtils = new System.Windows.Forms.TabPage();
			this.tabpStatus = new System.Windows.Forms.TabPage();
			this.gbTransmitterStatus = new System.Windows.Forms.GroupBox();
			this.lBatteryVoltage = new System.Windows.Forms.Label();
			this.pbBatteryStatus = new System.Windows.Forms.PictureBox();
			this.tTransmitterConnectionStatus = new System.Windows.Forms.TextBox();
			this.lBatteryPercent = new System.Windows.Forms.Label();
			this.lTransmitterBatteryStatus = new System.Windows.Forms.Label();
			this.lTransmitterConnectionStatus = new System.Windows.Forms.Label();
			this.tBatteryVoltage = new System.Windows.Forms.TextBox();
			this.gbReceiverStatus = new System.Windows.Forms.GroupBox();
			this.bChannelPlus = new System.Windows.Forms.Button();
			this.tReceiverChannel = new System.Windows.Forms.TextBox();
			this.tReceiverConnectionStatus = new System.Windows.Forms.TextBox();
			this.lReceiverChannel = new System.Windows.Forms.Label();
			this.lReceiverConnectionStatus = new System.Windows.Forms.Label();
			this.bReadLocalRuntimeConfiguration = new System.Windows.Forms.Button();
			this.bReadRemoteRuntimeConfiguration = new System.Windows.Forms.Button();
			this.bReadRemoteConfig = new System.Windows.Forms.Button();
			this.bReadRemoteStatus = new System.Windows.Forms.Button();
			this.bReadLocalStatus = new System.Windows.Forms.Button();
			this.tabpAutoClick = new System.Windows.Forms.TabPage();
			this.lAutoClickDelayTimeHeader = new System.Windows.Forms.Label();
			this.lMinAutoClickTime = new System.Windows.Forms.Label();
			this.lMaxAutoClickTime = new System.Windows.Forms.Label();
			this.tbAutoClickTime = new Utiles.Controles.TrackBarEx();
			this.chEnableAutoClick = new Utiles.GUI.CheckBoxEx();
			this.bWriteRemoteRuntimeConfiguration = new System.Windows.Forms.Button();
			this.msMainMenu.SuspendLayout();
			this.pmJalleLia.SuspendLayout();
			this.mpNoDevice.SuspendLayout();
			this.dividerPanel2.SuspendLayout();
			this.panelTabControl1.SuspendLayout();
			this.dividerPanel1.SuspendLayout();
			this.mpJalleLia.SuspendLayout();
			this.tabJalleLia.SuspendLayout();
			this.tabpSpeed.SuspendLayout();
			this.gbDirectionControlsLatch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbMovementInputLatchTime)).BeginInit();
			this.gbPointerSpeed.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbPointerSpeed)).BeginInit();
			this.tabpClick.SuspendLayout();
			this.gbClickControlsLatch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbLatchTime)).BeginInit();
			this.gbFilterRepeatClick.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbAntiRepeatClickTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbAcceptTime)).BeginInit();
			this.tabpRotate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbRotateImage)).BeginInit();
			this.gbInvert.SuspendLayout();
			this.gbRotation.SuspendLayout();
			this.tabpLimit.SuspendLayout();
			this.tabpAcceleration.SuspendLayout();
			this.tabpInitializeDevice.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udNewJalleLiaSerialString4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udJalleLiaModel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udNewJalleLiaSerialString5)).BeginInit();
			this.gbInitRf.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udRemoteRfAddress4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udRemoteRfAddress3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udRemoteRfAddress2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udRemoteRfAddress1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udLocalRfAddress)).BeginInit();
			this.tabpSounds.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbBeepDuration)).BeginInit();
			this.tabpShutdown.SuspendLayout();
			this.gbAlternateReceivers.SuspendLayout();
			this.gbShutdown.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udIdleTimeDisableRadio)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbShutdownTime)).BeginInit();
			this.tabpCalibration.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbCalibrationLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCalibrationDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCalibrationRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCalibrationUp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbDeadZoneWidth)).BeginInit();
			this.tabpManualCalibration.SuspendLayout();
			this.tabpBootloader.SuspendLayout();
			this.tabpStatus.SuspendLayout();
			this.gbTransmitterStatus.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbBatteryStatus)).BeginInit();
			this.gbReceiverStatus.SuspendLayout();
			this.tabpAutoClick.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbAutoClickTime)).BeginInit();
			this.SuspendLayout();
			// 
			// bApply
			// 
			this.bApply.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.bApply.Location = new System.Drawing.Point(324, 480);
			this.bApply.Name = "bApply";
			this.bApply.Size = new System.Drawing.Size(75, 23);
			this.bApply.TabIndex = 0;
			this.bApply.Text = "&Apply";
			this.bApply.UseVisualStyleBackColor = true;
			// 
			// msMainMenu
			// 
			this.msMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.miFile,
									this.miTools,
									this.miMainHelp});
			this.msMainMenu.Location = new System.Drawing.Point(0, 0);
			this.msMainMenu.Name = "msMainMenu";
			this.msMainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.msMainMenu.Size = new System.Drawing.Size(411, 24);
			this.msMainMenu.TabIndex = 2;
			this.msMainMenu.Text = "menuStrip1";
			// 
			// miFile
			// 
			this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.miMainFileLoadSettings,
									this.miMainFileSaveSettings,
									this.miFileSeparator1,
									this.miFileExit});
			this.miFile.Name = "miFile";
			this.miFile.Size = new System.Drawing.Size(37, 20);
			this.miFile.Text = "&File";
			// 
			// miMainFileLoadSettings
			// 
			this.miMainFileLoadSettings.Name = "miMainFileLoadSettings";
			this.miMainFileLoadSettings.Size = new System.Drawing.Size(144, 22);
			this.miMainFileLoadSettings.Text = "&Load settings";
			// 
			// miMainFileSaveSettings
			// 
			this.miMainFileSaveSettings.Name = "miMainFileSaveSettings";
			this.miMainFileSaveSettings.Size = new System.Drawing.Size(144, 22);
			this.miMainFileSaveSettings.Text = "&Save settings";
			// 
			// miFileSeparator1
			// 
			this.miFileSeparator1.Name = "miFileSeparator1";
			this.miFileSeparator1.Size = new System.Drawing.Size(141, 6);
			// 
			// miFileExit
			// 
			this.miFileExit.Name = "miFileExit";
			this.miFileExit.Size = new System.Drawing.Size(144, 22);
			this.miFileExit.Text = "&Exit";
			// 
			// miTools
			// 
			this.miTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.miMainToolsSelectJalleLia,
									this.miToolsOptions,
									this.miMainToolsShowLogWindow});
			this.miTools.Name = "miTools";
			this.miTools.Size = new System.Drawing.Size(48, 20);
			this.miTools.Text = "&Tools";
			// 
			// miMainToolsSelectJalleLia
			// 
			this.miMainToolsSelectJalleLia.Name = "miMainToolsSelectJalleLia";
			this.miMainToolsSelectJalleLia.Size = new System.Drawing.Size(168, 22);
			this.miMainToolsSelectJalleLia.Text = "&Select JalleLia";
			// 
			// miToolsOptions
			// 
			this.miToolsOptions.Name = "miToolsOptions";
			this.miToolsOptions.Size = new System.Drawing.Size(168, 22);
			this.miToolsOptions.Text = "&Options";
			// 
			// miMainToolsShowLogWindow
			// 
			this.miMainToolsShowLogWindow.Name = "miMainToolsShowLogWindow";
			this.miMainToolsShowLogWindow.Size = new System.Drawing.Size(168, 22);
			this.miMainToolsShowLogWindow.Text = "S&how log window";
			// 
			// miMainHelp
			// 
			this.miMainHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.miMainHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.miMainHelpJalleLiaConfigHelp,
									this.miMainHelpCheckForUpdates,
									this.toolStripSeparator1,
									this.miMainHelpAbout});
			this.miMainHelp.Name = "miMainHelp";
			this.miMainHelp.Size = new System.Drawing.Size(44, 20);
			this.miMainHelp.Text = "&Help";
			// 
			// miMainHelpJalleLiaConfigHelp
			// 
			this.miMainHelpJalleLiaConfigHelp.Name = "miMainHelpJalleLiaConfigHelp";
			this.miMainHelpJalleLiaConfigHelp.Size = new System.Drawing.Size(193, 22);
			this.miMainHelpJalleLiaConfigHelp.Text = "&JalleLia configurator help";
			// 
			// miMainHelpCheckForUpdates
			// 
			this.miMainHelpCheckForUpdates.Name = "miMainHelpCheckForUpdates";
			this.miMainHelpCheckForUpdates.Size = new System.Drawing.Size(193, 22);
			this.miMainHelpCheckForUpdates.Text = "&Check for updates";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(190, 6);
			// 
			// miMainHelpAbout
			// 
			this.miMainHelpAbout.Name = "miMainHelpAbout";
			this.miMainHelpAbout.Size = new System.Drawing.Size(193, 22);
			this.miMainHelpAbout.Text = "&About";
			// 
			// pmJalleLia
			// 
			this.pmJalleLia.Controls.Add(this.mpNoDevice);
			this.pmJalleLia.Controls.Add(this.mpJalleLia);
			this.pmJalleLia.Dock = System.Windows.Forms.DockStyle.Top;
			this.pmJalleLia.Location = new System.Drawing.Point(0, 24);
			this.pmJalleLia.Name = "pmJalleLia";
			this.pmJalleLia.SelectedIndex = 1;
			this.pmJalleLia.SelectedPanel = this.mpJalleLia;
			this.pmJalleLia.Size = new System.Drawing.Size(411, 450);
			this.pmJalleLia.TabIndex = 3;
			this.pmJalleLia.TabStop = false;
			// 
			// mpNoDevice
			// 
			this.mpNoDevice.Controls.Add(this.dividerPanel2);
			this.mpNoDevice.Name = "mpNoDevice";
			this.mpNoDevice.Size = new System.Drawing.Size(411, 450);
			// 
			// dividerPanel2
			// 
			this.dividerPanel2.AllowDrop = true;
			this.dividerPanel2.Anchor = (System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right);
			this.dividerPanel2.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.dividerPanel2.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.dividerPanel2.Controls.Add(this.panelTabControl1);
			this.dividerPanel2.Location = new System.Drawing.Point(3, 3);
			this.dividerPanel2.Name = "dividerPanel2";
			this.dividerPanel2.Size = new System.Drawing.Size(405, 444);
			this.dividerPanel2.TabIndex = 0;
			// 
			// panelTabControl1
			// 
			this.panelTabControl1.BackColor = System.Drawing.SystemColors.Control;
			this.panelTabControl1.Controls.Add(this.dividerPanel1);
			this.panelTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTabControl1.Location = new System.Drawing.Point(0, 0);
			this.panelTabControl1.Name = "panelTabControl1";
			this.panelTabControl1.Size = new System.Drawing.Size(405, 444);
			this.panelTabControl1.TabIndex = 0;
			// 
			// dividerPanel1
			// 
			this.dividerPanel1.AllowDrop = true;
			this.dividerPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.dividerPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.dividerPanel1.Border3DStyle = System.Windows.Forms.Border3DStyle.Bump;
			this.dividerPanel1.Controls.Add(this.lConnectCompatibleEmulator);
			this.dividerPanel1.Location = new System.Drawing.Point(34, 190);
			this.dividerPanel1.Name = "dividerPanel1";
			this.dividerPanel1.Size = new System.Drawing.Size(337, 64);
			this.dividerPanel1.TabIndex = 4;
			// 
			// lConnectCompatibleEmulator
			// 
			this.lConnectCompatibleEmulator.AllowDrop = true;
			this.lConnectCompatibleEmulator.Location = new System.Drawing.Point(3, 3);
			this.lConnectCompatibleEmulator.Margin = new System.Windows.Forms.Padding(3);
			this.lConnectCompatibleEmulator.Name = "lConnectCompatibleEmulator";
			this.lConnectCompatibleEmulator.Size = new System.Drawing.Size(331, 58);
			this.lConnectCompatibleEmulator.TabIndex = 0;
			this.lConnectCompatibleEmulator.Text = "Please connect any compatible mouse emulator";
			this.lConnectCompatibleEmulator.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// mpJalleLia
			// 
			this.mpJalleLia.Controls.Add(this.tabJalleLia);
			this.mpJalleLia.Name = "mpJalleLia";
			this.mpJalleLia.Size = new System.Drawing.Size(411, 450);
			// 
			// tabJalleLia
			// 
			this.tabJalleLia.Anchor = (System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right);
			this.tabJalleLia.Controls.Add(this.tabpSpeed);
			this.tabJalleLia.Controls.Add(this.tabpClick);
			this.tabJalleLia.Controls.Add(this.tabpRotate);
			this.tabJalleLia.Controls.Add(this.tabpLimit);
			this.tabJalleLia.Controls.Add(this.tabpAcceleration);
			this.tabJalleLia.Controls.Add(this.tabpInitializeDevice);
			this.tabJalleLia.Controls.Add(this.tabpSounds);
			this.tabJalleLia.Controls.Add(this.tabpShutdown);
			this.tabJalleLia.Controls.Add(this.tabpCalibration);
			this.tabJalleLia.Controls.Add(this.tabpManualCalibration);
			this.tabJalleLia.Controls.Add(this.tabpBootloader);
			this.tabJalleLia.Controls.Add(this.tabpFirmwareUtils);
			this.tabJalleLia.Controls.Add(this.tabpStatus);
			this.tabJalleLia.Controls.Add(this.tabpAutoClick);
			this.tabJalleLia.Location = new System.Drawing.Point(5, 0);
			this.tabJalleLia.Multiline = true;
			this.tabJalleLia.Name = "tabJalleLia";
			this.tabJalleLia.SelectedIndex = 0;
			this.tabJalleLia.Size = new System.Drawing.Size(402, 447);
			this.tabJalleLia.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
			this.tabJalleLia.TabIndex = 1;
			// 
			// tabpSpeed
			// 
			this.tabpSpeed.Controls.Add(this.gbDirectionControlsLatch);
			this.tabpSpeed.Controls.Add(this.gbPointerSpeed);
			this.tabpSpeed.Location = new System.Drawing.Point(4, 58);
			this.tabpSpeed.Name = "tabpSpeed";
			this.tabpSpeed.Padding = new System.Windows.Forms.Padding(3);
			this.tabpSpeed.Size = new System.Drawing.Size(394, 385);
			this.tabpSpeed.TabIndex = 0;
			this.tabpSpeed.Text = "Motion";
			this.tabpSpeed.UseVisualStyleBackColor = true;
			// 
			// gbDirectionControlsLatch
			// 
			this.gbDirectionControlsLatch.Controls.Add(this.lMovementInputLatchTime);
			this.gbDirectionControlsLatch.Controls.Add(this.lMovementInputLatchTimeMax);
			this.gbDirectionControlsLatch.Controls.Add(this.tbMovementInputLatchTime);
			this.gbDirectionControlsLatch.Controls.Add(this.lMovementInputLatchTimeMin);
			this.gbDirectionControlsLatch.Location = new System.Drawing.Point(25, 104);
			this.gbDirectionControlsLatch.Name = "gbDirectionControlsLatch";
			this.gbDirectionControlsLatch.Size = new System.Drawing.Size(344, 104);
			this.gbDirectionControlsLatch.TabIndex = 3;
			this.gbDirectionControlsLatch.TabStop = false;
			this.gbDirectionControlsLatch.Text = "Direction switches latch";
			// 
			// lMovementInputLatchTime
			// 
			this.lMovementInputLatchTime.Location = new System.Drawing.Point(2, 18);
			this.lMovementInputLatchTime.Name = "lMovementInputLatchTime";
			this.lMovementInputLatchTime.Size = new System.Drawing.Size(341, 23);
			this.lMovementInputLatchTime.TabIndex = 9;
			this.lMovementInputLatchTime.Text = "Latch time";
			this.lMovementInputLatchTime.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// lMovementInputLatchTimeMax
			// 
			this.lMovementInputLatchTimeMax.AutoSize = true;
			this.lMovementInputLatchTimeMax.Location = new System.Drawing.Point(278, 57);
			this.lMovementInputLatchTimeMax.Name = "lMovementInputLatchTimeMax";
			this.lMovementInputLatchTimeMax.Size = new System.Drawing.Size(27, 13);
			this.lMovementInputLatchTimeMax.TabIndex = 7;
			this.lMovementInputLatchTimeMax.Text = "2.5s";
			// 
			// tbMovementInputLatchTime
			// 
			this.tbMovementInputLatchTime.LargeChange = 10;
			this.tbMovementInputLatchTime.Location = new System.Drawing.Point(72, 44);
			this.tbMovementInputLatchTime.Maximum = 255;
			this.tbMovementInputLatchTime.Minimum = 1;
			this.tbMovementInputLatchTime.Name = "tbMovementInputLatchTime";
			this.tbMovementInputLatchTime.Size = new System.Drawing.Size(200, 45);
			this.tbMovementInputLatchTime.TabIndex = 1;
			this.tbMovementInputLatchTime.TickFrequency = 10;
			this.tbMovementInputLatchTime.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.tbMovementInputLatchTime.Value = 1;
			// 
			// lMovementInputLatchTimeMin
			// 
			this.lMovementInputLatchTimeMin.Location = new System.Drawing.Point(0, 52);
			this.lMovementInputLatchTimeMin.Name = "lMovementInputLatchTimeMin";
			this.lMovementInputLatchTimeMin.Size = new System.Drawing.Size(66, 23);
			this.lMovementInputLatchTimeMin.TabIndex = 6;
			this.lMovementInputLatchTimeMin.Text = "0";
			this.lMovementInputLatchTimeMin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gbPointerSpeed
			// 
			this.gbPointerSpeed.Controls.Add(this.tbPointerSpeed);
			this.gbPointerSpeed.Controls.Add(this.lPointerSpeedFast);
			this.gbPointerSpeed.Controls.Add(this.lPointerSpeedSlow);
			this.gbPointerSpeed.Location = new System.Drawing.Point(26, 25);
			this.gbPointerSpeed.Name = "gbPointerSpeed";
			this.gbPointerSpeed.Size = new System.Drawing.Size(343, 73);
			this.gbPointerSpeed.TabIndex = 0;
			this.gbPointerSpeed.TabStop = false;
			this.gbPointerSpeed.Text = "Pointer speed";
			// 
			// tbPointerSpeed
			// 
			this.tbPointerSpeed.Location = new System.Drawing.Point(71, 19);
			this.tbPointerSpeed.Maximum = 255;
			this.tbPointerSpeed.Name = "tbPointerSpeed";
			this.tbPointerSpeed.Size = new System.Drawing.Size(200, 45);
			this.tbPointerSpeed.TabIndex = 0;
			this.tbPointerSpeed.TickFrequency = 10;
			this.tbPointerSpeed.TickStyle = System.Windows.Forms.TickStyle.Both;
			// 
			// lPointerSpeedFast
			// 
			this.lPointerSpeedFast.AutoSize = true;
			this.lPointerSpeedFast.Location = new System.Drawing.Point(277, 32);
			this.lPointerSpeedFast.Name = "lPointerSpeedFast";
			this.lPointerSpeedFast.Size = new System.Drawing.Size(27, 13);
			this.lPointerSpeedFast.TabIndex = 0;
			this.lPointerSpeedFast.Text = "Fast";
			// 
			// lPointerSpeedSlow
			// 
			this.lPointerSpeedSlow.Location = new System.Drawing.Point(-1, 27);
			this.lPointerSpeedSlow.Name = "lPointerSpeedSlow";
			this.lPointerSpeedSlow.Size = new System.Drawing.Size(66, 23);
			this.lPointerSpeedSlow.TabIndex = 0;
			this.lPointerSpeedSlow.Text = "Slow";
			this.lPointerSpeedSlow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tabpClick
			// 
			this.tabpClick.Controls.Add(this.gbClickControlsLatch);
			this.tabpClick.Controls.Add(this.gbFilterRepeatClick);
			this.tabpClick.Controls.Add(this.lAcceptTime);
			this.tabpClick.Controls.Add(this.lAcceptTimeMax);
			this.tabpClick.Controls.Add(this.lAcceptTimeMin);
			this.tabpClick.Controls.Add(this.cbSwitchD);
			this.tabpClick.Controls.Add(this.lSwitchD);
			this.tabpClick.Controls.Add(this.cbSwitchC);
			this.tabpClick.Controls.Add(this.lSwitchC);
			this.tabpClick.Controls.Add(this.cbSwitchB);
			this.tabpClick.Controls.Add(this.lSwitchB);
			this.tabpClick.Controls.Add(this.cbSwitchA);
			this.tabpClick.Controls.Add(this.lSwitchA);
			this.tabpClick.Controls.Add(this.tbAcceptTime);
			this.tabpClick.Location = new System.Drawing.Point(4, 58);
			this.tabpClick.Name = "tabpClick";
			this.tabpClick.Padding = new System.Windows.Forms.Padding(3);
			this.tabpClick.Size = new System.Drawing.Size(394, 385);
			this.tabpClick.TabIndex = 1;
			this.tabpClick.Text = "Click";
			this.tabpClick.UseVisualStyleBackColor = true;
			// 
			// gbClickControlsLatch
			// 
			this.gbClickControlsLatch.Controls.Add(this.lLatchTime);
			this.gbClickControlsLatch.Controls.Add(this.tbLatchTime);
			this.gbClickControlsLatch.Controls.Add(this.lLatchTimeMin);
			this.gbClickControlsLatch.Controls.Add(this.lLatchTimeMax);
			this.gbClickControlsLatch.Location = new System.Drawing.Point(12, 278);
			this.gbClickControlsLatch.Name = "gbClickControlsLatch";
			this.gbClickControlsLatch.Size = new System.Drawing.Size(370, 100);
			this.gbClickControlsLatch.TabIndex = 6;
			this.gbClickControlsLatch.TabStop = false;
			this.gbClickControlsLatch.Text = "Latch time";
			// 
			// lLatchTime
			// 
			this.lLatchTime.Location = new System.Drawing.Point(15, 17);
			this.lLatchTime.Name = "lLatchTime";
			this.lLatchTime.Size = new System.Drawing.Size(341, 20);
			this.lLatchTime.TabIndex = 13;
			this.lLatchTime.Text = "Time for a click to be latched";
			this.lLatchTime.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// tbLatchTime
			// 
			this.tbLatchTime.LargeChange = 10;
			this.tbLatchTime.Location = new System.Drawing.Point(87, 38);
			this.tbLatchTime.Maximum = 255;
			this.tbLatchTime.Minimum = 1;
			this.tbLatchTime.Name = "tbLatchTime";
			this.tbLatchTime.Size = new System.Drawing.Size(197, 45);
			this.tbLatchTime.TabIndex = 0;
			this.tbLatchTime.TickFrequency = 10;
			this.tbLatchTime.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.tbLatchTime.Value = 1;
			// 
			// lLatchTimeMin
			// 
			this.lLatchTimeMin.Location = new System.Drawing.Point(15, 47);
			this.lLatchTimeMin.Name = "lLatchTimeMin";
			this.lLatchTimeMin.Size = new System.Drawing.Size(66, 23);
			this.lLatchTimeMin.TabIndex = 11;
			this.lLatchTimeMin.Text = "0";
			this.lLatchTimeMin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lLatchTimeMax
			// 
			this.lLatchTimeMax.AutoSize = true;
			this.lLatchTimeMax.Location = new System.Drawing.Point(290, 52);
			this.lLatchTimeMax.Name = "lLatchTimeMax";
			this.lLatchTimeMax.Size = new System.Drawing.Size(27, 13);
			this.lLatchTimeMax.TabIndex = 12;
			this.lLatchTimeMax.Text = "2.5s";
			// 
			// gbFilterRepeatClick
			// 
			this.gbFilterRepeatClick.Controls.Add(this.lAntiRepeatClickTime);
			this.gbFilterRepeatClick.Controls.Add(this.lAntiRepeatClickTimeMax);
			this.gbFilterRepeatClick.Controls.Add(this.tbAntiRepeatClickTime);
			this.gbFilterRepeatClick.Controls.Add(this.lAntiRepeatClickTimeMin);
			this.gbFilterRepeatClick.Location = new System.Drawing.Point(12, 183);
			this.gbFilterRepeatClick.Name = "gbFilterRepeatClick";
			this.gbFilterRepeatClick.Size = new System.Drawing.Size(371, 89);
			this.gbFilterRepeatClick.TabIndex = 5;
			this.gbFilterRepeatClick.TabStop = false;
			this.gbFilterRepeatClick.Text = "Filter repeat";
			// 
			// lAntiRepeatClickTime
			// 
			this.lAntiRepeatClickTime.Location = new System.Drawing.Point(15, 16);
			this.lAntiRepeatClickTime.Name = "lAntiRepeatClickTime";
			this.lAntiRepeatClickTime.Size = new System.Drawing.Size(341, 20);
			this.lAntiRepeatClickTime.TabIndex = 9;
			this.lAntiRepeatClickTime.Text = "Minimum time between same click";
			this.lAntiRepeatClickTime.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// lAntiRepeatClickTimeMax
			// 
			this.lAntiRepeatClickTimeMax.AutoSize = true;
			this.lAntiRepeatClickTimeMax.Location = new System.Drawing.Point(290, 51);
			this.lAntiRepeatClickTimeMax.Name = "lAntiRepeatClickTimeMax";
			this.lAntiRepeatClickTimeMax.Size = new System.Drawing.Size(18, 13);
			this.lAntiRepeatClickTimeMax.TabIndex = 7;
			this.lAntiRepeatClickTimeMax.Text = "5s";
			// 
			// tbAntiRepeatClickTime
			// 
			this.tbAntiRepeatClickTime.LargeChange = 10;
			this.tbAntiRepeatClickTime.Location = new System.Drawing.Point(87, 39);
			this.tbAntiRepeatClickTime.Maximum = 255;
			this.tbAntiRepeatClickTime.Minimum = 1;
			this.tbAntiRepeatClickTime.Name = "tbAntiRepeatClickTime";
			this.tbAntiRepeatClickTime.Size = new System.Drawing.Size(197, 45);
			this.tbAntiRepeatClickTime.TabIndex = 0;
			this.tbAntiRepeatClickTime.TickFrequency = 10;
			this.tbAntiRepeatClickTime.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.tbAntiRepeatClickTime.Value = 1;
			// 
			// lAntiRepeatClickTimeMin
			// 
			this.lAntiRepeatClickTimeMin.Location = new System.Drawing.Point(15, 46);
			this.lAntiRepeatClickTimeMin.Name = "lAntiRepeatClickTimeMin";
			this.lAntiRepeatClickTimeMin.Size = new System.Drawing.Size(66, 23);
			this.lAntiRepeatClickTimeMin.TabIndex = 6;
			this.lAntiRepeatClickTimeMin.Text = "0.1s";
			this.lAntiRepeatClickTimeMin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lAcceptTime
			// 
			this.lAcceptTime.Location = new System.Drawing.Point(27, 112);
			this.lAcceptTime.Name = "lAcceptTime";
			this.lAcceptTime.Size = new System.Drawing.Size(341, 20);
			this.lAcceptTime.TabIndex = 21;
			this.lAcceptTime.Text = "Accept time";
			this.lAcceptTime.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// lAcceptTimeMax
			// 
			this.lAcceptTimeMax.AutoSize = true;
			this.lAcceptTimeMax.Location = new System.Drawing.Point(302, 148);
			this.lAcceptTimeMax.Name = "lAcceptTimeMax";
			this.lAcceptTimeMax.Size = new System.Drawing.Size(27, 13);
			this.lAcceptTimeMax.TabIndex = 20;
			this.lAcceptTimeMax.Text = "2.5s";
			// 
			// lAcceptTimeMin
			// 
			this.lAcceptTimeMin.Location = new System.Drawing.Point(27, 143);
			this.lAcceptTimeMin.Name = "lAcceptTimeMin";
			this.lAcceptTimeMin.Size = new System.Drawing.Size(66, 23);
			this.lAcceptTimeMin.TabIndex = 19;
			this.lAcceptTimeMin.Text = "0";
			this.lAcceptTimeMin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbSwitchD
			// 
			this.cbSwitchD.FormattingEnabled = true;
			this.cbSwitchD.Location = new System.Drawing.Point(169, 88);
			this.cbSwitchD.Name = "cbSwitchD";
			this.cbSwitchD.Size = new System.Drawing.Size(143, 21);
			this.cbSwitchD.TabIndex = 3;
			// 
			// lSwitchD
			// 
			this.lSwitchD.Location = new System.Drawing.Point(23, 86);
			this.lSwitchD.Name = "lSwitchD";
			this.lSwitchD.Size = new System.Drawing.Size(140, 23);
			this.lSwitchD.TabIndex = 10;
			this.lSwitchD.Text = "Switch D";
			this.lSwitchD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbSwitchC
			// 
			this.cbSwitchC.FormattingEnabled = true;
			this.cbSwitchC.Location = new System.Drawing.Point(169, 61);
			this.cbSwitchC.Name = "cbSwitchC";
			this.cbSwitchC.Size = new System.Drawing.Size(143, 21);
			this.cbSwitchC.TabIndex = 2;
			// 
			// lSwitchC
			// 
			this.lSwitchC.Location = new System.Drawing.Point(23, 59);
			this.lSwitchC.Name = "lSwitchC";
			this.lSwitchC.Size = new System.Drawing.Size(140, 23);
			this.lSwitchC.TabIndex = 11;
			this.lSwitchC.Text = "Switch C";
			this.lSwitchC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbSwitchB
			// 
			this.cbSwitchB.FormattingEnabled = true;
			this.cbSwitchB.Location = new System.Drawing.Point(169, 34);
			this.cbSwitchB.Name = "cbSwitchB";
			this.cbSwitchB.Size = new System.Drawing.Size(143, 21);
			this.cbSwitchB.TabIndex = 1;
			// 
			// lSwitchB
			// 
			this.lSwitchB.Location = new System.Drawing.Point(23, 32);
			this.lSwitchB.Name = "lSwitchB";
			this.lSwitchB.Size = new System.Drawing.Size(140, 23);
			this.lSwitchB.TabIndex = 12;
			this.lSwitchB.Text = "Switch B";
			this.lSwitchB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbSwitchA
			// 
			this.cbSwitchA.FormattingEnabled = true;
			this.cbSwitchA.Location = new System.Drawing.Point(169, 7);
			this.cbSwitchA.Name = "cbSwitchA";
			this.cbSwitchA.Size = new System.Drawing.Size(143, 21);
			this.cbSwitchA.TabIndex = 0;
			// 
			// lSwitchA
			// 
			this.lSwitchA.Location = new System.Drawing.Point(23, 5);
			this.lSwitchA.Name = "lSwitchA";
			this.lSwitchA.Size = new System.Drawing.Size(140, 23);
			this.lSwitchA.TabIndex = 14;
			this.lSwitchA.Text = "Switch A";
			this.lSwitchA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tbAcceptTime
			// 
			this.tbAcceptTime.LargeChange = 10;
			this.tbAcceptTime.Location = new System.Drawing.Point(99, 135);
			this.tbAcceptTime.Maximum = 255;
			this.tbAcceptTime.Name = "tbAcceptTime";
			this.tbAcceptTime.Size = new System.Drawing.Size(197, 45);
			this.tbAcceptTime.TabIndex = 4;
			this.tbAcceptTime.TickFrequency = 10;
			this.tbAcceptTime.TickStyle = System.Windows.Forms.TickStyle.Both;
			// 
			// tabpRotate
			// 
			this.tabpRotate.Controls.Add(this.pbRotateImage);
			this.tabpRotate.Controls.Add(this.gbInvert);
			this.tabpRotate.Controls.Add(this.gbRotation);
			this.tabpRotate.Location = new System.Drawing.Point(4, 58);
			this.tabpRotate.Name = "tabpRotate";
			this.tabpRotate.Padding = new System.Windows.Forms.Padding(3);
			this.tabpRotate.Size = new System.Drawing.Size(394, 385);
			this.tabpRotate.TabIndex = 2;
			this.tabpRotate.Text = "Rotate";
			this.tabpRotate.UseVisualStyleBackColor = true;
			// 
			// pbRotateImage
			// 
			this.pbRotateImage.Location = new System.Drawing.Point(160, 29);
			this.pbRotateImage.Name = "pbRotateImage";
			this.pbRotateImage.Size = new System.Drawing.Size(200, 200);
			this.pbRotateImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbRotateImage.TabIndex = 1;
			this.pbRotateImage.TabStop = false;
			// 
			// gbInvert
			// 
			this.gbInvert.Controls.Add(this.chInvertVertical);
			this.gbInvert.Controls.Add(this.chInvertHorizontal);
			this.gbInvert.Location = new System.Drawing.Point(22, 128);
			this.gbInvert.Name = "gbInvert";
			this.gbInvert.Size = new System.Drawing.Size(121, 90);
			this.gbInvert.TabIndex = 1;
			this.gbInvert.TabStop = false;
			this.gbInvert.Text = "Invert";
			// 
			// chInvertVertical
			// 
			this.chInvertVertical.AutoSize = true;
			this.chInvertVertical.Location = new System.Drawing.Point(17, 50);
			this.chInvertVertical.Name = "chInvertVertical";
			this.chInvertVertical.Size = new System.Drawing.Size(61, 17);
			this.chInvertVertical.TabIndex = 1;
			this.chInvertVertical.Text = "Vertical";
			this.chInvertVertical.UseVisualStyleBackColor = true;
			// 
			// chInvertHorizontal
			// 
			this.chInvertHorizontal.AutoSize = true;
			this.chInvertHorizontal.Location = new System.Drawing.Point(17, 27);
			this.chInvertHorizontal.Name = "chInvertHorizontal";
			this.chInvertHorizontal.Size = new System.Drawing.Size(73, 17);
			this.chInvertHorizontal.TabIndex = 0;
			this.chInvertHorizontal.Text = "Horizontal";
			this.chInvertHorizontal.UseVisualStyleBackColor = true;
			// 
			// gbRotation
			// 
			this.gbRotation.Controls.Add(this.rbRotate270);
			this.gbRotation.Controls.Add(this.rbRotate180);
			this.gbRotation.Controls.Add(this.rbRotate90);
			this.gbRotation.Controls.Add(this.rbRotate0);
			this.gbRotation.Location = new System.Drawing.Point(22, 32);
			this.gbRotation.Name = "gbRotation";
			this.gbRotation.Size = new System.Drawing.Size(121, 90);
			this.gbRotation.TabIndex = 0;
			this.gbRotation.TabStop = false;
			this.gbRotation.Text = "Rotation";
			// 
			// rbRotate270
			// 
			this.rbRotate270.AutoSize = true;
			this.rbRotate270.Location = new System.Drawing.Point(72, 49);
			this.rbRotate270.Name = "rbRotate270";
			this.rbRotate270.Size = new System.Drawing.Size(47, 17);
			this.rbRotate270.TabIndex = 3;
			this.rbRotate270.TabStop = true;
			this.rbRotate270.Text = "270°";
			this.rbRotate270.UseVisualStyleBackColor = true;
			// 
			// rbRotate180
			// 
			this.rbRotate180.AutoSize = true;
			this.rbRotate180.Location = new System.Drawing.Point(72, 26);
			this.rbRotate180.Name = "rbRotate180";
			this.rbRotate180.Size = new System.Drawing.Size(47, 17);
			this.rbRotate180.TabIndex = 1;
			this.rbRotate180.TabStop = true;
			this.rbRotate180.Text = "180°";
			this.rbRotate180.UseVisualStyleBackColor = true;
			// 
			// rbRotate90
			// 
			this.rbRotate90.AutoSize = true;
			this.rbRotate90.Location = new System.Drawing.Point(13, 49);
			this.rbRotate90.Name = "rbRotate90";
			this.rbRotate90.Size = new System.Drawing.Size(41, 17);
			this.rbRotate90.TabIndex = 2;
			this.rbRotate90.TabStop = true;
			this.rbRotate90.Text = "90°";
			this.rbRotate90.UseVisualStyleBackColor = true;
			// 
			// rbRotate0
			// 
			this.rbRotate0.AutoSize = true;
			this.rbRotate0.Location = new System.Drawing.Point(13, 26);
			this.rbRotate0.Name = "rbRotate0";
			this.rbRotate0.Size = new System.Drawing.Size(35, 17);
			this.rbRotate0.TabIndex = 0;
			this.rbRotate0.TabStop = true;
			this.rbRotate0.Text = "0°";
			this.rbRotate0.UseVisualStyleBackColor = true;
			// 
			// tabpLimit
			// 
			this.tabpLimit.Controls.Add(this.rbDiscretizeLimitedToVertical);
			this.tabpLimit.Controls.Add(this.rbDiscretizeLimitedToHorizontal);
			this.tabpLimit.Controls.Add(this.rbDiscretizeLimitedTo4);
			this.tabpLimit.Controls.Add(this.rbDiscretizeLimitedTo8);
			this.tabpLimit.Controls.Add(this.rbDiscretizeNoLimit);
			this.tabpLimit.Location = new System.Drawing.Point(4, 58);
			this.tabpLimit.Name = "tabpLimit";
			this.tabpLimit.Padding = new System.Windows.Forms.Padding(3);
			this.tabpLimit.Size = new System.Drawing.Size(394, 385);
			this.tabpLimit.TabIndex = 3;
			this.tabpLimit.Text = "Limit";
			this.tabpLimit.UseVisualStyleBackColor = true;
			// 
			// rbDiscretizeLimitedToVertical
			// 
			this.rbDiscretizeLimitedToVertical.AutoSize = true;
			this.rbDiscretizeLimitedToVertical.Location = new System.Drawing.Point(138, 164);
			this.rbDiscretizeLimitedToVertical.Name = "rbDiscretizeLimitedToVertical";
			this.rbDiscretizeLimitedToVertical.Size = new System.Drawing.Size(107, 17);
			this.rbDiscretizeLimitedToVertical.TabIndex = 4;
			this.rbDiscretizeLimitedToVertical.Text = "Limited to vertical";
			this.rbDiscretizeLimitedToVertical.UseVisualStyleBackColor = true;
			// 
			// rbDiscretizeLimitedToHorizontal
			// 
			this.rbDiscretizeLimitedToHorizontal.AutoSize = true;
			this.rbDiscretizeLimitedToHorizontal.Location = new System.Drawing.Point(138, 141);
			this.rbDiscretizeLimitedToHorizontal.Name = "rbDiscretizeLimitedToHorizontal";
			this.rbDiscretizeLimitedToHorizontal.Size = new System.Drawing.Size(118, 17);
			this.rbDiscretizeLimitedToHorizontal.TabIndex = 3;
			this.rbDiscretizeLimitedToHorizontal.Text = "Limited to horizontal";
			this.rbDiscretizeLimitedToHorizontal.UseVisualStyleBackColor = true;
			// 
			// rbDiscretizeLimitedTo4
			// 
			this.rbDiscretizeLimitedTo4.AutoSize = true;
			this.rbDiscretizeLimitedTo4.Location = new System.Drawing.Point(138, 118);
			this.rbDiscretizeLimitedTo4.Name = "rbDiscretizeLimitedTo4";
			this.rbDiscretizeLimitedTo4.Size = new System.Drawing.Size(79, 17);
			this.rbDiscretizeLimitedTo4.TabIndex = 2;
			this.rbDiscretizeLimitedTo4.Text = "Limited to 4";
			this.rbDiscretizeLimitedTo4.UseVisualStyleBackColor = true;
			// 
			// rbDiscretizeLimitedTo8
			// 
			this.rbDiscretizeLimitedTo8.AutoSize = true;
			this.rbDiscretizeLimitedTo8.Location = new System.Drawing.Point(138, 95);
			this.rbDiscretizeLimitedTo8.Name = "rbDiscretizeLimitedTo8";
			this.rbDiscretizeLimitedTo8.Size = new System.Drawing.Size(79, 17);
			this.rbDiscretizeLimitedTo8.TabIndex = 1;
			this.rbDiscretizeLimitedTo8.Text = "Limited to 8";
			this.rbDiscretizeLimitedTo8.UseVisualStyleBackColor = true;
			// 
			// rbDiscretizeNoLimit
			// 
			this.rbDiscretizeNoLimit.AutoSize = true;
			this.rbDiscretizeNoLimit.Checked = true;
			this.rbDiscretizeNoLimit.Location = new System.Drawing.Point(138, 72);
			this.rbDiscretizeNoLimit.Name = "rbDiscretizeNoLimit";
			this.rbDiscretizeNoLimit.Size = new System.Drawing.Size(59, 17);
			this.rbDiscretizeNoLimit.TabIndex = 0;
			this.rbDiscretizeNoLimit.TabStop = true;
			this.rbDiscretizeNoLimit.Text = "No limit";
			this.rbDiscretizeNoLimit.UseVisualStyleBackColor = true;
			// 
			// tabpAcceleration
			// 
			this.tabpAcceleration.Controls.Add(this.cbAccelerationMode);
			this.tabpAcceleration.Controls.Add(this.lAccelerationMode);
			this.tabpAcceleration.Location = new System.Drawing.Point(4, 58);
			this.tabpAcceleration.Name = "tabpAcceleration";
			this.tabpAcceleration.Padding = new System.Windows.Forms.Padding(3);
			this.tabpAcceleration.Size = new System.Drawing.Size(394, 385);
			this.tabpAcceleration.TabIndex = 4;
			this.tabpAcceleration.Text = "Acceleration";
			this.tabpAcceleration.UseVisualStyleBackColor = true;
			// 
			// cbAccelerationMode
			// 
			this.cbAccelerationMode.FormattingEnabled = true;
			this.cbAccelerationMode.Location = new System.Drawing.Point(173, 50);
			this.cbAccelerationMode.Name = "cbAccelerationMode";
			this.cbAccelerationMode.Size = new System.Drawing.Size(150, 21);
			this.cbAccelerationMode.TabIndex = 0;
			// 
			// lAccelerationMode
			// 
			this.lAccelerationMode.Location = new System.Drawing.Point(0, 48);
			this.lAccelerationMode.Name = "lAccelerationMode";
			this.lAccelerationMode.Size = new System.Drawing.Size(167, 23);
			this.lAccelerationMode.TabIndex = 0;
			this.lAccelerationMode.Text = "Acceleration mode";
			this.lAccelerationMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tabpInitializeDevice
			// 
			this.tabpInitializeDevice.Controls.Add(this.groupBox1);
			this.tabpInitializeDevice.Controls.Add(this.gbInitRf);
			this.tabpInitializeDevice.Controls.Add(this.bEnterBootloader);
			this.tabpInitializeDevice.Location = new System.Drawing.Point(4, 58);
			this.tabpInitializeDevice.Name = "tabpInitializeDevice";
			this.tabpInitializeDevice.Size = new System.Drawing.Size(394, 385);
			this.tabpInitializeDevice.TabIndex = 5;
			this.tabpInitializeDevice.Text = "Initialize";
			this.tabpInitializeDevice.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.tNewJalleLiaSerialString2);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.cbJalleLiaModel);
			this.groupBox1.Controls.Add(this.lJalleLiaModel);
			this.groupBox1.Controls.Add(this.udNewJalleLiaSerialString4);
			this.groupBox1.Controls.Add(this.udJalleLiaModel);
			this.groupBox1.Controls.Add(this.lJalleLiaSerialString3);
			this.groupBox1.Controls.Add(this.tJalleLiaSerialString1);
			this.groupBox1.Controls.Add(this.udNewJalleLiaSerialString5);
			this.groupBox1.Controls.Add(this.tJalleLiaSerialString4);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.tJalleLiaSerialString5);
			this.groupBox1.Controls.Add(this.lNewJalleLiaSerialString3);
			this.groupBox1.Controls.Add(this.tJalleLiaSerialString2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.dudNewJalleLiaSerialString1);
			this.groupBox1.Location = new System.Drawing.Point(5, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(384, 144);
			this.groupBox1.TabIndex = 17;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Identifier";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(18, 22);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(107, 18);
			this.label6.TabIndex = 0;
			this.label6.Text = "Model";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label6.Visible = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(55, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(61, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Serial string";
			// 
			// tNewJalleLiaSerialString2
			// 
			this.tNewJalleLiaSerialString2.Location = new System.Drawing.Point(163, 81);
			this.tNewJalleLiaSerialString2.Name = "tNewJalleLiaSerialString2";
			this.tNewJalleLiaSerialString2.Size = new System.Drawing.Size(33, 20);
			this.tNewJalleLiaSerialString2.TabIndex = 15;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(32, 84);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(84, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "New serial string";
			// 
			// cbJalleLiaModel
			// 
			this.cbJalleLiaModel.FormattingEnabled = true;
			this.cbJalleLiaModel.Location = new System.Drawing.Point(131, 22);
			this.cbJalleLiaModel.Name = "cbJalleLiaModel";
			this.cbJalleLiaModel.Size = new System.Drawing.Size(201, 21);
			this.cbJalleLiaModel.TabIndex = 0;
			this.cbJalleLiaModel.Visible = false;
			// 
			// lJalleLiaModel
			// 
			this.lJalleLiaModel.AutoSize = true;
			this.lJalleLiaModel.Location = new System.Drawing.Point(121, 114);
			this.lJalleLiaModel.Name = "lJalleLiaModel";
			this.lJalleLiaModel.Size = new System.Drawing.Size(36, 13);
			this.lJalleLiaModel.TabIndex = 0;
			this.lJalleLiaModel.Text = "Model";
			// 
			// udNewJalleLiaSerialString4
			// 
			this.udNewJalleLiaSerialString4.Location = new System.Drawing.Point(243, 81);
			this.udNewJalleLiaSerialString4.Maximum = new decimal(new int[] {
									999999,
									0,
									0,
									0});
			this.udNewJalleLiaSerialString4.Name = "udNewJalleLiaSerialString4";
			this.udNewJalleLiaSerialString4.Size = new System.Drawing.Size(68, 20);
			this.udNewJalleLiaSerialString4.TabIndex = 10;
			this.udNewJalleLiaSerialString4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// udJalleLiaModel
			// 
			this.udJalleLiaModel.Location = new System.Drawing.Point(163, 112);
			this.udJalleLiaModel.Name = "udJalleLiaModel";
			this.udJalleLiaModel.Size = new System.Drawing.Size(51, 20);
			this.udJalleLiaModel.TabIndex = 13;
			this.udJalleLiaModel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lJalleLiaSerialString3
			// 
			this.lJalleLiaSerialString3.AutoSize = true;
			this.lJalleLiaSerialString3.Location = new System.Drawing.Point(202, 56);
			this.lJalleLiaSerialString3.Name = "lJalleLiaSerialString3";
			this.lJalleLiaSerialString3.Size = new System.Drawing.Size(35, 13);
			this.lJalleLiaSerialString3.TabIndex = 3;
			this.lJalleLiaSerialString3.Text = "AAAA";
			// 
			// tJalleLiaSerialString1
			// 
			this.tJalleLiaSerialString1.Location = new System.Drawing.Point(122, 54);
			this.tJalleLiaSerialString1.MaxLength = 2;
			this.tJalleLiaSerialString1.Name = "tJalleLiaSerialString1";
			this.tJalleLiaSerialString1.ReadOnly = true;
			this.tJalleLiaSerialString1.Size = new System.Drawing.Size(23, 20);
			this.tJalleLiaSerialString1.TabIndex = 1;
			// 
			// udNewJalleLiaSerialString5
			// 
			this.udNewJalleLiaSerialString5.Location = new System.Drawing.Point(333, 81);
			this.udNewJalleLiaSerialString5.Name = "udNewJalleLiaSerialString5";
			this.udNewJalleLiaSerialString5.Size = new System.Drawing.Size(36, 20);
			this.udNewJalleLiaSerialString5.TabIndex = 12;
			this.udNewJalleLiaSerialString5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tJalleLiaSerialString4
			// 
			this.tJalleLiaSerialString4.Location = new System.Drawing.Point(243, 54);
			this.tJalleLiaSerialString4.MaxLength = 2;
			this.tJalleLiaSerialString4.Name = "tJalleLiaSerialString4";
			this.tJalleLiaSerialString4.ReadOnly = true;
			this.tJalleLiaSerialString4.Size = new System.Drawing.Size(54, 20);
			this.tJalleLiaSerialString4.TabIndex = 4;
			this.tJalleLiaSerialString4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(317, 56);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(10, 13);
			this.label5.TabIndex = 5;
			this.label5.Text = "-";
			// 
			// tJalleLiaSerialString5
			// 
			this.tJalleLiaSerialString5.Location = new System.Drawing.Point(333, 54);
			this.tJalleLiaSerialString5.MaxLength = 2;
			this.tJalleLiaSerialString5.Name = "tJalleLiaSerialString5";
			this.tJalleLiaSerialString5.ReadOnly = true;
			this.tJalleLiaSerialString5.Size = new System.Drawing.Size(22, 20);
			this.tJalleLiaSerialString5.TabIndex = 6;
			// 
			// lNewJalleLiaSerialString3
			// 
			this.lNewJalleLiaSerialString3.AutoSize = true;
			this.lNewJalleLiaSerialString3.Location = new System.Drawing.Point(202, 83);
			this.lNewJalleLiaSerialString3.Name = "lNewJalleLiaSerialString3";
			this.lNewJalleLiaSerialString3.Size = new System.Drawing.Size(35, 13);
			this.lNewJalleLiaSerialString3.TabIndex = 9;
			this.lNewJalleLiaSerialString3.Text = "AAAA";
			// 
			// tJalleLiaSerialString2
			// 
			this.tJalleLiaSerialString2.Location = new System.Drawing.Point(163, 54);
			this.tJalleLiaSerialString2.MaxLength = 2;
			this.tJalleLiaSerialString2.Name = "tJalleLiaSerialString2";
			this.tJalleLiaSerialString2.ReadOnly = true;
			this.tJalleLiaSerialString2.Size = new System.Drawing.Size(33, 20);
			this.tJalleLiaSerialString2.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(317, 83);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(10, 13);
			this.label3.TabIndex = 11;
			this.label3.Text = "-";
			// 
			// dudNewJalleLiaSerialString1
			// 
			this.dudNewJalleLiaSerialString1.Location = new System.Drawing.Point(122, 81);
			this.dudNewJalleLiaSerialString1.Name = "dudNewJalleLiaSerialString1";
			this.dudNewJalleLiaSerialString1.Size = new System.Drawing.Size(35, 20);
			this.dudNewJalleLiaSerialString1.TabIndex = 7;
			this.dudNewJalleLiaSerialString1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// gbInitRf
			// 
			this.gbInitRf.Controls.Add(this.label10);
			this.gbInitRf.Controls.Add(this.label9);
			this.gbInitRf.Controls.Add(this.label8);
			this.gbInitRf.Controls.Add(this.label7);
			this.gbInitRf.Controls.Add(this.label4);
			this.gbInitRf.Controls.Add(this.udRemoteRfAddress4);
			this.gbInitRf.Controls.Add(this.udRemoteRfAddress3);
			this.gbInitRf.Controls.Add(this.udRemoteRfAddress2);
			this.gbInitRf.Controls.Add(this.udRemoteRfAddress1);
			this.gbInitRf.Controls.Add(this.udLocalRfAddress);
			this.gbInitRf.Location = new System.Drawing.Point(5, 153);
			this.gbInitRf.Name = "gbInitRf";
			this.gbInitRf.Size = new System.Drawing.Size(385, 149);
			this.gbInitRf.TabIndex = 16;
			this.gbInitRf.TabStop = false;
			this.gbInitRf.Text = "RF";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(63, 120);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(110, 13);
			this.label10.TabIndex = 11;
			this.label10.Text = "Remote RF address 4";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(63, 94);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(110, 13);
			this.label9.TabIndex = 12;
			this.label9.Text = "Remote RF address 3";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(63, 68);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(110, 13);
			this.label8.TabIndex = 13;
			this.label8.Text = "Remote RF address 2";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(63, 42);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(110, 13);
			this.label7.TabIndex = 14;
			this.label7.Text = "Remote RF address 1";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(83, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(90, 13);
			this.label4.TabIndex = 15;
			this.label4.Text = "Local RF address";
			// 
			// udRemoteRfAddress4
			// 
			this.udRemoteRfAddress4.Hexadecimal = true;
			this.udRemoteRfAddress4.Location = new System.Drawing.Point(179, 118);
			this.udRemoteRfAddress4.MinimumLength = 0;
			this.udRemoteRfAddress4.Name = "udRemoteRfAddress4";
			this.udRemoteRfAddress4.Size = new System.Drawing.Size(100, 20);
			this.udRemoteRfAddress4.TabIndex = 10;
			this.udRemoteRfAddress4.Value = new decimal(new int[] {
									0,
									0,
									0,
									0});
			// 
			// udRemoteRfAddress3
			// 
			this.udRemoteRfAddress3.Hexadecimal = true;
			this.udRemoteRfAddress3.Location = new System.Drawing.Point(179, 92);
			this.udRemoteRfAddress3.MinimumLength = 0;
			this.udRemoteRfAddress3.Name = "udRemoteRfAddress3";
			this.udRemoteRfAddress3.Size = new System.Drawing.Size(100, 20);
			this.udRemoteRfAddress3.TabIndex = 9;
			this.udRemoteRfAddress3.Value = new decimal(new int[] {
									0,
									0,
									0,
									0});
			// 
			// udRemoteRfAddress2
			// 
			this.udRemoteRfAddress2.Hexadecimal = true;
			this.udRemoteRfAddress2.Location = new System.Drawing.Point(179, 66);
			this.udRemoteRfAddress2.MinimumLength = 0;
			this.udRemoteRfAddress2.Name = "udRemoteRfAddress2";
			this.udRemoteRfAddress2.Size = new System.Drawing.Size(100, 20);
			this.udRemoteRfAddress2.TabIndex = 8;
			this.udRemoteRfAddress2.Value = new decimal(new int[] {
									0,
									0,
									0,
									0});
			// 
			// udRemoteRfAddress1
			// 
			this.udRemoteRfAddress1.Hexadecimal = true;
			this.udRemoteRfAddress1.Location = new System.Drawing.Point(179, 40);
			this.udRemoteRfAddress1.MinimumLength = 0;
			this.udRemoteRfAddress1.Name = "udRemoteRfAddress1";
			this.udRemoteRfAddress1.Size = new System.Drawing.Size(100, 20);
			this.udRemoteRfAddress1.TabIndex = 7;
			this.udRemoteRfAddress1.Value = new decimal(new int[] {
									0,
									0,
									0,
									0});
			// 
			// udLocalRfAddress
			// 
			this.udLocalRfAddress.Hexadecimal = true;
			this.udLocalRfAddress.Location = new System.Drawing.Point(179, 14);
			this.udLocalRfAddress.MinimumLength = 0;
			this.udLocalRfAddress.Name = "udLocalRfAddress";
			this.udLocalRfAddress.Size = new System.Drawing.Size(100, 20);
			this.udLocalRfAddress.TabIndex = 6;
			this.udLocalRfAddress.Value = new decimal(new int[] {
									0,
									0,
									0,
									0});
			// 
			// bEnterBootloader
			// 
			this.bEnterBootloader.Location = new System.Drawing.Point(147, 308);
			this.bEnterBootloader.Name = "bEnterBootloader";
			this.bEnterBootloader.Size = new System.Drawing.Size(101, 23);
			this.bEnterBootloader.TabIndex = 14;
			this.bEnterBootloader.Text = "Enter bootloader";
			this.bEnterBootloader.UseVisualStyleBackColor = true;
			// 
			// tabpSounds
			// 
			this.tabpSounds.Controls.Add(this.lValidClickBeepDuration);
			this.tabpSounds.Controls.Add(this.lValidClickBeepDurationMax);
			this.tabpSounds.Controls.Add(this.lValidClickBeepDurationMin);
			this.tabpSounds.Controls.Add(this.chLowBatterySound);
			this.tabpSounds.Controls.Add(this.chDragBeep);
			this.tabpSounds.Controls.Add(this.chValidClickBeep);
			this.tabpSounds.Controls.Add(this.tbBeepDuration);
			this.tabpSounds.Location = new System.Drawing.Point(4, 58);
			this.tabpSounds.Name = "tabpSounds";
			this.tabpSounds.Size = new System.Drawing.Size(394, 385);
			this.tabpSounds.TabIndex = 7;
			this.tabpSounds.Text = "Sounds";
			this.tabpSounds.UseVisualStyleBackColor = true;
			// 
			// lValidClickBeepDuration
			// 
			this.lValidClickBeepDuration.Location = new System.Drawing.Point(51, 103);
			this.lValidClickBeepDuration.Name = "lValidClickBeepDuration";
			this.lValidClickBeepDuration.Size = new System.Drawing.Size(292, 23);
			this.lValidClickBeepDuration.TabIndex = 5;
			this.lValidClickBeepDuration.Text = "Valid click beep duration";
			this.lValidClickBeepDuration.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// lValidClickBeepDurationMax
			// 
			this.lValidClickBeepDurationMax.AutoSize = true;
			this.lValidClickBeepDurationMax.Location = new System.Drawing.Point(302, 142);
			this.lValidClickBeepDurationMax.Name = "lValidClickBeepDurationMax";
			this.lValidClickBeepDurationMax.Size = new System.Drawing.Size(27, 13);
			this.lValidClickBeepDurationMax.TabIndex = 3;
			this.lValidClickBeepDurationMax.Text = "Fast";
			// 
			// lValidClickBeepDurationMin
			// 
			this.lValidClickBeepDurationMin.Location = new System.Drawing.Point(4, 142);
			this.lValidClickBeepDurationMin.Name = "lValidClickBeepDurationMin";
			this.lValidClickBeepDurationMin.Size = new System.Drawing.Size(89, 23);
			this.lValidClickBeepDurationMin.TabIndex = 2;
			this.lValidClickBeepDurationMin.Text = "Slow";
			this.lValidClickBeepDurationMin.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// chLowBatterySound
			// 
			this.chLowBatterySound.AutoSize = true;
			this.chLowBatterySound.Location = new System.Drawing.Point(145, 76);
			this.chLowBatterySound.Name = "chLowBatterySound";
			this.chLowBatterySound.Size = new System.Drawing.Size(81, 17);
			this.chLowBatterySound.TabIndex = 2;
			this.chLowBatterySound.Text = "Low battery";
			this.chLowBatterySound.UseVisualStyleBackColor = true;
			// 
			// chDragBeep
			// 
			this.chDragBeep.AutoSize = true;
			this.chDragBeep.Location = new System.Drawing.Point(145, 53);
			this.chDragBeep.Name = "chDragBeep";
			this.chDragBeep.Size = new System.Drawing.Size(96, 17);
			this.chDragBeep.TabIndex = 1;
			this.chDragBeep.Text = "Dragging beep";
			this.chDragBeep.UseVisualStyleBackColor = true;
			// 
			// chValidClickBeep
			// 
			this.chValidClickBeep.AutoSize = true;
			this.chValidClickBeep.Location = new System.Drawing.Point(145, 30);
			this.chValidClickBeep.Name = "chValidClickBeep";
			this.chValidClickBeep.Size = new System.Drawing.Size(101, 17);
			this.chValidClickBeep.TabIndex = 0;
			this.chValidClickBeep.Text = "Valid click beep";
			this.chValidClickBeep.UseVisualStyleBackColor = true;
			// 
			// tbBeepDuration
			// 
			this.tbBeepDuration.LargeChange = 1;
			this.tbBeepDuration.Location = new System.Drawing.Point(99, 129);
			this.tbBeepDuration.Maximum = 5;
			this.tbBeepDuration.Name = "tbBeepDuration";
			this.tbBeepDuration.Size = new System.Drawing.Size(197, 45);
			this.tbBeepDuration.TabIndex = 3;
			this.tbBeepDuration.TickStyle = System.Windows.Forms.TickStyle.Both;
			// 
			// tabpShutdown
			// 
			this.tabpShutdown.Controls.Add(this.gbAlternateReceivers);
			this.tabpShutdown.Controls.Add(this.gbShutdown);
			this.tabpShutdown.Location = new System.Drawing.Point(4, 58);
			this.tabpShutdown.Name = "tabpShutdown";
			this.tabpShutdown.Size = new System.Drawing.Size(394, 385);
			this.tabpShutdown.TabIndex = 8;
			this.tabpShutdown.Text = "Shutdown";
			this.tabpShutdown.UseVisualStyleBackColor = true;
			// 
			// gbAlternateReceivers
			// 
			this.gbAlternateReceivers.Controls.Add(this.chUseBDoubleClickForPattern);
			this.gbAlternateReceivers.Location = new System.Drawing.Point(3, 235);
			this.gbAlternateReceivers.Name = "gbAlternateReceivers";
			this.gbAlternateReceivers.Size = new System.Drawing.Size(387, 107);
			this.gbAlternateReceivers.TabIndex = 10;
			this.gbAlternateReceivers.TabStop = false;
			// 
			// chUseBDoubleClickForPattern
			// 
			this.chUseBDoubleClickForPattern.AutoSize = true;
			this.chUseBDoubleClickForPattern.Location = new System.Drawing.Point(61, 29);
			this.chUseBDoubleClickForPattern.Name = "chUseBDoubleClickForPattern";
			this.chUseBDoubleClickForPattern.Size = new System.Drawing.Size(265, 17);
			this.chUseBDoubleClickForPattern.TabIndex = 0;
			this.chUseBDoubleClickForPattern.Text = "Alternate receivers making double-click in switch B";
			this.chUseBDoubleClickForPattern.UseVisualStyleBackColor = true;
			// 
			// gbShutdown
			// 
			this.gbShutdown.Controls.Add(this.chIdleMinutesToDisableradio);
			this.gbShutdown.Controls.Add(this.cbShutdownSwitch);
			this.gbShutdown.Controls.Add(this.lIdleMinutesToDisableRadio);
			this.gbShutdown.Controls.Add(this.lShutdownSwitch);
			this.gbShutdown.Controls.Add(this.bShutdownNow);
			this.gbShutdown.Controls.Add(this.udIdleTimeDisableRadio);
			this.gbShutdown.Controls.Add(this.lShutdownAcceptTime);
			this.gbShutdown.Controls.Add(this.tbShutdownTime);
			this.gbShutdown.Controls.Add(this.lShutdownAcceptTimeMax);
			this.gbShutdown.Controls.Add(this.lShutdownAcceptTimeMin);
			this.gbShutdown.Location = new System.Drawing.Point(3, 3);
			this.gbShutdown.Name = "gbShutdown";
			this.gbShutdown.Size = new System.Drawing.Size(387, 226);
			this.gbShutdown.TabIndex = 9;
			this.gbShutdown.TabStop = false;
			// 
			// chIdleMinutesToDisableradio
			// 
			this.chIdleMinutesToDisableradio.AutoSize = true;
			this.chIdleMinutesToDisableradio.Location = new System.Drawing.Point(61, 192);
			this.chIdleMinutesToDisableradio.Name = "chIdleMinutesToDisableradio";
			this.chIdleMinutesToDisableradio.Size = new System.Drawing.Size(15, 14);
			this.chIdleMinutesToDisableradio.TabIndex = 6;
			this.chIdleMinutesToDisableradio.UseVisualStyleBackColor = true;
			// 
			// cbShutdownSwitch
			// 
			this.cbShutdownSwitch.FormattingEnabled = true;
			this.cbShutdownSwitch.Location = new System.Drawing.Point(140, 22);
			this.cbShutdownSwitch.Name = "cbShutdownSwitch";
			this.cbShutdownSwitch.Size = new System.Drawing.Size(143, 21);
			this.cbShutdownSwitch.TabIndex = 0;
			// 
			// lIdleMinutesToDisableRadio
			// 
			this.lIdleMinutesToDisableRadio.Enabled = false;
			this.lIdleMinutesToDisableRadio.Location = new System.Drawing.Point(82, 187);
			this.lIdleMinutesToDisableRadio.Name = "lIdleMinutesToDisableRadio";
			this.lIdleMinutesToDisableRadio.Size = new System.Drawing.Size(185, 23);
			this.lIdleMinutesToDisableRadio.TabIndex = 2;
			this.lIdleMinutesToDisableRadio.Text = "Idle minutes to disable radio";
			this.lIdleMinutesToDisableRadio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lShutdownSwitch
			// 
			this.lShutdownSwitch.Location = new System.Drawing.Point(6, 20);
			this.lShutdownSwitch.Name = "lShutdownSwitch";
			this.lShutdownSwitch.Size = new System.Drawing.Size(128, 23);
			this.lShutdownSwitch.TabIndex = 2;
			this.lShutdownSwitch.Text = "Shutdown switch";
			this.lShutdownSwitch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// bShutdownNow
			// 
			this.bShutdownNow.Location = new System.Drawing.Point(127, 137);
			this.bShutdownNow.Name = "bShutdownNow";
			this.bShutdownNow.Size = new System.Drawing.Size(133, 31);
			this.bShutdownNow.TabIndex = 2;
			this.bShutdownNow.Text = "&Shutdown now";
			this.bShutdownNow.UseVisualStyleBackColor = true;
			// 
			// udIdleTimeDisableRadio
			// 
			this.udIdleTimeDisableRadio.Enabled = false;
			this.udIdleTimeDisableRadio.Location = new System.Drawing.Point(273, 190);
			this.udIdleTimeDisableRadio.Name = "udIdleTimeDisableRadio";
			this.udIdleTimeDisableRadio.Size = new System.Drawing.Size(42, 20);
			this.udIdleTimeDisableRadio.TabIndex = 3;
			this.udIdleTimeDisableRadio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lShutdownAcceptTime
			// 
			this.lShutdownAcceptTime.Location = new System.Drawing.Point(72, 46);
			this.lShutdownAcceptTime.Name = "lShutdownAcceptTime";
			this.lShutdownAcceptTime.Size = new System.Drawing.Size(243, 23);
			this.lShutdownAcceptTime.TabIndex = 2;
			this.lShutdownAcceptTime.Text = "Shutdown accept time";
			this.lShutdownAcceptTime.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// tbShutdownTime
			// 
			this.tbShutdownTime.Location = new System.Drawing.Point(95, 72);
			this.tbShutdownTime.Name = "tbShutdownTime";
			this.tbShutdownTime.Size = new System.Drawing.Size(197, 45);
			this.tbShutdownTime.TabIndex = 1;
			this.tbShutdownTime.TickStyle = System.Windows.Forms.TickStyle.Both;
			// 
			// lShutdownAcceptTimeMax
			// 
			this.lShutdownAcceptTimeMax.AutoSize = true;
			this.lShutdownAcceptTimeMax.Location = new System.Drawing.Point(298, 85);
			this.lShutdownAcceptTimeMax.Name = "lShutdownAcceptTimeMax";
			this.lShutdownAcceptTimeMax.Size = new System.Drawing.Size(24, 13);
			this.lShutdownAcceptTimeMax.TabIndex = 5;
			this.lShutdownAcceptTimeMax.Text = "10s";
			// 
			// lShutdownAcceptTimeMin
			// 
			this.lShutdownAcceptTimeMin.Location = new System.Drawing.Point(5, 80);
			this.lShutdownAcceptTimeMin.Name = "lShutdownAcceptTimeMin";
			this.lShutdownAcceptTimeMin.Size = new System.Drawing.Size(84, 23);
			this.lShutdownAcceptTimeMin.TabIndex = 4;
			this.lShutdownAcceptTimeMin.Text = "2.5s";
			this.lShutdownAcceptTimeMin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tabpCalibration
			// 
			this.tabpCalibration.Controls.Add(this.lMinDeadZoneWidth);
			this.tabpCalibration.Controls.Add(this.lMaxDeadZoneWidth);
			this.tabpCalibration.Controls.Add(this.lEstadoZ);
			this.tabpCalibration.Controls.Add(this.lEstadoY);
			this.tabpCalibration.Controls.Add(this.lEstadoX);
			this.tabpCalibration.Controls.Add(this.lCalibrationText);
			this.tabpCalibration.Controls.Add(this.lDeadZoneWidth);
			this.tabpCalibration.Controls.Add(this.bAdvancedCalibrationParameters);
			this.tabpCalibration.Controls.Add(this.bStartCalibration);
			this.tabpCalibration.Controls.Add(this.pbCalibrationLeft);
			this.tabpCalibration.Controls.Add(this.pbCalibrationDown);
			this.tabpCalibration.Controls.Add(this.pbCalibrationRight);
			this.tabpCalibration.Controls.Add(this.pbCalibrationUp);
			this.tabpCalibration.Controls.Add(this.prCalibrationY);
			this.tabpCalibration.Controls.Add(this.prCalibrationX);
			this.tabpCalibration.Controls.Add(this.tbDeadZoneWidth);
			this.tabpCalibration.Location = new System.Drawing.Point(4, 58);
			this.tabpCalibration.Name = "tabpCalibration";
			this.tabpCalibration.Size = new System.Drawing.Size(394, 385);
			this.tabpCalibration.TabIndex = 9;
			this.tabpCalibration.Text = "Calibration";
			this.tabpCalibration.UseVisualStyleBackColor = true;
			// 
			// lMinDeadZoneWidth
			// 
			this.lMinDeadZoneWidth.Location = new System.Drawing.Point(18, 318);
			this.lMinDeadZoneWidth.Name = "lMinDeadZoneWidth";
			this.lMinDeadZoneWidth.Size = new System.Drawing.Size(80, 23);
			this.lMinDeadZoneWidth.TabIndex = 8;
			this.lMinDeadZoneWidth.Text = "5%";
			this.lMinDeadZoneWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lMaxDeadZoneWidth
			// 
			this.lMaxDeadZoneWidth.Location = new System.Drawing.Point(297, 318);
			this.lMaxDeadZoneWidth.Name = "lMaxDeadZoneWidth";
			this.lMaxDeadZoneWidth.Size = new System.Drawing.Size(80, 23);
			this.lMaxDeadZoneWidth.TabIndex = 8;
			this.lMaxDeadZoneWidth.Text = "25%";
			this.lMaxDeadZoneWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lEstadoZ
			// 
			this.lEstadoZ.AutoSize = true;
			this.lEstadoZ.Location = new System.Drawing.Point(4, 278);
			this.lEstadoZ.Name = "lEstadoZ";
			this.lEstadoZ.Size = new System.Drawing.Size(14, 13);
			this.lEstadoZ.TabIndex = 6;
			this.lEstadoZ.Text = "Z";
			// 
			// lEstadoY
			// 
			this.lEstadoY.AutoSize = true;
			this.lEstadoY.Location = new System.Drawing.Point(4, 265);
			this.lEstadoY.Name = "lEstadoY";
			this.lEstadoY.Size = new System.Drawing.Size(14, 13);
			this.lEstadoY.TabIndex = 6;
			this.lEstadoY.Text = "Y";
			// 
			// lEstadoX
			// 
			this.lEstadoX.AutoSize = true;
			this.lEstadoX.Location = new System.Drawing.Point(4, 252);
			this.lEstadoX.Name = "lEstadoX";
			this.lEstadoX.Size = new System.Drawing.Size(14, 13);
			this.lEstadoX.TabIndex = 6;
			this.lEstadoX.Text = "X";
			// 
			// lCalibrationText
			// 
			this.lCalibrationText.Location = new System.Drawing.Point(4, 4);
			this.lCalibrationText.Name = "lCalibrationText";
			this.lCalibrationText.Size = new System.Drawing.Size(305, 31);
			this.lCalibrationText.TabIndex = 5;
			this.lCalibrationText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lDeadZoneWidth
			// 
			this.lDeadZoneWidth.Location = new System.Drawing.Point(3, 284);
			this.lDeadZoneWidth.Name = "lDeadZoneWidth";
			this.lDeadZoneWidth.Size = new System.Drawing.Size(387, 22);
			this.lDeadZoneWidth.TabIndex = 4;
			this.lDeadZoneWidth.Text = "Dead zone width";
			this.lDeadZoneWidth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// bAdvancedCalibrationParameters
			// 
			this.bAdvancedCalibrationParameters.Location = new System.Drawing.Point(315, 37);
			this.bAdvancedCalibrationParameters.Name = "bAdvancedCalibrationParameters";
			this.bAdvancedCalibrationParameters.Size = new System.Drawing.Size(75, 23);
			this.bAdvancedCalibrationParameters.TabIndex = 2;
			this.bAdvancedCalibrationParameters.Text = "&Advanced";
			this.bAdvancedCalibrationParameters.UseVisualStyleBackColor = true;
			// 
			// bStartCalibration
			// 
			this.bStartCalibration.Location = new System.Drawing.Point(315, 8);
			this.bStartCalibration.Name = "bStartCalibration";
			this.bStartCalibration.Size = new System.Drawing.Size(75, 23);
			this.bStartCalibration.TabIndex = 2;
			this.bStartCalibration.Text = "&Start";
			this.bStartCalibration.UseVisualStyleBackColor = true;
			// 
			// pbCalibrationLeft
			// 
			this.pbCalibrationLeft.Location = new System.Drawing.Point(41, 114);
			this.pbCalibrationLeft.Name = "pbCalibrationLeft";
			this.pbCalibrationLeft.Size = new System.Drawing.Size(100, 94);
			this.pbCalibrationLeft.TabIndex = 1;
			this.pbCalibrationLeft.TabStop = false;
			// 
			// pbCalibrationDown
			// 
			this.pbCalibrationDown.Location = new System.Drawing.Point(147, 187);
			this.pbCalibrationDown.Name = "pbCalibrationDown";
			this.pbCalibrationDown.Size = new System.Drawing.Size(100, 94);
			this.pbCalibrationDown.TabIndex = 1;
			this.pbCalibrationDown.TabStop = false;
			// 
			// pbCalibrationRight
			// 
			this.pbCalibrationRight.Location = new System.Drawing.Point(253, 114);
			this.pbCalibrationRight.Name = "pbCalibrationRight";
			this.pbCalibrationRight.Size = new System.Drawing.Size(100, 94);
			this.pbCalibrationRight.TabIndex = 1;
			this.pbCalibrationRight.TabStop = false;
			// 
			// pbCalibrationUp
			// 
			this.pbCalibrationUp.Location = new System.Drawing.Point(147, 41);
			this.pbCalibrationUp.Name = "pbCalibrationUp";
			this.pbCalibrationUp.Size = new System.Drawing.Size(100, 94);
			this.pbCalibrationUp.TabIndex = 1;
			this.pbCalibrationUp.TabStop = false;
			// 
			// prCalibrationY
			// 
			this.prCalibrationY.Location = new System.Drawing.Point(147, 164);
			this.prCalibrationY.Name = "prCalibrationY";
			this.prCalibrationY.Size = new System.Drawing.Size(100, 17);
			this.prCalibrationY.TabIndex = 0;
			// 
			// prCalibrationX
			// 
			this.prCalibrationX.Location = new System.Drawing.Point(147, 141);
			this.prCalibrationX.Name = "prCalibrationX";
			this.prCalibrationX.Size = new System.Drawing.Size(100, 17);
			this.prCalibrationX.TabIndex = 0;
			// 
			// tbDeadZoneWidth
			// 
			this.tbDeadZoneWidth.AutoSize = false;
			this.tbDeadZoneWidth.Location = new System.Drawing.Point(104, 309);
			this.tbDeadZoneWidth.Maximum = 25;
			this.tbDeadZoneWidth.Minimum = 5;
			this.tbDeadZoneWidth.Name = "tbDeadZoneWidth";
			this.tbDeadZoneWidth.Size = new System.Drawing.Size(187, 43);
			this.tbDeadZoneWidth.TabIndex = 7;
			this.tbDeadZoneWidth.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.tbDeadZoneWidth.Value = 20;
			// 
			// tabpManualCalibration
			// 
			this.tabpManualCalibration.Controls.Add(this.lCalibrationMode);
			this.tabpManualCalibration.Controls.Add(this.bReadDebug);
			this.tabpManualCalibration.Controls.Add(this.bEnterCalibrationMode);
			this.tabpManualCalibration.Controls.Add(this.gValoresTabla);
			this.tabpManualCalibration.Location = new System.Drawing.Point(4, 58);
			this.tabpManualCalibration.Name = "tabpManualCalibration";
			this.tabpManualCalibration.Padding = new System.Windows.Forms.Padding(3);
			this.tabpManualCalibration.Size = new System.Drawing.Size(394, 385);
			this.tabpManualCalibration.TabIndex = 11;
			this.tabpManualCalibration.Text = "Manual calibration";
			this.tabpManualCalibration.UseVisualStyleBackColor = true;
			// 
			// lCalibrationMode
			// 
			this.lCalibrationMode.Location = new System.Drawing.Point(36, 290);
			this.lCalibrationMode.Name = "lCalibrationMode";
			this.lCalibrationMode.Size = new System.Drawing.Size(224, 42);
			this.lCalibrationMode.TabIndex = 8;
			this.lCalibrationMode.Text = "_";
			// 
			// bReadDebug
			// 
			this.bReadDebug.Location = new System.Drawing.Point(266, 319);
			this.bReadDebug.Name = "bReadDebug";
			this.bReadDebug.Size = new System.Drawing.Size(113, 23);
			this.bReadDebug.TabIndex = 7;
			this.bReadDebug.Text = "Read debug";
			this.bReadDebug.UseVisualStyleBackColor = true;
			// 
			// bEnterCalibrationMode
			// 
			this.bEnterCalibrationMode.Location = new System.Drawing.Point(266, 290);
			this.bEnterCalibrationMode.Name = "bEnterCalibrationMode";
			this.bEnterCalibrationMode.Size = new System.Drawing.Size(113, 23);
			this.bEnterCalibrationMode.TabIndex = 7;
			this.bEnterCalibrationMode.Text = "Calibration mode";
			this.bEnterCalibrationMode.UseVisualStyleBackColor = true;
			// 
			// gValoresTabla
			// 
			this.gValoresTabla.EnableSort = true;
			this.gValoresTabla.Location = new System.Drawing.Point(48, 24);
			this.gValoresTabla.Name = "gValoresTabla";
			this.gValoresTabla.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
			this.gValoresTabla.SelectionMode = SourceGrid.GridSelectionMode.Row;
			this.gValoresTabla.Size = new System.Drawing.Size(298, 248);
			this.gValoresTabla.TabIndex = 6;
			this.gValoresTabla.TabStop = true;
			this.gValoresTabla.ToolTipText = "";
			// 
			// tabpBootloader
			// 
			this.tabpBootloader.Controls.Add(this.lNewFirmwareVersionValue);
			this.tabpBootloader.Controls.Add(this.lCurrentSerialNumberValue);
			this.tabpBootloader.Controls.Add(this.lFirmwareVersionValue);
			this.tabpBootloader.Controls.Add(this.lNewFirmwareVersion);
			this.tabpBootloader.Controls.Add(this.lCurrentSerialNumber);
			this.tabpBootloader.Controls.Add(this.lFirmwareVersion);
			this.tabpBootloader.Controls.Add(this.chOverwriteSerialNumber);
			this.tabpBootloader.Controls.Add(this.chOverwriteConfigurationBits);
			this.tabpBootloader.Controls.Add(this.chOverwriteConfiguration);
			this.tabpBootloader.Controls.Add(this.tBootloaderInfo);
			this.tabpBootloader.Controls.Add(this.bProgramFirmware);
			this.tabpBootloader.Controls.Add(this.bResetInBootloaderMode);
			this.tabpBootloader.Controls.Add(this.bLoadFirmware);
			this.tabpBootloader.Location = new System.Drawing.Point(4, 58);
			this.tabpBootloader.Name = "tabpBootloader";
			this.tabpBootloader.Size = new System.Drawing.Size(394, 385);
			this.tabpBootloader.TabIndex = 10;
			this.tabpBootloader.Text = "Bootloader";
			this.tabpBootloader.UseVisualStyleBackColor = true;
			// 
			// lNewFirmwareVersionValue
			// 
			this.lNewFirmwareVersionValue.AutoSize = true;
			this.lNewFirmwareVersionValue.Location = new System.Drawing.Point(173, 187);
			this.lNewFirmwareVersionValue.Name = "lNewFirmwareVersionValue";
			this.lNewFirmwareVersionValue.Size = new System.Drawing.Size(13, 13);
			this.lNewFirmwareVersionValue.TabIndex = 3;
			this.lNewFirmwareVersionValue.Text = "_";
			// 
			// lCurrentSerialNumberValue
			// 
			this.lCurrentSerialNumberValue.AutoSize = true;
			this.lCurrentSerialNumberValue.Location = new System.Drawing.Point(173, 129);
			this.lCurrentSerialNumberValue.Name = "lCurrentSerialNumberValue";
			this.lCurrentSerialNumberValue.Size = new System.Drawing.Size(13, 13);
			this.lCurrentSerialNumberValue.TabIndex = 3;
			this.lCurrentSerialNumberValue.Text = "_";
			// 
			// lFirmwareVersionValue
			// 
			this.lFirmwareVersionValue.AutoSize = true;
			this.lFirmwareVersionValue.Location = new System.Drawing.Point(173, 158);
			this.lFirmwareVersionValue.Name = "lFirmwareVersionValue";
			this.lFirmwareVersionValue.Size = new System.Drawing.Size(13, 13);
			this.lFirmwareVersionValue.TabIndex = 3;
			this.lFirmwareVersionValue.Text = "_";
			// 
			// lNewFirmwareVersion
			// 
			this.lNewFirmwareVersion.Location = new System.Drawing.Point(19, 182);
			this.lNewFirmwareVersion.Name = "lNewFirmwareVersion";
			this.lNewFirmwareVersion.Size = new System.Drawing.Size(148, 22);
			this.lNewFirmwareVersion.TabIndex = 3;
			this.lNewFirmwareVersion.Text = "Loaded firmware version:";
			this.lNewFirmwareVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lCurrentSerialNumber
			// 
			this.lCurrentSerialNumber.Location = new System.Drawing.Point(19, 123);
			this.lCurrentSerialNumber.Name = "lCurrentSerialNumber";
			this.lCurrentSerialNumber.Size = new System.Drawing.Size(148, 24);
			this.lCurrentSerialNumber.TabIndex = 3;
			this.lCurrentSerialNumber.Text = "Current serial number:";
			this.lCurrentSerialNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lFirmwareVersion
			// 
			this.lFirmwareVersion.Location = new System.Drawing.Point(19, 152);
			this.lFirmwareVersion.Name = "lFirmwareVersion";
			this.lFirmwareVersion.Size = new System.Drawing.Size(148, 24);
			this.lFirmwareVersion.TabIndex = 3;
			this.lFirmwareVersion.Text = "Current firmware version:";
			this.lFirmwareVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chOverwriteSerialNumber
			// 
			this.chOverwriteSerialNumber.AutoSize = true;
			this.chOverwriteSerialNumber.Location = new System.Drawing.Point(87, 271);
			this.chOverwriteSerialNumber.Name = "chOverwriteSerialNumber";
			this.chOverwriteSerialNumber.Size = new System.Drawing.Size(136, 17);
			this.chOverwriteSerialNumber.TabIndex = 2;
			this.chOverwriteSerialNumber.Text = "Overwrite serial number";
			this.chOverwriteSerialNumber.UseVisualStyleBackColor = true;
			// 
			// chOverwriteConfigurationBits
			// 
			this.chOverwriteConfigurationBits.AutoSize = true;
			this.chOverwriteConfigurationBits.Location = new System.Drawing.Point(87, 225);
			this.chOverwriteConfigurationBits.Name = "chOverwriteConfigurationBits";
			this.chOverwriteConfigurationBits.Size = new System.Drawing.Size(142, 17);
			this.chOverwriteConfigurationBits.TabIndex = 2;
			this.chOverwriteConfigurationBits.Text = "Overwrite PIC config bits";
			this.chOverwriteConfigurationBits.UseVisualStyleBackColor = true;
			// 
			// chOverwriteConfiguration
			// 
			this.chOverwriteConfiguration.AutoSize = true;
			this.chOverwriteConfiguration.Location = new System.Drawing.Point(87, 248);
			this.chOverwriteConfiguration.Name = "chOverwriteConfiguration";
			this.chOverwriteConfiguration.Size = new System.Drawing.Size(161, 17);
			this.chOverwriteConfiguration.TabIndex = 2;
			this.chOverwriteConfiguration.Text = "Overwrite JalleLia configuration";
			this.chOverwriteConfiguration.UseVisualStyleBackColor = true;
			// 
			// tBootloaderInfo
			// 
			this.tBootloaderInfo.Location = new System.Drawing.Point(32, 19);
			this.tBootloaderInfo.Multiline = true;
			this.tBootloaderInfo.Name = "tBootloaderInfo";
			this.tBootloaderInfo.ReadOnly = true;
			this.tBootloaderInfo.Size = new System.Drawing.Size(330, 96);
			this.tBootloaderInfo.TabIndex = 1;
			// 
			// bProgramFirmware
			// 
			this.bProgramFirmware.Location = new System.Drawing.Point(271, 248);
			this.bProgramFirmware.Name = "bProgramFirmware";
			this.bProgramFirmware.Size = new System.Drawing.Size(99, 23);
			this.bProgramFirmware.TabIndex = 1;
			this.bProgramFirmware.Text = "&Update JalleLia";
			this.bProgramFirmware.UseVisualStyleBackColor = true;
			// 
			// bResetInBootloaderMode
			// 
			this.bResetInBootloaderMode.Location = new System.Drawing.Point(271, 304);
			this.bResetInBootloaderMode.Name = "bResetInBootloaderMode";
			this.bResetInBootloaderMode.Size = new System.Drawing.Size(99, 23);
			this.bResetInBootloaderMode.TabIndex = 2;
			this.bResetInBootloaderMode.Text = "&Reset JalleLia";
			this.bResetInBootloaderMode.UseVisualStyleBackColor = true;
			// 
			// bLoadFirmware
			// 
			this.bLoadFirmware.Location = new System.Drawing.Point(271, 219);
			this.bLoadFirmware.Name = "bLoadFirmware";
			this.bLoadFirmware.Size = new System.Drawing.Size(99, 23);
			this.bLoadFirmware.TabIndex = 0;
			this.bLoadFirmware.Text = "&Load firmware";
			this.bLoadFirmware.UseVisualStyleBackColor = true;
			// 
			// tabpFirmwareUtils
			// 
			this.tabpFirmwareUtils.Location = new System.Drawing.Point(4, 58);
			this.tabpFirmwareUtils.Name = "tabpFirmwareUtils";
			this.tabpFirmwareUtils.Size = new System.Drawing.Size(394, 385);
			this.tabpFirmwareUtils.TabIndex = 12;
			this.tabpFirmwareUtils.Text = "Firmware utils";
			this.tabpFirmwareUtils.UseVisualStyleBackColor = true;
			// 
			// tabpStatus
			// 
			this.tabpStatus.Controls.Add(this.gbTransmitterStatus);
			this.tabpStatus.Controls.Add(this.gbReceiverStatus);
			this.tabpStatus.Controls.Add(this.bReadLocalRuntimeConfiguration);
			this.tabpStatus.Controls.Add(this.bWriteRemoteRuntimeConfiguration);
			this.tabpStatus.Controls.Add(this.bReadRemoteRuntimeConfiguration);
			this.tabpStatus.Controls.Add(this.bReadRemoteConfig);
			this.tabpStatus.Controls.Add(this.bReadRemoteStatus);
			this.tabpStatus.Controls.Add(this.bReadLocalStatus);
			this.tabpStatus.Location = new System.Drawing.Point(4, 58);
			this.tabpStatus.Name = "tabpStatus";
			this.tabpStatus.Padding = new System.Windows.Forms.Padding(3);
			this.tabpStatus.Size = new System.Drawing.Size(394, 385);
			this.tabpStatus.TabIndex = 14;
			this.tabpStatus.Text = "Status";
			this.tabpStatus.UseVisualStyleBackColor = true;
			// 
			// gbTransmitterStatus
			// 
			this.gbTransmitterStatus.Controls.Add(this.lBatteryVoltage);
			this.gbTransmitterStatus.Controls.Add(this.pbBatteryStatus);
			this.gbTransmitterStatus.Controls.Add(this.tTransmitterConnectionStatus);
			this.gbTransmitterStatus.Controls.Add(this.lBatteryPercent);
			this.gbTransmitterStatus.Controls.Add(this.lTransmitterBatteryStatus);
			this.gbTransmitterStatus.Controls.Add(this.lTransmitterConnectionStatus);
			this.gbTransmitterStatus.Controls.Add(this.tBatteryVoltage);
			this.gbTransmitterStatus.Location = new System.Drawing.Point(6, 6);
			this.gbTransmitterStatus.Name = "gbTransmitterStatus";
			this.gbTransmitterStatus.Size = new System.Drawing.Size(382, 134);
			this.gbTransmitterStatus.TabIndex = 9;
			this.gbTransmitterStatus.TabStop = false;
			this.gbTransmitterStatus.Text = "Transmitter";
			// 
			// lBatteryVoltage
			// 
			this.lBatteryVoltage.Location = new System.Drawing.Point(208, 98);
			this.lBatteryVoltage.Name = "lBatteryVoltage";
			this.lBatteryVoltage.Size = new System.Drawing.Size(62, 20);
			this.lBatteryVoltage.TabIndex = 0;
			this.lBatteryVoltage.Text = "Voltage";
			this.lBatteryVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// pbBatteryStatus
			// 
			this.pbBatteryStatus.Location = new System.Drawing.Point(131, 45);
			this.pbBatteryStatus.Name = "pbBatteryStatus";
			this.pbBatteryStatus.Size = new System.Drawing.Size(72, 71);
			this.pbBatteryStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbBatteryStatus.TabIndex = 2;
			this.pbBatteryStatus.TabStop = false;
			// 
			// tTransmitterConnectionStatus
			// 
			this.tTransmitterConnectionStatus.Location = new System.Drawing.Point(131, 18);
			this.tTransmitterConnectionStatus.Name = "tTransmitterConnectionStatus";
			this.tTransmitterConnectionStatus.ReadOnly = true;
			this.tTransmitterConnectionStatus.Size = new System.Drawing.Size(167, 20);
			this.tTransmitterConnectionStatus.TabIndex = 1;
			// 
			// lBatteryPercent
			// 
			this.lBatteryPercent.Location = new System.Drawing.Point(197, 70);
			this.lBatteryPercent.Name = "lBatteryPercent";
			this.lBatteryPercent.Size = new System.Drawing.Size(125, 20);
			this.lBatteryPercent.TabIndex = 0;
			this.lBatteryPercent.Text = "_percent";
			this.lBatteryPercent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lTransmitterBatteryStatus
			// 
			this.lTransmitterBatteryStatus.Location = new System.Drawing.Point(0, 45);
			this.lTransmitterBatteryStatus.Name = "lTransmitterBatteryStatus";
			this.lTransmitterBatteryStatus.Size = new System.Drawing.Size(125, 20);
			this.lTransmitterBatteryStatus.TabIndex = 0;
			this.lTransmitterBatteryStatus.Text = "Battery";
			this.lTransmitterBatteryStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lTransmitterConnectionStatus
			// 
			this.lTransmitterConnectionStatus.Location = new System.Drawing.Point(0, 17);
			this.lTransmitterConnectionStatus.Name = "lTransmitterConnectionStatus";
			this.lTransmitterConnectionStatus.Size = new System.Drawing.Size(125, 20);
			this.lTransmitterConnectionStatus.TabIndex = 0;
			this.lTransmitterConnectionStatus.Text = "Status";
			this.lTransmitterConnectionStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tBatteryVoltage
			// 
			this.tBatteryVoltage.Location = new System.Drawing.Point(276, 99);
			this.tBatteryVoltage.Name = "tBatteryVoltage";
			this.tBatteryVoltage.ReadOnly = true;
			this.tBatteryVoltage.Size = new System.Drawing.Size(100, 20);
			this.tBatteryVoltage.TabIndex = 1;
			// 
			// gbReceiverStatus
			// 
			this.gbReceiverStatus.Controls.Add(this.bChannelPlus);
			this.gbReceiverStatus.Controls.Add(this.tReceiverChannel);
			this.gbReceiverStatus.Controls.Add(this.tReceiverConnectionStatus);
			this.gbReceiverStatus.Controls.Add(this.lReceiverChannel);
			this.gbReceiverStatus.Controls.Add(this.lReceiverConnectionStatus);
			this.gbReceiverStatus.Location = new System.Drawing.Point(6, 146);
			this.gbReceiverStatus.Name = "gbReceiverStatus";
			this.gbReceiverStatus.Size = new System.Drawing.Size(382, 78);
			this.gbReceiverStatus.TabIndex = 8;
			this.gbReceiverStatus.TabStop = false;
			this.gbReceiverStatus.Text = "Receiver";
			// 
			// bChannelPlus
			// 
			this.bChannelPlus.Location = new System.Drawing.Point(169, 43);
			this.bChannelPlus.Name = "bChannelPlus";
			this.bChannelPlus.Size = new System.Drawing.Size(22, 23);
			this.bChannelPlus.TabIndex = 2;
			this.bChannelPlus.Text = "+";
			this.bChannelPlus.UseVisualStyleBackColor = true;
			// 
			// tReceiverChannel
			// 
			this.tReceiverChannel.Location = new System.Drawing.Point(131, 45);
			this.tReceiverChannel.Name = "tReceiverChannel";
			this.tReceiverChannel.ReadOnly = true;
			this.tReceiverChannel.Size = new System.Drawing.Size(26, 20);
			this.tReceiverChannel.TabIndex = 1;
			this.tReceiverChannel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tReceiverConnectionStatus
			// 
			this.tReceiverConnectionStatus.Location = new System.Drawing.Point(131, 19);
			this.tReceiverConnectionStatus.Name = "tReceiverConnectionStatus";
			this.tReceiverConnectionStatus.ReadOnly = true;
			this.tReceiverConnectionStatus.Size = new System.Drawing.Size(161, 20);
			this.tReceiverConnectionStatus.TabIndex = 1;
			// 
			// lReceiverChannel
			// 
			this.lReceiverChannel.Location = new System.Drawing.Point(0, 44);
			this.lReceiverChannel.Name = "lReceiverChannel";
			this.lReceiverChannel.Size = new System.Drawing.Size(125, 20);
			this.lReceiverChannel.TabIndex = 0;
			this.lReceiverChannel.Text = "Current channel";
			this.lReceiverChannel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lReceiverConnectionStatus
			// 
			this.lReceiverConnectionStatus.Location = new System.Drawing.Point(0, 18);
			this.lReceiverConnectionStatus.Name = "lReceiverConnectionStatus";
			this.lReceiverConnectionStatus.Size = new System.Drawing.Size(125, 20);
			this.lReceiverConnectionStatus.TabIndex = 0;
			this.lReceiverConnectionStatus.Text = "Status";
			this.lReceiverConnectionStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// bReadLocalRuntimeConfiguration
			// 
			this.bReadLocalRuntimeConfiguration.Location = new System.Drawing.Point(261, 315);
			this.bReadLocalRuntimeConfiguration.Name = "bReadLocalRuntimeConfiguration";
			this.bReadLocalRuntimeConfiguration.Size = new System.Drawing.Size(127, 23);
			this.bReadLocalRuntimeConfiguration.TabIndex = 7;
			this.bReadLocalRuntimeConfiguration.Text = "Get local runtime config";
			this.bReadLocalRuntimeConfiguration.UseVisualStyleBackColor = true;
			// 
			// bReadRemoteRuntimeConfiguration
			// 
			this.bReadRemoteRuntimeConfiguration.Location = new System.Drawing.Point(114, 315);
			this.bReadRemoteRuntimeConfiguration.Name = "bReadRemoteRuntimeConfiguration";
			this.bReadRemoteRuntimeConfiguration.Size = new System.Drawing.Size(127, 23);
			this.bReadRemoteRuntimeConfiguration.TabIndex = 7;
			this.bReadRemoteRuntimeConfiguration.Text = "Read runtime config (R)";
			this.bReadRemoteRuntimeConfiguration.UseVisualStyleBackColor = true;
			// 
			// bReadRemoteConfig
			// 
			this.bReadRemoteConfig.Location = new System.Drawing.Point(116, 257);
			this.bReadRemoteConfig.Name = "bReadRemoteConfig";
			this.bReadRemoteConfig.Size = new System.Drawing.Size(127, 23);
			this.bReadRemoteConfig.TabIndex = 7;
			this.bReadRemoteConfig.Text = "Read remote config";
			this.bReadRemoteConfig.UseVisualStyleBackColor = true;
			// 
			// bReadRemoteStatus
			// 
			this.bReadRemoteStatus.Location = new System.Drawing.Point(116, 286);
			this.bReadRemoteStatus.Name = "bReadRemoteStatus";
			this.bReadRemoteStatus.Size = new System.Drawing.Size(127, 23);
			this.bReadRemoteStatus.TabIndex = 7;
			this.bReadRemoteStatus.Text = "Read remote status";
			this.bReadRemoteStatus.UseVisualStyleBackColor = true;
			// 
			// bReadLocalStatus
			// 
			this.bReadLocalStatus.Location = new System.Drawing.Point(261, 257);
			this.bReadLocalStatus.Name = "bReadLocalStatus";
			this.bReadLocalStatus.Size = new System.Drawing.Size(127, 23);
			this.bReadLocalStatus.TabIndex = 7;
			this.bReadLocalStatus.Text = "Get local status";
			this.bReadLocalStatus.UseVisualStyleBackColor = true;
			// 
			// tabpAutoClick
			// 
			this.tabpAutoClick.Controls.Add(this.lAutoClickDelayTimeHeader);
			this.tabpAutoClick.Controls.Add(this.lMinAutoClickTime);
			this.tabpAutoClick.Controls.Add(this.lMaxAutoClickTime);
			this.tabpAutoClick.Controls.Add(this.tbAutoClickTime);
			this.tabpAutoClick.Controls.Add(this.chEnableAutoClick);
			this.tabpAutoClick.Location = new System.Drawing.Point(4, 58);
			this.tabpAutoClick.Name = "tabpAutoClick";
			this.tabpAutoClick.Padding = new System.Windows.Forms.Padding(3);
			this.tabpAutoClick.Size = new System.Drawing.Size(394, 385);
			this.tabpAutoClick.TabIndex = 15;
			this.tabpAutoClick.Text = "AutoClick";
			this.tabpAutoClick.UseVisualStyleBackColor = true;
			// 
			// lAutoClickDelayTimeHeader
			// 
			this.lAutoClickDelayTimeHeader.Location = new System.Drawing.Point(22, 48);
			this.lAutoClickDelayTimeHeader.Name = "lAutoClickDelayTimeHeader";
			this.lAutoClickDelayTimeHeader.Size = new System.Drawing.Size(341, 23);
			this.lAutoClickDelayTimeHeader.TabIndex = 13;
			this.lAutoClickDelayTimeHeader.Text = "Delay";
			this.lAutoClickDelayTimeHeader.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// lMinAutoClickTime
			// 
			this.lMinAutoClickTime.Location = new System.Drawing.Point(27, 83);
			this.lMinAutoClickTime.Name = "lMinAutoClickTime";
			this.lMinAutoClickTime.Size = new System.Drawing.Size(66, 23);
			this.lMinAutoClickTime.TabIndex = 11;
			this.lMinAutoClickTime.Text = "0.2s";
			this.lMinAutoClickTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lMaxAutoClickTime
			// 
			this.lMaxAutoClickTime.AutoSize = true;
			this.lMaxAutoClickTime.Location = new System.Drawing.Point(302, 88);
			this.lMaxAutoClickTime.Name = "lMaxAutoClickTime";
			this.lMaxAutoClickTime.Size = new System.Drawing.Size(18, 13);
			this.lMaxAutoClickTime.TabIndex = 12;
			this.lMaxAutoClickTime.Text = "2s";
			// 
			// tbAutoClickTime
			// 
			this.tbAutoClickTime.LargeChange = 10;
			this.tbAutoClickTime.Location = new System.Drawing.Point(99, 74);
			this.tbAutoClickTime.Maximum = 255;
			this.tbAutoClickTime.Minimum = 1;
			this.tbAutoClickTime.Name = "tbAutoClickTime";
			this.tbAutoClickTime.Size = new System.Drawing.Size(197, 45);
			this.tbAutoClickTime.TabIndex = 1;
			this.tbAutoClickTime.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.tbAutoClickTime.Value = 1;
			// 
			// chEnableAutoClick
			// 
			this.chEnableAutoClick.AutoSize = true;
			this.chEnableAutoClick.Location = new System.Drawing.Point(25, 28);
			this.chEnableAutoClick.Name = "chEnableAutoClick";
			this.chEnableAutoClick.Size = new System.Drawing.Size(65, 17);
			this.chEnableAutoClick.TabIndex = 0;
			this.chEnableAutoClick.Text = "Enabled";
			this.chEnableAutoClick.UseVisualStyleBackColor = true;
			// 
			// bWriteRemoteRuntimeConfiguration
			// 
			this.bWriteRemoteRuntimeConfiguration.Location = new System.Drawing.Point(114, 344);
			this.bWriteRemoteRuntimeConfiguration.Name = "bWriteRemoteRuntimeConfiguration";
			this.bWriteRemoteRuntimeConfiguration.Size = new System.Drawing.Size(127, 23);
			this.bWriteRemoteRuntimeConfiguration.TabIndex = 7;
			this.bWriteRemoteRuntimeConfiguration.Text = "Write runtime config (R)";
			this.bWriteRemoteRuntimeConfiguration.UseVisualStyleBackColor = true;
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(411, 512);
			this.Controls.Add(this.pmJalleLia);
			this.Controls.Add(this.bApply);
			this.Controls.Add(this.msMainMenu);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.msMainMenu;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(427, 550);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(427, 482);
			this.Name = "FormMain";
			this.msMainMenu.ResumeLayout(false);
			this.msMainMenu.PerformLayout();
			this.pmJalleLia.ResumeLayout(false);
			this.mpNoDevice.ResumeLayout(false);
			this.dividerPanel2.ResumeLayout(false);
			this.panelTabControl1.ResumeLayout(false);
			this.dividerPanel1.ResumeLayout(false);
			this.mpJalleLia.ResumeLayout(false);
			this.tabJalleLia.ResumeLayout(false);
			this.tabpSpeed.ResumeLayout(false);
			this.gbDirectionControlsLatch.ResumeLayout(false);
			this.gbDirectionControlsLatch.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbMovementInputLatchTime)).EndInit();
			this.gbPointerSpeed.ResumeLayout(false);
			this.gbPointerSpeed.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbPointerSpeed)).EndInit();
			this.tabpClick.ResumeLayout(false);
			this.tabpClick.PerformLayout();
			this.gbClickControlsLatch.ResumeLayout(false);
			this.gbClickControlsLatch.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbLatchTime)).EndInit();
			this.gbFilterRepeatClick.ResumeLayout(false);
			this.gbFilterRepeatClick.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbAntiRepeatClickTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbAcceptTime)).EndInit();
			this.tabpRotate.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbRotateImage)).EndInit();
			this.gbInvert.ResumeLayout(false);
			this.gbInvert.PerformLayout();
			this.gbRotation.ResumeLayout(false);
			this.gbRotation.PerformLayout();
			this.tabpLimit.ResumeLayout(false);
			this.tabpLimit.PerformLayout();
			this.tabpAcceleration.ResumeLayout(false);
			this.tabpInitializeDevice.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.udNewJalleLiaSerialString4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udJalleLiaModel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udNewJalleLiaSerialString5)).EndInit();
			this.gbInitRf.ResumeLayout(false);
			this.gbInitRf.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.udRemoteRfAddress4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udRemoteRfAddress3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udRemoteRfAddress2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udRemoteRfAddress1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udLocalRfAddress)).EndInit();
			this.tabpSounds.ResumeLayout(false);
			this.tabpSounds.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbBeepDuration)).EndInit();
			this.tabpShutdown.ResumeLayout(false);
			this.gbAlternateReceivers.ResumeLayout(false);
			this.gbAlternateReceivers.PerformLayout();
			this.gbShutdown.ResumeLayout(false);
			this.gbShutdown.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.udIdleTimeDisableRadio)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbShutdownTime)).EndInit();
			this.tabpCalibration.ResumeLayout(false);
			this.tabpCalibration.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbCalibrationLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCalibrationDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCalibrationRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCalibrationUp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbDeadZoneWidth)).EndInit();
			this.tabpManualCalibration.ResumeLayout(false);
			this.tabpBootloader.ResumeLayout(false);
			this.tabpBootloader.PerformLayout();
			this.tabpStatus.ResumeLayout(false);
			this.gbTransmitterStatus.ResumeLayout(false);
			this.gbTransmitterStatus.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbBatteryStatus)).EndInit();
			this.gbReceiverStatus.ResumeLayout(false);
			this.gbReceiverStatus.PerformLayout();
			this.tabpAutoClick.ResumeLayout(false);
			this.tabpAutoClick.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbAutoClickTime)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// Anchored bottom-right at (324, 480) in a client area 512 high, below the 450-high panel
		/// manager that starts at y 24. The form's fixed 427 width and its 482 to 550 height limits
		/// bound where the button can move.
		/// </summary>
		private System.Windows.Forms.Button bApply;
		/// <summary>
		/// Set as the form's MainMenuStrip; the Help item is right-aligned, so File and Tools sit
		/// at the left.
		/// </summary>
		private System.Windows.Forms.MenuStrip msMainMenu;
		private System.Windows.Forms.ToolStripMenuItem miFile;
		private System.Windows.Forms.ToolStripMenuItem miMainFileLoadSettings;
		private System.Windows.Forms.ToolStripMenuItem miMainFileSaveSettings;
		private System.Windows.Forms.ToolStripSeparator miFileSeparator1;
		private System.Windows.Forms.ToolStripMenuItem miFileExit;
		private System.Windows.Forms.ToolStripMenuItem miTools;
		private System.Windows.Forms.ToolStripMenuItem miMainToolsSelectJalleLia;
		private System.Windows.Forms.ToolStripMenuItem miToolsOptions;
		private System.Windows.Forms.ToolStripMenuItem miMainToolsShowLogWindow;
		private System.Windows.Forms.ToolStripMenuItem miMainHelp;
		private System.Windows.Forms.ToolStripMenuItem miMainHelpJalleLiaConfigHelp;
		private System.Windows.Forms.ToolStripMenuItem miMainHelpCheckForUpdates;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem miMainHelpAbout;
		/// <summary>
		/// Docked to the top and holding two 411 by 450 panels. The designer leaves mpJalleLia
		/// selected at index 1, so the device tabs show instead of the no-device prompt until the
		/// selection is changed.
		/// </summary>
		private Utiles.Controles.PanelManager pmJalleLia;
		private Utiles.Controles.ManagedPanel mpNoDevice;
		private Utiles.GUI.DividerPanel dividerPanel2;
		private Utiles.GUI.PanelTabControl panelTabControl1;
		private Utiles.GUI.DividerPanel dividerPanel1;
		private System.Windows.Forms.Label lConnectCompatibleEmulator;
		private Utiles.Controles.ManagedPanel mpJalleLia;
		/// <summary>
		/// Multiline with FillToRight sizing; every page is placed at y 58, which leaves room for
		/// the wrapped header rows of its fourteen tabs.
		/// </summary>
		private Utiles.GUI.TabControlEx tabJalleLia;
		private System.Windows.Forms.TabPage tabpSpeed;
		private Utiles.Controles.CheckGroupBox gbDirectionControlsLatch;
		private System.Windows.Forms.Label lMovementInputLatchTime;
		private System.Windows.Forms.Label lMovementInputLatchTimeMax;
		/// <summary>
		/// Range 1 to 255, starting at 1. The "0" and "2.5s" labels beside it are fixed text that
		/// do not follow Minimum or Maximum, so changing the range means editing them as well.
		/// </summary>
		private Utiles.Controles.TrackBarEx tbMovementInputLatchTime;
		private System.Windows.Forms.Label lMovementInputLatchTimeMin;
		private System.Windows.Forms.GroupBox gbPointerSpeed;
		/// <summary>
		/// Only Maximum 255 is set here; Minimum and Value keep the control's defaults, and the
		/// "Slow" and "Fast" labels are fixed text.
		/// </summary>
		private Utiles.Controles.TrackBarEx tbPointerSpeed;
		private System.Windows.Forms.Label lPointerSpeedFast;
		private System.Windows.Forms.Label lPointerSpeedSlow;
		private System.Windows.Forms.TabPage tabpClick;
		private Utiles.Controles.CheckGroupBox gbClickControlsLatch;
		private System.Windows.Forms.Label lLatchTime;
		/// <summary>
		/// Same 1 to 255 range as the other latch slider. The anti-repeat slider's "0.1s" and "5s"
		/// labels and the auto-click slider's "0.2s" and "2s" labels are likewise static.
		/// </summary>
		private Utiles.Controles.TrackBarEx tbLatchTime;
		private System.Windows.Forms.Label lLatchTimeMin;
		private System.Windows.Forms.Label lLatchTimeMax;
		private Utiles.Controles.CheckGroupBox gbFilterRepeatClick;
		private System.Windows.Forms.Label lAntiRepeatClickTime;
		private System.Windows.Forms.Label lAntiRepeatClickTimeMax;
		private Utiles.Controles.TrackBarEx tbAntiRepeatClickTime;
		private System.Windows.Forms.Label lAntiRepeatClickTimeMin;
		private System.Windows.Forms.Label lAcceptTime;
		private System.Windows.Forms.Label lAcceptTimeMax;
		private System.Windows.Forms.Label lAcceptTimeMin;
		private System.Windows.Forms.ComboBox cbSwitchD;
		private System.Windows.Forms.Label lSwitchD;
		private System.Windows.Forms.ComboBox cbSwitchC;
		private System.Windows.Forms.Label lSwitchC;
		private System.Windows.Forms.ComboBox cbSwitchB;
		private System.Windows.Forms.Label lSwitchB;
		private System.Windows.Forms.ComboBox cbSwitchA;
		private System.Windows.Forms.Label lSwitchA;
		/// <summary>
		/// Unlike the latch sliders, no Minimum is set, so it starts at the control's default
		/// minimum rather than 1.
		/// </summary>
		private Utiles.Controles.TrackBarEx tbAcceptTime;
		private System.Windows.Forms.TabPage tabpRotate;
		private System.Windows.Forms.PictureBox pbRotateImage;
		private System.Windows.Forms.GroupBox gbInvert;
		private System.Windows.Forms.CheckBox chInvertVertical;
		private System.Windows.Forms.CheckBox chInvertHorizontal;
		private System.Windows.Forms.GroupBox gbRotation;
		private System.Windows.Forms.RadioButton rbRotate270;
		private System.Windows.Forms.RadioButton rbRotate180;
		private System.Windows.Forms.RadioButton rbRotate90;
		/// <summary>
		/// None of the four rotation buttons starts checked. Sharing gbRotation as parent makes
		/// them exclusive only among themselves, apart from the Limit tab's buttons.
		/// </summary>
		private System.Windows.Forms.RadioButton rbRotate0;
		private System.Windows.Forms.TabPage tabpLimit;
		private System.Windows.Forms.RadioButton rbDiscretizeLimitedToVertical;
		private System.Windows.Forms.RadioButton rbDiscretizeLimitedToHorizontal;
		private System.Windows.Forms.RadioButton rbDiscretizeLimitedTo4;
		private System.Windows.Forms.RadioButton rbDiscretizeLimitedTo8;
		/// <summary>
		/// This is the only radio button checked at startup; the five discretize buttons share
		/// tabpLimit as parent, so checking one clears the others.
		/// </summary>
		private System.Windows.Forms.RadioButton rbDiscretizeNoLimit;
		private System.Windows.Forms.TabPage tabpAcceleration;
		private System.Windows.Forms.ComboBox cbAccelerationMode;
		private System.Windows.Forms.Label lAccelerationMode;
		private System.Windows.Forms.TabPage tabpInitializeDevice;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tNewJalleLiaSerialString2;
		private System.Windows.Forms.ComboBox cbJalleLiaModel;
		private System.Windows.Forms.Label lJalleLiaModel;
		/// <summary>
		/// Maximum is the decimal 999999 built from the {lo, mid, hi, flags} array. The other plain
		/// up-down boxes on this page keep NumericUpDown's default range of 0 to 100.
		/// </summary>
		private System.Windows.Forms.NumericUpDown udNewJalleLiaSerialString4;
		private System.Windows.Forms.NumericUpDown udJalleLiaModel;
		private System.Windows.Forms.Label lJalleLiaSerialString3;
		private System.Windows.Forms.TextBox tJalleLiaSerialString1;
		private System.Windows.Forms.NumericUpDown udNewJalleLiaSerialString5;
		private System.Windows.Forms.TextBox tJalleLiaSerialString4;
		private System.Windows.Forms.TextBox tJalleLiaSerialString5;
		private System.Windows.Forms.Label lNewJalleLiaSerialString3;
		private System.Windows.Forms.TextBox tJalleLiaSerialString2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DomainUpDown dudNewJalleLiaSerialString1;
		private System.Windows.Forms.GroupBox gbInitRf;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// The four remote boxes and the local RF address box are hexadecimal, each starting at 0,
		/// and no Maximum is set for any of them here.
		/// </summary>
		private Utiles.Controles.HexNumericUpDown udRemoteRfAddress4;
		private Utiles.Controles.HexNumericUpDown udRemoteRfAddress3;
		private Utiles.Controles.HexNumericUpDown udRemoteRfAddress2;
		private Utiles.Controles.HexNumericUpDown udRemoteRfAddress1;
		private Utiles.Controles.HexNumericUpDown udLocalRfAddress;
		private System.Windows.Forms.Button bEnterBootloader;
		private System.Windows.Forms.TabPage tabpSounds;
		private System.Windows.Forms.Label lValidClickBeepDuration;
		private System.Windows.Forms.Label lValidClickBeepDurationMax;
		private System.Windows.Forms.Label lValidClickBeepDurationMin;
		private System.Windows.Forms.CheckBox chLowBatterySound;
		private System.Windows.Forms.CheckBox chDragBeep;
		private System.Windows.Forms.CheckBox chValidClickBeep;
		/// <summary>
		/// Range 0 to 5 with LargeChange 1, so Page Up or Page Down moves a single step, the same
		/// as an arrow key.
		/// </summary>
		private Utiles.Controles.TrackBarEx tbBeepDuration;
		private System.Windows.Forms.TabPage tabpShutdown;
		private System.Windows.Forms.GroupBox gbAlternateReceivers;
		private Utiles.GUI.CheckBoxEx chUseBDoubleClickForPattern;
		private System.Windows.Forms.GroupBox gbShutdown;
		/// <summary>
		/// Starts unchecked while the label and up-down box next to it start disabled; nothing in
		/// this method links their enabled state to this box.
		/// </summary>
		private System.Windows.Forms.CheckBox chIdleMinutesToDisableradio;
		private System.Windows.Forms.ComboBox cbShutdownSwitch;
		private System.Windows.Forms.Label lIdleMinutesToDisableRadio;
		private System.Windows.Forms.Label lShutdownSwitch;
		private System.Windows.Forms.Button bShutdownNow;
		private System.Windows.Forms.NumericUpDown udIdleTimeDisableRadio;
		private System.Windows.Forms.Label lShutdownAcceptTime;
		/// <summary>
		/// No Minimum, Maximum or Value is set, so its range is the control's default; the "2.5s"
		/// and "10s" labels are fixed text.
		/// </summary>
		private Utiles.Controles.TrackBarEx tbShutdownTime;
		private System.Windows.Forms.Label lShutdownAcceptTimeMax;
		private System.Windows.Forms.Label lShutdownAcceptTimeMin;
		private System.Windows.Forms.TabPage tabpCalibration;
		private System.Windows.Forms.Label lMinDeadZoneWidth;
		private System.Windows.Forms.Label lMaxDeadZoneWidth;
		private System.Windows.Forms.Label lEstadoZ;
		private System.Windows.Forms.Label lEstadoY;
		private System.Windows.Forms.Label lEstadoX;
		private System.Windows.Forms.Label lCalibrationText;
		private System.Windows.Forms.Label lDeadZoneWidth;
		private System.Windows.Forms.Button bAdvancedCalibrationParameters;
		private System.Windows.Forms.Button bStartCalibration;
		private System.Windows.Forms.PictureBox pbCalibrationLeft;
		private System.Windows.Forms.PictureBox pbCalibrationDown;
		private System.Windows.Forms.PictureBox pbCalibrationRight;
		private System.Windows.Forms.PictureBox pbCalibrationUp;
		private System.Windows.Forms.ProgressBar prCalibrationY;
		private System.Windows.Forms.ProgressBar prCalibrationX;
		/// <summary>
		/// Range 5 to 25 starting at 20, matching the "5%" and "25%" labels. AutoSize is off, so
		/// the 43-pixel height is kept.
		/// </summary>
		private Utiles.Controles.TrackBarEx tbDeadZoneWidth;
		private System.Windows.Forms.TabPage tabpManualCalibration;
		private System.Windows.Forms.Label lCalibrationMode;
		private System.Windows.Forms.Button bReadDebug;
		private System.Windows.Forms.Button bEnterCalibrationMode;
		/// <summary>
		/// Sorting is enabled and selection is by whole row; no columns or rows are defined in this
		/// method.
		/// </summary>
		private SourceGrid.Grid gValoresTabla;
		private System.Windows.Forms.TabPage tabpBootloader;
		private System.Windows.Forms.Label lNewFirmwareVersionValue;
		private System.Windows.Forms.Label lCurrentSerialNumberValue;
		private System.Windows.Forms.Label lFirmwareVersionValue;
		private System.Windows.Forms.Label lNewFirmwareVersion;
		private System.Windows.Forms.Label lCurrentSerialNumber;
		private System.Windows.Forms.Label lFirmwareVersion;
		private System.Windows.Forms.CheckBox chOverwriteSerialNumber;
		private System.Windows.Forms.CheckBox chOverwriteConfigurationBits;
		private System.Windows.Forms.CheckBox chOverwriteConfiguration;
		private System.Windows.Forms.TextBox tBootloaderInfo;
		private System.Windows.Forms.Button bProgramFirmware;
		private System.Windows.Forms.Button bResetInBootloaderMode;
		private System.Windows.Forms.Button bLoadFirmware;
		/// <summary>
		/// Has no child controls, so only its tab header appears.
		/// </summary>
		private System.Windows.Forms.TabPage tabpFirmwareUtils;
		private System.Windows.Forms.TabPage tabpStatus;
		private System.Windows.Forms.GroupBox gbTransmitterStatus;
		private System.Windows.Forms.Label lBatteryVoltage;
		private System.Windows.Forms.PictureBox pbBatteryStatus;
		private System.Windows.Forms.TextBox tTransmitterConnectionStatus;
		private System.Windows.Forms.Label lBatteryPercent;
		private System.Windows.Forms.Label lTransmitterBatteryStatus;
		private System.Windows.Forms.Label lTransmitterConnectionStatus;
		private System.Windows.Forms.TextBox tBatteryVoltage;
		private System.Windows.Forms.GroupBox gbReceiverStatus;
		private System.Windows.Forms.Button bChannelPlus;
		private System.Windows.Forms.TextBox tReceiverChannel;
		private System.Windows.Forms.TextBox tReceiverConnectionStatus;
		private System.Windows.Forms.Label lReceiverChannel;
		private System.Windows.Forms.Label lReceiverConnectionStatus;
		private System.Windows.Forms.Button bReadLocalRuntimeConfiguration;
		private System.Windows.Forms.Button bReadRemoteRuntimeConfiguration;
		private System.Windows.Forms.Button bReadRemoteConfig;
		private System.Windows.Forms.Button bReadRemoteStatus;
		private System.Windows.Forms.Button bReadLocalStatus;
		private System.Windows.Forms.TabPage tabpAutoClick;
		private System.Windows.Forms.Label lAutoClickDelayTimeHeader;
		private System.Windows.Forms.Label lMinAutoClickTime;
		private System.Windows.Forms.Label lMaxAutoClickTime;
		private Utiles.Controles.TrackBarEx tbAutoClickTime;
		private Utiles.GUI.CheckBoxEx chEnableAutoClick;
		/// <summary>
		/// Created last but added to tabpStatus, where it sits below the read-runtime button at the
		/// same x of 114.
		/// </summary>
		private System.Windows.Forms.Button bWriteRemoteRuntimeConfiguration;
	}
}
