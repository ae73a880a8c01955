/*
 * Fills the main form from the selected device and keeps its status area current.
 * ActualizarDatosDispositivoSeleccionado reads the device, _configuracionLocalVisual and
 * _configuracionVisual, and unpacks their packed bytes and nibbles into combo boxes, track bars,
 * check boxes and the calibration grid. It ends by calling UpdateStatus, which redraws the
 * receiver and transmitter panels from the cached status reports and starts or stops the charging
 * animation. The methods that touch controls re-post themselves to _uicontext when called from
 * another thread. The calibration methods share _currentCalibrationStatus, _needsMargin,
 * _needsStop and the four animation indexes, which drive the direction arrows frame by frame on
 * each timer tick.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using SourceGrid;
using Utiles;
using Utiles.JalleLia;
using Utiles.Controles;
using Utiles.GUI;
using Utiles.Log;
using Timer = System.Windows.Forms.Timer;

namespace JalleLiaConfig {
    public partial class FormMain : Form {
        /// <summary>
        ///     Actualiza todos los controles con los valores del equipo seleccionado
        /// </summary>
        private void ActualizarDatosDispositivoSeleccionado() {
            // Leaves at once if the form is being torn down, so a late post from a device thread
            // never touches disposed controls.
            if (IsDisposed || Disposing) {
                return;
            }

            //Activar el contexto de la interfaz si no está activo...
            if (_uicontext != SynchronizationContext.Current) {
                _uicontext.Post(delegate {
                    ActualizarDatosDispositivoSeleccionado();
                }, null);
                return;
            }

            // With no device selected, or with the device in bootloader mode, every control keeps
            // its last value.
            if (_jalleLiaSeleccionado == null || _jalleLiaSeleccionado.InBootloaderMode) {
                //El equipo está en modo bootloader
                return;
            }

            // In init mode only the serial, model and RF fields are filled, and the method returns
            // at the end of this block. When _forceShowInit is set it goes on to fill the rest of
            // the form as well.
            if (_initMode || _forceShowInit) {
                string serialText = null;
                // The first character of the serial becomes the first serial field and is matched
                // against the J/P/R choices below. A null serial leaves the field empty, and then
                // no item matches.
                if (_jalleLiaSeleccionado.SerialNumber != null) {
                    serialText = _jalleLiaSeleccionado.SerialNumber[0].ToString();
                }
                tJalleLiaSerialString1.Text = serialText;
                // The three choices are added only once, on the first call, so repeated refreshes
                // do not add them again.
                if (dudNewJalleLiaSerialString1.Items.Count == 0) {
                    dudNewJalleLiaSerialString1.Items.Add("J");
                    dudNewJalleLiaSerialString1.Items.Add("P");
                    dudNewJalleLiaSerialString1.Items.Add("R");
                }
                try {
                    // The flag stays raised while the serial and RF controls are filled, and the
                    // finally clears it even if one of the assignments throws.
                    _cancelCheckSerialNumber = true;
                    int j = 0;
                    // Selects the item whose text equals the prefix exactly (ordinal). If nothing
                    // matches, SelectedIndex stays at its last value.
                    foreach (string item in dudNewJalleLiaSerialString1.Items) {
                        if (String.Equals(serialText, item, StringComparison.Ordinal)) {
                            dudNewJalleLiaSerialString1.SelectedIndex = j;
                            break;
                        } else {
                            j++;
                        }
                    }

                    if (_jalleLiaSeleccionado.SerialNumber != null) {
                        tJalleLiaSerialString2.Text = _jalleLiaSeleccionado.SerialNumber.Substring(1, 2);
                        tNewJalleLiaSerialString2.Text = _jalleLiaSeleccionado.SerialNumber.Substring(1, 2);
                        try {
                            // Takes characters 7 to 12 as the six-digit number and character 14 as
                            // the last digit. A serial that is too short or not numeric throws
                            // here, and the empty catch leaves these four controls as they were.
                            tJalleLiaSerialString4.Text = _jalleLiaSeleccionado.SerialNumber.Substring(7, 6);
                            tJalleLiaSerialString5.Text = _jalleLiaSeleccionado.SerialNumber[14].ToString();
                            udNewJalleLiaSerialString4.Value = Convert.ToInt32(_jalleLiaSeleccionado.SerialNumber.Substring(7, 6));
                            udNewJalleLiaSerialString5.Value = Convert.ToByte(_jalleLiaSeleccionado.SerialNumber[14].ToString());
                        } catch {
                        }
                    }
                    udJalleLiaModel.Value = _configuracionLocalVisual.DatosUsuario1;

                    // Each RF address goes in its own try, so a value outside one control's range
                    // skips only that control and the rest are still set.
                    try {
                        udLocalRfAddress.Value = _configuracionLocalVisual.LocalRfAddress;
                    } catch {
                    }
                    try {
                        udRemoteRfAddress1.Value = _configuracionLocalVisual.RemoteRfAddres1;
                    } catch {
                    }
                    try {
                        udRemoteRfAddress2.Value = _configuracionLocalVisual.RemoteRfAddres2;
                    } catch {
                    }
                    try {
                        udRemoteRfAddress3.Value = _configuracionLocalVisual.RemoteRfAddres3;
                    } catch {
                    }
                    try {
                        udRemoteRfAddress4.Value = _configuracionLocalVisual.RemoteRfAddres4;
                    } catch {
                    }
                } finally {
                    _cancelCheckSerialNumber = false;
                }
                // The RF group is shown only for a device that receives or transmits over RF.
                gbInitRf.Visible = _jalleLiaSeleccionado.IsRfReceiver || _jalleLiaSeleccionado.IsRfTransmitter;
                if (!_forceShowInit) {
                    return;
                }
            }

            tbPointerSpeed.Value = _configuracionVisual.PointerSpeed;
            {
                byte actionSwitchesValue;
                //Parte exterior
                actionSwitchesValue = (byte)((byte)_configuracionVisual.AccionEntradaAB & 0xF0);
                {
                    int i = 0;
                    foreach (MyKeyValuePair<int> item in cbSwitchA.Items) {
                        if (item.Value == actionSwitchesValue) {
                            cbSwitchA.SelectedIndex = i;
                            break;
                        } else {
                            i++;
                        }
                    }
                }

                //Parte interior
                actionSwitchesValue = (byte)((byte)_configuracionVisual.AccionEntradaAB & 0xF);
                {
                    int i = 0;
                    foreach (MyKeyValuePair<int> item in cbSwitchB.Items) {
                        if (item.Value == actionSwitchesValue) {
                            cbSwitchB.SelectedIndex = i;
                            break;
                        } else {
                            i++;
                        }
                    }
                }

                //Parte superior
                actionSwitchesValue = (byte)((byte)_configuracionVisual.AccionEntradaCD & 0xF0);
                {
                    int i = 0;
                    foreach (MyKeyValuePair<int> item in cbSwitchC.Items) {
                        if (item.Value == actionSwitchesValue) {
                            cbSwitchC.SelectedIndex = i;
                            break;
                        } else {
                            i++;
                        }
                    }
                }

                //Parte inferior
                actionSwitchesValue = (byte)((byte)_configuracionVisual.AccionEntradaCD & 0xF);
                {
                    int i = 0;
                    foreach (MyKeyValuePair<int> item in cbSwitchD.Items) {
                        if (item.Value == actionSwitchesValue) {
                            cbSwitchD.SelectedIndex = i;
                            break;
                        } else {
                            i++;
                        }
                    }
                }
            }
            tbAcceptTime.Value = _configuracionVisual.TiempoAceptacion;
            // A latch time of zero only clears the group's checkbox and leaves the track bar at
            // its last value. The try drops any value the track bar rejects as out of range.
            if (_configuracionVisual.TiempoEnclavamiento > 0) {
                try {
                    tbLatchTime.Value = _configuracionVisual.TiempoEnclavamiento;
                } catch {
                }
            }
            gbClickControlsLatch.Checked = _configuracionVisual.TiempoEnclavamiento > 0;
            // The direction latch and the anti-repeat time are shown the same way.
            if (_configuracionVisual.MovementInputLatchTime > 0) {
                try {
                    tbMovementInputLatchTime.Value = _configuracionVisual.MovementInputLatchTime;
                } catch {
                }
            }
            gbDirectionControlsLatch.Checked = _configuracionVisual.MovementInputLatchTime > 0;
            if (_configuracionVisual.AntiRepeatClickTime > 0) {
                try {
                    tbAntiRepeatClickTime.Value = _configuracionVisual.AntiRepeatClickTime;
                } catch {
                }
            }
            gbFilterRepeatClick.Checked = _configuracionVisual.AntiRepeatClickTime > 0;
            // The check boxes and radio buttons are rewritten only when their current combination
            // does not already encode the stored byte. A byte that is not one of the eight listed
            // cases leaves them as they are. In either case the picture is redrawn next.
            if (_configuracionVisual.IntercambiarEjes != GetRotationByte()) {
                //No se muestra correctamente el valor
                //Actualizar los checkboxs
                switch (_configuracionVisual.IntercambiarEjes) {
                    case 0:
                        chInvertHorizontal.Checked = false;
                        chInvertVertical.Checked = false;
                        rbRotate0.Checked = true;
                        break;
                    case 32:
                        chInvertHorizontal.Checked = false;
                        chInvertVertical.Checked = true;
                        rbRotate90.Checked = true;
                        break;
                    case 64:
                        chInvertHorizontal.Checked = false;
                        chInvertVertical.Checked = true;
                        rbRotate0.Checked = true;
                        break;
                    case 96:
                        chInvertHorizontal.Checked = false;
                        chInvertVertical.Checked = false;
                        rbRotate270.Checked = true;
                        break;
                    case 128:
                        chInvertHorizontal.Checked = true;
                        chInvertVertical.Checked = false;
                        rbRotate0.Checked = true;
                        break;
                    case 160:
                        chInvertHorizontal.Checked = false;
                        chInvertVertical.Checked = false;
                        rbRotate90.Checked = true;
                        break;
                    case 192:
                        chInvertHorizontal.Checked = false;
                        chInvertVertical.Checked = false;
                        rbRotate180.Checked = true;
                        break;
                    case 224:
                        chInvertHorizontal.Checked = true;
                        chInvertVertical.Checked = false;
                        rbRotate90.Checked = true;
                        break;
                }
            }
            UpdateRotationImage();
            // The movement limits are tested in a fixed order and the first match wins: Misc1 bit
            // 6 (8 directions), Misc1 bit 7 (4 directions), then Misc2 bit 0 (horizontal) and
            // Misc2 bit 1 (vertical). With none of these bits set, no limit is selected.
            if ((byte)((byte)_configuracionVisual.Misc1 & 0x40) == 0x40) {
                rbDiscretizeLimitedTo8.Checked = true;
            } else if ((byte)((byte)_configuracionVisual.Misc1 & 0x80) == 0x80) {
                rbDiscretizeLimitedTo4.Checked = true;
            } else if ((byte)((byte)_configuracionVisual.Misc2 & 0x01) == 0x01) {
                rbDiscretizeLimitedToHorizontal.Checked = true;
            } else if ((byte)((byte)_configuracionVisual.Misc2 & 0x02) == 0x02) {
                rbDiscretizeLimitedToVertical.Checked = true;
            } else {
                rbDiscretizeNoLimit.Checked = true;
            }

            // The chosen index always equals the two low bits of Misc1: both set gives 3, only bit
            // 0 gives 1, only bit 1 gives 2, and neither gives 0.
            if ((byte)((byte)_configuracionVisual.Misc1 & 0x03) == 0x03) {
                cbAccelerationMode.SelectedIndex = 3;
            } else if ((byte)((byte)_configuracionVisual.Misc1 & 0x01) == 0x01) {
                cbAccelerationMode.SelectedIndex = 1;
            } else if ((byte)((byte)_configuracionVisual.Misc1 & 0x02) == 0x02) {
                cbAccelerationMode.SelectedIndex = 2;
            } else {
                cbAccelerationMode.SelectedIndex = 0;
            }

            chValidClickBeep.Checked = ((byte)((byte)_configuracionVisual.Misc1 & 0x08) != 0x00);
            chDragBeep.Checked = ((byte)((byte)_configuracionVisual.Misc1 & 0x10) != 0x00);
            chLowBatterySound.Checked = ((byte)((byte)_configuracionVisual.Misc2 & 0x08) != 0x00);
            // Integer division turns the beep byte into a track bar step. For example, 255 / 51 =
            // 5, and 100 / 51 = 1, where the remainder is dropped.
            tbBeepDuration.Value = _configuracionVisual.DuracionBeep / 51;
            // DatosUsuario2 packs the shutdown switch into bits 5 to 7 (index 0 to 7) and the
            // shutdown time into bits 0 to 4 (0 to 31). For example, 0xA3 gives switch index 5 and
            // time 3. UpdateShutdown then enables or disables the time controls to match the
            // index.
            cbShutdownSwitch.SelectedIndex = (_configuracionVisual.DatosUsuario2 & 0xE0) >> 5;
            UpdateShutdown();
            tbShutdownTime.Value = (_configuracionVisual.DatosUsuario2 & 0x1F);

            // As with the latch time, zero leaves the last value in the control and only clears
            // the checkbox. The minutes are read first: while the checkbox still shows the
            // previous device, setting the value would store 0 through its handler.
            byte idleMinutes = _configuracionVisual.IdleTimeDisableRadioMinutes;
            if (idleMinutes > 0) {
                try {
                    udIdleTimeDisableRadio.Value = idleMinutes;
                } catch {
                }
            }
            chIdleMinutesToDisableradio.Checked = idleMinutes > 0;
            // Brings the controls that depend on the checkbox just set in line with it.
            UpdateIdleMinutesToDisableRadio();

            chUseBDoubleClickForPattern.Checked = (byte)((byte)_configuracionVisual.Misc2 & 0x04) != 0;

            // _ignoreChanges is raised while the dead zone value is written and cleared in the
            // finally, even if the track bar throws on the value.
            _ignoreChanges = true;
            try {
                try {
                    Program.Log.WriteTextLine(MessageLogLevel.Verbose, "Setting dead zone percent=" + _configuracionVisual.TantoPorCienZonaMuerta);
                    tbDeadZoneWidth.Value = _configuracionVisual.TantoPorCienZonaMuerta;
                } catch {
                }
            } finally {
                _ignoreChanges = false;
            }

            // The grid is filled only while its tab is on the form and both analog tables exist.
            // Otherwise it keeps its previous contents.
            if (tabJalleLia.TabPages.Contains(tabpManualCalibration)) {
                //No se muestra la pestaña de calibración manual si el ratón está desactivado
                if (_configuracionVisual.TablaAnalogicaX != null && _configuracionVisual.TablaAnalogicaY != null) {
                    _ignoreChanges = true;
                    try {
                        // Rows 1 to 9 of the grid take the nine entries of each table. X goes into
                        // columns 0 and 1 and Y into columns 2 and 3, and row 0 is left untouched.
                        // _ignoreChanges is raised for the same reason as for the dead zone.
                        for (int i = 0; i < 2; i++) {
                            for (int j = 0; j < 9; j++) {
                                gValoresTabla[j + 1, i].Value = _configuracionVisual.TablaAnalogicaX[j, i];
                            }
                        }
                        for (int i = 0; i < 2; i++) {
                            for (int j = 0; j < 9; j++) {
                                gValoresTabla[j + 1, i + 2].Value = _configuracionVisual.TablaAnalogicaY[j, i];
                            }
                        }
                    } finally {
                        _ignoreChanges = false;
                    }
                }
            }

            // Same pattern as the latch times: zero clears the checkbox and keeps the last slider
            // value.
            if (_configuracionVisual.AutoClickTime > 0) {
                try {
                    tbAutoClickTime.Value = _configuracionVisual.AutoClickTime;
                } catch {
                }
            }
            chEnableAutoClick.Checked = _configuracionVisual.AutoClickTime > 0;

            // Refreshes the whole status area, not only the receiver part, now that the controls
            // show the new configuration.
            UpdateStatus(false);
        }

        /// <summary>
        /// Redraws the receiver and transmitter panels from _receiverStatus and _transmitterStatus.
        /// With onlyReceiver set, it stops after the receiver labels, but only when a receiver
        /// report is present. Whatever path it takes, the finally starts or stops the charging
        /// animation. Every early return leaves batteryCharging false, so it stops the animation.
        /// </summary>
        private void UpdateStatus(bool onlyReceiver) {
            if (IsDisposed || Disposing) {
                return;
            }

            //Activar el contexto de la interfaz si no está activo...
            if (_uicontext != SynchronizationContext.Current) {
                _uicontext.Post(delegate {
                    UpdateStatus(onlyReceiver);
                }, null);
                return;
            }

            Program.Log.WriteTextLine(MessageLogLevel.Debug, "Updating status");
            bool batteryCharging = false;
            try {
                if (_jalleLiaSeleccionado == null) {
                    return;
                }
                if (_jalleLiaSeleccionado.IsRfReceiver) {
                    gbReceiverStatus.Visible = true;
                    // The report is read once into a local, so all the labels below come from the
                    // same report even if the field is replaced meanwhile.
                    JalleLia.ReceiverStatusReport receiverStatus = _receiverStatus;
                    if (receiverStatus != null) {
                        string label;
                        if (receiverStatus.IsPairing) {
                            label = TranslationManager.TC("Pairing", "Receiver status");
                        } else if (receiverStatus.IsRemoteConnected) {
                            label = TranslationManager.TC("Connected", "Receiver status");
                        } else {
                            label = TranslationManager.TC("Waiting for connection", "Receiver status");
                        }
                        tReceiverConnectionStatus.Text = label;
                        tReceiverChannel.Text = receiverStatus.CurrentChannel.ToString(CultureInfo.InvariantCulture);

                        if (onlyReceiver) {
                            return;
                        }
                    }
                } else {
                    gbReceiverStatus.Visible = false;
                }

                JalleLia.TransmitterStatusReport transmitterStatus = _transmitterStatus;
                string transmitterConnectionLabel = null;
                Image batteryImage = null;
                // Over RF, a connected transmitter reads "Wireless" and a disconnected one reads
                // an empty label. Over USB it reads "USB", with "Disabled" added when the device
                // reports itself as disabled.
                if (transmitterStatus != null) {
                    if (_jalleLiaSeleccionado.IsRfReceiver) {
                        if (transmitterStatus.IsConnected) {
                            transmitterConnectionLabel = TranslationManager.TC("Wireless", "Transmitter status");
                        } else {
                            transmitterConnectionLabel = "";
                        }
                    } else {
                        transmitterConnectionLabel = TranslationManager.TC("USB", "Transmitter status");
                        if (!transmitterStatus.JalleLiaEnabled) {
                            transmitterConnectionLabel += " (" + TranslationManager.TC("Disabled", "JalleLia status") + ")";
                        }
                    }
                    string batteryStatus;
                    if (transmitterStatus.BatteryCharging) {
                        batteryStatus = TranslationManager.TC("Charging", "Battery status");
                    } else if (transmitterStatus.UsbPower) {
                        batteryStatus = TranslationManager.TC("Charged", "Battery status");
                    } else {
                        batteryStatus = TranslationManager.TC("Discharging", "Battery status");
                    }

                    // Splits 0 to 100 % into six bands of about 16.7 % each, one per battery
                    // image. For example, 50 % is not above 50.0 but is above 33.3, so it shows
                    // battery_3.
                    double oneMinuteParts = 100.0 / 6;

                    double charge = transmitterStatus.BatteryVoltage;
                    int batteryChargePercent = CalculateBatteryCharge(transmitterStatus.UsbPower, transmitterStatus.BatteryCharging, charge);
                    // While charging, only the status text is set and no image is chosen here. The
                    // picture comes from the charging animation started in the finally.
                    if (transmitterStatus.BatteryCharging) {
                        batteryCharging = true;
                        lBatteryPercent.Text = batteryStatus;
                    } else {
                        if (batteryChargePercent > 5 * oneMinuteParts) {
                            batteryImage = BatteryStatusImages.battery_6;
                        } else if (batteryChargePercent > 4 * oneMinuteParts) {
                            batteryImage = BatteryStatusImages.battery_5;
                        } else if (batteryChargePercent > 3 * oneMinuteParts) {
                            batteryImage = BatteryStatusImages.battery_4;
                        } else if (batteryChargePercent > 2 * oneMinuteParts) {
                            batteryImage = BatteryStatusImages.battery_3;
                        } else if (batteryChargePercent > 1 * oneMinuteParts) {
                            batteryImage = BatteryStatusImages.battery_2;
                        } else {
                            batteryImage = BatteryStatusImages.battery_1;
                        }
                        lBatteryPercent.Text = batteryChargePercent.ToString(CultureInfo.InvariantCulture) + "% (" + batteryStatus + ")";
                        pbBatteryStatus.Image = batteryImage;
                    }
                    tBatteryVoltage.Text = charge.ToString("F3", TranslationManager.CurrentCultureInfo) + "V";

                    Program.Log.WriteTextLine(MessageLogLevel.Verbose, "Battery voltage: " + transmitterStatus.BatteryVoltage.ToString("F3", TranslationManager.CurrentCultureInfo) + "V");
                    // The axis, speed and reset details are logged only for a device on USB, not
                    // for one reached through a receiver.
                    if (!_jalleLiaSeleccionado.IsRfReceiver) {
                        Program.Log.WriteTextLine(MessageLogLevel.Verbose, "AxisX=" + transmitterStatus.AxisX.ToString("F3") + ", SpeedX=" + transmitterStatus.SpeedX + " AxisY=" + transmitterStatus.AxisY.ToString("F3") + ", SpeedY=" + transmitterStatus.SpeedY);
                        Program.Log.WriteTextLine(MessageLogLevel.Verbose, "Last reset=" + transmitterStatus.LastResetReason + ", RCON=" + transmitterStatus.RCONRegister.ToString("X2"));
                    }
                } else {
                    transmitterConnectionLabel = TranslationManager.TC("Disconnected/Sleeping", "Transmitter status");
                    tBatteryVoltage.Text = "---";
                }
                // The battery widgets show only when a transmitter report exists. The voltage
                // label and text also need debug mode.
                bool transmitterConnected = transmitterStatus != null;
                lTransmitterBatteryStatus.Visible = transmitterConnected;
                pbBatteryStatus.Visible = transmitterConnected;
                lBatteryPercent.Visible = transmitterConnected;
                lBatteryVoltage.Visible = transmitterConnected && _debugMode;
                tBatteryVoltage.Visible = transmitterConnected && _debugMode;

                tTransmitterConnectionStatus.Text = transmitterConnectionLabel;
            } finally {
                SetBatteryChargingAnimation(batteryCharging);
            }
        }

        /// <summary>
        /// Turns a battery voltage into a percentage with three linear segments: 4.1 to 3.8 V
        /// covers 100 down to 55, 3.8 to 3.6 V covers 55 down to 5, and 3.6 to 3.2 V covers 5 down
        /// to 0. The int cast drops the fraction, which rounds the percentage up. The usbPower
        /// argument is not read.
        /// </summary>
        private int CalculateBatteryCharge(bool usbPower, bool charging, double batteryVoltage) {
            // While charging, 3.6 * 0.02 = 0.072 V is subtracted first. For example, a reading of
            // 4.0 V becomes 3.928 V, which gives (0.172 / 0.3) * 45 = 25.8, cast to 25, so 100 -
            // 25 = 75 %.
            if (charging) {
                //Hacer una estimación del voltaje real de la batería cuando se está cargando. El cargador aumenta la medida dada
                batteryVoltage -= 3.6 * (200 / 10000d);
            }

            //Se tardan unos 3-4 días en descargar completamente la batería en esta situación
            // 4.1V ->  3.8V = 45% (3 días)
            // 3.8V ->  3.6V = 50% (2 días)
            // 3.6V ->  3.2V = 5%  (1 día)
            int batteryChargePercent;
            // Example without charging: 3.95 V gives (0.15 / 0.3) * 45 = 22.5, cast to 22, so 78
            // %. Likewise 3.75 V gives 55 - 12 = 43 %, and 3.4 V gives 5 - 2 = 3 %. Anything above
            // 4.1 V reads 100 and anything at or below 3.2 V reads 0.
            if (batteryVoltage > 4.1) {
                batteryChargePercent = 100;
            } else if (batteryVoltage > 3.8) {
                batteryChargePercent = 100 - (int)((4.1 - batteryVoltage) / 0.2999999999999998 * 45); //Lo normal es abs de 0.3, pero calculamos así para asegurarnos que K <= 45
            } else if (batteryVoltage > 3.6) {
                batteryChargePercent = 55 - (int)((3.8 - batteryVoltage) / 0.19999999999999973 * 50);
            } else if (batteryVoltage > 3.2) {
                batteryChargePercent = 5 - (int)((3.6 - batteryVoltage) / 0.39999999999999991 * 5);
            } else {
                batteryChargePercent = 0;
            }
            return batteryChargePercent;
        }

        /// <summary>
        /// Creates the animation timer only when none exists, so repeated calls with true keep one
        /// timer running and do not restart it. A call with false disposes the timer and clears the
        /// field, so a later call with true builds a new one. The lock serialises calls that arrive
        /// together.
        /// </summary>
        private void SetBatteryChargingAnimation(bool enabled) {
            lock (this) {
                if (enabled) {
                    if (_chargingAnimationTimer == null) {
                        _chargingAnimationTimer = new Timer {
                            Interval = IntervalBatteryChargingAnimationTimer
                        };
                        // Each tick moves to the next of six charging images, wrapping 5 back to
                        // 0. The index is kept between runs, so a restarted animation resumes
                        // after the last frame shown.
                        _chargingAnimationTimer.Tick += delegate {
                            _batteryImageIndex = (_batteryImageIndex + 1) % 6;
                            Image imgBattery;
                            switch (_batteryImageIndex) {
                                case 0:
                                    imgBattery = BatteryStatusImages.battery_charging_1;
                                    break;
                                case 1:
                                    imgBattery = BatteryStatusImages.battery_charging_2;
                                    break;
                                case 2:
                                    imgBattery = BatteryStatusImages.battery_charging_3;
                                    break;
                                case 3:
                                    imgBattery = BatteryStatusImages.battery_charging_4;
                                    break;
                                case 4:
                                    imgBattery = BatteryStatusImages.battery_charging_5;
                                    break;
                                default:
                                    imgBattery = BatteryStatusImages.battery_charging_6;
                                    break;
                            }
                            pbBatteryStatus.Image = imgBattery;
                        };
                        _chargingAnimationTimer.Start();
                    }
                } else {
                    // Stopping does not change the picture: the last animation frame stays until
                    // UpdateStatus assigns a battery image.
                    if (_chargingAnimationTimer != null) {
                        _chargingAnimationTimer.Dispose();
                        _chargingAnimationTimer = null;
                    }
                }
            }
        }

        private void UpdateShutdown() {
            // Switch index 0 disables the shutdown time and its labels. Any other index enables
            // them.
            bool enabilitado = cbShutdownSwitch.SelectedIndex > 0;
            lShutdownAcceptTime.Enabled = enabilitado;
            tbShutdownTime.Enabled = enabilitado;
            lShutdownAcceptTimeMin.Enabled = enabilitado;
            lShutdownAcceptTimeMax.Enabled = enabilitado;
        }

        /// <summary>
        /// Returns without redrawing when none of the three values has changed. Otherwise it stores
        /// all three and retranslates the prompt and the button caption.
        /// </summary>
        private void UpdateCalibrationStatus(CalibrationStatus updatedCalibrationStatus, bool updatedNeedsMargin, bool updatedNeedsStop = false) {
            if (_currentCalibrationStatus == updatedCalibrationStatus && _needsMargin == updatedNeedsMargin && _needsStop == updatedNeedsStop) {
                return;
            }
            _currentCalibrationStatus = updatedCalibrationStatus;
            _needsMargin = updatedNeedsMargin;
            _needsStop = updatedNeedsStop;

            UpdateCalibrationStatusTranslation();
        }

        /// <summary>
        /// Any state without its own case, None included, sets the button to Cancel. The default
        /// case leaves the instruction text as it was.
        /// </summary>
        private void UpdateCalibrationStatusTranslation() {
            switch (_currentCalibrationStatus) {
                case CalibrationStatus.None:
                    lCalibrationText.Text = TranslationManager.T("Click start to begin the calibration process");
                    bStartCalibration.Text = TranslationManager.T("&Start");
                    break;
                case CalibrationStatus.RestPoint:
                    lCalibrationText.Text = TranslationManager.T("Leave the JalleLia in its center and wait a moment");
                    bStartCalibration.Text = TranslationManager.T("&Cancel");
                    break;
                case CalibrationStatus.Right:
                    lCalibrationText.Text = TranslationManager.T("Move the JalleLia right and keep it there");
                    bStartCalibration.Text = TranslationManager.T("&Cancel");
                    break;
                case CalibrationStatus.Left:
                    lCalibrationText.Text = TranslationManager.T("Move the JalleLia left and keep it there");
                    bStartCalibration.Text = TranslationManager.T("&Cancel");
                    break;
                case CalibrationStatus.Up:
                    lCalibrationText.Text = TranslationManager.T("Move the JalleLia up and keep it there");
                    bStartCalibration.Text = TranslationManager.T("&Cancel");
                    break;
                case CalibrationStatus.Down:
                    lCalibrationText.Text = TranslationManager.T("Move the JalleLia down and keep it there");
                    bStartCalibration.Text = TranslationManager.T("&Cancel");
                    break;
                default:
                    bStartCalibration.Text = TranslationManager.T("&Cancel");
                    break;
            }
        }

        /// <summary>
        /// Stops and disposes the arrow animation timer, puts all four arrows back on frame 11,
        /// empties both progress bars, and returns the state to None without a margin or a stop.
        /// </summary>
        private void ResetCalibrationStatus() {
            // Only the Calibration flag is cleared. Any other TimerState flags are kept.
            _timerState &= ~TimerState.Calibration;
            if (_calibrationAnimationTimer != null) {
                _calibrationAnimationTimer.Stop();
                _calibrationAnimationTimer.Dispose();
                _calibrationAnimationTimer = null;
            }
            _currentAnimationIndexLeft = 11;
            pbCalibrationLeft.Image = _ilLeft.Images[_currentAnimationIndexLeft];
            _currentAnimationIndexRight = 11;
            pbCalibrationRight.Image = _ilRight.Images[_currentAnimationIndexRight];
            _currentAnimationIndexUp = 11;
            pbCalibrationUp.Image = _ilUp.Images[_currentAnimationIndexUp];
            _currentAnimationIndexDown = 11;
            pbCalibrationDown.Image = _ilDown.Images[_currentAnimationIndexDown];
            prCalibrationX.Value = 0;
            prCalibrationY.Value = 0;
            UpdateCalibrationStatus(CalibrationStatus.None, false, false);
        }

        /// <summary>
        /// Queues itself on the UI context when called from another thread. The calibration is
        /// reset before the modal warning opens, so the form is already idle while the box is
        /// shown.
        /// </summary>
        private void ShowCalibrationErrorMessage(string message) {
            if (IsDisposed || Disposing) {
                return;
            }

            //Activar el contexto de la interfaz si no está activo...
            if (_uicontext != SynchronizationContext.Current) {
                _uicontext.Post(delegate {
                    ShowCalibrationErrorMessage(message);
                }, null);
                return;
            }

            this.ResetCalibrationStatus();
            MessageBox.Show(this, message, TranslationManager.T("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Only the arrow for the current direction moves. The other three are set to frame 11, and
        /// so is every arrow when the state is not a direction. An image is assigned only when its
        /// index changes.
        /// </summary>
        private void _calibrationAnimationTimer_Tick(object sender, EventArgs e) {
            int ni = 11;
            int bl = 11;
            int bs = 11;
            int bu = 11;
            switch (_currentCalibrationStatus) {
                case CalibrationStatus.Right:
                    // With a margin needed, the arrow counts up 0, 1, … 10 and then wraps to 0:
                    // from 9 it goes to 10, and 10 is above 9, so the next frame is 0.
                    if (_needsMargin) {
                        if (_currentAnimationIndexRight < 0 || _currentAnimationIndexRight > 9) {
                            ni = 0;
                        } else {
                            ni = _currentAnimationIndexRight + 1;
                        }
                    } else {
                        // Without a margin, a needed stop makes the arrow alternate between frames
                        // 10 and 11 on each tick. With no stop it stays on frame 10.
                        if (_needsStop) {
                            if (_currentAnimationIndexRight != 10) {
                                ni = 10;
                            } else {
                                ni = 11;
                            }
                        } else {
                            ni = 10;
                        }
                    }
                    break;
                case CalibrationStatus.Left:
                    if (_needsMargin) {
                        if (_currentAnimationIndexLeft < 0 || _currentAnimationIndexLeft > 9) {
                            bl = 0;
                        } else {
                            bl = _currentAnimationIndexLeft + 1;
                        }
                    } else {
                        if (_needsStop) {
                            if (_currentAnimationIndexLeft != 10) {
                                bl = 10;
                            } else {
                                bl = 11;
                            }
                        } else {
                            bl = 10;
                        }
                    }
                    break;
                case CalibrationStatus.Up:
                    if (_needsMargin) {
                        if (_currentAnimationIndexUp < 0 || _currentAnimationIndexUp > 9) {
                            bu = 0;
                        } else {
                            bu = _currentAnimationIndexUp + 1;
                        }
                    } else {
                        if (_needsStop) {
                            if (_currentAnimationIndexUp != 10) {
                                bu = 10;
                            } else {
                                bu = 11;
                            }
                        } else {
                            bu = 10;
                        }
                    }
                    break;
                case CalibrationStatus.Down:
                    if (_needsMargin) {
                        if (_currentAnimationIndexDown < 0 || _currentAnimationIndexDown > 9) {
                            bs = 0;
                        } else {
                            bs = _currentAnimationIndexDown + 1;
                        }
                    } else {
                        if (_needsStop) {
                            if (_currentAnimationIndexDown != 10) {
                                bs = 10;
                            } else {
                                bs = 11;
                            }
                        } else {
                            bs = 10;
                        }
                    }
                    break;
            }
            // ni goes to the right arrow, bl to the left, bu to the up and bs to the down arrow.
            if (_currentAnimationIndexRight != ni) {
                _currentAnimationIndexRight = ni;
                pbCalibrationRight.Image = _ilRight.Images[_currentAnimationIndexRight];
            }
            if (_currentAnimationIndexLeft != bl) {
                _currentAnimationIndexLeft = bl;
                pbCalibrationLeft.Image = _ilLeft.Images[_currentAnimationIndexLeft];
            }
            if (_currentAnimationIndexUp != bu) {
                _currentAnimationIndexUp = bu;
                pbCalibrationUp.Image = _ilUp.Images[_currentAnimationIndexUp];
            }
            if (_currentAnimationIndexDown != bs) {
                _currentAnimationIndexDown = bs;
                pbCalibrationDown.Image = _ilDown.Images[_currentAnimationIndexDown];
            }
        }
    }
}
