/*
 * Builds an options dialog for the application language, the update-check interval and the RF
 * retry and polling limits, and saves the choices back to the configuration. The constructor fills
 * both combo boxes, sets the numeric ranges, loads the values from
 * Program.ConfiguracionJalleLia.ActualData and wires the OK handler. That handler reads ActualData
 * again, overwrites its fields from the controls and passes it to SaveData. OnShown then chooses
 * the basic or the advanced panel.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Utiles;
using Utiles.Controles;

namespace JalleLiaConfig {
	public partial class FormOptions : Form {
		public FormOptions() {
			InitializeComponent();
			// Mapa de códigos de idioma.
			Dictionary<string, string> languageCodes = null;
			try {
				languageCodes = TranslationManager.GetDomain("", "languagecodes");
			} catch {
			}
			// Mapa de nombres de idiomas.
			Dictionary<string, string> languageNames = null;
			try {
				languageNames = TranslationManager.GetDomain("languagenames");
			} catch {
			}
			string[] suroi = TranslationManager.ListLanguageCodes();
			List<object> idioms = new List<object>(suroi.Length);
			// Each listed code is shortened to its root for the name lookup only when no other
			// code has the same root. For example, among "es-ES", "en-US" and "en-GB", "es-ES" is
			// looked up as "es", but "en-US" stays whole because "en-GB" shares "en".
			for (int i = 0; i < suroi.Length; i++) {
				string id = suroi[i];
				try {
					int j = id.IndexOf('-');
					if (j >= 0) {
						bool found = false;
						string major = id.Substring(0, j);
						for (int k = 0; k < suroi.Length; k++) {
							if (i != k) {
								// Si otro idioma comparte esta raiz, no lo acortamos.
								if (suroi[k].Equals(major, StringComparison.OrdinalIgnoreCase)
									|| suroi[k].StartsWith(major + '-', StringComparison.OrdinalIgnoreCase)) {
									found = true;
									break;
								}
							}
						}
						if (!found) {
							id = major;
						}
					}
					string name;
					// The code, with '-' turned into '_', maps to a key in languagecodes, and that
					// key maps to a display name in languagenames. If either step fails, the
					// culture's English name is used instead. A code the platform cannot resolve
					// is left out of the list.
					if (languageCodes == null || !languageCodes.TryGetValue(id.Replace('-', '_'), out name) || languageNames == null
						 || !languageNames.TryGetValue(name, out name)) {
						try {
							CultureInfo ci2 = CultureInfo.GetCultureInfo(id);
							name = ci2.EnglishName;
						} catch {
							continue;
						}
					}
					// The display name is paired with the unshortened code, so the exact listed
					// code is what gets saved.
					idioms.Add(new MyKeyValuePair<string>(name, suroi[i]));
				} catch {
				}
			}
			cbApplicationLanguage.BeginUpdate();
			cbApplicationLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
			cbApplicationLanguage.Items.AddRange(idioms.ToArray());
			cbApplicationLanguage.EndUpdate();
			cbCheckForUpdates.BeginUpdate();
			cbCheckForUpdates.DropDownStyle = ComboBoxStyle.DropDownList;
			// The value -1 means never, 0 means at every start, and other values are days. If the
			// stored interval matches none of these, nothing is selected.
			cbCheckForUpdates.Items.Add(new MyKeyValuePair<int>(TranslationManager.T("Never"), -1));
			cbCheckForUpdates.Items.Add(new MyKeyValuePair<int>(TranslationManager.T("Every time the application starts"), 0));
			cbCheckForUpdates.Items.Add(new MyKeyValuePair<int>(TranslationManager.T("Every 7 days"), 7));
			cbCheckForUpdates.Items.Add(new MyKeyValuePair<int>(TranslationManager.T("Every 30 days"), 30));
			cbCheckForUpdates.EndUpdate();
			// Ranges are set before the stored values are assigned. An out-of-range value throws,
			// which the try blocks below swallow, so that control keeps its default.
			udRfMaxRetries.Minimum = 0;
			udRfMaxRetries.Maximum = 99;
			udRfMaxStatusRetries.Minimum = 0;
			udRfMaxStatusRetries.Maximum = 99;
			udRfSaveConfigurationMaxRetries.Minimum = 0;
			udRfSaveConfigurationMaxRetries.Maximum = 99;
			udRfStatusLostBeforeDisconnect.Minimum = 0;
			udRfStatusLostBeforeDisconnect.Maximum = 99;
			udStatusPollingInterval.Minimum = 1;
			udStatusPollingInterval.Maximum = 99;
			ConfiguracionJalleLiaConfig.InternalData id2 = Program.ConfiguracionJalleLia.ActualData;
			// If the exact code does not match, the root before '-' is tried. For example, a
			// stored "de-AT" selects an entry whose code is "de".
			SelectLanguage(id2.LanguageCode);
			if (cbApplicationLanguage.SelectedIndex < 0) {
				int i = id2.LanguageCode.IndexOf('-');
				if (i > 0) {
					SelectLanguage(id2.LanguageCode.Substring(0, i));
				}
			}
			int index = 0;
			foreach (MyKeyValuePair<int> interval in cbCheckForUpdates.Items) {
				if (interval.Value == id2.CheckForUpdatesIntervalDays) {
					cbCheckForUpdates.SelectedIndex = index;
					break;
				}
				index++;
			}
			try {
				udRfMaxRetries.Value = id2.RfMaxRetries;
			} catch {
			}
			try {
				udRfSaveConfigurationMaxRetries.Value = id2.RfMaxSaveConfigurationRetries;
			} catch {
			}
			try {
				udRfMaxStatusRetries.Value = id2.RfMaxStatusRetries;
			} catch {
			}
			try {
				udRfStatusLostBeforeDisconnect.Value = id2.RfLostStatusBeforeDisconnect;
			} catch {
			}
			try {
				// The value is truncated to whole seconds, so 2500 ms shows as 2. OK then saves
				// 2000, which means sub-second parts are lost on save.
				udStatusPollingInterval.Value = (int)(id2.StatusIntervalMilliseconds / 1000.0);
			} catch {
			}
			this.CancelButton = bCancel;
			bCancel.DialogResult = DialogResult.Cancel;
			bOK.Click += delegate {
				// Without a language the handler returns before setting DialogResult, so the
				// dialog stays open.
				if (cbApplicationLanguage.SelectedIndex < 0) {
					MessageBox.Show(this, TranslationManager.T("You must select the application language"), TranslationManager.T("Warning"),
					 MessageBoxButtons.OK, MessageBoxIcon.Warning);
					cbApplicationLanguage.Focus();
					return;
				}
				ConfiguracionJalleLiaConfig.InternalData iddest = Program.ConfiguracionJalleLia.ActualData;
				iddest.LanguageCode = ((MyKeyValuePair<string>) cbApplicationLanguage.SelectedItem).Value;
				// With no interval selected, the stored one is kept.
				if (cbCheckForUpdates.SelectedItem != null)
					iddest.CheckForUpdatesIntervalDays = ((MyKeyValuePair<int>) cbCheckForUpdates.SelectedItem).Value;
				iddest.RfMaxRetries = (int) udRfMaxRetries.Value;
				iddest.RfMaxSaveConfigurationRetries = (int) udRfSaveConfigurationMaxRetries.Value;
				iddest.RfMaxStatusRetries = (int) udRfMaxStatusRetries.Value;
				iddest.RfLostStatusBeforeDisconnect = (int) udRfStatusLostBeforeDisconnect.Value;
				iddest.StatusIntervalMilliseconds = (int) (this.udStatusPollingInterval.Value * 1000);
				Program.ConfiguracionJalleLia.SaveData(iddest);
				DialogResult = DialogResult.OK;
			};
			// The designer leaves the advanced panel selected. This resets the selection so that
			// OnShown decides which panel to show.
			pmOptions.SelectedPanel = null;
			TranslateForm();
		}

		private void TranslateForm() {
			this.Text = TranslationManager.T("Options");
			lApplicationLanguage.Text = TranslationManager.T("Application language");
			lCheckForUpdates.Text = TranslationManager.T("Check for updates");
			bOK.Text = TranslationManager.T("&OK");
			bCancel.Text = TranslationManager.T("&Cancel");
		}

		protected override void OnShown(EventArgs e) {
			bool ctrlShift = ((Control.ModifierKeys & Keys.Control) != 0)
				&& ((Control.ModifierKeys & Keys.Shift) != 0);
			// The advanced RF panel appears only if Ctrl and Shift are both held when the dialog
			// is shown.
			if (ctrlShift) {
				pmOptions.SelectedPanel = mpAdvancedOptions;
			} else {
				pmOptions.SelectedPanel = mpOptions;
			}
			base.OnShown(e);
		}

		/// <summary>
		/// The match is case-insensitive. If no entry matches, the current selection is left
		/// unchanged.
		/// </summary>
		private void SelectLanguage(string languageCode) {
			int index = 0;
			foreach (MyKeyValuePair<string> lang in cbApplicationLanguage.Items) {
				if (string.Equals(lang.Value, languageCode, StringComparison.OrdinalIgnoreCase)) {
					cbApplicationLanguage.SelectedIndex = index;
					break;
				}
				index++;
			}
		}
	}
}
