/*
 * Builds the main form's localized texts and keeps the labels that depend on the device in step
 * with it. It finds a help file for the current language and checks a web service for a newer
 * version, which it can download and start. It also runs one self-rescheduling timer that polls
 * the selected device for calibration values or for link status. TranslateForm reruns on the UI
 * thread when called from elsewhere, and through AddToComboBox it can be repeated on a language
 * change without duplicating list items. The timer's work is chosen by the _timerState flags,
 * which the start and stop methods set and clear.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Utiles;
using JalleLia = Utiles.JalleLia;

namespace JalleLiaConfig
{
	public partial class FormMain : Form
	{
		/// <summary>
		/// Every visible caption goes through TranslationManager, so calling this again after the
		/// language changes relabels the whole form in place. Combo box entries are replaced at
		/// their index rather than appended, so the user's current selections survive the refresh.
		/// </summary>
		private void TranslateForm()
		{
			// A call posted from another thread can arrive after the form has closed, so a
			// disposed form is left untouched.
			if (IsDisposed || Disposing) return;

			// When called off the UI thread, the method re-posts itself to the captured UI context
			// and returns at once, so the texts change a little later and asynchronously.
			if (_uicontext != SynchronizationContext.Current)
			{
				_uicontext.Post(delegate { TranslateForm();}, null);
				return;
			}

			UpdateTitle();

			miFile.Text = TranslationManager.T("&File");
			miMainFileLoadSettings.Text = TranslationManager.T("&Load settings");
			miMainFileSaveSettings.Text = TranslationManager.T("&Save settings");
			miFileExit.Text = TranslationManager.T("&Exit");
			miTools.Text = TranslationManager.T("&Tools");
			miToolsOptions.Text = TranslationManager.T("&Options");
			miMainToolsSelectJalleLia.Text = TranslationManager.T("&Select JalleLia");
			miMainToolsShowLogWindow.Text = TranslationManager.T("Show log window");
			miMainHelp.Text = TranslationManager.T("&Help");
			miMainHelpJalleLiaConfigHelp.Text = TranslationManager.T("&JalleLia configurator help");
			miMainHelpCheckForUpdates.Text = TranslationManager.T("&Check for updates");
			miMainHelpAbout.Text = TranslationManager.T("&About");


			tabpInitializeDevice.Text = TranslationManager.T("Initialize");


			tabpSpeed.Text = TranslationManager.T("Motion");
			gbPointerSpeed.Text = TranslationManager.T("Pointer speed");
			// TC passes a context string, so the same English word used in different places can be
			// translated differently.
			lPointerSpeedSlow.Text = TranslationManager.TC("Slow", "Pointer speed");
			lPointerSpeedFast.Text = TranslationManager.TC("Fast", "Pointer speed");

			gbDirectionControlsLatch.Text = TranslationManager.TC("Direction switches latch", "Direction latch");
			lMovementInputLatchTime.Text = TranslationManager.TC("Latch time", "Direction latch");
			lMovementInputLatchTimeMin.Text = TranslationManager.TC("0", "Direction latch");
			lMovementInputLatchTimeMax.Text = TranslationManager.TC("2.5s", "Direction latch");

			tabpClick.Text = TranslationManager.T("Click");
			// The same "Nothing" pair object is placed in all four switch combos.
			MyKeyValuePair<int> mKvi = new MyKeyValuePair<int>(TranslationManager.T("Nothing"), (int)JalleLia.JalleLia.InputAction.None);
			AddToComboBox(cbSwitchA, mKvi, (int)JalleLia.JalleLia.InputAction.None);
			AddToComboBox(cbSwitchB, mKvi, (int)JalleLia.JalleLia.InputAction.None);
			AddToComboBox(cbSwitchC, mKvi, (int)JalleLia.JalleLia.InputAction.None);
			AddToComboBox(cbSwitchD, mKvi, (int)JalleLia.JalleLia.InputAction.None);

			// The position argument is the combo index to replace. On the first fill, while each
			// combo is still empty, entries are simply appended in call order.
			AddToComboBox(cbSwitchA, new MyKeyValuePair<int>(TranslationManager.T("Left click"), 16), (int)JalleLia.JalleLia.InputAction.LeftClick);
			AddToComboBox(cbSwitchB, new MyKeyValuePair<int>(TranslationManager.T("Left click"), (int)JalleLia.JalleLia.InputAction.LeftClick), (int)JalleLia.JalleLia.InputAction.LeftClick);
			AddToComboBox(cbSwitchC, new MyKeyValuePair<int>(TranslationManager.T("Left click"), 16), (int)JalleLia.JalleLia.InputAction.LeftClick);
			AddToComboBox(cbSwitchD, new MyKeyValuePair<int>(TranslationManager.T("Left click"), (int)JalleLia.JalleLia.InputAction.LeftClick), (int)JalleLia.JalleLia.InputAction.LeftClick);
			AddToComboBox(cbSwitchA, new MyKeyValuePair<int>(TranslationManager.T("Right click"), 32), (int)JalleLia.JalleLia.InputAction.RightClick);
			AddToComboBox(cbSwitchB, new MyKeyValuePair<int>(TranslationManager.T("Right click"), (int)JalleLia.JalleLia.InputAction.RightClick), (int)JalleLia.JalleLia.InputAction.RightClick);
			AddToComboBox(cbSwitchC, new MyKeyValuePair<int>(TranslationManager.T("Right click"), 32), (int)JalleLia.JalleLia.InputAction.RightClick);
			AddToComboBox(cbSwitchD, new MyKeyValuePair<int>(TranslationManager.T("Right click"), (int)JalleLia.JalleLia.InputAction.RightClick), (int)JalleLia.JalleLia.InputAction.RightClick);
			AddToComboBox(cbSwitchA, new MyKeyValuePair<int>(TranslationManager.T("Double click"), 48), (int)JalleLia.JalleLia.InputAction.DoubleLeftClick);
			AddToComboBox(cbSwitchB, new MyKeyValuePair<int>(TranslationManager.T("Double click"), (int)JalleLia.JalleLia.InputAction.DoubleLeftClick), (int)JalleLia.JalleLia.InputAction.DoubleLeftClick);
			AddToComboBox(cbSwitchC, new MyKeyValuePair<int>(TranslationManager.T("Double click"), 48), (int)JalleLia.JalleLia.InputAction.DoubleLeftClick);
			AddToComboBox(cbSwitchD, new MyKeyValuePair<int>(TranslationManager.T("Double click"), (int)JalleLia.JalleLia.InputAction.DoubleLeftClick), (int)JalleLia.JalleLia.InputAction.DoubleLeftClick);
			AddToComboBox(cbSwitchA, new MyKeyValuePair<int>(TranslationManager.T("Drag & drop"), 64), (int)JalleLia.JalleLia.InputAction.DragDrop);
			AddToComboBox(cbSwitchB, new MyKeyValuePair<int>(TranslationManager.T("Drag & drop"), (int)JalleLia.JalleLia.InputAction.DragDrop), (int)JalleLia.JalleLia.InputAction.DragDrop);
			AddToComboBox(cbSwitchC, new MyKeyValuePair<int>(TranslationManager.T("Drag & drop"), 64), (int)JalleLia.JalleLia.InputAction.DragDrop);
			AddToComboBox(cbSwitchD, new MyKeyValuePair<int>(TranslationManager.T("Drag & drop"), (int)JalleLia.JalleLia.InputAction.DragDrop), (int)JalleLia.JalleLia.InputAction.DragDrop);

			lAcceptTime.Text = TranslationManager.T("Accept time");
			lAcceptTimeMin.Text = TranslationManager.T("0");
			lAcceptTimeMax.Text = TranslationManager.T("2.5s");

			gbFilterRepeatClick.Text = TranslationManager.T("Filter repeat");
			lAntiRepeatClickTime.Text = TranslationManager.T("Minimum time between same click");
			lAntiRepeatClickTimeMin.Text = TranslationManager.T("0.1s");
			lAntiRepeatClickTimeMax.Text = TranslationManager.T("5s");

			gbClickControlsLatch.Text = TranslationManager.T("Latch time");
			lLatchTime.Text = TranslationManager.T("Time for a click to be latched");
			lLatchTimeMin.Text = TranslationManager.T("0.5s");
			lLatchTimeMax.Text = TranslationManager.T("2.5s");


			tabpRotate.Text = TranslationManager.T("Rotate");
			gbRotation.Text = TranslationManager.T("Rotation");
			rbRotate0.Text = TranslationManager.T("0°");
			rbRotate90.Text = TranslationManager.T("90°");
			rbRotate180.Text = TranslationManager.T("180°");
			rbRotate270.Text = TranslationManager.T("270°");
			gbInvert.Text = TranslationManager.T("Invert");
			chInvertHorizontal.Text = TranslationManager.T("Horizontal");
			chInvertVertical.Text = TranslationManager.T("Vertical");


			tabpLimit.Text = TranslationManager.T("Limit");
			rbDiscretizeLimitedTo8.Text = TranslationManager.T("Limited to 8");
			rbDiscretizeLimitedToHorizontal.Text = TranslationManager.T("Limited to horizontal");
			rbDiscretizeLimitedToVertical.Text = TranslationManager.T("Limited to vertical");


			tabpAcceleration.Text = TranslationManager.T("Acceleration");
			// For the acceleration mode, each entry's value equals its index: 0 to 3.
			AddToComboBox(cbAccelerationMode, new MyKeyValuePair<int>(TranslationManager.T("Disabled"), 0), 0);
			AddToComboBox(cbAccelerationMode, new MyKeyValuePair<int>(TranslationManager.T("Fast linear"), 1), 1);
			AddToComboBox(cbAccelerationMode, new MyKeyValuePair<int>(TranslationManager.T("Exponential"), 2), 2);
			AddToComboBox(cbAccelerationMode, new MyKeyValuePair<int>(TranslationManager.T("Slow linear"), 3), 3);


			lConnectCompatibleEmulator.Text = TranslationManager.T("Please connect any compatible mouse emulator");


			tabpSounds.Text = TranslationManager.T("Sounds");
			chValidClickBeep.Text = TranslationManager.T("Valid click beep");
			chDragBeep.Text = TranslationManager.T("Dragging beep");
			chLowBatterySound.Text = TranslationManager.T("Low battery sound");
			lValidClickBeepDuration.Text = TranslationManager.T("Valid click beep duration");
			lValidClickBeepDurationMin.Text = TranslationManager.TC("Short", "Beep duration");
			lValidClickBeepDurationMax.Text = TranslationManager.TC("Long", "Beep duration");


			tabpShutdown.Text = TranslationManager.T("Shutdown");
			lIdleMinutesToDisableRadio.Text = TranslationManager.T("Inactivity time to enter sleep mode");

			AddToComboBox(cbShutdownSwitch, new MyKeyValuePair<int>(TranslationManager.TC("None", "Shutdown input"), (int)ConfiguracionJalleLiaTipos.ShutdownSwitchConfig.None), 0);
			AddToComboBox(cbShutdownSwitch, new MyKeyValuePair<int>(TranslationManager.T("Switch A"), (int)ConfiguracionJalleLiaTipos.ShutdownSwitchConfig.SwitchA), 1);
			AddToComboBox(cbShutdownSwitch, new MyKeyValuePair<int>(TranslationManager.T("Switch B"), (int)ConfiguracionJalleLiaTipos.ShutdownSwitchConfig.SwitchB), 2);
			chUseBDoubleClickForPattern.Text = TranslationManager.T("Alternate receivers making double-click in switch B");

			lShutdownAcceptTime.Text = TranslationManager.T("Shutdown accept time");
			lShutdownAcceptTimeMin.Text = TranslationManager.T("2.5s");
			lShutdownAcceptTimeMax.Text = TranslationManager.T("10s");

			bShutdownNow.Text = TranslationManager.T("&Shutdown now");


			tabpCalibration.Text = TranslationManager.T("Calibration");

			lDeadZoneWidth.Text = TranslationManager.TC("Dead zone width", "Calibration");
			bStartCalibration.Text = TranslationManager.TC("&Start", "Calibration");
			bAdvancedCalibrationParameters.Text = TranslationManager.TC("A&dvanced", "Calibration");

			// The calibration status text depends on the calibration state, so a separate method
			// builds it.
			UpdateCalibrationStatusTranslation();


			lCurrentSerialNumber.Text = TranslationManager.T("Current serial number:");
			lFirmwareVersion.Text = TranslationManager.T("Current firmware version:");
			lNewFirmwareVersion.Text = TranslationManager.T("Loaded firmware version:");
			chOverwriteConfiguration.Text = TranslationManager.T("Overwrite configuration");


			tabpAutoClick.Text = TranslationManager.T("AutoClick");
			chEnableAutoClick.Text = TranslationManager.TC("Enabled", "AutoClick");
			lAutoClickDelayTimeHeader.Text = TranslationManager.TC("Delay", "AutoClick time");
			// The limits are formatted with the translation culture, so the decimal separator
			// matches the chosen language.
			lMinAutoClickTime.Text = TranslationManager.T("{0}s", MinTextAutoClickTime.ToString(TranslationManager.CurrentCultureInfo));
			lMaxAutoClickTime.Text = TranslationManager.T("{0}s", MaxTextAutoClickTime.ToString(TranslationManager.CurrentCultureInfo));


			tabpStatus.Text = TranslationManager.T("Status");
			gbTransmitterStatus.Text = TranslationManager.T("Transmitter");
			lTransmitterConnectionStatus.Text = TranslationManager.T("Status");
			lTransmitterBatteryStatus.Text = TranslationManager.T("Battery");
			gbReceiverStatus.Text = TranslationManager.T("Receiver");
			lReceiverConnectionStatus.Text = TranslationManager.T("Status");
			lReceiverChannel.Text = TranslationManager.T("Current channel");

			bApply.Text = TranslationManager.T("&Apply");

			// The labels whose wording depends on the connected device are handled separately, and
			// the help file is resolved again because the language code may have changed.
			UpdateTranslation();

			UpdateHelpFile();
		}

		/// <summary>
		/// Full path of the .chm for the current language, or null when none was found or the
		/// lookup failed.
		/// </summary>
		private string _helpFilename;

		/// <summary>
		/// The help file is looked up next to the program's assembly as &lt;assembly
		/// name&gt;_&lt;language&gt;.chm. For LanguageCode "es-ES" it tries
		/// JalleLiaConfig_es-ES.chm, then JalleLiaConfig_es.chm, and otherwise gives null.
		/// </summary>
		private void UpdateHelpFile()
		{
			try
			{
				// Beside the program's own assembly and under its name, also when another exe started it.
				string programPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
				string filename = string.Format(
					"{0}{1}_{2}.chm",
					System.IO.Path.GetDirectoryName(programPath) + System.IO.Path.DirectorySeparatorChar,
					System.IO.Path.GetFileNameWithoutExtension(programPath),
					Program.ConfiguracionJalleLia.LanguageCode);

				if (!System.IO.File.Exists(filename))
				{
					// If the language code has a region part, the fallback is the neutral language
					// before the dash.
					int index = Program.ConfiguracionJalleLia.LanguageCode.IndexOf('-');
					if (index >= 0)
					{
						filename = string.Format(
							"{0}{1}_{2}.chm",
							System.IO.Path.GetDirectoryName(programPath) + System.IO.Path.DirectorySeparatorChar,
							System.IO.Path.GetFileNameWithoutExtension(programPath),
							Program.ConfiguracionJalleLia.LanguageCode.Substring(0,index));
						if (!System.IO.File.Exists(filename))
						{
							filename = null;
						}
					}
					else
					{
						// A code without a dash has no neutral fallback, so no help file is used.
						filename = null;
					}
				}

				_helpFilename = filename;

				if (_helpFilename != null)
				{
					Program.Log.WriteTextLine(Utiles.Log.MessageLogLevel.Information, "Help file for LanguageCode " + Program.ConfiguracionJalleLia.LanguageCode + " is " + _helpFilename);
				}
				else
				{
					Program.Log.WriteTextLine(Utiles.Log.MessageLogLevel.Information, "Can't find help file for LanguageCode " + Program.ConfiguracionJalleLia.LanguageCode);
				}
			}
			catch (Exception ex)
			{
				// Any failure, for example a null LanguageCode reaching IndexOf, leaves the form
				// with no help file.
				_helpFilename = null;

				Program.Log.WriteEvent(Utiles.Log.EventLevel.Error, "Problem processing help file", "Exception: " + ex);
			}
		}


		/// <summary>
		/// Unless force is set, CheckForUpdatesIntervalDays controls the check. A negative value
		/// disables it, 0 checks on every call, and N waits N days after the last successful check.
		/// For example, with N = 7 and a last check 3 days ago, the method returns at once.
		/// </summary>
		private void CheckForUpdates(bool force, bool showNonMandatoryDialogs)
		{
			if (!force)
			{
				if (Program.ConfiguracionJalleLia.CheckForUpdatesIntervalDays < 0)
				{
					return;
				}

				if (Program.ConfiguracionJalleLia.CheckForUpdatesIntervalDays > 0)
				{
					if (Program.ConfiguracionJalleLia.CheckForUpdatesLastUtc.AddDays(Program.ConfiguracionJalleLia.CheckForUpdatesIntervalDays) > DateTime.UtcNow)
					{
						return;
					}
				}
			}

			CheckForUpdatesResult checkForUpdatesResult = null;
			try
			{
				// When dialogs are wanted, the request runs inside the wait dialog. The silent
				// variant calls it directly.
				if (showNonMandatoryDialogs)
				{
					Utiles.GUI.FormEsperar mSplash = new Utiles.GUI.FormEsperar();
					mSplash.MostrarMensajeError = false;
					mSplash.MostrarDialogo(this, delegate(object sender, EventArgs e)
					{
						checkForUpdatesResult = CheckForUpdatesInternal();
					}, null, TranslationManager.T("Checking for updates..."), false);
				}
				else
				{
					checkForUpdatesResult = CheckForUpdatesInternal();
				}
			}
			catch (Exception ex)
			{
				// If an exception escapes here, checkForUpdatesResult stays null, which leads to
				// the error branch below.
				Program.Log.WriteTextLine(Utiles.Log.MessageLogLevel.Information, "Problem checking for updates: " + ex);
			}

			// The last-check time is saved only after a successful answer, so a failed check is
			// tried again on the next call instead of waiting for the interval.
			if (checkForUpdatesResult != null && checkForUpdatesResult.Error == null)
			{
				ConfiguracionJalleLiaConfig.InternalData newData = Program.ConfiguracionJalleLia.ActualData;
				newData.CheckForUpdatesLastUtc = DateTime.UtcNow;
				Program.ConfiguracionJalleLia.SaveData(newData);

				if (checkForUpdatesResult.FoundUpdate)
				{
					// The default button is No, so pressing Enter does not start a download.
					if (MessageBox.Show(this, TranslationManager.T("A new version available ({0}) Do you want to download and install it now?", checkForUpdatesResult.VersionNumber), TranslationManager.T("New version found"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
					{
						return;
					}

					DownloadUpdatedInstallerAndRun(checkForUpdatesResult.DownloadLink);
				}
				else if (showNonMandatoryDialogs)
				{
					MessageBox.Show(this, TranslationManager.T("Your version is up to date"), TranslationManager.T("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else if (showNonMandatoryDialogs)
			{
				// A failed check is reported only when dialogs are enabled. The silent check only
				// logs it.
				MessageBox.Show(this, TranslationManager.T("Unable to ckeck for updates. Try again later"), TranslationManager.T("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Sends a GET with the app name, version, language and installer version as the query, and
		/// blocks until the callback signals the result or the request timeout passes. Because the
		/// relative part is only a query, the Uri constructor keeps the configured path and
		/// replaces its query.
		/// </summary>
		private CheckForUpdatesResult CheckForUpdatesInternal()
		{
			Uri checkForUpdatesURI = new Uri(Program.ConfiguracionJalleLia.CheckForUpdatesUrl);
			Uri checkPageUri = new Uri(checkForUpdatesURI, "?appName=JalleLiaConfig&appVersion=" + Application.ProductVersion + "&appLanguage=" + Program.ConfiguracionJalleLia.LanguageCode + "&installerVersion=" + Program.ConfiguracionJalleLia.InstallerVersion);
			System.Net.HttpWebRequest webRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(checkPageUri);
			// A null Proxy makes the request connect directly, without any proxy settings.
			webRequest.Proxy = null;
			webRequest.ServicePoint.Expect100Continue = false;
			CheckForUpdatesResult result = new CheckForUpdatesResult(webRequest);
			// The automatic check runs on the UI thread, which waits below: the request must not post
			// its completion to that thread's context (Mono does so), or both wait until the timeout.
			SynchronizationContext uiContext = SynchronizationContext.Current;
			SynchronizationContext.SetSynchronizationContext(null);
			webRequest.BeginGetResponse(CheckForUpdatesGetResponse, result);
			SynchronizationContext.SetSynchronizationContext(uiContext);
			// A server that never answers is given up after the request's own timeout.
			if (System.Threading.WaitHandle.WaitAny(new System.Threading.WaitHandle[] { result.ResultWaitHandle }, webRequest.Timeout) == System.Threading.WaitHandle.WaitTimeout)
			{
				// Aborting makes the pending callback end with a WebException. The caller gets the
				// timeout error either way.
				webRequest.Abort();
				result.Error = new TimeoutException("No answer from " + checkPageUri);
			}

			return result;
		}

		/// <summary>
		/// Completion callback of BeginGetResponse. Its try block catches every exception into
		/// result.Error, so ResultWaitHandle is set after both success and failure and the waiting
		/// thread is released.
		/// </summary>
		private void CheckForUpdatesGetResponse(IAsyncResult asyncResult)
		{
			CheckForUpdatesResult result = (CheckForUpdatesResult)asyncResult.AsyncState;

			try
			{
				System.Net.HttpWebResponse webResponse = (System.Net.HttpWebResponse)result.Request.EndGetResponse(asyncResult);
				try
				{
					if (webResponse.StatusCode != System.Net.HttpStatusCode.OK)
					{
						throw new Exception("Invalid response status code, statusCode=" + webResponse.StatusCode + ", statusDescription=" + webResponse.StatusDescription);
					}

					var responseStream = webResponse.GetResponseStream();
					var xmlReader = new System.Xml.XmlTextReader(responseStream);
					// With no resolver, external DTDs or entities named in the response are not
					// fetched.
					xmlReader.XmlResolver = null;
					string updatedVersionNumber = null;
					string updatedVersionInstaller = null;
					bool bRootFound = false;

					// The inner loop ends when Read returns false at the end of the stream, and
					// EOF then ends this outer loop too.
					while (!xmlReader.EOF)
					{
						bool skipRead = false;

						// ReadElementContentAsString leaves the reader on the node after the
						// element. skipRead makes the next pass examine that node instead of
						// calling Read, which would otherwise skip a sibling. For example, in
						// <a>1</a><b>2</b>, after a the reader already sits on <b>.
						while (skipRead || xmlReader.Read())
						{
							skipRead = false;

							switch (xmlReader.NodeType)
							{
								case System.Xml.XmlNodeType.Element:
									string nodeName = xmlReader.LocalName;

									if (bRootFound)
									{
										if (string.Equals(nodeName, "updatedVersionNumber", StringComparison.OrdinalIgnoreCase))
										{
											updatedVersionNumber = xmlReader.ReadElementContentAsString();
											skipRead = true;
										}
										else if (string.Equals(nodeName, "updatedVersionInstaller", StringComparison.OrdinalIgnoreCase))
										{
											updatedVersionInstaller = xmlReader.ReadElementContentAsString();
											skipRead = true;
										}
										else if (string.Equals(nodeName, "updatedVersionChangelog", StringComparison.OrdinalIgnoreCase))
										{
											// Ignore content.
											xmlReader.ReadElementContentAsString();
											skipRead = true;
										}
									}
									else if (string.Equals(nodeName, "checkForUpdatesResponse", StringComparison.OrdinalIgnoreCase))
									{
										// With skipRead set, the root element is examined once
										// more with bRootFound true. It matches none of the child
										// names, and reading then resumes.
										bRootFound = true;
										skipRead = true;
									}
									break;
								case System.Xml.XmlNodeType.Whitespace:
								case System.Xml.XmlNodeType.EndElement:
								case System.Xml.XmlNodeType.XmlDeclaration:
									// The closing root tag clears bRootFound, so elements after
									// the root are ignored.
									if (string.Equals(xmlReader.LocalName, "checkForUpdatesResponse", StringComparison.OrdinalIgnoreCase))
									{
										bRootFound = false;
									}
									break;
							}
						}
					}

					// An update is reported only when both a version and an installer link were
					// read. If either is missing, the check counts as up to date.
					if (updatedVersionNumber != null && updatedVersionInstaller != null)
					{
						result.FoundUpdate = true;
						result.VersionNumber = updatedVersionNumber;
						result.DownloadLink = updatedVersionInstaller;
					}
				}
				finally
				{
					webResponse.Close();
				}
			}
			catch (System.Net.WebException webException)
			{
				// Setting Error makes the caller show the error dialog and leaves the last-check
				// time unchanged.
				result.Error = webException;

				Program.Log.WriteEvent(Utiles.Log.EventLevel.Error, "Problem checking updates", "WebException while checking for updates, status=" + webException.Status + ", message=" + webException.Message);
			}
			catch (Exception ex)
			{
				result.Error = ex;

				Program.Log.WriteEvent(Utiles.Log.EventLevel.Error, "Problem checking updates", "Exception while checking for updates: " + ex);
			}
			result.ResultWaitHandle.Set();
		}


		/// <summary>
		/// Saves the installer as setup.exe in the temp folder, replacing any earlier file there,
		/// while a cancellable wait dialog shows progress. On success it starts the installer and
		/// exits the application.
		/// </summary>
		private void DownloadUpdatedInstallerAndRun(string downloadUrl)
		{
			System.Net.HttpWebRequest webRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(downloadUrl);
			webRequest.Proxy = null;
			webRequest.ServicePoint.Expect100Continue = false;

			string downloadTarget = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "setup.exe");
			System.IO.FileStream newFile = System.IO.File.Create(downloadTarget);

			Utiles.GUI.FormEsperar mSplash = new Utiles.GUI.FormEsperar(TranslationManager.T("&Cancel"));
			mSplash.MostrarMensajeError = false;

			Utiles.GUI.ResultadoOperacionAsincrona result = mSplash.MostrarDialogo(this,
				delegate(object sender, EventArgs e)
				{
					System.Net.HttpWebResponse httpWebResponse = (System.Net.HttpWebResponse)webRequest.GetResponse();
					try
					{
						if (httpWebResponse.StatusCode != System.Net.HttpStatusCode.OK)
						{
							throw new Exception("Invalid status code, statusCode=" + httpWebResponse.StatusCode);
						}
						// -1 when the server sends no length: then the installer is whatever
						// arrives until the connection ends.
						long responseLength = httpWebResponse.ContentLength;
						System.IO.Stream responseStream = httpWebResponse.GetResponseStream();
						byte[] readBuffer = new byte[1024];
						// Example with a known length of 2048: reads continue until Position
						// reaches 2048. With an unknown length (-1), reads go on until Read
						// returns 0 after at least one byte. A zero read before that, or before
						// the known length is reached, throws.
						while (responseLength < 0 || newFile.Position < responseLength)
						{
							int readLength = responseStream.Read(readBuffer, 0, readBuffer.Length);
							if (readLength > 0)
							{
								newFile.Write(readBuffer, 0, readLength);
							}
							else if (responseLength < 0 && newFile.Position > 0)
							{
								break;
							}
							else
							{
								throw new Exception("Download ended early, received=" + newFile.Position + ", length=" + responseLength);
							}
							// Progress is shown only for a known length. For example, 512 of 2048
							// bytes displays "25".
							if (responseLength > 0)
							{
								mSplash.CambiarTexto(TranslationManager.T("Download progress: {0}%", (((double)newFile.Position / responseLength) * 100).ToString("F0")));
							}
						}
					}
					finally
					{
						httpWebResponse.Close();
					}
				},
				delegate (object sender, EventArgs e)
				{
					// The cancel handler aborts the request and closes the file, which makes the
					// running download fail and end. Errors during this are swallowed.
					try
					{
						webRequest.Abort();
						newFile.Close();
					}
					catch
					{
					}
				},
				TranslationManager.T("Starting download..."),
				true);

			// The file is closed again after the dialog, so the installer is no longer held open
			// when it is started. Closing an already closed FileStream does nothing.
			newFile.Close();


			if (result == Utiles.GUI.ResultadoOperacionAsincrona.Cancelado)
			{
				return;
			}
			if (result == Utiles.GUI.ResultadoOperacionAsincrona.Error)
			{
				// UltimoError holds the exception the download delegate threw.
				MessageBox.Show(this, TranslationManager.T("There was a problem downloading the installer: {0}", mSplash.UltimoError.Message), TranslationManager.T("Problem"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (result == Utiles.GUI.ResultadoOperacionAsincrona.Exito)
			{
				try
				{
					// The installer is started before the application exits.
					System.Diagnostics.Process.Start(downloadTarget);
					Application.Exit();
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, TranslationManager.T("There was a problem starting the installer: {0}", ex.Message), TranslationManager.T("Problem"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}


		/// <summary>
		/// One System.Threading.Timer serves both status and calibration polling. Each tick is
		/// one-shot and schedules the next, so ticks never overlap. The first tick comes 1 s after
		/// this call.
		/// </summary>
		private void StartStatusTimer(bool resetFailCount)
		{
			_timerState |= TimerState.Status;
			if (_timerStatusAndCalibration == null)
			{
				_timerStatusAndCalibration = new System.Threading.Timer(_timerStatusAndCalibration_Tick);
			}
			if (resetFailCount)
			{
				_remoteStatusFailCount = 0;
			}
			_timerStatusAndCalibration.Change(1000, System.Threading.Timeout.Infinite);
		}

		private void StopStatusTimer()
		{
			// Clearing the Status flag and stopping the shared timer also halts calibration
			// polling until it is started again.
			_timerState &= ~TimerState.Status;
			if (_timerStatusAndCalibration == null)
			{
				return;
			}
			_timerStatusAndCalibration.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
		}

		/// <summary>
		/// The tick reads calibration only when the Calibration flag is set, and this method does
		/// not set it.
		/// </summary>
		private void StartCalibrationTimer()
		{
			if (_timerStatusAndCalibration == null)
			{
				_timerStatusAndCalibration = new System.Threading.Timer(_timerStatusAndCalibration_Tick);
			}
			_timerStatusAndCalibration.Change(1000, System.Threading.Timeout.Infinite);
		}

		private void StopCalibrationTimer()
		{
			if (_timerStatusAndCalibration == null)
			{
				return;
			}
			_timerStatusAndCalibration.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
		}

		/// <summary>
		/// Runs on a thread-pool thread. The selected device is read once, so a change of selection
		/// during the tick does not switch devices halfway. Every return before the final Change,
		/// and any exception, leaves the timer stopped.
		/// </summary>
		private void _timerStatusAndCalibration_Tick(object sender)
		{
			JalleLia.JalleLia jalleLia = _jalleLiaSeleccionado;
			Program.Log.WriteTextLine(Utiles.Log.MessageLogLevel.VerboseDebug, "Status and calibration timer tick...");
			try
			{
				if (jalleLia == null)
				{
					return;
				}

				// While calibrating, a successful read is processed and the next tick comes 5 ms
				// later, skipping the status poll. A failed read ends calibration with an error
				// message.
				if ((_timerState & TimerState.Calibration) == TimerState.Calibration)
				{
					int minimo, centro, maximo;
					bool readOk;
					if (jalleLia.IsRfReceiver)
					{
						readOk = jalleLia.ReadRemoteCalibrationData(out minimo, out centro, out maximo, Program.ConfiguracionJalleLia.RfMaxRetries);
					}
					else
					{
						readOk = jalleLia.ReadCalibration(out minimo, out centro, out maximo);
					}

					if (readOk)
					{
						ProcessCalibrationValues(minimo, centro, maximo);
						_timerStatusAndCalibration.Change(5, System.Threading.Timeout.Infinite);
						return;
					}

					// The flag is tested again because another thread may clear it during the
					// read. In that case the tick goes on to the status poll instead.
					if ((_timerState & TimerState.Calibration) == TimerState.Calibration)
					{
						_timerState &= ~TimerState.Calibration;

						Program.Log.WriteTextLine(Utiles.Log.MessageLogLevel.Information, "Disabling calibration: error reading");
						ShowCalibrationErrorMessage(TranslationManager.T("Communications problem or timeout while calibrating"));
						return;
					}
				}

				// A receiver reports its own status and then asks the transmitter over the radio.
				// A transmitter reports only its own status.
				if (jalleLia.IsRfReceiver)
				{
					_receiverStatus = jalleLia.ReadLocalReceiverStatus();

					JalleLia.JalleLia.TransmitterStatusReport localTransmitterStatus = jalleLia.ReadRemoteTransmitterStatus(Program.ConfiguracionJalleLia.RfMaxStatusRetries);
					if (localTransmitterStatus == null)
					{
						if (_transmitterStatus != null)
						{
							Program.Log.WriteTextLine(Utiles.Log.MessageLogLevel.Debug, "RemoteStatusFailCount=" + _remoteStatusFailCount);
							// Failures are counted only while a transmitter is known. With
							// RfStatusFailBeforeDisconnect = 3, failures 1 to 3 raise the count to
							// 3, and the fourth consecutive failure marks the transmitter gone and
							// reloads the device.
							if (_remoteStatusFailCount >= Program.ConfiguracionJalleLia.RfStatusFailBeforeDisconnect)
							{
								Program.Log.WriteTextLine(Utiles.Log.MessageLogLevel.Information, "Transmitter not responding, remoteStatusFailCount=" + _remoteStatusFailCount);
								_transmitterStatus = null;
								ReadSelectedJalleLia();
								return;
							}
							_remoteStatusFailCount++;
						}
					}
					else if (_transmitterStatus == null)
					{
						Program.Log.WriteTextLine(Utiles.Log.MessageLogLevel.Information, "Transmitter is responding");
						_remoteStatusFailCount = 0;
						ReadSelectedJalleLia();
						return;
					}
					else
					{
						_transmitterStatus = localTransmitterStatus;
					}
				}
				else if (jalleLia.IsRfTransmitter)
				{
					_transmitterStatus = jalleLia.ReadLocalTransmitterStatus();
				}
				UpdateStatus(false);

				// In normal status polling, the next tick comes after StatusIntervalMilliseconds.
				_timerStatusAndCalibration.Change(Program.ConfiguracionJalleLia.StatusIntervalMilliseconds, System.Threading.Timeout.Infinite);
			}
			catch (Exception ex)
			{
				Program.Log.WriteTextLine(Utiles.Log.MessageLogLevel.Information, "Exception in calibration and status timer tick: " + ex);
			}
		}

		/// <summary>
		/// Sets the captions that depend on the connected device, and only on tabs currently shown.
		/// _useInputName chooses between input and switch wording, and _useDiscretizeSwitches
		/// chooses the direction wording.
		/// </summary>
		private void UpdateTranslation()
		{
			if (tabJalleLia.TabPages.Contains(tabpShutdown))
			{
				if (_useInputName)
				{
					lShutdownSwitch.Text = TranslationManager.T("Shutdown input");
				}
				else
				{
					lShutdownSwitch.Text = TranslationManager.T("Shutdown switch");
				}
			}
			if (tabJalleLia.TabPages.Contains(tabpLimit))
			{
				if (_useDiscretizeSwitches)
				{
					rbDiscretizeNoLimit.Text = TranslationManager.T("8 directions");
					rbDiscretizeLimitedTo4.Text = TranslationManager.T("4 directions");
				}
				else
				{
					rbDiscretizeNoLimit.Text = TranslationManager.T("No limit");
					rbDiscretizeLimitedTo4.Text = TranslationManager.T("Limited to 4");
				}
			}
			if (tabJalleLia.TabPages.Contains(tabpBootloader))
			{
				// The serial number is shown only in bootloader mode and when it is non-empty.
				if (_jalleLiaSeleccionado != null && _jalleLiaSeleccionado.InBootloaderMode && _jalleLiaSeleccionado.SerialNumber != null && _jalleLiaSeleccionado.SerialNumber.Length > 0)
				{
					lCurrentSerialNumberValue.Text = _jalleLiaSeleccionado.SerialNumber;
				}
				else
				{
					lCurrentSerialNumberValue.Text = TranslationManager.TC("Empty", "Serial number");
				}

				// A firmware date of DateTime.MinValue counts as no version, for both the device
				// firmware and the loaded firmware.
				if (_jalleLiaSeleccionado != null && _jalleLiaSeleccionado.InBootloaderMode && _jalleLiaSeleccionado.VersionFirmware.Fecha != DateTime.MinValue)
				{
					lFirmwareVersionValue.Text = _jalleLiaSeleccionado.VersionFirmware.Version + " (" + _jalleLiaSeleccionado.VersionFirmware.Fecha.ToString("yyyy-MM-dd HH:mm:ss") + ")";
				}
				else
				{
					lFirmwareVersionValue.Text = TranslationManager.T("None");
				}

				if (_loadedFirmware != null && _loadedFirmware.Length>0 && _loadedFirmwareVersion.Fecha != DateTime.MinValue)
				{
					lNewFirmwareVersionValue.Text = _loadedFirmwareVersion.Version + " (" + _loadedFirmwareVersion.Fecha.ToString("yyyy-MM-dd HH:mm:ss") + ")";
				}
				else
				{
					lNewFirmwareVersionValue.Text = TranslationManager.T("None");
				}
			}
			if (tabJalleLia.TabPages.Contains(tabpClick))
			{
				if (_useInputName)
				{
					lSwitchA.Text = TranslationManager.T("Input A");
					lSwitchB.Text = TranslationManager.T("Input B");
					lSwitchC.Text = TranslationManager.T("Input C");
					lSwitchD.Text = TranslationManager.T("Input D");
				}
				else
				{
					lSwitchA.Text = TranslationManager.T("Switch A");
					lSwitchB.Text = TranslationManager.T("Switch B");
					lSwitchC.Text = TranslationManager.T("Switch C");
					lSwitchD.Text = TranslationManager.T("Switch D");
				}
			}
		}

		/// <summary>
		/// Replaces the item at position when the combo already has that many items, and otherwise
		/// appends. A position beyond the end therefore lands at the current end, not at that
		/// index.
		/// </summary>
		private void AddToComboBox(ComboBox comboBox, MyKeyValuePair<int> kvInt, int position)
		{
			if (comboBox.Items.Count > position)
			{
				comboBox.Items[position] = kvInt;
			}
			else
			{
				comboBox.Items.Add(kvInt);
			}
		}

		/// <summary>
		/// When the checkbox is cleared, 0 is stored instead of the spinner value, and the label
		/// and spinner are disabled. VerificarCambios then reacts to the changed setting.
		/// </summary>
		private void UpdateIdleMinutesToDisableRadio()
		{
			bool enabled = chIdleMinutesToDisableradio.Checked;
			if (enabled)
			{
				_configuracionVisual.IdleTimeDisableRadioMinutes = (byte)udIdleTimeDisableRadio.Value;
			}
			else
			{
				_configuracionVisual.IdleTimeDisableRadioMinutes = 0;
			}

			lIdleMinutesToDisableRadio.Enabled = enabled;
			udIdleTimeDisableRadio.Enabled = enabled;

			VerificarCambios();
		}
	}
}
