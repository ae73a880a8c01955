/*
 * Runs the form's stick calibration, driven one sample at a time. Each X, Y, Z reading is moved to
 * the UI thread and added to three sample lists. A state machine then steps from the rest point
 * through right, left, up and down, and clears the lists after each accepted step. The last step
 * turns the five positions into two analog lookup tables, writes them to the selected device,
 * wired or RF, and asks whether to keep them in flash or write the originals back.
 * VerificarCambios then sets Apply from the difference between the visual and original
 * configurations.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Utiles;
using Utiles.JalleLia;
using Nini.Config;
using Utiles.GUI;
using Utiles.Log;
using SourceGrid;
using SourceGrid.Cells.Controllers;
using SourceGrid.Cells.Editors;
using SourceGrid.Cells.Models;
using SourceGrid.Cells.Views;
using SourceGrid.Cells.Data;
using Utiles.SourceGrid;
using Utiles.Gettext;

namespace JalleLiaConfig
{
	public partial class FormMain : Form
	{
		/// <summary>
		/// Takes one reading per call and acts on it only while the Calibration timer flag is set.
		/// Each step accepts a position only once a full window of readings is held and their
		/// spread is within the configured limit. Until then it reports progress through
		/// UpdateCalibrationStatus, passing the current step, whether the minimum distance is still
		/// missing and whether the recent spread is too wide.
		/// </summary>
		private void ProcessCalibrationValues(int valorX, int valorY, int valorZ)
		{
			if((this.IsDisposed) || (this.Disposing))
				return;
			
			// A call from any other thread is posted to the UI context with the same three values
			// and handled there later, so the lists and controls below are only touched on the UI
			// thread.
			if(_uicontext != SynchronizationContext.Current)
			{
				_uicontext.Post(param => ProcessCalibrationValues(valorX, valorY, valorZ), null);
				return;
			}
			
			// Readings that come in before calibration starts or after it finishes are dropped
			// without being stored.
			if((_timerState & TimerState.Calibration) != TimerState.Calibration)
				return;
			
			// The progress bars are set only when the reading is inside their range, because a
			// ProgressBar throws on a value outside Minimum..Maximum.
			if((valorX >= prCalibrationX.Minimum) && (valorX <= prCalibrationX.Maximum))
				prCalibrationX.Value = valorX;
			
			if((valorY >= prCalibrationY.Minimum) && (valorY <= prCalibrationY.Maximum))
				prCalibrationY.Value = valorY;
			
			// The new reading is stored before the scans, so each scan below includes it and each
			// list holds at least one item.
			_calibrationValuesX.Add(valorX);
			_calibrationValuesY.Add(valorY);
			_calibrationValuesZ.Add(valorZ);
			
			// Two pairs of bounds per axis: min/max cover every stored sample, and the F pair
			// covers only the last 50 (for a count of 60, indexes 10 to 59).
			int minX = valorX;
			int maxX = valorX;
			
			int minXF = valorX;
			int maxXF = valorX;
			
			int countX = _calibrationValuesX.Count;
			
			for(int i=0; i < countX; i++)
			{
				int v = _calibrationValuesX[i];
				
				if(v > maxX)
					maxX = v;
				
				if(v < minX)
					minX = v;
				
				// With fewer than 50 samples, countX - 50 is negative, so every sample falls in
				// the recent window.
				if(i >= (countX - 50))
				{
					if(v > maxXF)
						maxXF = v;
					
					if(v < minXF)
						minXF = v;
				}
			}
			
			int minY = valorY;
			int maxY = valorY;
			
			int minYF = valorY;
			int maxYF = valorY;
			
			int countY = _calibrationValuesY.Count;
			
			for(int i=0; i < countY; i++)
			{
				int v = _calibrationValuesY[i];
				
				if(v > maxY)
					maxY = v;
				
				if(v < minY)
					minY = v;
				
				if(i >= (countY - 50))
				{
					if(v > maxYF)
						maxYF = v;
					
					if(v < minYF)
						minYF = v;
				}
			}
			
			int minZ = valorZ;
			int maxZ = valorZ;
			
			int minZF = valorZ;
			int maxZF = valorZ;
			
			int countZ = _calibrationValuesZ.Count;
			
			for(int i=0; i < countZ; i++)
			{
				int v = _calibrationValuesZ[i];
				
				if(v > maxZ)
					maxZ = v;
				
				if(v < minZ)
					minZ = v;
				
				if(i >= (countZ - 50))
				{
					if(v > maxZF)
						maxZF = v;
					
					if(v < minZF)
						minZF = v;
				}
			}
			
			// Midpoint of the last 50 samples, used for live feedback while the stick is still
			// being moved. For example, recent X between 600 and 640 gives 620.
			int centerValueX = (minXF + maxXF) / 2;
			int centerValueY = (minYF + maxYF) / 2;
			int centerValueZ = (minZF + maxZF) / 2;
			
			// Each label shows the raw value, the recent midpoint and the midpoint of all stored
			// samples.
			lEstadoX.Text = "X " + valorX + "(" + centerValueX + ") (" + ((maxX + minX)/2) + ")";
			lEstadoY.Text = "Y " + valorY + "(" + centerValueY + ") (" + ((maxY + minY)/2) + ")";
			lEstadoZ.Text = "Z " + valorZ + "(" + centerValueZ + ") (" + ((maxZ + minZ)/2) + ")";
			
			lCalibrationMode.Text = "X=" + valorX + ", Y=" + valorY + ", Z=" + valorZ;
			
			// HasChanged marks an accepted position in the current step; resetCalibration empties
			// the sample lists at the end so the next step starts with no samples.
			bool HasChanged = false;
			bool resetCalibration = false;
			
			switch(_currentCalibrationStatus)
			{
				// The rest point needs a full window on X and Y with spreads strictly below the
				// horizontal and vertical limits. The rest value of each axis, Z included, is the
				// midpoint of all stored samples: X from 510 to 520 gives 515.
				case CalibrationStatus.RestPoint:
					if((countX==_calibrationValuesX.Capacity) && ((maxX - minX) < Program.ConfiguracionJalleLia.CalibrationMaxDispersionHorizontal) && 
					   (countY==_calibrationValuesX.Capacity) && ((maxY - minY) < Program.ConfiguracionJalleLia.CalibrationMaxDispersionVertical))
					{
						// Only a wired device is switched into calibration mode here.
						if(!_jalleLiaSeleccionado.IsRfReceiver)
							_jalleLiaSeleccionado.SetCalibrationMode(true);
						
						_valorReposoX = (maxX + minX) / 2;
						_valorReposoY = (maxY + minY) / 2;
						_valorReposoZ = (maxZ + minZ) / 2;
						
						resetCalibration = true;
						
						UpdateCalibrationStatus(CalibrationStatus.Right, true);
					}
					else
						UpdateCalibrationStatus(_currentCalibrationStatus, true, true);
					break;
				// The right position is first tried on X with a full window and a spread no wider
				// than the limit. Its midpoint must lie at least MinDistanceCenterHorizontal from
				// rest X.
				case CalibrationStatus.Right:
					if((countX==_calibrationValuesX.Capacity) && ((maxX - minX) <= Program.ConfiguracionJalleLia.CalibrationMaxDispersionHorizontal))
					{
						valorDerecha = (maxX + minX) / 2;
						
						if(Math.Abs(valorDerecha - _valorReposoX) >= Program.ConfiguracionJalleLia.MinDistanceCenterHorizontal)
						{
							EjeIzquierdaDerecha = Axis.X;
							
							// Once X is horizontal, vertical is Y only when rest Y lies inside
							// MinUseY..MaxUseY; otherwise Z is used.
							if((_valorReposoY >= Program.ConfiguracionJalleLia.MinUseY) && (_valorReposoY <= Program.ConfiguracionJalleLia.MaxUseY))
								EjeArribaAbajo = Axis.Y;
							else
								EjeArribaAbajo = Axis.Z;
							
							HasChanged = true;
						}
					}
					
					// Tried only when X did not qualify. A right push seen on Y means the stick is
					// turned, so horizontal becomes Y and vertical becomes X. The horizontal
					// dispersion and distance limits are used here too.
					if((HasChanged==false) && (countY==_calibrationValuesY.Capacity) && ((maxY - minY) <= Program.ConfiguracionJalleLia.CalibrationMaxDispersionHorizontal))
					{
						valorDerecha = (maxY + minY) / 2;
						
						if(Math.Abs(valorDerecha - _valorReposoY) >= Program.ConfiguracionJalleLia.MinDistanceCenterHorizontal)
						{
							EjeIzquierdaDerecha = Axis.Y;
							EjeArribaAbajo = Axis.X;
							HasChanged = true;
						}
					}
					
					if(HasChanged)
					{
						resetCalibration = true;
						
						UpdateCalibrationStatus(CalibrationStatus.Left, true);
					}
					else
					{
						// Not accepted yet: the minimum counts as passed if the recent midpoint of
						// X or of Y is far enough from its rest value. The spread is then judged
						// on X if X moved, else on Y.
						bool minimo_superado = ((Math.Abs(centerValueX - _valorReposoX) >= Program.ConfiguracionJalleLia.MinDistanceCenterHorizontal) || (Math.Abs(((minYF + maxYF) / 2) - _valorReposoY) >= Program.ConfiguracionJalleLia.MinDistanceCenterHorizontal));
						bool dispersion_ok = true;
						
						if((Math.Abs(centerValueX - _valorReposoX) >= Program.ConfiguracionJalleLia.MinDistanceCenterHorizontal))
							dispersion_ok = ((maxXF - minXF) <= Program.ConfiguracionJalleLia.CalibrationMaxDispersionHorizontal);
						else if((Math.Abs(((minYF + maxYF) / 2) - _valorReposoY) >= Program.ConfiguracionJalleLia.MinDistanceCenterHorizontal))
							dispersion_ok = ((maxYF - minYF) <= Program.ConfiguracionJalleLia.CalibrationMaxDispersionHorizontal);
						
						UpdateCalibrationStatus(CalibrationStatus.Right, !minimo_superado, !dispersion_ok);
					}
					break;
				// Left uses the horizontal axis chosen in the Right step. It must be far enough
				// from rest and at least twice the minimum distance from the right value. With a
				// minimum of 100, rest 500 and right 700, a left of 400 passes both tests (100 and
				// 300).
				case CalibrationStatus.Left:
					if((EjeIzquierdaDerecha == Axis.X) && (countX==_calibrationValuesX.Capacity) && ((maxX - minX) < Program.ConfiguracionJalleLia.CalibrationMaxDispersionHorizontal))
					{
						valorIzquierda = (maxX + minX) / 2;
						
						if((Math.Abs(valorIzquierda - _valorReposoX) >= Program.ConfiguracionJalleLia.MinDistanceCenterHorizontal) && 
						   (Math.Abs(valorDerecha - valorIzquierda) >= 2 * Program.ConfiguracionJalleLia.MinDistanceCenterHorizontal))
							HasChanged = true;
					}
					else if((EjeIzquierdaDerecha == Axis.Y) && (countY==_calibrationValuesY.Capacity) && ((maxY - minY) < Program.ConfiguracionJalleLia.CalibrationMaxDispersionHorizontal))
					{
						valorIzquierda = (maxY + minY) / 2;
						
						if((Math.Abs(valorIzquierda - _valorReposoY) >= Program.ConfiguracionJalleLia.MinDistanceCenterHorizontal) && 
						   (Math.Abs(valorDerecha - valorIzquierda) >= 2 * Program.ConfiguracionJalleLia.MinDistanceCenterHorizontal))
							HasChanged = true;
					}
					
					if(HasChanged)
					{
						resetCalibration = true;
						
						UpdateCalibrationStatus(CalibrationStatus.Up, true);
					}
					else
					{
						bool minimo_superado = false;
						bool dispersion_ok = true;
						
						// Feedback for Left uses the same two distance tests on the recent
						// midpoint, and always judges the recent spread.
						if(EjeIzquierdaDerecha == Axis.X)
						{
							minimo_superado = ((Math.Abs(centerValueX - _valorReposoX) >= Program.ConfiguracionJalleLia.MinDistanceCenterHorizontal) && 
							                   (!(Math.Abs(centerValueX - valorDerecha) < 2*Program.ConfiguracionJalleLia.MinDistanceCenterHorizontal)));
							dispersion_ok = ((maxXF - minXF) <= Program.ConfiguracionJalleLia.CalibrationMaxDispersionHorizontal);
						}
						else if(EjeIzquierdaDerecha == Axis.Y)
						{
							minimo_superado = ((Math.Abs(((minYF + maxYF) / 2) - _valorReposoY) >= Program.ConfiguracionJalleLia.MinDistanceCenterHorizontal) && 
							                   (!(Math.Abs(((minYF + maxYF) / 2) - valorDerecha) < 2*Program.ConfiguracionJalleLia.MinDistanceCenterHorizontal)));
							dispersion_ok = ((maxYF - minYF) <= Program.ConfiguracionJalleLia.CalibrationMaxDispersionHorizontal);
						}
						
						UpdateCalibrationStatus(CalibrationStatus.Left, !minimo_superado, !dispersion_ok);
					}
					break;
				// Up uses the vertical axis from the Right step and needs only a full window, a
				// spread strictly below the vertical limit, and MinDistanceCenterVertical from
				// that axis's rest value.
				case CalibrationStatus.Up:
					if((EjeArribaAbajo == Axis.Y) && (countY==_calibrationValuesY.Capacity) && ((maxY - minY) < Program.ConfiguracionJalleLia.CalibrationMaxDispersionVertical))
					{
						valorArriba = ((maxY + minY) / 2);
						
						if(Math.Abs(valorArriba - _valorReposoY) >= Program.ConfiguracionJalleLia.MinDistanceCenterVertical)
							HasChanged = true;
					}
					else if((EjeArribaAbajo == Axis.X) && (countX==_calibrationValuesX.Capacity) && ((maxX - minX) < Program.ConfiguracionJalleLia.CalibrationMaxDispersionVertical))
					{
						valorArriba = ((maxX + minX) / 2);
						
						if(Math.Abs(valorArriba - _valorReposoX) >= Program.ConfiguracionJalleLia.MinDistanceCenterVertical)
							HasChanged = true;
					}
					else if((EjeArribaAbajo == Axis.Z) && (countZ==_calibrationValuesZ.Capacity) && ((maxZ - minZ) < Program.ConfiguracionJalleLia.CalibrationMaxDispersionVertical))
					{
						valorArriba = ((maxZ + minZ) / 2);
						
						if(Math.Abs(valorArriba - _valorReposoZ) >= Program.ConfiguracionJalleLia.MinDistanceCenterVertical)
							HasChanged = true;
					}
					
					if(HasChanged)
					{
						resetCalibration = true;
						
						UpdateCalibrationStatus(CalibrationStatus.Down, true);
					}
					else
					{
						bool minimo_superado = false;
						bool dispersion_ok = true;
						
						// The spread of the recent window is judged only after the recent midpoint
						// has moved far enough, so a stick that is still moving is not flagged.
						if(EjeArribaAbajo == Axis.Y)
						{
							minimo_superado = (Math.Abs(((minYF + maxYF) / 2) - _valorReposoY) >= Program.ConfiguracionJalleLia.MinDistanceCenterVertical);
							
							if(minimo_superado)
								dispersion_ok = ((maxYF - minYF) <= Program.ConfiguracionJalleLia.CalibrationMaxDispersionVertical);
						}
						else if(EjeArribaAbajo == Axis.X)
						{
							minimo_superado = (Math.Abs(centerValueX - _valorReposoX) >= Program.ConfiguracionJalleLia.MinDistanceCenterVertical);
							
							if(minimo_superado)
								dispersion_ok = ((maxXF - minXF) <= Program.ConfiguracionJalleLia.CalibrationMaxDispersionVertical);
						}
						else if(EjeArribaAbajo == Axis.Z)
						{
							minimo_superado = (Math.Abs(centerValueZ - _valorReposoZ) >= Program.ConfiguracionJalleLia.MinDistanceCenterVertical);
							
							if(minimo_superado)
								dispersion_ok = ((maxZF - minZF) <= Program.ConfiguracionJalleLia.CalibrationMaxDispersionVertical);
						}
						
						UpdateCalibrationStatus(CalibrationStatus.Up, !minimo_superado, !dispersion_ok);
					}
					break;
				// Down adds a second test: its value must be at least twice
				// MinDistanceCenterVertical away from the up value, like Left against Right.
				case CalibrationStatus.Down:
					if((EjeArribaAbajo == Axis.Y) && (countY==_calibrationValuesY.Capacity) && ((maxY - minY) < Program.ConfiguracionJalleLia.CalibrationMaxDispersionVertical))
					{
						valorAbajo = ((maxY + minY) / 2);
						
						if((Math.Abs(valorAbajo - _valorReposoY) >= Program.ConfiguracionJalleLia.MinDistanceCenterVertical) && 
						   (Math.Abs(valorAbajo - valorArriba) >= 2 * Program.ConfiguracionJalleLia.MinDistanceCenterVertical))
							HasChanged = true;
					}
					else if((EjeArribaAbajo == Axis.X) && (countX==_calibrationValuesX.Capacity) && ((maxX - minX) < Program.ConfiguracionJalleLia.CalibrationMaxDispersionVertical))
					{
						valorAbajo = ((maxX + minX) / 2);
						
						if((Math.Abs(valorAbajo - _valorReposoX) >= Program.ConfiguracionJalleLia.MinDistanceCenterVertical) && 
						   (Math.Abs(valorAbajo - valorArriba) >= 2 * Program.ConfiguracionJalleLia.MinDistanceCenterVertical))
							HasChanged = true;
					}
					else if((EjeArribaAbajo == Axis.Z) && (countZ==_calibrationValuesZ.Capacity) && ((maxZ - minZ) < Program.ConfiguracionJalleLia.CalibrationMaxDispersionVertical))
					{
						valorAbajo = ((maxZ + minZ) / 2);
						
						if((Math.Abs(valorAbajo - _valorReposoZ) >= Program.ConfiguracionJalleLia.MinDistanceCenterVertical) && 
						   (Math.Abs(valorAbajo - valorArriba) >= 2 * Program.ConfiguracionJalleLia.MinDistanceCenterVertical))
							HasChanged = true;
					}
					
					if(HasChanged)
					{
						try
						{
							// Clearing the Calibration flag first makes readings that arrive while
							// the device is being written return early instead of restarting a
							// step.
							_timerState &= ~TimerState.Calibration;
							
							ResetCalibrationStatus();
							
							lCalibrationText.Text = TranslationManager.T("Calibration complete");
							
							// The rest values and the four extremes fill both tables of the visual
							// configuration in place, using its dead-zone percentage.
							CalcularTabla(_valorReposoX, _valorReposoY, _valorReposoZ, EjeIzquierdaDerecha, valorDerecha, valorIzquierda, 
							              EjeArribaAbajo, valorAbajo, valorArriba, _configuracionVisual.TantoPorCienZonaMuerta,
							              _configuracionVisual.TablaAnalogicaX, _configuracionVisual.TablaAnalogicaY);
							
							// Firmware below major version 5 receives the tables through
							// GuardarTabla. Passing false here writes them without the flash save
							// that happens after a Yes answer.
							if(_jalleLiaSeleccionado.VersionFirmware.Version.Major < 5)
								_jalleLiaSeleccionado.GuardarTabla(_configuracionVisual.TablaAnalogicaX, _configuracionVisual.TablaAnalogicaY, false);
							
							// IntercambiarEjes is set from the vertical axis found during
							// calibration.
							if(EjeArribaAbajo==Axis.X)
								_configuracionVisual.IntercambiarEjes = 32;
							else if(EjeArribaAbajo==Axis.Z)
								_configuracionVisual.IntercambiarEjes = 1;
							else  // Eje.Y
								_configuracionVisual.IntercambiarEjes = 0;
							
							// An RF receiver leaves remote calibration mode with ten retries more
							// than RfMaxRetries, then gets the configuration through the remote
							// save.
							if(_jalleLiaSeleccionado.IsRfReceiver)
							{
								_jalleLiaSeleccionado.SetRemoteCalibrationMode(false, Program.ConfiguracionJalleLia.RfMaxRetries+10);
								_jalleLiaSeleccionado.SaveRemoteConfiguration(_configuracionVisual, false, Program.ConfiguracionJalleLia.RfMaxSaveConfigurationRetries);
							}
							else
							{
								_jalleLiaSeleccionado.SaveConfiguration(_configuracionVisual, false);
							}
							
							// The runtime configuration is written as a copy, so
							// _runtimeConfigurationOriginal stays unchanged for the undo path.
							// Each axis gets a range of rest - 1 to rest + 1.
							if(_runtimeConfigurationOriginal!=null)
							{
								JalleLia.RuntimeConfiguration runtimeConfiguration = _runtimeConfigurationOriginal.GetCopy();
								runtimeConfiguration.AxisXMax = (ushort)(_valorReposoX + 1);
								runtimeConfiguration.AxisXMin = (ushort)(_valorReposoX - 1);
								runtimeConfiguration.AxisYMax = (ushort)(_valorReposoY + 1);
								runtimeConfiguration.AxisYMin = (ushort)(_valorReposoY - 1);
								runtimeConfiguration.AxisZMax = (ushort)(_valorReposoZ + 1);
								runtimeConfiguration.AxisZMin = (ushort)(_valorReposoZ - 1);
								
								if(_jalleLiaSeleccionado.IsRfReceiver)
									_jalleLiaSeleccionado.WriteRemoteRuntimeConfiguration(runtimeConfiguration, Program.ConfiguracionJalleLia.RfMaxSaveConfigurationRetries);
								else
									_jalleLiaSeleccionado.WriteLocalRuntimeConfiguration(runtimeConfiguration);
							}
							
							// A wired device leaves calibration mode only after the configuration
							// and runtime values are written.
							if(!_jalleLiaSeleccionado.IsRfReceiver)
								_jalleLiaSeleccionado.SetCalibrationMode(false);
							
							Program.Log.WriteTextLine(MessageLogLevel.DEBUG, "Showing confirmation dialog to user");
							
							FormConfirmSettings form = new FormConfirmSettings();
							
							// Yes repeats the writes with true, then makes the visual
							// configuration the new original so Apply sees no pending change.
							if(form.ShowDialog(this) == DialogResult.Yes)
							{
								Program.Log.WriteTextLine(MessageLogLevel.DEBUG, "Save configuration to flash");
								
								if(_jalleLiaSeleccionado.VersionFirmware.Version.Major < 5)
									_jalleLiaSeleccionado.GuardarTabla(_configuracionVisual.TablaAnalogicaX, _configuracionVisual.TablaAnalogicaY, true);
								
								if(_jalleLiaSeleccionado.IsRfReceiver)
									_jalleLiaSeleccionado.SaveRemoteConfiguration(_configuracionVisual, true, Program.ConfiguracionJalleLia.RfMaxSaveConfigurationRetries);
								else
									_jalleLiaSeleccionado.SaveConfiguration(_configuracionVisual, true);
								
								_configuracionOriginal = _configuracionVisual.GetCopy();
								// Without a remote original, the local original is the same object
								// as the new original.
								if(_configuracionRemotaOriginal == null)
									_configuracionLocalOriginal = _configuracionOriginal;
								
								FormSaving formSaving = new FormSaving();
								formSaving.ShowModal(this, 2000);
							}
							else
							{
								// On any answer other than Yes, the original tables, configuration
								// and runtime configuration are written back, the original that
								// Apply keeps up to date for both an RF and a wired device.
								Program.Log.WriteTextLine(MessageLogLevel.DEBUG, "Undo coniguration changes");
								
								if(_jalleLiaSeleccionado.VersionFirmware.Version.Major < 5)
									_jalleLiaSeleccionado.GuardarTabla(_configuracionOriginal.TablaAnalogicaX, _configuracionOriginal.TablaAnalogicaY, false);
								
								if(_jalleLiaSeleccionado.IsRfReceiver)
									_jalleLiaSeleccionado.SaveRemoteConfiguration(_configuracionOriginal, false, Program.ConfiguracionJalleLia.RfMaxSaveConfigurationRetries);
								else
									_jalleLiaSeleccionado.SaveConfiguration(_configuracionOriginal, false);
								
								if(_runtimeConfigurationOriginal!=null)
								{
									if(_jalleLiaSeleccionado.IsRfReceiver)
										_jalleLiaSeleccionado.WriteRemoteRuntimeConfiguration(_runtimeConfigurationOriginal, Program.ConfiguracionJalleLia.RfMaxRetries);
									else
										_jalleLiaSeleccionado.WriteLocalRuntimeConfiguration(_runtimeConfigurationOriginal);
								}
								
								_configuracionVisual = _configuracionOriginal.GetCopy();
								if(_configuracionRemotaOriginal == null)
									_configuracionLocalVisual = _configuracionVisual;
							}
						}
						catch(JalleLiaRemoteTimeoutException e)
						{
							// Only a remote timeout is handled here. It is logged and shown as a
							// warning, and the rest of the try block is skipped.
							Program.Log.WriteEvent(EventLevel.Error, "Problem saving remote configuration", e.ToString());
							MessageBox.Show(this, TranslationManager.T("Problem saving remote configuration, please retry"), TranslationManager.T("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						finally
						{
							// The Status flag is set again on every exit from the try block,
							// including exceptions that are not caught here.
							_timerState |= TimerState.Status;
						}
						
						// Runs only when the try block finished or the timeout was caught,
						// refreshing the device data and the Apply button.
						ActualizarDatosDispositivoSeleccionado();
						VerificarCambios();
					}
					else
					{
						bool minimo_superado = false;
						bool dispersion_ok = true;
						
						// On X the recent spread is always judged; on Y and Z it is judged only
						// once the minimum is passed.
						if(EjeArribaAbajo == Axis.X)
						{
							minimo_superado = ((Math.Abs(centerValueX - _valorReposoX) >= Program.ConfiguracionJalleLia.MinDistanceCenterVertical) && 
							                   (!(Math.Abs(centerValueX - valorArriba) < 2*Program.ConfiguracionJalleLia.MinDistanceCenterVertical)));
							dispersion_ok = ((maxXF - minXF) <= Program.ConfiguracionJalleLia.CalibrationMaxDispersionVertical);
						}
						else if(EjeArribaAbajo == Axis.Y)
						{
							minimo_superado = ((Math.Abs(((minYF + maxYF) / 2) - _valorReposoY) >= Program.ConfiguracionJalleLia.MinDistanceCenterVertical) && 
							                   (!(Math.Abs(((minYF + maxYF) / 2) - valorArriba) < 2*Program.ConfiguracionJalleLia.MinDistanceCenterVertical)));
							if(minimo_superado)
								dispersion_ok = ((maxYF - minYF) <= Program.ConfiguracionJalleLia.CalibrationMaxDispersionVertical);
						}
						else if(EjeArribaAbajo == Axis.Z)
						{
							minimo_superado = ((Math.Abs(centerValueZ - _valorReposoZ) >= Program.ConfiguracionJalleLia.MinDistanceCenterVertical) && 
							                   (!(Math.Abs(centerValueZ - valorArriba) < 2*Program.ConfiguracionJalleLia.MinDistanceCenterVertical)));
							if(minimo_superado)
								dispersion_ok = ((maxZF - minZF) <= Program.ConfiguracionJalleLia.CalibrationMaxDispersionVertical);
						}
						
						UpdateCalibrationStatus(CalibrationStatus.Down, !minimo_superado, !dispersion_ok);
					}
					break;
				case CalibrationStatus.None:
					break;
			}
			
			// Runs after every accepted step except the last, which leaves resetCalibration false.
			if(resetCalibration)
			{
				_calibrationValuesX.Clear();
				_calibrationValuesY.Clear();
				_calibrationValuesZ.Clear();
			}
		}
		
		/// <summary>
		/// Fills each table with nine rows. Column 0 holds ascending breakpoints ending with 1024,
		/// and column 1 holds the output steps -4..4, or 4..-4 when the extremes arrive reversed.
		/// The rows go from one extreme, through the dead zone at rest, to the other extreme. For
		/// example, rest 512, left 112, right 912 and a dead zone of 10 give side distances of 400,
		/// cut to 360 and split into steps of 90. That yields 202, 292, 382, 472, 552, 642, 732,
		/// 822, 1024, with 472..552 around rest as the dead zone.
		/// </summary>
		private void CalcularTabla(int reposoX, int reposoY, int reposoZ, Axis ejeHorizontal, int extremeRight, int extremeLeft, Axis ejeVertical, int extremeBottom, int extremeTop, 
		                           int anchoZonaMuerta, JalleLia.Configuracion.AnalogCalibrationTable nuevaTablaX, JalleLia.Configuracion.AnalogCalibrationTable nuevaTablaY)
		{
			// Cálculo de la tabla para el eje X
			int right;
			int left;
			int bottom;
			int top;
			int centerY;
			
			// With Y or Z as the vertical axis, the extremes are used as given and the vertical
			// centre is the rest value of that axis.
			if((ejeVertical==Axis.Y) || (ejeVertical==Axis.Z))
			{
				right = extremeRight;
				left = extremeLeft;
				bottom = extremeBottom;
				top = extremeTop;
				
				if(ejeVertical==Axis.Y)
					centerY = reposoY;
				else
					centerY = reposoZ;
			}
			else
			{
				// With X as vertical, the vertical extremes feed the horizontal table and the
				// horizontal extremes feed the vertical table. The vertical centre is then rest Y.
				right = extremeBottom;
				left = extremeTop;
				bottom = extremeRight;
				top = extremeLeft;
				// En este caso no poder saber los ejes van invertidos, la calibración se ha hecho girando el stick 90º hacia la derecha, por ejemplo.
				centerY = reposoY;
			}
			
			int countX;
			int stepX;
			
			// A left extreme above the right one is swapped so breakpoints ascend, and the step
			// labels run from 4 down to -4 instead.
			if(left >= right)
			{
				int temp = right;
				right = left;
				left = temp;
				
				countX = 4;
				stepX = -1;
			}
			else
			{
				countX = -4;
				stepX = 1;
			}
			
			int diferenciaIzquierda = reposoX - left;
			int diferenciaDerecha = right - reposoX;
			
			// The dead-zone percentage is taken off each side separately with integer division.
			// Then the remainder is split into four equal steps, and any remainder from dividing
			// by 4 is dropped.
			int diferenciaIzquierdaReal = diferenciaIzquierda - (diferenciaIzquierda * anchoZonaMuerta) / 100;
			int diferenciaDerechaReal = diferenciaDerecha - (diferenciaDerecha * anchoZonaMuerta) / 100;
			
			int diferenciaIzquierdaTabla = diferenciaIzquierdaReal / 4;
			int diferenciaDerechaTabla = diferenciaDerechaReal / 4;
			
			// Breakpoints go out from each extreme in quarter steps, so rows 3 and 4 lie nearest
			// rest and the gap between them is the dead zone.
			nuevaTablaX[0,0] = left + diferenciaIzquierdaTabla;
			nuevaTablaX[1,0] = left + 2 * diferenciaIzquierdaTabla;
			nuevaTablaX[2,0] = left + 3 * diferenciaIzquierdaTabla;
			nuevaTablaX[3,0] = left + 4 * diferenciaIzquierdaTabla;
			nuevaTablaX[4,0] = right - 4 * diferenciaDerechaTabla;
			nuevaTablaX[5,0] = right - 3 * diferenciaDerechaTabla;
			nuevaTablaX[6,0] = right - 2 * diferenciaDerechaTabla;
			nuevaTablaX[7,0] = right - diferenciaDerechaTabla;
			// The last breakpoint is always 1024, whatever the measured extreme.
			nuevaTablaX[8,0] = 1024;
			
			// Column 1 gets nine consecutive labels, for example -4, -3, ..., 4 when stepX is 1.
			for(int i = 0; i < 9; i++)
			{
				nuevaTablaX[i,1] = countX;
				countX += stepX;
			}
			
			// Cálculo de la tabla para el eje Y
			int countY;
			int stepY;
			int temporal;
			
			// The vertical table uses the same rules: it swaps a top above the bottom and flips
			// the labels, and takes its distances from centerY instead of rest X.
			if(top >= bottom)
			{
				temporal = bottom;
				bottom = top;
				top = temporal;
				
				countY = 4;
				stepY = -1;
			}
			else
			{
				countY = -4;
				stepY = 1;
			}
			
			int diferenciaTopSuperior = centerY - top;
			int diferenciaInferiorCero = bottom - centerY;
			
			int diferenciaTopSuperiorReal = diferenciaTopSuperior - (diferenciaTopSuperior * anchoZonaMuerta) / 100;
			int diferenciaCeroInferiorReal = diferenciaInferiorCero - (diferenciaInferiorCero * anchoZonaMuerta) / 100;
			
			int diferenciaTopSuperiorTabla = diferenciaTopSuperiorReal / 4;
			int diferenciaCeroInferiorTabla = diferenciaCeroInferiorReal / 4;
			
			nuevaTablaY[0,0] = top + diferenciaTopSuperiorTabla;
			nuevaTablaY[1,0] = top + 2 * diferenciaTopSuperiorTabla;
			nuevaTablaY[2,0] = top + 3 * diferenciaTopSuperiorTabla;
			nuevaTablaY[3,0] = top + 4 * diferenciaTopSuperiorTabla;
			nuevaTablaY[4,0] = bottom - 4 * diferenciaCeroInferiorTabla;
			nuevaTablaY[5,0] = bottom - 3 * diferenciaCeroInferiorTabla;
			nuevaTablaY[6,0] = bottom - 2 * diferenciaCeroInferiorTabla;
			nuevaTablaY[7,0] = bottom - diferenciaCeroInferiorTabla;
			nuevaTablaY[8,0] = 1024;
			
			for(int i = 0; i < 9; i++)
			{
				nuevaTablaY[i,1] = countY;
				countY += stepY;
			}
		}

		private void VerificarCambios()
		{
			// With no device selected, the Apply button is left as it is.
			if(_jalleLiaSeleccionado == null)
				return;
			
			// The cast selects the Equals(object) overload. Apply is enabled only while the visual
			// settings differ from the saved original; on a receiver whose pages show the remote
			// settings, the local ones of the Initialize tab count too.
			bApply.Enabled = !((object)_configuracionOriginal).Equals(_configuracionVisual)
				|| (_configuracionRemotaOriginal != null && !((object)_configuracionLocalOriginal).Equals(_configuracionLocalVisual));
		}
	}
}
