/*
 * Keeps the main window's device settings in step with the attached hardware and with the
 * controls. It turns the rotation and invert controls into one axis byte, picks a preview image,
 * sets the discretize flags and builds a serial number. OnShown starts
 * _detectarCambiosDispositivosSistema with the form handle, and WndProc passes it every window
 * message. UpdateJalleLiaList matches Program.CurrentJalleLiaList against the enumerated HID
 * devices under a lock. It then opens a selection dialog, reads the chosen device or rebuilds the
 * tab set. Methods that touch controls re-post themselves to _uicontext when called from another
 * thread, and they share _jalleLiaSeleccionado and the original and visual configuration fields.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Utiles.JalleLia;
using Utiles.GUI;
using Utiles.Hid;
using Utiles.Log;
using SourceGrid;
using SourceGrid.Cells.Views;
using Timer = System.Threading.Timer;

namespace JalleLiaConfig
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Looks up a fixed table keyed on the four rotation radio buttons and the two invert
        /// checkboxes. Some pairs give the same byte: rotate 180 with both inverts gives 0x00, the
        /// same as rotate 0 with neither, and rotate 270 with neither gives 0x60, the same as
        /// rotate 90 with both.
        /// </summary>
        private byte GetRotationByte()
        {
            // Stays 0 and is returned as is when no rotation radio button is checked.
            byte nuevoValorIntercambiarEjes = 0;
            if (rbRotate0.Checked)
            {
                // The both-checked case has to be tested first. Otherwise the single-checkbox
                // tests below would catch it and return the one-axis value.
                if (chInvertHorizontal.Checked && chInvertVertical.Checked)
                    nuevoValorIntercambiarEjes = 0xc0;
                else if (chInvertVertical.Checked)
                    nuevoValorIntercambiarEjes = 0x40;
                else if (chInvertHorizontal.Checked)
                    nuevoValorIntercambiarEjes = 0x80;
                else
                    nuevoValorIntercambiarEjes = 0x00;
            }
            else if (rbRotate90.Checked)
            {
                // The same four-way lookup as rotate 0, with its own table of values for this
                // rotation.
                if (chInvertHorizontal.Checked && chInvertVertical.Checked)
                    nuevoValorIntercambiarEjes = 0x60;
                else if (chInvertVertical.Checked)
                    nuevoValorIntercambiarEjes = 0x20;
                else if (chInvertHorizontal.Checked)
                    nuevoValorIntercambiarEjes = 0xe0;
                else
                    nuevoValorIntercambiarEjes = 0xa0;
            }
            else if (rbRotate180.Checked)
            {
                // For 180 the values are those of rotate 0 with both invert states flipped:
                // neither checked here gives 0xc0, rotate 0's both-checked value.
                if (chInvertHorizontal.Checked && chInvertVertical.Checked)
                    nuevoValorIntercambiarEjes = 0x00;
                else if (chInvertVertical.Checked)
                    nuevoValorIntercambiarEjes = 0x80;
                else if (chInvertHorizontal.Checked)
                    nuevoValorIntercambiarEjes = 0x40;
                else
                    nuevoValorIntercambiarEjes = 0xc0;
            }
            else if (rbRotate270.Checked)
            {
                // For 270 the values are those of rotate 90 with both invert states flipped:
                // neither checked gives 0x60, rotate 90's both-checked value.
                if (chInvertHorizontal.Checked && chInvertVertical.Checked)
                    nuevoValorIntercambiarEjes = 0xa0;
                else if (chInvertVertical.Checked)
                    nuevoValorIntercambiarEjes = 0xe0;
                else if (chInvertHorizontal.Checked)
                    nuevoValorIntercambiarEjes = 0x20;
                else
                    nuevoValorIntercambiarEjes = 0x60;
            }
            // The caller stores this byte directly as IntercambiarEjes.
            return nuevoValorIntercambiarEjes;
        }

        /// <summary>
        /// The byte goes into _configuracionVisual before VerificarCambios runs, so the change
        /// check sees the new rotation. The preview is refreshed between the two calls.
        /// </summary>
        private void RotationClick(object sender, EventArgs eventArgs)
        {
            // Rebuilt from the controls on every click, so the stored byte always matches what the
            // controls show.
            _configuracionVisual.IntercambiarEjes = GetRotationByte();
            UpdateRotationImage();
            VerificarCambios();
        }

        /// <summary>
        /// Builds a GIF file name from serial character 0, DatosUsuario1 as two hex digits, serial
        /// character 14 as the version, the rotation and the V/H flags. For example, serial type
        /// 'J', model 5, version 'c', rotate 90 with vertical only gives
        /// TipoJ_Modelo05_Versionc_Giro090_V1_H0.gif in the Images folder beside the executable.
        /// </summary>
        private void UpdateRotationImage()
        {
            // Rotation is written as three digits so the file name always has the same width.
            // Rotate 0 is the default when none of the other buttons is checked.
            string rotacion = "000";
            if (rbRotate90.Checked)
                rotacion = "090";
            else if (rbRotate180.Checked)
                rotacion = "180";
            else if (rbRotate270.Checked)
                rotacion = "270";
            // Each invert state becomes "1" or "0" in the file name.
            string invertirEjeHorizontal = "0";
            string invertirEjeVertical = "0";
            if (chInvertVertical.Checked)
                invertirEjeVertical = "1";
            if (chInvertHorizontal.Checked)
                invertirEjeHorizontal = "1";
            // Without a serial number there is no type or version character for the name, so the
            // current image is left in place.
            if (_jalleLiaSeleccionado.SerialNumber == null)
                return;
            // The version is kept as a character code so the fallback loop can step it down
            // numerically.
            int version = _jalleLiaSeleccionado.SerialNumber[14];
            bool terminar = false;
            // Images are looked up in an Images folder next to the executable, not in the working
            // directory.
            string dirImagenes = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Images");
            // The loop below replaces the image, so the previous one is released after it.
            Image imagenAnterior = pbRotateImage.Image;
            // Each pass tries one version, then steps down to the next lower version if that file
            // is missing. The order runs 'z' to 'a', jumps to 'Z' (90), runs down to 'A', jumps to
            // '9' (57) and stops after '0'. For example 'b' tries 'b', then 'a', then 'Z'. A
            // version character outside these ranges gets only one try.
            while (!terminar)
            {
                string fichero = Path.Combine(dirImagenes, "Tipo" + _jalleLiaSeleccionado.SerialNumber[0] + "_Modelo" + _configuracionVisual.DatosUsuario1.ToString("X2") + "_Version" + (char)version + "_Giro" + rotacion + "_V" + invertirEjeVertical + "_H" + invertirEjeHorizontal + ".gif");
                // A load failure is swallowed so an unreadable file counts as missing and the
                // fallback goes on.
                try
                {
                    if (File.Exists(fichero))
                    {
                        // A found file ends the search immediately. A newer version is preferred
                        // over any lower one.
                        pbRotateImage.Image = Image.FromFile(fichero);
                        break;
                    }
                }
                catch
                {
                }
                // Cleared on every miss, so the box ends up empty if no version in the chain has a
                // matching file.
                pbRotateImage.Image = null;
                if (version >= 97 && version <= 122)
                {
                    if (version == 97)
                        version = 90;
                    else
                        version--;
                    // 'a' jumps to 'Z' so the search goes on into the uppercase range.
                    continue;
                }
                if (version >= 65 && version <= 90)
                {
                    if (version == 65)
                        version = 57;
                    else
                        version--;
                    // 'A' jumps to '9' so the search goes on into the digit range.
                    continue;
                }
                if (version >= 48 && version <= 57)
                {
                    // '0' is the last version tried before the search gives up with an empty
                    // picture box.
                    if (version == 48)
                        break;
                    else
                        version--;
                    continue;
                }
                // Any other character code ends the search after one attempt.
                break;
            }
            // The old image is disposed only after the picture box has been given its replacement
            // or null.
            if (imagenAnterior != null)
                imagenAnterior.Dispose();
        }

        /// <summary>
        /// All four discretize flags in Misc1 and Misc2 are cleared first, so at most one ends up
        /// set. The first checked radio button in this order wins. If none of the four is checked,
        /// every flag stays cleared.
        /// </summary>
        private void SetLimitStatus()
        {
            _configuracionVisual.Misc1 &= ~(JalleLia.Misc1.Discretizar8 | JalleLia.Misc1.Discretizar4);
            _configuracionVisual.Misc2 &= ~(JalleLia.Misc2.DiscretizeHorizontal | JalleLia.Misc2.DiscretizeVertical);
            if (rbDiscretizeLimitedTo8.Checked)
            {
                _configuracionVisual.Misc1 |= JalleLia.Misc1.Discretizar8;
                return;
            }
            if (rbDiscretizeLimitedTo4.Checked)
            {
                _configuracionVisual.Misc1 |= JalleLia.Misc1.Discretizar4;
                return;
            }
            if (rbDiscretizeLimitedToHorizontal.Checked)
            {
                _configuracionVisual.Misc2 |= JalleLia.Misc2.DiscretizeHorizontal;
                return;
            }
            if (rbDiscretizeLimitedToVertical.Checked)
            {
                _configuracionVisual.Misc2 |= JalleLia.Misc2.DiscretizeVertical;
                return;
            }
        }

        /// <summary>
        /// Flags are set before VerificarCambios so the change check compares the updated
        /// configuration.
        /// </summary>
        private void RbDiscretizeClick(object sender, EventArgs eventArgs)
        {
            SetLimitStatus();
            VerificarCambios();
        }

        /// <summary>
        /// Runs only in init mode or when the init tab is forced, and not while
        /// _cancelCheckSerialNumber is set. The alphanumeric part must fill its box's MaxLength
        /// exactly; otherwise the user is warned and focus returns to that box. The result goes
        /// into _configuracionLocalVisual, the local configuration.
        /// </summary>
        private void CheckSerialNumber()
        {
            if (_cancelCheckSerialNumber)
                return;
            if (!_initMode && !_forceShowInit)
                return;
            string parteAlfanumerica = tNewJalleLiaSerialString2.Text;
            if (parteAlfanumerica.Length != tNewJalleLiaSerialString2.MaxLength)
            {
                MessageBox.Show(this, TranslationManager.T("Incorrect serial number length"), TranslationManager.T("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tNewJalleLiaSerialString2.Focus();
                return;
            }
            // The serial number is joined from the dropdown item, the typed part, the fixed label,
            // the number zero-padded to six digits and "-" plus the last number. For example 42
            // becomes "000042".
            _configuracionLocalVisual.SerialNumber = dudNewJalleLiaSerialString1.SelectedItem + parteAlfanumerica + lNewJalleLiaSerialString3.Text + ((int)udNewJalleLiaSerialString4.Value).ToString("D6") + '-' + udNewJalleLiaSerialString5.Value;
            // Apply follows every pending change, the serial number's bytes among them.
            VerificarCambios();
        }

        /// <summary>
        /// Each message goes to the device-change detector before the base handler, so device
        /// notifications reach it as well as normal window processing.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            _detectarCambiosDispositivosSistema.WndProc(ref m);
            base.WndProc(ref m);
        }

        /// <summary>
        /// Order matters here. Handle exists once the form is shown, so the detector can be started
        /// with it. Devices are enumerated before the list is built, and the list is forced so the
        /// tabs are set up even with no change.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            CheckForUpdates(false, false);
            HidDevices.EnumerateHidDevices(false, true);
            _detectarCambiosDispositivosSistema.Iniciar(Handle, new[] { HidDevices.HidClassDeviceInterfaceGuid });
            UpdateJalleLiaList(true);
        }

        /// <summary>
        /// The detector is stopped after the base closing handlers have run.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            _detectarCambiosDispositivosSistema.Detener();
        }

        /// <summary>
        /// Matches the known JalleLia list against the current HID devices, keeps the device
        /// selection in step with the result and chooses the follow-up. forzarActualizar makes the
        /// panel rebuild or the selection reset happen even when nothing changed.
        /// </summary>
        private void UpdateJalleLiaList(bool forzarActualizar)
        {
            if (IsDisposed || Disposing)
                return;
            // Logged at debug level for every call, forced or not.
            Program.Log.WriteTextLine(MessageLogLevel.Debug, "Update HID device list, forceUpdate=" + forzarActualizar);
            bool hayDiferencias = false;
            bool debeMostrarseFormSelectJalleLia = false;
            bool jalleLiaSeleccionado = false;
            List<JalleLia> jalleliaDesconectados;
            List<HidDevice> dispositivos;
            // The shared list is only changed under this lock. Dialogs and reads are started after
            // the lock is released.
            lock (Program.CurrentJalleLiaList)
            {
                // Starts as a copy of every known JalleLia. Each entry whose device is still
                // present is removed, so what is left at the end are the disconnected ones.
                jalleliaDesconectados = new List<JalleLia>(Program.CurrentJalleLiaList);
                dispositivos = new List<HidDevice>(HidDevices.Dispositivos);
                foreach (HidDevice dispositivo in dispositivos)
                {
                    // Known entries are matched to devices by comparing their HidDevice with ==.
                    int indice = jalleliaDesconectados.FindIndex(x => x.HidDevice == dispositivo);
                    if (indice < 0)
                    {
                        // Only vendor 0x1119 devices are taken: those with an input report length
                        // of 0, or those with product 0x00f0. If construction throws, the device
                        // is only logged and stays out of the list, so a later update tries again.
                        if (dispositivo.Attributes.VendorId == 0x1119 && dispositivo.Capabilities.InputReportByteLength == 0)
                        {
                            try
                            {
                                Program.CurrentJalleLiaList.Add(new JalleLia(dispositivo) { Log = Program.Log });
                            }
                            catch (Exception ex)
                            {
                                Program.Log.WriteTextLine(MessageLogLevel.Debug, "Problem creating JalleLia: " + ex);
                            }
                        }
                        else if (dispositivo.Attributes.VendorId == 0x1119 && dispositivo.Attributes.ProductId == 0x00f0)
                        {
                            try
                            {
                                Program.CurrentJalleLiaList.Add(new JalleLia(dispositivo) { Log = Program.Log });
                            }
                            catch (Exception ex)
                            {
                                Program.Log.WriteTextLine(MessageLogLevel.Debug, "Problem creating JalleLia: " + ex);
                            }
                        }
                    }
                    else
                        jalleliaDesconectados.RemoveAt(indice);
                }
                // Entries left over are the disconnected devices and are dropped from the shared
                // list.
                foreach (JalleLia jallelia in jalleliaDesconectados)
                    Program.CurrentJalleLiaList.Remove(jallelia);
                // With no devices the selection is cleared. With exactly one it is selected
                // automatically. With two or more the user has to choose.
                if (Program.CurrentJalleLiaList.Count == 0)
                {
                    if (_jalleLiaSeleccionado != null)
                    {
                        _jalleLiaSeleccionado = null;
                        hayDiferencias = true;
                    }
                }
                else if (Program.CurrentJalleLiaList.Count == 1)
                {
                    if (_jalleLiaSeleccionado == null || _jalleLiaSeleccionado != Program.CurrentJalleLiaList[0])
                    {
                        _jalleLiaSeleccionado = Program.CurrentJalleLiaList[0];
                        // Marks a newly chosen single device so it is read below, not just
                        // redrawn.
                        jalleLiaSeleccionado = true;
                        hayDiferencias = true;
                    }
                }
                else
                    debeMostrarseFormSelectJalleLia = true;
            }
            // An open selection dialog is refreshed even when only one device or none is left, so
            // it never shows a stale list.
            if (debeMostrarseFormSelectJalleLia || (_formSelectJalleLia != null && !_formSelectJalleLia.IsDisposed && _formSelectJalleLia.Visible))
            {
                // Clearing the selection means the choice the dialog returns always differs from
                // it, so ShowOrUpdateSelectJalleLia reads the device again.
                if (forzarActualizar || hayDiferencias)
                    _jalleLiaSeleccionado = null;
                ShowOrUpdateSelectJalleLia();
            }
            else if (jalleLiaSeleccionado)
                ReadSelectedJalleLia();
            else if (forzarActualizar || hayDiferencias)
                ActualizarDispositivoSeleccionado();
        }

        /// <summary>
        /// Runs on the UI thread, posting itself there if needed. The dialog is recreated if it was
        /// disposed. If the dialog is already open, only its list is updated and the ShowDialog
        /// call already running handles the choice.
        /// </summary>
        private void ShowOrUpdateSelectJalleLia()
        {
            if (IsDisposed || Disposing)
                return;
            Program.Log.WriteTextLine(MessageLogLevel.Debug, "ShowOrUpdateSelectJalleLia");
            if (_uicontext != SynchronizationContext.Current)
            {
                _uicontext.Post(x => ShowOrUpdateSelectJalleLia(), null);
                return;
            }
            if (_formSelectJalleLia == null || _formSelectJalleLia.IsDisposed || _formSelectJalleLia.Disposing)
                _formSelectJalleLia = new FormSelectJalleLia();
            _formSelectJalleLia.UpdateJalleLiaList(_jalleLiaSeleccionado);
            if (!_formSelectJalleLia.Visible)
            {
                Program.Log.WriteTextLine(MessageLogLevel.Debug, "ShowOrUpdateSelectJalleLia: ShowDialog");
                // Modal: this call waits until the user closes the selection dialog.
                _formSelectJalleLia.ShowDialog(this);
                Program.Log.WriteTextLine(MessageLogLevel.Debug, "FormSelectJalleLia closed, selected JalleLia=" + _formSelectJalleLia.SelectedJalleLia);
                // Only a changed selection triggers work. A chosen device is read; no choice
                // rebuilds the panel for no device.
                if (_jalleLiaSeleccionado != _formSelectJalleLia.SelectedJalleLia)
                {
                    _jalleLiaSeleccionado = _formSelectJalleLia.SelectedJalleLia;
                    if (_jalleLiaSeleccionado != null)
                        ReadSelectedJalleLia();
                    else
                        ActualizarDispositivoSeleccionado();
                }
            }
        }

        /// <summary>
        /// Reads the selected device's configuration through a FormEsperar wait dialog, then
        /// rebuilds the panel whether the read worked or failed. The field is copied to a local so
        /// the worker and the error path use the same device even if the selection changes. A
        /// device in bootloader mode is not read.
        /// </summary>
        private void ReadSelectedJalleLia()
        {
            if (IsDisposed || Disposing)
                return;
            if (_uicontext != SynchronizationContext.Current)
            {
                _uicontext.Post(x => ReadSelectedJalleLia(), null);
                return;
            }
            JalleLia jallelia = _jalleLiaSeleccionado;
            if (jallelia == null)
                return;
            try
            {
                if (!jallelia.InBootloaderMode)
                {
                    FormEsperar fe = new FormEsperar { MostrarMensajeError = false };
                    ResultadoOperacionAsincrona ri = fe.MostrarDialogo(this, (s, e) =>
                    {
                        // Every configuration reference is cleared first, so a failed read leaves
                        // no values from the previous device.
                        _configuracionRemotaOriginal = _configuracionRemotaVisual = _configuracionLocalOriginal = _configuracionLocalVisual = _configuracionOriginal = _configuracionVisual = null;
                        _runtimeConfigurationOriginal = null;
                        // Firmware older than major 5 has a single local configuration, which
                        // serves as both the local and the active original. The visual copies are
                        // edited separately.
                        if (jallelia.VersionFirmware.Version.Major < 5)
                        {
                            _configuracionOriginal = _configuracionLocalOriginal = jallelia.LeerConfiguracion();
                            _configuracionVisual = _configuracionLocalVisual = _configuracionOriginal.GetCopy();
                        }
                        else if (jallelia.IsRfReceiver)
                        {
                            fe.CambiarTexto(TranslationManager.T("Reading local configuration..."));
                            _configuracionLocalOriginal = jallelia.LeerConfiguracion();
                            _configuracionLocalVisual = _configuracionLocalOriginal.GetCopy();
                            _receiverStatus = jallelia.ReadLocalReceiverStatus();
                            _transmitterStatus = null;
                            _configuracionRemotaOriginal = _configuracionRemotaVisual = null;
                            // A remote timeout is swallowed here. The finally block then falls
                            // back to the local configuration and the read still counts as
                            // successful.
                            try
                            {
                                if (_receiverStatus.IsRemoteConnected)
                                {
                                    fe.CambiarTexto(TranslationManager.T("Reading remote configuration..."));
                                    _transmitterStatus = jallelia.ReadRemoteTransmitterStatus(Program.ConfiguracionJalleLia.RfMaxRetries);
                                }
                                if (_transmitterStatus != null)
                                {
                                    _configuracionRemotaOriginal = jallelia.ReadRemoteConfiguration(Program.ConfiguracionJalleLia.RfMaxRetries);
                                    _runtimeConfigurationOriginal = jallelia.ReadRemoteRuntimeConfiguration(Program.ConfiguracionJalleLia.RfMaxRetries);
                                }
                            }
                            catch (JalleLiaRemoteTimeoutException)
                            {
                            }
                            finally
                            {
                                // The remote configuration becomes the active one only when both
                                // the transmitter status and the remote configuration were read.
                                // For example, if status was read but the configuration read timed
                                // out, both are cleared and the local pair is used.
                                if (_transmitterStatus == null || _configuracionRemotaOriginal == null)
                                {
                                    _transmitterStatus = null;
                                    _configuracionRemotaOriginal = null;
                                    _configuracionOriginal = _configuracionLocalOriginal;
                                    _configuracionVisual = _configuracionLocalVisual;
                                }
                                else
                                {
                                    _configuracionOriginal = _configuracionRemotaOriginal;
                                    _configuracionVisual = _configuracionRemotaOriginal.GetCopy();
                                }
                            }
                        }
                        else
                        {
                            // Other devices from firmware 5 onward also read the runtime
                            // configuration. An RF transmitter keeps its transmitter status; for
                            // any other device ReadLocalStatus is called and its result is not
                            // kept.
                            _configuracionOriginal = _configuracionLocalOriginal = jallelia.LeerConfiguracion();
                            _configuracionVisual = _configuracionLocalVisual = _configuracionLocalOriginal.GetCopy();
                            _runtimeConfigurationOriginal = jallelia.ReadLocalRuntimeConfiguration();
                            if (jallelia.IsRfTransmitter)
                                _transmitterStatus = jallelia.ReadLocalTransmitterStatus();
                            else
                                jallelia.ReadLocalStatus();
                        }
                    }, null, TranslationManager.T("Reading local device..."), false);
                    // On error the selection is cleared before the stored error is rethrown. The
                    // catch below therefore handles it and the final rebuild shows the no-device
                    // panel.
                    if (ri == ResultadoOperacionAsincrona.Error)
                    {
                        _jalleLiaSeleccionado = null;
                        throw fe.UltimoError;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.Log.WriteTextLine(MessageLogLevel.Debug, "Problem reading JalleLia: " + ex);
                bool mostrarError = false;
                // Remote timeouts are only logged. Any other error is shown to the user, and the
                // device is then dropped from the list.
                if (!(ex is JalleLiaRemoteTimeoutException))
                {
                    mostrarError = true;
                    Program.Log.WriteTextLine(MessageLogLevel.Debug, "Problem reading JalleLia: " + ex);
                    MessageBox.Show(this, TranslationManager.T("Problem reading JalleLia: {0}", ex.Message), TranslationManager.T("Problem"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                if (mostrarError)
                {
                    // Removal uses the same lock as UpdateJalleLiaList.
                    lock (Program.CurrentJalleLiaList)
                        Program.CurrentJalleLiaList.Remove(jallelia);
                    // Enumeration runs again after two seconds on a pool thread, so the removed
                    // device can come back as a new JalleLia.
                    ThreadPool.QueueUserWorkItem(x =>
                    {
                        Thread.Sleep(2000);
                        HidDevices.EnumerateHidDevices(true, true);
                    });
                }
            }
            // Runs after success and failure alike, so the panel always matches whatever selection
            // is left.
            ActualizarDispositivoSeleccionado();
        }

        /// <summary>
        /// Rebuilds the tabs for the selected device. Tabs are cleared, Apply is disabled and init
        /// mode is reset first. Then exactly one of four cases applies: no device, bootloader,
        /// initialization, or normal configuration.
        /// </summary>
        private void ActualizarDispositivoSeleccionado()
        {
            if (IsDisposed || Disposing)
                return;
            if (_uicontext != SynchronizationContext.Current)
            {
                _uicontext.Post(x => ActualizarDispositivoSeleccionado(), null);
                return;
            }
            // Every case adds its tabs from scratch, so tabs from the previous device never carry
            // over.
            tabJalleLia.TabPages.Clear();
            bApply.Enabled = false;
            _initMode = false;
            bool enableFileButtons = false;
            if (_jalleLiaSeleccionado == null)
                pmJalleLia.SelectedPanel = mpNoDevice;
            else if (_jalleLiaSeleccionado.InBootloaderMode)
            {
                tabJalleLia.TabPages.Add(tabpBootloader);
                tBootloaderInfo.Clear();
                // The bootloader tab lists the memory map: family, sizes and each region's first
                // and last address in six hex digits. For example, a region at 0x1000 of length
                // 0x800 shows 0x001000 - 0x0017FF.
                string info = "Family: " + _jalleLiaSeleccionado.DeviceMemoryMap.Family + Environment.NewLine;
                info += "BytesPerAddress: " + _jalleLiaSeleccionado.DeviceMemoryMap.BytesPerAddress + Environment.NewLine;
                info += "BytesPerPacket: " + _jalleLiaSeleccionado.DeviceMemoryMap.BytesPerPacket + Environment.NewLine;
                info += "Memory regions: " + _jalleLiaSeleccionado.DeviceMemoryMap.MemoryRegionDescriptors.Length;
                foreach (MicrochipBootloader.MemoryRegionDescriptor mrd in _jalleLiaSeleccionado.DeviceMemoryMap.MemoryRegionDescriptors)
                    info += Environment.NewLine + mrd.Type + ": 0x" + mrd.Address.ToString("X6") + " - 0x" + (mrd.Address + mrd.Length - 1).ToString("X6");
                tBootloaderInfo.Text = info;
                // Overwrite configuration is checked only when the firmware date is
                // DateTime.MinValue. It and the related controls are then locked so the user can't
                // change them.
                chOverwriteConfiguration.Checked = _jalleLiaSeleccionado.VersionFirmware.Fecha == DateTime.MinValue;
                chOverwriteConfigurationBits.Enabled = false;
                chOverwriteConfiguration.Enabled = false;
                chOverwriteSerialNumber.Visible = false;
                bProgramFirmware.Enabled = false;
                UpdateTranslation();
                pmJalleLia.SelectedPanel = mpJalleLia;
            }
            else if (_forceInitMode || _configuracionOriginal.DatosUsuario1 == 0)
            {
                _initMode = true;
                tabJalleLia.TabPages.Add(tabpInitializeDevice);
                // The enter-bootloader button is shown only for firmware major 5 and above.
                bEnterBootloader.Visible = _jalleLiaSeleccionado.VersionFirmware.Version.Major >= 5;
                pmJalleLia.SelectedPanel = mpJalleLia;
            }
            else
            {
                // Normal case. Each tab flag starts with a default, and is then changed by
                // firmware level, RF role and the family/version/model switch below.
                int versionFirmware = _jalleLiaSeleccionado.VersionFirmware.Version.Major;
                bool jalleLiaConfigurable = versionFirmware >= 5;
                enableFileButtons = true;
                bool debeMostrarseGirosTabRotate = true;
                bool debeMostrarseLimitsTabLimit = true;
                bool debeMostrarseTabAceleration = true;
                bool debeMostrarseTabSounds = true;
                bool debeMostrarseAutoClickTab = false;
                bool debeMostrarseLimitsTabRadioButtonLimitTo = false;
                bool debeMostrarseTabShutdown = false;
                bool debeMostrarseTabCalibration = false;
                bool debeMostrarseTabStatus = false;
                bool debeMostrarseLimitsTabDiscretizeSwitches = true;
                // Both fields are reset on every rebuild, so a 'P' device's settings don't stay in
                // place for the next device.
                _useDiscretizeSwitches = _useInputName = false;
                bool debeMostrarseClickSwitches = true;
                bool debeMostrarseDirectionControlsLatch = false;
                bool debeMostrarseRemoteConfig = false;
                if (_forceShowInit)
                    tabJalleLia.TabPages.Add(tabpInitializeDevice);
                // Firmware 5 and above gets the auto-click tab and the horizontal/vertical limit
                // options; RF devices also get the status tab.
                if (jalleLiaConfigurable)
                {
                    debeMostrarseLimitsTabRadioButtonLimitTo = true;
                    debeMostrarseTabStatus = _jalleLiaSeleccionado.IsRfReceiver || _jalleLiaSeleccionado.IsRfTransmitter;
                    debeMostrarseAutoClickTab = true;
                }
                // An RF receiver without a remote configuration gets no settings tabs and its file
                // menu items are disabled. Any other device always gets the settings tabs.
                if (_jalleLiaSeleccionado.IsRfReceiver)
                {
                    if (_configuracionRemotaOriginal != null)
                        debeMostrarseRemoteConfig = true;
                    else
                        enableFileButtons = false;
                }
                else
                    debeMostrarseRemoteConfig = true;
                if (debeMostrarseRemoteConfig)
                {

                    // Family comes from the configuration serial's first character, version from
                    // the device serial's character 14, model from DatosUsuario1. For example,
                    // family 'J', version '5', model 0x04 hides rotation and the C/D switches,
                    // shows shutdown, calibration and sounds, and hides acceleration.
                    switch (_configuracionOriginal.SerialNumber[0])
                    {
                        case 'B':
                        case 'J':
                            switch (_jalleLiaSeleccionado.SerialNumber[14])
                            {
                                // Version '1' of families 'B' and 'J' has no rotation or limit
                                // tabs.
                                case '1':
                                    debeMostrarseGirosTabRotate = false;
                                    debeMostrarseLimitsTabLimit = false;
                                    break;
                                // Versions '2' and '3' hide acceleration, and models 0x01 and 0x02
                                // also hide the C/D click switches.
                                case '2':
                                case '3':
                                    debeMostrarseTabAceleration = false;
                                    switch (_configuracionVisual.DatosUsuario1)
                                    {
                                        case 0x01:
                                        case 0x02:
                                            debeMostrarseClickSwitches = false;
                                            break;
                                    }
                                    break;
                                // Versions '4' to '6' hide acceleration, with model-specific tab
                                // sets. Any model not listed keeps the defaults.
                                case '4':
                                case '5':
                                case '6':
                                    debeMostrarseTabAceleration = false;
                                    switch (_configuracionVisual.DatosUsuario1)
                                    {
                                        case 0x01:
                                        case 0x02:
                                            debeMostrarseClickSwitches = false;
                                            break;
                                        case 0x04:
                                        case 0x07:
                                            debeMostrarseGirosTabRotate = false;
                                            debeMostrarseTabShutdown = true;
                                            debeMostrarseTabCalibration = true;
                                            debeMostrarseTabSounds = true;
                                            debeMostrarseClickSwitches = false;
                                            break;
                                        case 0x05:
                                            debeMostrarseGirosTabRotate = true;
                                            debeMostrarseTabShutdown = false;
                                            debeMostrarseTabCalibration = false;
                                            debeMostrarseTabSounds = true;
                                            debeMostrarseClickSwitches = true;
                                            break;
                                        case 0x06:
                                            debeMostrarseGirosTabRotate = true;
                                            debeMostrarseTabShutdown = false;
                                            debeMostrarseTabCalibration = false;
                                            debeMostrarseTabSounds = true;
                                            debeMostrarseClickSwitches = true;
                                            break;
                                    }
                                    break;
                            }
                            break;
                        // Family 'P' uses switch-based discretizing, which hides the 8-way limit
                        // option below. The direction latch is offered only from firmware 6.
                        case 'P':
                            _useDiscretizeSwitches = true;
                            debeMostrarseDirectionControlsLatch = versionFirmware >= 6;
                            // Versions '2'–'3' and '4'–'5' share the same model table.
                            switch (_jalleLiaSeleccionado.SerialNumber[14])
                            {
                                // Model 0x01 disables the 8-way option, 0x02 drops the limit tab,
                                // 0x03 also drops rotation and the C/D switches, and 0x04 sets
                                // _useInputName.
                                case '2':
                                case '3':
                                    switch (_configuracionVisual.DatosUsuario1)
                                    {
                                        case 0x01:
                                            debeMostrarseLimitsTabDiscretizeSwitches = false;
                                            break;
                                        case 0x02:
                                            debeMostrarseLimitsTabLimit = false;
                                            break;
                                        case 0x03:
                                            debeMostrarseLimitsTabLimit = false;
                                            debeMostrarseGirosTabRotate = false;
                                            debeMostrarseClickSwitches = false;
                                            break;
                                        case 0x04:
                                            _useInputName = true;
                                            break;
                                    }
                                    break;
                                case '4':
                                case '5':
                                    switch (_configuracionVisual.DatosUsuario1)
                                    {
                                        case 0x01:
                                            debeMostrarseLimitsTabDiscretizeSwitches = false;
                                            break;
                                        case 0x02:
                                            debeMostrarseLimitsTabLimit = false;
                                            break;
                                        case 0x03:
                                            debeMostrarseLimitsTabLimit = false;
                                            debeMostrarseGirosTabRotate = false;
                                            debeMostrarseClickSwitches = false;
                                            break;
                                        case 0x04:
                                            _useInputName = true;
                                            break;
                                    }
                                    break;
                            }
                            break;
                    }

                    //Speed
                    tabJalleLia.TabPages.Add(tabpSpeed);
                    // The latch group exists on the speed tab but shows only when the checks above
                    // allowed it.
                    gbDirectionControlsLatch.Visible = debeMostrarseDirectionControlsLatch;
                    tabJalleLia.TabPages.Add(tabpClick);
                    // The C/D switch labels and boxes are shown or hidden together.
                    lSwitchC.Visible = debeMostrarseClickSwitches;
                    cbSwitchC.Visible = debeMostrarseClickSwitches;
                    lSwitchD.Visible = debeMostrarseClickSwitches;
                    cbSwitchD.Visible = debeMostrarseClickSwitches;
                    // The repeat-click filter needs firmware 6 or later.
                    gbFilterRepeatClick.Visible = versionFirmware >= 6;
                    if (debeMostrarseAutoClickTab)
                        tabJalleLia.TabPages.Add(tabpAutoClick);
                    if (debeMostrarseGirosTabRotate)
                        tabJalleLia.TabPages.Add(tabpRotate);
                    if (debeMostrarseLimitsTabLimit)
                    {
                        tabJalleLia.TabPages.Add(tabpLimit);
                        // In switch mode the 8-way option is hidden. Model 0x01 of family 'P'
                        // leaves it visible but disabled.
                        rbDiscretizeLimitedTo8.Visible = !_useDiscretizeSwitches;
                        rbDiscretizeLimitedTo8.Enabled = debeMostrarseLimitsTabDiscretizeSwitches;
                        rbDiscretizeLimitedToHorizontal.Visible = debeMostrarseLimitsTabRadioButtonLimitTo;
                        rbDiscretizeLimitedToVertical.Visible = debeMostrarseLimitsTabRadioButtonLimitTo;
                    }
                    // Each _forceShow flag adds its tab whatever the device checks decided.
                    if (_forceShowAcceleration || debeMostrarseTabAceleration)
                        tabJalleLia.TabPages.Add(tabpAcceleration);
                    if (_forceShowSounds || debeMostrarseTabSounds)
                    {
                        tabJalleLia.TabPages.Add(tabpSounds);
                        // The low-battery sound option applies only to RF receivers and
                        // transmitters.
                        chLowBatterySound.Visible = _jalleLiaSeleccionado.IsRfReceiver || _jalleLiaSeleccionado.IsRfTransmitter;
                    }
                    if (_forceShowShutdown || debeMostrarseTabShutdown)
                    {
                        // Shutdown now needs firmware 5 or later. The radio idle and
                        // alternate-receiver controls are for RF devices only.
                        bShutdownNow.Visible = jalleLiaConfigurable;
                        chIdleMinutesToDisableradio.Visible = _jalleLiaSeleccionado.IsRfReceiver || _jalleLiaSeleccionado.IsRfTransmitter;
                        lIdleMinutesToDisableRadio.Visible = _jalleLiaSeleccionado.IsRfReceiver || _jalleLiaSeleccionado.IsRfTransmitter;
                        udIdleTimeDisableRadio.Visible = _jalleLiaSeleccionado.IsRfReceiver || _jalleLiaSeleccionado.IsRfTransmitter;
                        gbAlternateReceivers.Visible = _jalleLiaSeleccionado.IsRfReceiver || _jalleLiaSeleccionado.IsRfTransmitter;
                        tabJalleLia.TabPages.Add(tabpShutdown);
                    }
                    if (_forceShowCalibration || debeMostrarseTabCalibration)
                        tabJalleLia.TabPages.Add(tabpCalibration);
                    // Manual calibration is only ever shown when forced.
                    if (_forceShowManualCalibration)
                        tabJalleLia.TabPages.Add(tabpManualCalibration);
                }
                // Added outside the settings block, so a receiver without a remote configuration
                // still gets its status tab.
                if (debeMostrarseTabStatus)
                    tabJalleLia.TabPages.Add(tabpStatus);
                UpdateTranslation();
                pmJalleLia.SelectedPanel = mpJalleLia;
            }
            // Load and save are enabled only in the normal configuration case with settings
            // available.
            miMainFileLoadSettings.Enabled = enableFileButtons;
            miMainFileSaveSettings.Enabled = enableFileButtons;
            // Apply is visible only on the device panel; it stays disabled until a change enables
            // it.
            bApply.Visible = pmJalleLia.SelectedPanel == mpJalleLia;
            // The title has to be set after _initMode has been decided above.
            UpdateTitle();
            ActualizarDatosDispositivoSeleccionado();
            // The status timer runs only for RF devices outside bootloader mode. In every other
            // case it is stopped, which includes having no device.
            if (_jalleLiaSeleccionado != null && !_jalleLiaSeleccionado.InBootloaderMode && (_jalleLiaSeleccionado.IsRfReceiver || _jalleLiaSeleccionado.IsRfTransmitter))
                StartStatusTimer(true);
            else
                StopStatusTimer();
        }

        /// <summary>
        /// The title reflects _initMode, so it has to be called after
        /// ActualizarDispositivoSeleccionado has set that flag.
        /// </summary>
        private void UpdateTitle()
        {
            if (_initMode)
                Text = TranslationManager.T("JalleLia configurator [Init mode]");
            else
                Text = TranslationManager.T("JalleLia configurator");
        }
    }
}
