/*
 * Builds the main configuration window for JalleLia devices by wiring each control to the settings
 * object it edits. Handlers for the device pages write into _configuracionVisual, and those of the
 * Initialize tab write into _configuracionLocalVisual, often by masking bits of a packed byte;
 * most of them then call VerificarCambios. _configuracionOriginal and _configuracionLocalOriginal
 * hold the last saved values, which the Apply, file-load and dead-zone handlers read. Device
 * operations act on _jalleLiaSeleccionado, and many handlers return early when it is null or, for
 * normal settings, when it is in bootloader mode. System device-change events trigger a debounced
 * background HID enumeration, and its connect and disconnect events refresh the device list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Threading;
using Utiles;
using Utiles.Collections;
using Utiles.Controles;
using Utiles.Gettext;
using Utiles.GUI;
using Utiles.Hid;
using Utiles.Log;
using Utiles.JalleLia;
using Utiles.SourceGrid.Cells.Controllers;
using SourceGrid.Cells;
using SourceGrid.Cells.Controllers;
using SourceGrid;
using SourceGrid.Cells.Editors;
using SourceGrid.Cells.Views;

namespace JalleLiaConfig {
	/// <summary>Form principal de JalleLiaConfig</summary>
	public partial class FormMain : Form {

		/// <summary>
		/// Runs once when the form is created: it records the current synchronization context,
		/// builds the controls, reads the command-line switches and attaches the handlers, then
		/// ends with a translation pass so the texts match the configured language.
		/// </summary>
		public FormMain() {
			// Remember the UI SynchronizationContext
			_uicontext = SynchronizationContext.Current;

			// Set before any other step, so messages logged from here on use the Trace default.
			StaticLogClass.LogManager.DefaultLogLevel=MaximumLogLevel.Trace;
			// Creates the designer controls. Every control touched below must already exist, so
			// this call has to come before the handler wiring.
			InitializeComponent();

			// GetCommandLineArgs also returns the program path as its first element; it matches no
			// switch and is ignored like any unknown argument.
			foreach (string argument in Environment.GetCommandLineArgs()) {
				// Any run of leading dashes or slashes is stripped, so -debug, --debug and /debug
				// all become debug. The comparisons ignore case, so /DEBUG works too.
				string arg=argument.TrimStart(new char[]{'-','/'});
				if (arg.Equals("showShutdown",StringComparison.OrdinalIgnoreCase)) {
					_forceShowShutdown=true;
				} else if (arg.Equals("showCalibration",StringComparison.OrdinalIgnoreCase)) {
					_forceShowCalibration=true;
				} else if (arg.Equals("showAcceleration",StringComparison.OrdinalIgnoreCase)) {
					_forceShowAcceleration=true;
				} else if (arg.Equals("showSounds",StringComparison.OrdinalIgnoreCase)) {
					_forceShowSounds=true;
				} else if (arg.Equals("init",StringComparison.OrdinalIgnoreCase)) {
					_forceInitMode=true;
				} else if (arg.Equals("showManualCalibration",StringComparison.OrdinalIgnoreCase)) {
					_forceShowManualCalibration=true;
				} else if (arg.Equals("showInit",StringComparison.OrdinalIgnoreCase)) {
					_forceShowInit=true;
				} else if (arg.Equals("debug",StringComparison.OrdinalIgnoreCase)) {
					// Debug mode decides below whether the diagnostic buttons and the log window
					// menu entry are shown.
					_debugMode=true;
				}
			}

			// The bootloader helper writes to the same log as the rest of the program.
			MicrochipBootloader.Log=Program.Log;

			// Initialize JalleLia model
			cbJalleLiaModel.DropDownStyle=ComboBoxStyle.DropDownList;
			// The model is a byte, so the range 0..255 keeps the cast in the handler from
			// truncating. Zero can still be selected here and is rejected only when Apply saves
			// the Initialize tab.
			udJalleLiaModel.Minimum=0;
			udJalleLiaModel.Maximum=255;
			udJalleLiaModel.ValueChanged+=delegate {
				// Initialize-tab handlers do nothing without a selected device or while that
				// device runs its bootloader.
				if (_jalleLiaSeleccionado==null || _jalleLiaSeleccionado.InBootloaderMode) {return;}

				byte modelValue=(byte)udJalleLiaModel.Value;

				// Returns when the stored model already equals the control, so setting the control
				// to the stored value records no change.
				if (_configuracionLocalVisual.DatosUsuario1==modelValue) {return;}
				_configuracionLocalVisual.DatosUsuario1=modelValue;
				VerificarCambios();
			};

			// Initialize new JalleLia serial number
			dudNewJalleLiaSerialString1.ReadOnly=true;
			dudNewJalleLiaSerialString1.SelectedItemChanged+=delegate {
				if (_jalleLiaSeleccionado==null || _jalleLiaSeleccionado.InBootloaderMode) {return;}
				// A negative index means no letter has been chosen yet, so there is nothing to
				// check.
				if (dudNewJalleLiaSerialString1.SelectedIndex<0) {return;}

				CheckSerialNumber();
			};
			tNewJalleLiaSerialString2.MaxLength=2;
			tNewJalleLiaSerialString2.TextChanged+=delegate {
				// The two-character part is checked only once it is complete; typing the first
				// character of, say, 07 triggers nothing.
				if (tNewJalleLiaSerialString2.Text.Length!=tNewJalleLiaSerialString2.MaxLength) {return;}
				if (_jalleLiaSeleccionado==null || _jalleLiaSeleccionado.InBootloaderMode) {return;}

				CheckSerialNumber();
			};
			udNewJalleLiaSerialString4.Minimum=0;
			// The range 0..999999 allows up to six digits in this part.
			udNewJalleLiaSerialString4.Maximum=999999;
			udNewJalleLiaSerialString4.ValueChanged+=delegate {
				if (_jalleLiaSeleccionado==null || _jalleLiaSeleccionado.InBootloaderMode) {return;}

				CheckSerialNumber();
			};
			udNewJalleLiaSerialString5.Minimum=1;
			// Part five is a single digit from 1 to 9.
			udNewJalleLiaSerialString5.Maximum=9;
			udNewJalleLiaSerialString5.ValueChanged+=delegate {
				if (_jalleLiaSeleccionado==null || _jalleLiaSeleccionado.InBootloaderMode) {return;}
				CheckSerialNumber();
			};

			// Initialize rf parameters
			udLocalRfAddress.Minimum=0x00000001;
			// The local address cannot be zero because its minimum is 1, while the remote
			// addresses below accept zero. The maximum 0xFFFFFFFF is the full uint range.
			udLocalRfAddress.Maximum=0xFFFFFFFF;
			udLocalRfAddress.Hexadecimal=true;
			udLocalRfAddress.MinimumLength=8;
			udLocalRfAddress.ValueChanged+=delegate {
				// Value is a decimal, so the uint field is widened to long for the comparison. The
				// cast back to uint cannot overflow because the control stops at 0xFFFFFFFF.
				if ((long)_configuracionLocalVisual.LocalRfAddress==udLocalRfAddress.Value) {return;}
				_configuracionLocalVisual.LocalRfAddress=(uint)udLocalRfAddress.Value;
				VerificarCambios();
			};

			// The four remote slots follow the same pattern, each writing its own RemoteRfAddres
			// field.
			udRemoteRfAddress1.Minimum=0;
			udRemoteRfAddress1.Maximum=0xFFFFFFFF;
			udRemoteRfAddress1.Hexadecimal=true;
			udRemoteRfAddress1.MinimumLength=8;
			udRemoteRfAddress1.ValueChanged+=delegate {
				if ((long)_configuracionLocalVisual.RemoteRfAddres1==udRemoteRfAddress1.Value) {return;}
				_configuracionLocalVisual.RemoteRfAddres1=(uint)udRemoteRfAddress1.Value;
				VerificarCambios();
			};

			udRemoteRfAddress2.Minimum=0;
			udRemoteRfAddress2.Maximum=0xFFFFFFFF;
			udRemoteRfAddress2.Hexadecimal=true;
			udRemoteRfAddress2.MinimumLength=8;
			udRemoteRfAddress2.ValueChanged+=delegate {
				if ((long)_configuracionLocalVisual.RemoteRfAddres2==udRemoteRfAddress2.Value) {return;}
				_configuracionLocalVisual.RemoteRfAddres2=(uint)udRemoteRfAddress2.Value;
				VerificarCambios();
			};

			udRemoteRfAddress3.Minimum=0;
			udRemoteRfAddress3.Maximum=0xFFFFFFFF;
			udRemoteRfAddress3.Hexadecimal=true;
			udRemoteRfAddress3.MinimumLength=8;
			udRemoteRfAddress3.ValueChanged+=delegate {
				if ((long)_configuracionLocalVisual.RemoteRfAddres3==udRemoteRfAddress3.Value) {return;}
				_configuracionLocalVisual.RemoteRfAddres3=(uint)udRemoteRfAddress3.Value;
				VerificarCambios();
			};

			udRemoteRfAddress4.Minimum=0;
			udRemoteRfAddress4.Maximum=0xFFFFFFFF;
			udRemoteRfAddress4.Hexadecimal=true;
			udRemoteRfAddress4.MinimumLength=8;
			udRemoteRfAddress4.ValueChanged+=delegate {
				if ((long)_configuracionLocalVisual.RemoteRfAddres4==udRemoteRfAddress4.Value) {return;}
				_configuracionLocalVisual.RemoteRfAddres4=(uint)udRemoteRfAddress4.Value;
				VerificarCambios();
			};

			// Initialize control buttons
			bEnterBootloader.Click+=delegate {
				// Holding Ctrl and Shift during the click calls AbortToBootloader instead of
				// Reset(true). Any exception from either call is discarded, so the click never
				// raises one.
				if (_jalleLiaSeleccionado==null || _jalleLiaSeleccionado.InBootloaderMode) {return;}

				try {
					if ((ModifierKeys  & Keys.Control)!=0 && (ModifierKeys  & Keys.Shift)!=0) {
						_jalleLiaSeleccionado.AbortToBootloader();
					} else {
						_jalleLiaSeleccionado.Reset(true);
					}
				} catch {}
			};

			// Initialize Direction Controls
			tbPointerSpeed.ValueChanged +=delegate {
				// While _ignoreChanges is set, the slider moves without touching the settings.
				if (_ignoreChanges) {return;}
				_configuracionVisual.PointerSpeed=(byte)tbPointerSpeed.Value;
				VerificarCambios();
			};
			lMovementInputLatchTime.Enabled=false;
			lMovementInputLatchTimeMin.Enabled=false;
			lMovementInputLatchTimeMax.Enabled=false;
			// Unchecking the latch group stores 0, and checking it stores the slider value. That
			// value is at least 1 because of the slider minimum, so 0 serves as the off value.
			gbDirectionControlsLatch.CheckedChanged+=delegate {
				if (_ignoreChanges) {return;}
				if (gbDirectionControlsLatch.Checked) {
					_configuracionVisual.MovementInputLatchTime=(byte)tbMovementInputLatchTime.Value;
				} else {
					_configuracionVisual.MovementInputLatchTime=0;
				}
				VerificarCambios();
			};
			tbMovementInputLatchTime.Minimum=1;
			tbMovementInputLatchTime.Maximum=0xFF;
			tbMovementInputLatchTime.SmallChange=0x01;
			tbMovementInputLatchTime.LargeChange=0x0A;
			tbMovementInputLatchTime.Enabled=false;
			tbMovementInputLatchTime.ValueChanged+=delegate {
				if (_ignoreChanges) {return;}
				// With the group unchecked, slider moves are ignored and the stored 0 is kept.
				if (gbDirectionControlsLatch.Checked) {
					_configuracionVisual.MovementInputLatchTime=(byte)tbMovementInputLatchTime.Value;
					VerificarCambios();
				}
			};


			// Initialize Switches
			cbSwitchA.DropDownStyle=ComboBoxStyle.DropDownList;
			cbSwitchB.DropDownStyle=ComboBoxStyle.DropDownList;
			cbSwitchC.DropDownStyle=ComboBoxStyle.DropDownList;
			cbSwitchD.DropDownStyle=ComboBoxStyle.DropDownList;
			// Switches A and B share the AccionEntradaAB byte. A keeps the low nibble with & 0x0F
			// before ORing its list value, and B keeps the high nibble, so each list's values must
			// lie in the nibble its switch clears. Example: a byte of 0x21 with B choosing 0x04
			// gives 0x21 & 0xF0 = 0x20, then 0x24.
			cbSwitchA.SelectedIndexChanged+=delegate {
				// No selection (index -1) leaves the byte untouched.
				if (cbSwitchA.SelectedIndex<0) {return;}
				int newValue=((MyKeyValuePair<int>)cbSwitchA.SelectedItem).Value;
				_configuracionVisual.AccionEntradaAB=(JalleLia.AccionEntradaAB)(byte)((byte)_configuracionVisual.AccionEntradaAB & 0x0F);
				_configuracionVisual.AccionEntradaAB=(JalleLia.AccionEntradaAB)(byte)((byte)_configuracionVisual.AccionEntradaAB | (byte)newValue);
				VerificarCambios();
			};
			cbSwitchB.SelectedIndexChanged+=delegate {
				if (cbSwitchB.SelectedIndex<0) {return;}
				int newValue=((MyKeyValuePair<int>)cbSwitchB.SelectedItem).Value;
				_configuracionVisual.AccionEntradaAB=(JalleLia.AccionEntradaAB)(byte)((byte)_configuracionVisual.AccionEntradaAB & 0xF0);
				_configuracionVisual.AccionEntradaAB=(JalleLia.AccionEntradaAB)(byte)((byte)_configuracionVisual.AccionEntradaAB | (byte)newValue);
				VerificarCambios();
			};
			// C and D pack AccionEntradaCD the same way, with C in the high nibble and D in the
			// low one.
			cbSwitchC.SelectedIndexChanged+=delegate {
				if (cbSwitchC.SelectedIndex<0) {return;}
				int newValue=((MyKeyValuePair<int>)cbSwitchC.SelectedItem).Value;
				_configuracionVisual.AccionEntradaCD=(JalleLia.AccionEntradaCD)(byte)((byte)_configuracionVisual.AccionEntradaCD & 0x0F);
				_configuracionVisual.AccionEntradaCD=(JalleLia.AccionEntradaCD)(byte)((byte)_configuracionVisual.AccionEntradaCD | (byte)newValue);
				VerificarCambios();
			};
			cbSwitchD.SelectedIndexChanged+=delegate {
				if (cbSwitchD.SelectedIndex<0) {return;}
				int newValue=((MyKeyValuePair<int>)cbSwitchD.SelectedItem).Value;
				_configuracionVisual.AccionEntradaCD=(JalleLia.AccionEntradaCD)(byte)((byte)_configuracionVisual.AccionEntradaCD & 0xF0);
				_configuracionVisual.AccionEntradaCD=(JalleLia.AccionEntradaCD)(byte)((byte)_configuracionVisual.AccionEntradaCD | (byte)newValue);
				VerificarCambios();
			};


			// Initialize Click Controls
			tbAcceptTime.ValueChanged +=delegate {
				// The slider value is stored directly as a byte.
				_configuracionVisual.TiempoAceptacion=(byte)tbAcceptTime.Value;
				VerificarCambios();
			};

			// The checkbox enables the time slider and its labels. Unchecking it writes 0, so the
			// stored time is 0 whenever filtering is off.
			gbFilterRepeatClick.CheckedChanged+=delegate {
				bool enabled=gbFilterRepeatClick.Checked;
				lAntiRepeatClickTime.Enabled=enabled;
				lAntiRepeatClickTimeMin.Enabled=enabled;
				lAntiRepeatClickTimeMax.Enabled=enabled;
				tbAntiRepeatClickTime.Enabled=enabled;
				if (enabled) {
					_configuracionVisual.AntiRepeatClickTime=(byte)tbAntiRepeatClickTime.Value;
				} else {
					_configuracionVisual.AntiRepeatClickTime=0;
				}
				VerificarCambios();
			};
			lAntiRepeatClickTime.Enabled=false;
			lAntiRepeatClickTimeMin.Enabled=false;
			lAntiRepeatClickTimeMax.Enabled=false;
			tbAntiRepeatClickTime.Enabled=false;
			tbAntiRepeatClickTime.ValueChanged+=delegate {
				if (_ignoreChanges) {return;}
				// The setting changes only while filtering is on, but VerificarCambios runs either
				// way.
				if (gbFilterRepeatClick.Checked) {
					_configuracionVisual.AntiRepeatClickTime=(byte)tbAntiRepeatClickTime.Value;
				}
				VerificarCambios();
			};

			// The click latch uses the same on/off scheme: unchecked stores 0, checked stores the
			// slider value.
			gbClickControlsLatch.CheckedChanged+=delegate {
				if (gbClickControlsLatch.Checked) {
					_configuracionVisual.TiempoEnclavamiento=(byte)tbLatchTime.Value;
				} else {
					_configuracionVisual.TiempoEnclavamiento=0;
				}
				VerificarCambios();
			};
			lLatchTime.Enabled=false;
			lLatchTimeMin.Enabled=false;
			tbLatchTime.Enabled=false;
			lLatchTimeMax.Enabled=false;
			// Unlike the latch group handler, this one writes the slider value without checking
			// the group.
			tbLatchTime.ValueChanged+=delegate {
				_configuracionVisual.TiempoEnclavamiento=(byte)tbLatchTime.Value;
				VerificarCambios();
			};


			// Initialize Orientation Controls
			rbRotate0.Checked=true;
			// rbRotate0 is checked before the handlers are attached, so that initial selection
			// does not reach RotationClick. Radio buttons raise CheckedChanged both when checked
			// and when unchecked, so one rotation choice calls RotationClick twice. The two invert
			// checkboxes share the same handler.
			rbRotate0.CheckedChanged+=RotationClick;
			rbRotate90.CheckedChanged+=RotationClick;
			rbRotate180.CheckedChanged+=RotationClick;
			rbRotate270.CheckedChanged+=RotationClick;
			chInvertHorizontal.CheckedChanged+=RotationClick;
			chInvertVertical.CheckedChanged+=RotationClick;

			// Initialize Discretization Controls
			rbDiscretizeNoLimit.CheckedChanged+=RbDiscretizeClick;
			// All five discretization radio buttons share RbDiscretizeClick, which likewise runs
			// for both the button losing the check and the one gaining it.
			rbDiscretizeLimitedTo8.CheckedChanged+=RbDiscretizeClick;
			rbDiscretizeLimitedTo4.CheckedChanged+=RbDiscretizeClick;
			rbDiscretizeLimitedToHorizontal.CheckedChanged+=RbDiscretizeClick;
			rbDiscretizeLimitedToVertical.CheckedChanged+=RbDiscretizeClick;

			// Initialize Acceleration Controls
			cbAccelerationMode.DropDownStyle=ComboBoxStyle.DropDownList;
			// The acceleration mode is the low two bits of Misc1. & 0xFC clears them, and indices
			// 1, 2 and 3 set 01, 10 and 11, while index 0 leaves 00. Example: Misc1 0x1B with
			// index 2 gives 0x18 | 0x02 = 0x1A.
			cbAccelerationMode.SelectedIndexChanged+=delegate {
				_configuracionVisual.Misc1=(JalleLia.Misc1)(byte)((byte)_configuracionVisual.Misc1 & 0xFC);
				if (cbAccelerationMode.SelectedIndex==1) {
					_configuracionVisual.Misc1=(JalleLia.Misc1)(byte)((byte)_configuracionVisual.Misc1 | 0x01);
				} else if (cbAccelerationMode.SelectedIndex==2) {
					_configuracionVisual.Misc1=(JalleLia.Misc1)(byte)((byte)_configuracionVisual.Misc1 | 0x02);
				} else if (cbAccelerationMode.SelectedIndex==3) {
					_configuracionVisual.Misc1=(JalleLia.Misc1)(byte)((byte)_configuracionVisual.Misc1 | 0x03);
				}
				VerificarCambios();
			};

			// Initialize Sounds Controls
			chValidClickBeep.CheckedChanged+=delegate {
				// A checked box sets bit 0x08 of Misc1, and unchecking clears it with its
				// complement 0xF7. The drag beep and low battery boxes below use 0x10/0xEF in
				// Misc1 and 0x08/0xF7 in Misc2 the same way.
				if (chValidClickBeep.Checked) {
					_configuracionVisual.Misc1=(JalleLia.Misc1)(byte)((byte)_configuracionVisual.Misc1 | 0x08);
				} else {
					_configuracionVisual.Misc1=(JalleLia.Misc1)(byte)((byte)_configuracionVisual.Misc1 & 0xF7);
				}
				VerificarCambios();
			};
			chDragBeep.CheckedChanged+=delegate {
				if (chDragBeep.Checked) {
					_configuracionVisual.Misc1=(JalleLia.Misc1)(byte)((byte)_configuracionVisual.Misc1 | 0x10);
				} else {
					_configuracionVisual.Misc1=(JalleLia.Misc1)(byte)((byte)_configuracionVisual.Misc1 & 0xEF);
				}
				VerificarCambios();
			};
			chLowBatterySound.CheckedChanged+=delegate {
				if (chLowBatterySound.Checked) {
					_configuracionVisual.Misc2=(JalleLia.Misc2)(byte)((byte)_configuracionVisual.Misc2 | 0x08);
				} else {
					_configuracionVisual.Misc2=(JalleLia.Misc2)(byte)((byte)_configuracionVisual.Misc2 & 0xF7);
				}
				VerificarCambios();
			};
			tbBeepDuration.ValueChanged+=delegate {
				// The slider is scaled by 51, so a slider value of 5 gives 255. The byte cast
				// keeps only the low eight bits of any larger product.
				_configuracionVisual.DuracionBeep=(byte)(tbBeepDuration.Value * 51);
				VerificarCambios();
			};

			// Initialize shutdown controls
			cbShutdownSwitch.DropDownStyle=ComboBoxStyle.DropDownList;
			cbShutdownSwitch.SelectedIndexChanged+=delegate {
				// DatosUsuario2 packs the shutdown switch index in bits 5 to 7 and the time in
				// bits 0 to 4. Masking with 0x1F keeps only the time, so the addition acts as an
				// OR. Example: 0x4A with index 3 gives 0x0A + 0x60 = 0x6A.
				_configuracionVisual.DatosUsuario2=(byte)((_configuracionVisual.DatosUsuario2 & 0x1F) + (cbShutdownSwitch.SelectedIndex << 5));
				VerificarCambios();
				// UpdateShutdown runs after the new byte has been stored.
				UpdateShutdown();
			};
			// 0x1F is the largest value five bits hold, so the time never spills into the switch
			// bits.
			tbShutdownTime.Maximum=0x1F;
			tbShutdownTime.ValueChanged+=delegate {
				// The switch bits are kept with 0xE0 and the time goes into the low five bits.
				// Example: 0x6A with time 7 gives 0x60 + 7 = 0x67.
				_configuracionVisual.DatosUsuario2=(byte)((_configuracionVisual.DatosUsuario2 & 0xE0) + tbShutdownTime.Value);
				VerificarCambios();
			};
			chUseBDoubleClickForPattern.CheckedChanged+=delegate {
				if (chUseBDoubleClickForPattern.Checked) {
					// Uses bit 0x04 of Misc2, cleared with 0xFB.
					_configuracionVisual.Misc2=(JalleLia.Misc2)(byte)((byte)_configuracionVisual.Misc2 | 0x04);
				} else {
					_configuracionVisual.Misc2=(JalleLia.Misc2)(byte)((byte)_configuracionVisual.Misc2 & 0xFB);
				}
				VerificarCambios();
			};
			chIdleMinutesToDisableradio.CheckedChanged+=delegate {
				// Both the checkbox and the value go through UpdateIdleMinutesToDisableRadio
				// instead of writing the setting here.
				UpdateIdleMinutesToDisableRadio();
			};
			// The idle time is at least 5 minutes; its upper bound is
			// IdleTimeDisableRadioMinutesMaximum.
			udIdleTimeDisableRadio.Minimum=5;
			udIdleTimeDisableRadio.Maximum=IdleTimeDisableRadioMinutesMaximum;
			udIdleTimeDisableRadio.ValueChanged+=delegate {
				UpdateIdleMinutesToDisableRadio();
			};
			bShutdownNow.Click+=delegate {
				if (_jalleLiaSeleccionado==null) {return;}
				// Receivers get DisableRf with the configured retry count; other devices are
				// disabled directly with Disable.
				if (_jalleLiaSeleccionado.IsRfReceiver) {
					_jalleLiaSeleccionado.DisableRf(Program.ConfiguracionJalleLia.RfMaxRetries);
				} else {
					_jalleLiaSeleccionado.Disable();
				}
			};

			// Builds four image lists, one per direction, each holding twelve 32-bit frames of 96
			// by 96 pixels and kept in form fields.
			_ilRight=new ImageList();
			_ilLeft=new ImageList();
			_ilDown=new ImageList();
			_ilUp=new ImageList();

			_ilRight.ColorDepth=ColorDepth.Depth32Bit;
			_ilRight.ImageSize=new Size(96,96);
			_ilRight.Images.AddRange(new System.Drawing.Image[]{
				CalibrationImages.Right01,
				CalibrationImages.Right02,
				CalibrationImages.Right03,
				CalibrationImages.Right04,
				CalibrationImages.Right05,
				CalibrationImages.Right06,
				CalibrationImages.Right07,
				CalibrationImages.Right08,
				CalibrationImages.Right09,
				CalibrationImages.Right10,
				CalibrationImages.Right11,
				CalibrationImages.Right12
			});

			_ilLeft.ColorDepth=ColorDepth.Depth32Bit;
			_ilLeft.ImageSize=new Size(96,96);
			_ilLeft.Images.AddRange(new System.Drawing.Image[]{
				CalibrationImages.Left01,
				CalibrationImages.Left02,
				CalibrationImages.Left03,
				CalibrationImages.Left04,
				CalibrationImages.Left05,
				CalibrationImages.Left06,
				CalibrationImages.Left07,
				CalibrationImages.Left08,
				CalibrationImages.Left09,
				CalibrationImages.Left10,
				CalibrationImages.Left11,
				CalibrationImages.Left12
			});

			_ilDown.ColorDepth=ColorDepth.Depth32Bit;
			_ilDown.ImageSize=new Size(96,96);
			_ilDown.Images.AddRange(new System.Drawing.Image[]{
				CalibrationImages.Down01,
				CalibrationImages.Down02,
				CalibrationImages.Down03,
				CalibrationImages.Down04,
				CalibrationImages.Down05,
				CalibrationImages.Down06,
				CalibrationImages.Down07,
				CalibrationImages.Down08,
				CalibrationImages.Down09,
				CalibrationImages.Down10,
				CalibrationImages.Down11,
				CalibrationImages.Down12
			});

			_ilUp.ColorDepth=ColorDepth.Depth32Bit;
			_ilUp.ImageSize=new Size(96,96);
			_ilUp.Images.AddRange(new System.Drawing.Image[]{
				CalibrationImages.Up01,
				CalibrationImages.Up02,
				CalibrationImages.Up03,
				CalibrationImages.Up04,
				CalibrationImages.Up05,
				CalibrationImages.Up06,
				CalibrationImages.Up07,
				CalibrationImages.Up08,
				CalibrationImages.Up09,
				CalibrationImages.Up10,
				CalibrationImages.Up11,
				CalibrationImages.Up12
			});

			// Both progress ranges span 0x000 to 0x3FF, that is 0 to 1023.
			prCalibrationX.Minimum=0x000;
			prCalibrationX.Maximum=0x3FF;

			prCalibrationY.Minimum=0x000;
			prCalibrationY.Maximum=0x3FF;

			// Rebuilds both analogue tables from the saved original when the dead-zone percentage
			// differs from the original one. When it is equal, the tables are left as they are and
			// only VerificarCambios runs.
			tbDeadZoneWidth.ValueChanged += delegate {
				if (_ignoreChanges) {return;}
				if (_jalleLiaSeleccionado==null) {return;}

				_configuracionVisual.TantoPorCienZonaMuerta=tbDeadZoneWidth.Value;

				if (_configuracionVisual.TantoPorCienZonaMuerta!=_configuracionOriginal.TantoPorCienZonaMuerta) {
					// Column 0 of each table holds the thresholds. The centre is the mean of rows
					// 3 and 4, and the ends extend one step past rows 0 and 7. Example with X
					// thresholds 150, 250, 350, 450, 550, 650, 750, 850 in rows 0 to 7: centre
					// (550 + 450) / 2 = 500, min 150 - (350 - 250) = 50, max 850 + (850 - 750) =
					// 950.
					int centroX=(_configuracionOriginal.TablaAnalogicaX[4,0]+_configuracionOriginal.TablaAnalogicaX[3,0])/2;
					int minX=_configuracionOriginal.TablaAnalogicaX[0,0] - (_configuracionOriginal.TablaAnalogicaX[2,0] - _configuracionOriginal.TablaAnalogicaX[1,0]);
					int maxX=_configuracionOriginal.TablaAnalogicaX[7,0] + (_configuracionOriginal.TablaAnalogicaX[7,0] - _configuracionOriginal.TablaAnalogicaX[6,0]);

					int centroY=(_configuracionOriginal.TablaAnalogicaY[4,0]+_configuracionOriginal.TablaAnalogicaY[3,0])/2;
					int minY=_configuracionOriginal.TablaAnalogicaY[0,0] - (_configuracionOriginal.TablaAnalogicaY[2,0] - _configuracionOriginal.TablaAnalogicaY[1,0]);
					int maxY=_configuracionOriginal.TablaAnalogicaY[7,0] + (_configuracionOriginal.TablaAnalogicaY[7,0] - _configuracionOriginal.TablaAnalogicaY[6,0]);

					// If column 1 decreases from row 0 to row 8, the axis is inverted and min and
					// max trade places.
					if (_configuracionOriginal.TablaAnalogicaX[0,1]>_configuracionOriginal.TablaAnalogicaX[8,1]) {
						int aux=minX;
						minX=maxX;
						maxX=aux;
					}
					if (_configuracionOriginal.TablaAnalogicaY[0,1]>_configuracionOriginal.TablaAnalogicaY[8,1]) {
						int aux=minY;
						minY=maxY;
						maxY=aux;
					}

					// IntercambiarEjes 0 maps up-down to Y and 1 maps it to Z, both with
					// left-right on X. Any other value puts left-right on Y and up-down on X and
					// swaps the X and Y bounds, while the centres stay unswapped.
					switch (_configuracionVisual.IntercambiarEjes) {
						case 0: // None
						case 1: // Up-Down
							if (_configuracionVisual.IntercambiarEjes==0) {
								EjeArribaAbajo=Axis.Y;
							} else {
								EjeArribaAbajo=Axis.Z;
							}
							EjeIzquierdaDerecha=Axis.X;
							break;
						default: // Left-Right
							EjeIzquierdaDerecha=Axis.Y;
							EjeArribaAbajo=Axis.X;

							int aux=maxX;
							maxX=maxY;
							maxY=aux;

							aux=minX;
							minX=minY;
							minY=aux;

							break;
					}

					// centroY fills both the CentroMaxY and CentroMinY arguments. The last two
					// arguments are the visual tables, not the original ones.
					CalcularTabla(
						centroX, //Centro,
						centroY, //CentroMaxY,
						centroY, //CentroMinY,
						EjeIzquierdaDerecha, //EjeIzquierdaDerecha,
						maxX, //MaxX,
						minX, //MinX,
						EjeArribaAbajo, //EjeArribaAbajo,
						maxY, //MaxY,
						minY, //MinY,
						_configuracionVisual.TantoPorCienZonaMuerta,
						_configuracionVisual.TablaAnalogicaX,
						_configuracionVisual.TablaAnalogicaY
					);
				}

				VerificarCambios();
			};

			// The calibration status is reset once here, before any calibration can start.
			ResetCalibrationStatus();

			// The same button starts and stops calibration: a running animation timer means stop,
			// otherwise start.
			bStartCalibration.Click+=delegate {
				if (_jalleLiaSeleccionado==null) {return;}

				// The calibration timer is stopped first on both paths.
				StopCalibrationTimer();

				if (_calibrationAnimationTimer!=null && _calibrationAnimationTimer.Enabled) {
					ResetCalibrationStatus();
					// After stopping, the status timer is restarted with false.
					StartStatusTimer(false);

					try {
						if (_jalleLiaSeleccionado.IsRfReceiver) {
							_jalleLiaSeleccionado.SetRemoteCalibrationMode(false, Program.ConfiguracionJalleLia.RfMaxRetries);
						} else {
							_jalleLiaSeleccionado.SetCalibrationMode(false);
						}
					} catch (JalleLiaRemoteTimeoutException) {
						Program.Log.WriteEvent(EventLevel.Error, "Problem stopping calibration", "JalleLiaRemoteTimeoutException starting remote calibration");
						MessageBox.Show(this, TranslationManager.T("Problem stopping calibration, please retry"), TranslationManager.T("Warning"),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					}
				} else {
					//Esperamos a que se completen las operaciones RF pendientes en modo asíncrono, porque al
					//entrar en calibración remota, el receptor se puede quedar durante mucho tiempo sin responder,
					//lo que acaba provocando timeouts en la antena
					_jalleLiaSeleccionado.WaitRfOperation();

					// The Calibration flag is added before the mode request. On a remote timeout
					// the status is reset and the handler returns before StartCalibrationTimer, so
					// no timer or sample buffer is set up.
					_timerState=_timerState | TimerState.Calibration;
					try {
						if (_jalleLiaSeleccionado.IsRfReceiver) {
							_jalleLiaSeleccionado.SetRemoteCalibrationMode(true, Program.ConfiguracionJalleLia.RfMaxRetries);
						} else {
							_jalleLiaSeleccionado.SetCalibrationMode(true);
						}
					} catch (JalleLiaRemoteTimeoutException) {
						ResetCalibrationStatus();
						StartStatusTimer(false);

						Program.Log.WriteEvent(EventLevel.Error, "Problem starting calibration", "JalleLiaRemoteTimeoutException starting remote calibration");
						MessageBox.Show(this, TranslationManager.T("Problem starting calibration, please retry"), TranslationManager.T("Warning"),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
						return;
					}
					StartCalibrationTimer();

					// Each axis buffer is reused and cleared when its capacity still matches the
					// configured one; otherwise it is recreated. Example: changing the capacity
					// from 100 to 200 creates new buffers on the next start.
					int valuesCapacity=Program.ConfiguracionJalleLia.CalibrationValuesBufferCapacity;
					if (_calibrationValuesX==null || _calibrationValuesX.Capacity!=valuesCapacity) {
						_calibrationValuesX=new CircularBuffer<int>(valuesCapacity);
					} else {
						_calibrationValuesX.Clear();
					}
					if (_calibrationValuesY==null || _calibrationValuesY.Capacity!=valuesCapacity) {
						_calibrationValuesY=new CircularBuffer<int>(valuesCapacity);
					} else {
						_calibrationValuesY.Clear();
					}
					if (_calibrationValuesZ==null || _calibrationValuesZ.Capacity!=valuesCapacity) {
						_calibrationValuesZ=new CircularBuffer<int>(valuesCapacity);
					} else {
						_calibrationValuesZ.Clear();
					}

					// The animation timer ticks every 50 ms, twenty times a second, and a new one
					// is created on each start.
					UpdateCalibrationStatus(CalibrationStatus.RestPoint,false,false);
					_calibrationAnimationTimer=new System.Windows.Forms.Timer{
						Interval= 50,
						Enabled = true
					};
					_calibrationAnimationTimer.Tick+=new EventHandler(_calibrationAnimationTimer_Tick);
				}
			};

			// Sets up the grid for the analogue tables, with single-row selection and stretched to
			// the control size.
			gValoresTabla.BackColor=SystemColors.Window;
			gValoresTabla.BorderStyle=BorderStyle.FixedSingle;
			gValoresTabla.SelectionMode=GridSelectionMode.Row;
			gValoresTabla.Selection.EnableMultiSelection=false;
			gValoresTabla.AutoStretchColumnsToFitWidth=true;
			gValoresTabla.AutoStretchRowsToFitHeight=true;

			gValoresTabla.DoubleClick+=delegate {
			};

			gValoresTabla.ColumnsCount = 4;
			gValoresTabla.AutoStretchColumnsToFitWidth = true;
			// Row 0 is a fixed header row holding the four column titles.
			gValoresTabla.FixedRows = 1;

			gValoresTabla.Rows.Insert(0);
			gValoresTabla.Rows[0].Height = 20;
			gValoresTabla[0, 0] = new SourceGrid.Cells.ColumnHeader("Umbral X"){AutomaticSortEnabled = false};

			gValoresTabla[0, 1] = new SourceGrid.Cells.ColumnHeader("Valor X"){AutomaticSortEnabled = false};

			gValoresTabla[0, 2] = new SourceGrid.Cells.ColumnHeader("Umbral Y"){AutomaticSortEnabled = false};

			gValoresTabla[0, 3] = new SourceGrid.Cells.ColumnHeader("Valor Y"){AutomaticSortEnabled = false};

			_valueChangedController=new ValueChangedController();

			// Ten rows: the header plus nine data rows, where grid row n shows table row n - 1,
			// covering rows 0 to 8 of each table. One shared controller reports every data cell
			// edit.
			gValoresTabla.RowsCount=10;
			for(int nRow = 1; nRow < 10; nRow++) {
				gValoresTabla[nRow, 0]=new SourceGrid.Cells.Cell(null,typeof(int));
				gValoresTabla[nRow, 1]=new SourceGrid.Cells.Cell(null,typeof(int));
				gValoresTabla[nRow, 2]=new SourceGrid.Cells.Cell(null,typeof(int));
				gValoresTabla[nRow, 3]=new SourceGrid.Cells.Cell(null,typeof(int));
				for (int nCol=0; nCol<4; nCol++) {
					gValoresTabla[nRow, nCol].AddController(_valueChangedController);
				}
			}
			// The threshold cells in the last row (table row 8) have no editor, so only that row's
			// values can be edited in the grid.
			gValoresTabla[9, 0].Editor=null;
			gValoresTabla[9, 2].Editor=null;

			// Columns 0 and 1 go to TablaAnalogicaX and columns 2 and 3 to TablaAnalogicaY, both
			// at the grid row minus one. Example: grid cell (3, 2) writes TablaAnalogicaY[2, 0].
			// Edits are dropped while _ignoreChanges is set or when the target table is null.
			_valueChangedController.CellValueChanged+=delegate(CellContext cellContext) {
				if (_ignoreChanges) {return;}

				if (cellContext.Position.Column<2) {
					if (_configuracionVisual.TablaAnalogicaX==null) {return;}
					_configuracionVisual.TablaAnalogicaX[cellContext.Position.Row-1,cellContext.Position.Column]=(int)cellContext.Value;
				} else {
					if (_configuracionVisual.TablaAnalogicaY==null) {return;}
					_configuracionVisual.TablaAnalogicaY[cellContext.Position.Row-1,cellContext.Position.Column-2]=(int)cellContext.Value;
				}

				VerificarCambios();
			};

			bEnterCalibrationMode.Click+=delegate {
				// Puts the local device into calibration mode directly, without the RF handling or
				// status reset of bStartCalibration.
				_jalleLiaSeleccionado.SetCalibrationMode(true);
				StartCalibrationTimer();
			};
			bReadDebug.Click+=delegate {
				// The returned array is read at indices 0 to 5: the label shows X as [3-0], Y as
				// [4-1] and Z as [5-2].
				int[] values=_jalleLiaSeleccionado.ReadDebug();
				lCalibrationMode.Text="Reposo: X["+values[3]+"-"+values[0]
					+"], Y["+values[4]+"-"+values[1]
					+"], Z["+values[5]+"-"+values[2]
					+"]";
			};
			lCalibrationMode.Text="";

			// Initialize AutoClick Controls
			lAutoClickDelayTimeHeader.Enabled=false;
			lMinAutoClickTime.Enabled=false;
			lMaxAutoClickTime.Enabled=false;
			// Unchecked stores 0; checked stores the slider value, which is at least 1 because of
			// its minimum. The slider and its labels follow the checkbox.
			chEnableAutoClick.CheckedChanged+=delegate {
				if (_ignoreChanges) {return;}
				if (chEnableAutoClick.Checked) {
					_configuracionVisual.AutoClickTime=(byte)tbAutoClickTime.Value;
				} else {
					_configuracionVisual.AutoClickTime=(byte)0;
				}
				tbAutoClickTime.Enabled=chEnableAutoClick.Checked;
				lAutoClickDelayTimeHeader.Enabled=chEnableAutoClick.Checked;
				lMinAutoClickTime.Enabled=chEnableAutoClick.Checked;
				lMaxAutoClickTime.Enabled=chEnableAutoClick.Checked;

				VerificarCambios();
			};
			tbAutoClickTime.Minimum=0x01;
			tbAutoClickTime.Maximum=0xFF;
			// Puts a tick mark every 12 steps over the 1..255 range.
			tbAutoClickTime.TickFrequency=12;
			tbAutoClickTime.Enabled=false;
			tbAutoClickTime.ValueChanged+=delegate {
				if (_ignoreChanges) {return;}
				_configuracionVisual.AutoClickTime=(byte)tbAutoClickTime.Value;
				VerificarCambios();
			};

			// The debug buttons below are visible only with the debug switch.
			bChannelPlus.Visible=_debugMode;
			bChannelPlus.Click+=delegate {
				// A local copy keeps the handler on one device even if the selection changes
				// meanwhile.
				var jalleLia=_jalleLiaSeleccionado;
				if (jalleLia!=null && jalleLia.IsRfReceiver) {
					var receiverStatus=jalleLia.ReadLocalReceiverStatus();
					// The next channel is the current one plus one, cast to a byte, so 255 wraps
					// to 0. The status is then read again and shown.
					jalleLia.ChangeChannel((byte)(receiverStatus.CurrentChannel + 1));
					_receiverStatus=jalleLia.ReadLocalReceiverStatus();
					UpdateStatus(true);
				}
			};

			bReadLocalStatus.Visible=_debugMode;
			bReadLocalStatus.Click+=delegate {
				// Needs firmware major version 5 or newer. Receivers only read their status,
				// transmitters show battery and connection data, and other devices show their HID
				// report.
				if (_jalleLiaSeleccionado!=null && _jalleLiaSeleccionado.VersionFirmware.Version.Major>=5) {
					if (_jalleLiaSeleccionado.IsRfReceiver) {
						_jalleLiaSeleccionado.ReadLocalReceiverStatus();
					} else if (_jalleLiaSeleccionado.IsRfTransmitter) {
						JalleLia.TransmitterStatusReport statusReport=_jalleLiaSeleccionado.ReadLocalTransmitterStatus();
						// Shows the battery voltage with three decimals in the current culture
						// followed by V: 3.7 shows as 3.700V, or 3,700V where a comma is the
						// decimal separator.
						tBatteryVoltage.Text=statusReport.BatteryVoltage.ToString("F3", TranslationManager.CurrentCultureInfo)+"V";

						string connectedAddress;
						if (statusReport.IsConnected) {
							// Remote indices 0 to 3 are accepted; any other value throws.
							switch(statusReport.RemoteConnectionIndex) {
								case 0 :
								case 1 :
								case 2 :
								case 3 : break;
								default : throw new Exception("Unknown remote index: "+statusReport.RemoteConnectionIndex);
							}
						} else {
							connectedAddress=TranslationManager.T("Not connected");
						}
						tTransmitterConnectionStatus.Text="Config: "+statusReport.JalleLiaConfig3+" lastI2Cstatus="+statusReport.LastI2Cstatus;

						Program.Log.WriteTextLine(MessageLogLevel.Trace, "JalleLiaConfig1="+statusReport.JalleLiaConfig1+", JalleLiaConfig2="+statusReport.JalleLiaConfig2+", JalleLiaConfig3="+statusReport.JalleLiaConfig3+", JalleLiaConfig4="+statusReport.JalleLiaConfig4+", USBDeviceState="+statusReport.USBDeviceState);
						Program.Log.WriteTextLine(MessageLogLevel.Trace, "AxisX="+statusReport.AxisX+", AxisY="+statusReport.AxisY);
					} else {
						var st=_jalleLiaSeleccionado.ReadLocalStatus();
						tTransmitterConnectionStatus.Text=st.HidReport;
					}
				}
			};

			bReadLocalRuntimeConfiguration.Visible=_debugMode;
			bReadLocalRuntimeConfiguration.Click+=delegate {
				// Runtime configuration reads need firmware 5 or newer.
				if (_jalleLiaSeleccionado==null || _jalleLiaSeleccionado.VersionFirmware.Version.Major<5) {return;}
				_jalleLiaSeleccionado.ReadLocalRuntimeConfiguration();
			};

			bReadRemoteStatus.Visible=_debugMode;
			bReadRemoteStatus.Click+=delegate {
				if (_jalleLiaSeleccionado==null) {return;}
				if (_jalleLiaSeleccionado.VersionFirmware.Version.Major<5) {
					MessageBox.Show(this, "Unsupported firmware version");
					return;
				}

				// Reads the transmitter at remote index 0 and logs its four config fields when a
				// report comes back.
				JalleLia.TransmitterStatusReport statusReport=_jalleLiaSeleccionado.ReadRemoteTransmitterStatus(0);
				if (statusReport!=null) {
					Program.Log.WriteTextLine(MessageLogLevel.Trace, "JalleLiaConfig1="+statusReport.JalleLiaConfig1+", JalleLiaConfig2="+statusReport.JalleLiaConfig2+", JalleLiaConfig3="+statusReport.JalleLiaConfig3+", JalleLiaConfig4="+statusReport.JalleLiaConfig4);
				}
			};

			bReadRemoteConfig.Visible=_debugMode;
			bReadRemoteConfig.Click+=delegate {
				if (_jalleLiaSeleccionado==null) {return;}
				if (_jalleLiaSeleccionado.VersionFirmware.Version.Major<5) {
					MessageBox.Show(this, "Unsupported firmware version");
					return;
				}

				_jalleLiaSeleccionado.ReadRemoteConfiguration(Program.ConfiguracionJalleLia.RfMaxRetries);
			};

			bReadRemoteRuntimeConfiguration.Visible=_debugMode;
			bReadRemoteRuntimeConfiguration.Click+=delegate {
				if (_jalleLiaSeleccionado==null || !_jalleLiaSeleccionado.IsRfReceiver) {return;}

				_jalleLiaSeleccionado.ReadRemoteRuntimeConfiguration(Program.ConfiguracionJalleLia.RfMaxRetries);
			};

			bWriteRemoteRuntimeConfiguration.Visible=_debugMode;
			bWriteRemoteRuntimeConfiguration.Click+=delegate {
				if (_jalleLiaSeleccionado==null || !_jalleLiaSeleccionado.IsRfReceiver) {return;}

				// Reads the current remote runtime configuration, overwrites the six axis limits
				// with fixed values from 502 to 512, and writes it back with 0 as the second
				// argument.
				JalleLia.RuntimeConfiguration runtimeConfig=_jalleLiaSeleccionado.ReadRemoteRuntimeConfiguration(Program.ConfiguracionJalleLia.RfMaxRetries);
				runtimeConfig.AxisXMin=502;
				runtimeConfig.AxisXMax=504;
				runtimeConfig.AxisYMin=506;
				runtimeConfig.AxisYMax=508;
				runtimeConfig.AxisZMin=510;
				runtimeConfig.AxisZMax=512;

				_jalleLiaSeleccionado.WriteRemoteRuntimeConfiguration(runtimeConfig,0);
			};

			// Asynchronously detect USB devices changes
			_detectarCambiosDispositivosSistema=new DetectarCambiosDispositivosSistema();
			// Both device-interface events queue the same debounced enumeration on the thread
			// pool.
			_detectarCambiosDispositivosSistema.OnDeviceInterfaceConnected+=delegate(
				Guid eventClassGuid
			) {
				Program.Log.WriteTextLine(MessageLogLevel.Trace, "DeviceInterface connected event, GUIcontext="+(_uicontext==SynchronizationContext.Current));
				ThreadPool.QueueUserWorkItem(
					new WaitCallback(
						delegate(Object threadContext) {
							// CompareExchange sets _enumerateQueued to 1 only if it was 0, and a
							// worker that finds it already at 1 returns. The first worker sleeps
							// 500 ms, clears the flag and enumerates, so events arriving 100 ms
							// apart collapse into one enumeration about 500 ms after the first.
							// Because the flag is cleared before enumerating, an event during the
							// enumeration can queue another pass.
							if (Interlocked.CompareExchange(ref _enumerateQueued,1,0)==1) {return;}
							Thread.Sleep(500);
							Interlocked.Exchange(ref _enumerateQueued,0);
							HidDevices.EnumerateHidDevices(true,false);
						}
					)
				);
			};
			_detectarCambiosDispositivosSistema.OnDeviceInterfaceDisconnected+=delegate(
				Guid eventClassGuid
			) {
				Program.Log.WriteTextLine(MessageLogLevel.Trace, "DeviceInterface disconnected event, GUIcontext="+(_uicontext==SynchronizationContext.Current));
				ThreadPool.QueueUserWorkItem(
					new WaitCallback(
						delegate(Object threadContext) {
							// Uses the same debounce and the same flag as the connect handler, so
							// mixed connect and disconnect events also collapse into one
							// enumeration.
							if (Interlocked.CompareExchange(ref _enumerateQueued,1,0)==1) {return;}
							Thread.Sleep(500);
							Interlocked.Exchange(ref _enumerateQueued,0);
							HidDevices.EnumerateHidDevices(true,false);
						}
					)
				);
			};

			// Monitor HidDevice creation
			HidDevices.HidDeviceConnected+=delegate(HidDevice hidDevice) {
				// Each HID connection or disconnection refreshes the device list with false.
				Program.Log.WriteTextLine(MessageLogLevel.Trace, "HID device connected: "+hidDevice.DevicePath);

				UpdateJalleLiaList(false);
			};
			// Monitor HidDevice destruction
			HidDevices.HidDeviceDisconnected+=delegate(HidDevice hidDevice) {
				Program.Log.WriteTextLine(MessageLogLevel.Trace, "HID device disconnected: "+hidDevice.DevicePath);

				UpdateJalleLiaList(false);
			};

			// main menu handling
			miMainFileLoadSettings.Click+=delegate {
				// Loading needs a selected device, because the file is checked against that
				// device's saved model.
				if (_jalleLiaSeleccionado==null) {return;}
				OpenFileDialog openFile=new OpenFileDialog();
				openFile.Filter=TranslationManager.T("JalleLia configuration files ({0})","*.bjoyconfig")+"|*.bjoyconfig";
				if (openFile.ShowDialog(this)!=DialogResult.OK) {return;}
				try {
					using (StreamReader sr=new StreamReader(openFile.FileName,Encoding.UTF8)) {
						bool extended, bigEepromForWrite;
						JalleLia.Configuracion configFromFile=JalleLiaConfigurationFile.Load(sr, out extended, out bigEepromForWrite);

						// The file's model byte DatosUsuario1 must equal the saved one; otherwise
						// nothing is loaded.
						if (_configuracionOriginal.DatosUsuario1!=configFromFile.DatosUsuario1) {
							//Avoid overwritting settings of different jallelia models
							MessageBox.Show(this, TranslationManager.T("This configuration file does not match this JalleLia model"), TranslationManager.T("Warning"), MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
							return;
						}
						// Copies the data into the existing visual settings through GetData and
						// LoadData rather than replacing the object.
						byte[] configData=configFromFile.GetData(false, false);
						_configuracionVisual.LoadData(configData, false, false);
					}
				} catch (Exception) {
					// Any exception while reading or parsing ends here with the same message.
					MessageBox.Show(this, TranslationManager.T("Invalid configuration file"), TranslationManager.T("Warning"), MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return;
				}
				// Reached only after a successful load; it refreshes the pages from the settings.
				ActualizarDatosDispositivoSeleccionado();
			};
			miMainFileSaveSettings.Click+=delegate {
				// Saves the visual settings, including edits that have not been applied.
				if (_jalleLiaSeleccionado==null) {return;}

				SaveFileDialog saveFile=new SaveFileDialog();
				saveFile.Filter=TranslationManager.T("JalleLia configuration files ({0})","*.bjoyconfig")+"|*.bjoyconfig";
				saveFile.AddExtension=true;
				saveFile.CheckPathExists=true;
				saveFile.DefaultExt=".bjoyconfig";

				if (saveFile.ShowDialog(this)!=DialogResult.OK) {return;}
				try {
					// The settings are serialized into a memory stream first. File.Create then
					// creates or truncates the target, and the stream is copied into it.
					MemoryStream ms=new MemoryStream();
					StreamWriter sw=new StreamWriter(ms,Encoding.UTF8);
					JalleLiaConfigurationFile.Save(sw, _configuracionVisual, false, false);
					using (FileStream fileStream=File.Create(saveFile.FileName)) {
						ms.WriteTo(fileStream);
					}
				} catch (Exception ex) {
					// Any failure shows the exception message.
					MessageBox.Show(this, ex.Message, TranslationManager.T("Warning"), MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				}
			};
			miFileExit.Click+=delegate {
				Close();
			};
			miTools.DropDownOpening+=delegate {
				bool enabled;
				// The list is locked while it is counted. The menu entry appears only when more
				// than one device is listed.
				lock(Program.CurrentJalleLiaList) {
					enabled=Program.CurrentJalleLiaList.Count>1;
				}
				miMainToolsSelectJalleLia.Visible=enabled;
			};
			miMainHelpCheckForUpdates.Click+=delegate {
				CheckForUpdates(true,true);
			};
			miToolsOptions.Click+=delegate {
				FormOptions f=new FormOptions();
				f.ShowDialog(this);
			};
			miMainToolsSelectJalleLia.Click+=delegate {
				ShowOrUpdateSelectJalleLia();
			};
			miMainToolsShowLogWindow.Visible=_debugMode;
			if (_debugMode) {
				_formLog=new FormLog(Program.LogManager);
				miMainToolsShowLogWindow.Click+=delegate {
					_formLog.Visible=!_formLog.Visible;
				};
			}
			miMainHelpJalleLiaConfigHelp.Click+=delegate {
				// Without a help file name the menu does nothing.
				if (_helpFilename==null) {return;}
				Help.ShowHelp(this,"file://"+_helpFilename);
			};
			miMainHelpAbout.Click+=delegate {
				FormAbout c=new FormAbout();
				c.ShowDialog(this);
			};
			tabJalleLia.SelectedIndexChanged+=delegate {
				if (tabJalleLia.SelectedTab==tabpCalibration) {
					// The advanced calibration controls appear only if Ctrl and Shift are held
					// when the tab is selected, and this is checked again each time the tab is
					// chosen.
					bool visible=(ModifierKeys  & Keys.Control)!=0 && (ModifierKeys  & Keys.Shift)!=0;
					bAdvancedCalibrationParameters.Visible=visible;
					lEstadoX.Visible=visible;
					lEstadoY.Visible=visible;
					lEstadoZ.Visible=visible;
				}
			};

			bResetInBootloaderMode.Click+=delegate {
				// Unlike the settings handlers, the bootloader actions require the device to be in
				// bootloader mode.
				if (_jalleLiaSeleccionado==null || !_jalleLiaSeleccionado.InBootloaderMode) {return;}

				_jalleLiaSeleccionado.Reset(false);
			};
			bLoadFirmware.Click+=delegate {
				if (_jalleLiaSeleccionado==null || !_jalleLiaSeleccionado.InBootloaderMode) {return;}

				OpenFileDialog f=new OpenFileDialog();
				DialogResult r=f.ShowDialog(this);
				if (r!=DialogResult.OK) {return;}

				try {
					// If LoadHex rejects the file, the previously loaded firmware and the button
					// states stay as they were.
					_loadedFirmware=_jalleLiaSeleccionado.LoadHex(f.FileName);
				} catch (Exception) {
					MessageBox.Show(this, TranslationManager.T("Invalid hex file"), TranslationManager.T("Error"), MessageBoxButtons.OK,MessageBoxIcon.Stop);
					return;
				}

				// Reads the firmware version from the loaded image for the device's bootloader
				// version.
				_loadedFirmwareVersion=JalleLiaBootloader.ReadFirmwareVersion(_loadedFirmware,_jalleLiaSeleccionado.BootloaderVersion);

				// Overwriting configuration bits is offered only from bootloader version 2 on.
				chOverwriteConfigurationBits.Enabled=((int)_jalleLiaSeleccionado.BootloaderVersion)>=2;
				chOverwriteConfiguration.Enabled=true;
				bProgramFirmware.Enabled=true;
				UpdateTranslation();
			};
			bProgramFirmware.Click+=delegate {
				if (_jalleLiaSeleccionado==null || !_jalleLiaSeleccionado.InBootloaderMode) {return;}

				if (_loadedFirmware==null || _loadedFirmware.Length==0) {
					MessageBox.Show(this, TranslationManager.T("No firmware loaded"), TranslationManager.T("Warning"),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return;
				}

				bool overWriteEeprom=false;
				bool overwriteFlashConfiguration=false;
				bool overwriteConfigurationBits=false;
				// Bootloader version 1 maps the overwrite checkbox to the EEPROM flag, and version
				// 2 maps it to flash configuration plus configuration bits; any other version
				// throws.
				if (_jalleLiaSeleccionado.BootloaderVersion==JalleLiaBootloaderVersion.Version1) {
					overWriteEeprom=chOverwriteConfiguration.Checked;
				} else if (_jalleLiaSeleccionado.BootloaderVersion==JalleLiaBootloaderVersion.Version2) {
					overwriteFlashConfiguration=chOverwriteConfiguration.Checked;
					overwriteConfigurationBits=chOverwriteConfigurationBits.Checked;
				} else {
					throw new Exception(TranslationManager.T("Unsupported bootloader version"));
				}

				FormEsperar f=new FormEsperar();
				// Programming runs inside FormEsperar, and success is reported only when the
				// result is Completada.
				ResultadoOperacionAsincrona r=f.MostrarDialogo(
					this,
					delegate(object dummy,EventArgs args) {
						_jalleLiaSeleccionado.ProgramarHex(_loadedFirmware,overwriteFlashConfiguration, overwriteConfigurationBits, overWriteEeprom, true);
					},
					null,
					TranslationManager.T("Programming..."),
					false
				);

				if (r!=ResultadoOperacionAsincrona.Completada) {return;}

				MessageBox.Show(this, TranslationManager.T("Device updated successfully"), TranslationManager.T("Information"), MessageBoxButtons.OK,MessageBoxIcon.Information);
			};

			// Apply has two paths: the Initialize tab path, used when init mode is active or
			// forced and that tab is selected, and otherwise the device settings path.
			bApply.Click+=delegate {
				if (_jalleLiaSeleccionado==null || _jalleLiaSeleccionado.InBootloaderMode) {return;}

				if (_initMode || _forceShowInit) {
					if (tabJalleLia.SelectedTab==tabpInitializeDevice) {
						byte modelValue=(byte)udJalleLiaModel.Value;

						// A model of 0 or a missing serial letter is rejected before anything is
						// written.
						if (modelValue==0) {
							tabJalleLia.SelectedTab=tabpInitializeDevice;
							MessageBox.Show(this, TranslationManager.T("Model can't be zero"), TranslationManager.T("Warning"), MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
							return;
						}

						if (dudNewJalleLiaSerialString1.SelectedIndex<0) {
							tabJalleLia.SelectedTab=tabpInitializeDevice;
							MessageBox.Show(this, TranslationManager.T("You must select a valid model letter"), TranslationManager.T("Warning"), MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
							dudNewJalleLiaSerialString1.Focus();
							return;
						}

						// The comparison is ordinal, so serials that differ only in case count as
						// changed.
						bool cambionumeroserie=!string.Equals(_configuracionLocalVisual.SerialNumber,_configuracionLocalOriginal.SerialNumber,StringComparison.Ordinal);
						bool cambiomodelo=(modelValue!=_configuracionLocalOriginal.DatosUsuario1);
						bool localrfAddressChanged=_configuracionLocalOriginal.LocalRfAddress!=_configuracionLocalVisual.LocalRfAddress;
						bool remoteRfAddreessesChanged=
							_configuracionLocalOriginal.RemoteRfAddres1!=_configuracionLocalVisual.RemoteRfAddres1
							|| _configuracionLocalOriginal.RemoteRfAddres2!=_configuracionLocalVisual.RemoteRfAddres2
							|| _configuracionLocalOriginal.RemoteRfAddres3!=_configuracionLocalVisual.RemoteRfAddres3
							|| _configuracionLocalOriginal.RemoteRfAddres4!=_configuracionLocalVisual.RemoteRfAddres4
						;
						// Any of the four changes triggers a save of the local settings. Only a
						// serial, model or local address change also resets the device, so edits
						// to remote addresses alone are saved without a reset.
						if (cambionumeroserie || cambiomodelo || localrfAddressChanged || remoteRfAddreessesChanged) {
							FormEsperar f=new FormEsperar();
							f.MostrarDialogo(
								this,
								delegate(object dummy,EventArgs args) {
									// The serial number is saved separately only for
									// ConfigurationVersion V4, and only when it changed.
									if (_configuracionLocalVisual.Version==JalleLia.ConfigurationVersion.V4) {
										//Se ha editado el número de serie
										if (cambionumeroserie) {
											_jalleLiaSeleccionado.SaveSerialNumber(_configuracionLocalVisual.SerialNumber);
										}
									}
									// The model from the control is stored before the save.
									_configuracionLocalVisual.DatosUsuario1=modelValue;
									_jalleLiaSeleccionado.SaveConfiguration(_configuracionLocalVisual, true);
									if (cambionumeroserie || cambiomodelo || localrfAddressChanged) {
										_jalleLiaSeleccionado.Reset(false);
									}
								},
								null,
								TranslationManager.T("Saving new configuration..."),
								false
							);
							// After a serial number or model change, the reset device reappears
							// through the HID connect events. Otherwise what was saved becomes the
							// original and the list is refreshed directly.
							if (!cambionumeroserie && !cambiomodelo) {
								//Change of local Rf parameters: simple update list
								_configuracionLocalOriginal=_configuracionLocalVisual.GetCopy();
								// When no remote original exists, the device pages show the
								// device's own settings, so the original shares the local copy.
								if (_configuracionRemotaOriginal==null) {_configuracionOriginal=_configuracionLocalOriginal;}
								UpdateJalleLiaList(true);
							}
							return;
						}
						// With nothing changed, the message appears only when the settings compare
						// equal; either way the handler returns without writing.
						if (_configuracionLocalOriginal.Equals(_configuracionLocalVisual)) {
							MessageBox.Show(this, TranslationManager.T("Configuration has not changed"), TranslationManager.T("Warning"), MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
						}
						return;
					}
				}

				// Edited settings are first written with the second argument false, and then the
				// user is asked to confirm. On Yes they are written again with true and become the
				// new original. On No the original settings are written back with false and the
				// edits are dropped. Before firmware 5 the tables are written on their own each time.
				try {
					// Only JalleLiaRemoteTimeoutException is caught; other exceptions leave the
					// handler before the refresh below.
					if (_jalleLiaSeleccionado.VersionFirmware.Version.Major<5) {
						_jalleLiaSeleccionado.GuardarTabla(_configuracionVisual.TablaAnalogicaX,_configuracionVisual.TablaAnalogicaY,false);
					}
					if (_jalleLiaSeleccionado.IsRfReceiver) {
						_jalleLiaSeleccionado.SaveRemoteConfiguration(_configuracionVisual,false, Program.ConfiguracionJalleLia.RfMaxSaveConfigurationRetries);
					} else {
						_jalleLiaSeleccionado.SaveConfiguration(_configuracionVisual,false);
					}
					FormConfirmSettings f=new FormConfirmSettings();
					if (f.ShowDialog(this)==DialogResult.Yes) {
						if (_jalleLiaSeleccionado.VersionFirmware.Version.Major<5) {
							_jalleLiaSeleccionado.GuardarTabla(_configuracionVisual.TablaAnalogicaX,_configuracionVisual.TablaAnalogicaY,true);
						}
						if (_jalleLiaSeleccionado.IsRfReceiver) {
							_jalleLiaSeleccionado.SaveRemoteConfiguration(_configuracionVisual,true, Program.ConfiguracionJalleLia.RfMaxSaveConfigurationRetries);
						} else {
							_jalleLiaSeleccionado.SaveConfiguration(_configuracionVisual,true);
						}
						// A copy, so later edits to the visual settings do not alter the saved
						// original used for change detection. Where the pages show the device's
						// own settings, the Initialize tab's local original is that same copy.
						_configuracionOriginal=_configuracionVisual.GetCopy();
						if (_configuracionRemotaOriginal==null) {_configuracionLocalOriginal=_configuracionOriginal;}
						FormSaving fs=new FormSaving();
						fs.ShowModal(this,2000);
					} else {
						if (_jalleLiaSeleccionado.VersionFirmware.Version.Major<5) {
							_jalleLiaSeleccionado.GuardarTabla(_configuracionOriginal.TablaAnalogicaX,_configuracionOriginal.TablaAnalogicaY,false);
						}
						if (_jalleLiaSeleccionado.IsRfReceiver) {
							_jalleLiaSeleccionado.SaveRemoteConfiguration(_configuracionOriginal,false, Program.ConfiguracionJalleLia.RfMaxSaveConfigurationRetries);
						} else {
							_jalleLiaSeleccionado.SaveConfiguration(_configuracionOriginal,false);
						}
						// The visual settings are replaced by a copy of the original, so the form
						// shows what was written back; so are the local ones where they are the same.
						_configuracionVisual=_configuracionOriginal.GetCopy();
						if (_configuracionRemotaOriginal==null) {_configuracionLocalVisual=_configuracionVisual;}
					}
				} catch (JalleLiaRemoteTimeoutException remoteTimeoutEx) {
					Program.Log.WriteEvent(EventLevel.Error, "Problem saving remote configuration", remoteTimeoutEx.ToString());
					MessageBox.Show(this, TranslationManager.T("Problem saving remote configuration, please retry"), TranslationManager.T("Warning"), MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				}
				// Runs after a confirm, a revert or a remote timeout alike, refreshing the pages
				// and the change state.
				ActualizarDatosDispositivoSeleccionado();
				VerificarCambios();
			};

			// At start no panel is selected and Apply is hidden.
			pmJalleLia.SelectedPanel=null;
			bApply.Visible = false;

			// A change of language code retranslates the form; the call below applies the current
			// language once at start.
			Program.ConfiguracionJalleLia.LanguageCodeChanged += new ConfiguracionBase.CambioConfiguracionEventHandler(TranslateForm);

			TranslateForm();
		}
	}
}
