/*
 * End-to-end tests that open the real forms and drive them against StandInDeviceList, which
 * installs simulated devices whose Image, Flash, Memory and SerialNumber bytes the tests set and
 * then check. Each test runs inside WithSettings, so the shared settings file is put back
 * afterwards and the update check stays off. Open shows FormMain and pumps messages until it is
 * ready, and Answering runs an action while a timer closes the modal dialogs that action raises.
 * Private controls and fields are reached by name through Get, so renaming one in the forms breaks
 * these tests at run time, not at compile time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using JalleLiaStandIn;
using Utiles.Controles;
using Utiles.GUI;
using Utiles.JalleLia;
using Utiles.Log;
using Xunit;

namespace JalleLiaConfig.Tests
{
    /// <summary>
    /// The program's jobs as Program and FormMain join them, over the stand-in device.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// The ini file that the settings object writes; WithSettings keeps its text so it can be
        /// restored.
        /// </summary>
        private static readonly string SettingsFile = Path.Combine(Program.ConfiguracionJalleLia.DirectorioCompletoConfiguracion, "JalleLiaConfig.ini");

        /// <summary>
        /// Looks for a non-public instance field of this name on the object's own type, then on
        /// each base type in turn. If no type has it, t becomes null and the next GetField call
        /// throws, which fails the test.
        /// </summary>
        private static T Get<T>(object o, string name)
        {
            for (var t = o.GetType(); ; t = t.BaseType)
            {
                var field = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(o);
            }
        }

        /// <summary>
        /// Runs test with the update check off (OnShown would call the program's default URL) and
        /// puts the settings file back afterwards.
        /// </summary>
        internal static void WithSettings(Action test)
        {
            // null marks a file that did not exist before, so afterwards it is deleted rather than
            // rewritten.
            string saved = File.Exists(SettingsFile) ? File.ReadAllText(SettingsFile) : null;
            var settings = Program.ConfiguracionJalleLia;
            var data = settings.ActualData;
            data.CheckForUpdatesIntervalDays = -1;
            settings.SaveData(data);
            try
            {
                test();
            }
            finally
            {
                // Saves the pre-test data object again, then restores the exact file text or
                // removes the file, so a test's own SaveData calls do not carry over into the next
                // test.
                settings.SaveData(data);
                if (saved == null)
                    File.Delete(SettingsFile);
                else
                    File.WriteAllText(SettingsFile, saved);
            }
        }

        private static void Pump(Func<bool> done)
        {
            // Pumps the message loop every 10 ms, so forms, timers and posted callbacks keep
            // running on this thread. A condition still false after 90 seconds fails the test.
            for (var end = DateTime.Now.AddSeconds(90); !done(); Thread.Sleep(10))
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Shows FormMain as Program does and waits until it has read the device into its pages.
        /// </summary>
        private static FormMain Open(string forceSwitch = null)
        {
            if (Program.Log == null)
            {
                Program.LogManager = new LogManager();
                Program.Log = new DefaultLogSource(Program.LogManager, "Tests");
            }
            // Callbacks that the form posts through SynchronizationContext.Current then run on
            // this thread whenever Pump calls DoEvents.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var form = new FormMain();
            if (forceSwitch != null)
                typeof(FormMain).GetField(forceSwitch, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, true);
            form.Show();
            Pump(() => Get<Button>(form, "bApply").Visible);
            return form;
        }

        /// <summary>
        /// Runs act while a timer answers the dialogs it opens: a file dialog with path, the
        /// confirmation with confirm, a message box with OK (its text is returned). Wait dialogs
        /// close themselves.
        /// </summary>
        private static List<string> Answering(string path, Action act, DialogResult confirm = DialogResult.Yes)
        {
            var messages = new List<string>();
            // A WinForms timer ticks on this thread, including inside the message loop of a modal
            // dialog. That is how dialogs get answered while act is blocked in ShowDialog.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // Copied to a list first, because closing a dialog changes OpenForms while the
                // loop is running.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal || f is FormEsperar || f is FormSaving)
                        continue;
                    // The file dialog appears as a form whose type is named DialogForm. Its owner
                    // field holds the dialog object, whose file name box is filled with path and
                    // whose open/save button is clicked, as a user would do.
                    if (f.GetType().Name == "DialogForm")
                    {
                        object dialog = Get<object>(f, "owner");
                        Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
                        Get<Button>(dialog, "openSaveButton").PerformClick();
                        continue;
                    }
                    // The message box text is taken before the box is closed, so callers can
                    // assert exactly which messages appeared.
                    if (f.GetType().Name == "MessageBoxForm")
                        messages.Add(Get<string>(f, "msgbox_text"));
                    // Setting DialogResult on a modal form ends its ShowDialog. The settings
                    // confirmation gets the caller's answer, and every other dialog gets OK.
                    f.DialogResult = f is FormConfirmSettings ? confirm : DialogResult.OK;
                }
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                // Disposed so that dialogs raised after act has returned are no longer answered.
                timer.Dispose();
            }
            return messages;
        }

        [Fact]
        public void SettingsFileIsSavedAndLoadedAndAMalformedOneKeepsTheDefaults()
        {
            WithSettings(() =>
            {
                var data = Program.ConfiguracionJalleLia.ActualData;
                data.RfMaxRetries = 7;
                Program.ConfiguracionJalleLia.SaveData(data);
                // A fresh object loaded from disk must see both the new retry count and the -1
                // interval that WithSettings saved.
                var loaded = new ConfiguracionJalleLiaConfig();
                loaded.Load();
                Assert.Equal(7, loaded.RfMaxRetries);
                Assert.Equal(-1, loaded.CheckForUpdatesIntervalDays);

                // One unreadable value, fast, makes the whole load keep the defaults. So
                // RfMaxRetries reads 3 even though its own line, 7, is valid.
                File.WriteAllText(SettingsFile, "[global]\nRfMaxRetries = 7\nStatusIntervalMilliseconds = fast\n");
                loaded = new ConfiguracionJalleLiaConfig();
                loaded.Load();
                Assert.Equal(3, loaded.RfMaxRetries);
            });
        }

        [Fact]
        public void ConfiguredLogLevelAndFileApplyFromTheStart()
        {
            WithSettings(() =>
            {
                string log = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
                var data = Program.ConfiguracionJalleLia.ActualData;
                data.LogLevel = MaximumLogLevel.Debug;
                data.LogFile = log;
                Program.ConfiguracionJalleLia.SaveData(data);
                string text = "";
                // Starts the built program under mono in the test output folder, so that it reads
                // the level and log file saved just above.
                var program = Process.Start(new ProcessStartInfo("mono", "JalleLiaConfig.exe") { WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory, UseShellExecute = false });
                try
                {
                    // Polls for up to 30 s until the log holds a line from the JalleLiaConfig
                    // source at level 6, in the same source:level format the FileLogSink test
                    // checks. FileShare.ReadWrite lets the file be read while the program may
                    // still be writing to it.
                    for (var end = DateTime.Now.AddSeconds(30); !text.Contains(":JalleLiaConfig:6: ") && DateTime.Now < end; Thread.Sleep(100))
                    {
                        if (File.Exists(log))
                            using (var reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                                text = reader.ReadToEnd();
                    }
                }
                finally
                {
                    // Killed in finally, so the program never outlives the test, even when the
                    // wait times out.
                    program.Kill();
                    program.WaitForExit();
                }
                File.Delete(log);
                Assert.Contains(":JalleLiaConfig:6: ", text);
            });
        }

        [Fact]
        public void OptionsAreSavedAndAnUnlistedUpdateIntervalKept()
        {
            WithSettings(() =>
            {
                var data = Program.ConfiguracionJalleLia.ActualData;
                data.LanguageCode = "en";
                // An interval of 3 days is saved before the dialog opens; the test name calls it
                // unlisted.
                data.CheckForUpdatesIntervalDays = 3;
                Program.ConfiguracionJalleLia.SaveData(data);
                using (var options = new FormOptions())
                {
                    options.Show();
                    Get<NumericUpDown>(options, "udRfMaxRetries").Value = 5;
                    Get<Button>(options, "bOK").PerformClick();
                    Assert.Equal(DialogResult.OK, options.DialogResult);
                }
                Assert.Equal(5, Program.ConfiguracionJalleLia.RfMaxRetries);
                // Only RfMaxRetries was edited, so the 3-day interval must come through the
                // dialog's OK unchanged.
                Assert.Equal(3, Program.ConfiguracionJalleLia.CheckForUpdatesIntervalDays);
            });
        }

        [Fact]
        public void SelectionListGivesTheDeviceOfTheChosenRow()
        {
            StandInDeviceList.Install(StandInKind.Wired);
            if (Program.Log == null)
                Program.Log = new DefaultLogSource(new LogManager(), "Tests");
            Utiles.Hid.HidDevices.EnumerateHidDevices(false, false);
            var good = new JalleLia(Utiles.Hid.HidDevices.Dispositivos.First());
            // A device that throws while its name is read is left out of the list.
            var failing = (JalleLia)FormatterServices.GetUninitializedObject(typeof(JalleLia));
            var list = Program.CurrentJalleLiaList;
            var saved = list.ToArray();
            list.Clear();
            // The failing device comes first, so once it is left out, row indexes and list indexes
            // differ by one. Choosing good must still give back that same object.
            list.AddRange(new[] { failing, good });
            try
            {
                using (var select = new FormSelectJalleLia())
                {
                    select.UpdateJalleLiaList(good);
                    Assert.Same(good, select.SelectedJalleLia);
                }
            }
            finally
            {
                // Program.CurrentJalleLiaList is shared by every test, so its old contents are put
                // back even if the assertion fails.
                list.Clear();
                list.AddRange(saved);
            }
        }

        [Fact]
        public void ReadsTheDeviceIntoItsPages()
        {
            WithSettings(() =>
            {
                var unit = StandInDeviceList.Install(StandInKind.Wired)[0];
                unit.Image[118] = 40;
                unit.Image[119] = 25;
                using (var form = Open())
                {
                    Assert.Equal(new[] { "Motion", "Click", "AutoClick", "Limit", "Sounds", "Shutdown", "Calibration" },
                        Get<TabControl>(form, "tabJalleLia").TabPages.Cast<TabPage>().Select(p => p.Text));
                    Assert.Equal(128, Get<TrackBar>(form, "tbPointerSpeed").Value);
                    Assert.Equal("Right click", Get<ComboBox>(form, "cbSwitchB").Text);
                    Assert.True(Get<CheckGroupBox>(form, "gbDirectionControlsLatch").Checked);
                    Assert.Equal(40, Get<TrackBar>(form, "tbMovementInputLatchTime").Value);
                    Assert.True(Get<CheckGroupBox>(form, "gbFilterRepeatClick").Checked);
                    Assert.Equal(25, Get<TrackBar>(form, "tbAntiRepeatClickTime").Value);
                    // Nothing has been edited yet, so loading the device must leave Apply
                    // disabled.
                    Assert.False(Get<Button>(form, "bApply").Enabled);
                }
            });
        }

        [Fact]
        public void ReadsAReceiverThroughItsTransmitter()
        {
            WithSettings(() =>
            {
                // A receiver is read through its Remote, so the bytes are set on the transmitter's
                // image, not the receiver's.
                var transmitter = StandInDeviceList.Install(StandInKind.Receiver)[0].Remote;
                transmitter.Image[33] = 90;
                transmitter.Image[120] = 10;
                using (var form = Open())
                {
                    Assert.Equal(90, Get<TrackBar>(form, "tbPointerSpeed").Value);
                    Assert.Equal(10, Get<NumericUpDown>(form, "udIdleTimeDisableRadio").Value);
                    Assert.True(Get<CheckBox>(form, "chIdleMinutesToDisableradio").Checked);
                    Assert.False(Get<Button>(form, "bApply").Enabled);
                    var connection = Get<TextBox>(form, "tTransmitterConnectionStatus");
                    // The connection status fills in later than the pages do, so the test waits
                    // for it before checking the text.
                    Pump(() => connection.Text != "");
                    Assert.Equal("Wireless", connection.Text);
                    Assert.Equal("Connected", Get<TextBox>(form, "tReceiverConnectionStatus").Text);
                    Assert.Equal("11", Get<TextBox>(form, "tReceiverChannel").Text);
                    Assert.Equal("85% (Discharging)", Get<Label>(form, "lBatteryPercent").Text);
                }
            });
        }

        [Fact]
        public void HelpIsTheProgramsOwnFileInItsLanguage()
        {
            WithSettings(() =>
            {
                StandInDeviceList.Install(StandInKind.Wired);
                var data = Program.ConfiguracionJalleLia.ActualData;
                data.LanguageCode = "en";
                Program.ConfiguracionJalleLia.SaveData(data);
                using (var form = Open())
                    Assert.Equal(Path.Combine(Path.GetDirectoryName(typeof(FormMain).Assembly.Location), "JalleLiaConfig_en.chm"), Get<string>(form, "_helpFilename"));
            });
        }

        [Fact]
        public void AccelerationModeIsShownByItsName()
        {
            WithSettings(() =>
            {
                // ORs the low two bits into one image byte; the combo box must then show that
                // acceleration mode by name, not by number.
                StandInDeviceList.Install(StandInKind.Wired)[0].Image[35] |= 0x03;
                using (var form = Open())
                    Assert.Equal("Slow linear", Get<ComboBox>(form, "cbAccelerationMode").Text);
            });
        }

        [Fact]
        public void InitializeTabWritesTheSerialNumberOfAV4Device()
        {
            WithSettings(() =>
            {
                var unit = StandInDeviceList.Install(StandInKind.V4)[0];
                string serial = unit.SerialNumber;
                using (var form = Open("_forceInitMode"))
                {
                    Get<TextBox>(form, "tNewJalleLiaSerialString2").Text = "XY";
                    Answering(null, Get<Button>(form, "bApply").PerformClick);
                    // The first character of the serial is kept, the two typed characters replace
                    // the next two, and the rest stays as it was. For example, JAB123 becomes
                    // JXY123.
                    Assert.Equal("JXY" + serial.Substring(3), unit.SerialNumber);
                }
            });
        }

        [Fact]
        public void InitializeTabAppliesANewModelToAReceiver()
        {
            WithSettings(() =>
            {
                var unit = StandInDeviceList.Install(StandInKind.Receiver)[0];
                using (var form = Open("_forceInitMode"))
                {
                    var apply = Get<Button>(form, "bApply");
                    Get<NumericUpDown>(form, "udJalleLiaModel").Value = 5;
                    Assert.True(apply.Enabled);
                    Answering(null, apply.PerformClick);
                    // After Apply with the model set to 5, the receiver's Flash at index 44 must
                    // hold 5.
                    Assert.Equal(5, unit.Flash[44]);
                }
            });
        }

        [Fact]
        public void InitializeTabWritesOnlyTheChangesStillPending()
        {
            WithSettings(() =>
            {
                var unit = StandInDeviceList.Install(StandInKind.Wired)[0];
                using (var form = Open("_forceShowInit"))
                {
                    var apply = Get<Button>(form, "bApply");
                    var tabs = Get<TabControl>(form, "tabJalleLia");
                    var model = Get<NumericUpDown>(form, "udJalleLiaModel");
                    // Edits refused on a page or in the calibration wizard stay out of the
                    // Initialize tab, whose model change alone enables Apply.
                    tabs.SelectedTab = Get<TabPage>(form, "tabpSpeed");
                    // A pointer speed edit on its own page, then refused by answering No at the
                    // confirmation.
                    Get<TrackBar>(form, "tbPointerSpeed").Value = 0;
                    Answering(null, apply.PerformClick, DialogResult.No);
                    model.Value = 5;
                    Assert.True(apply.Enabled);
                    // The model goes back to 4 before the calibration wizard runs and its result
                    // is refused with No as well.
                    model.Value = 4;
                    tabs.SelectedTab = Get<TabPage>(form, "tabpCalibration");
                    Answering(null, () =>
                    {
                        Get<Button>(form, "bStartCalibration").PerformClick();
                        Pump(() => Get<Label>(form, "lCalibrationText").Text == "Calibration complete");
                    }, DialogResult.No);
                    tabs.SelectedTab = Get<TabPage>(form, "tabpInitializeDevice");
                    model.Value = 5;
                    Assert.True(apply.Enabled);
                    // A serial number set back leaves the model change pending.
                    var serial = Get<NumericUpDown>(form, "udNewJalleLiaSerialString4");
                    // Up and back down again: the serial number ends where it started, and Apply
                    // must stay enabled for the model change alone.
                    serial.Value++;
                    serial.Value--;
                    Assert.True(apply.Enabled);
                    Answering(null, apply.PerformClick);
                    // The model reaches Flash at index 44, while Flash at index 33 still holding
                    // 128 shows that the refused speed edit was not written along with it.
                    Pump(() => unit.Flash[44] == 5);
                    Assert.Equal(128, unit.Flash[33]);
                }

                // A remote RF address alone is saved without a reset, and can be set back.
                StandInDeviceList.Install(StandInKind.Receiver);
                using (var form = Open("_forceInitMode"))
                {
                    var apply = Get<Button>(form, "bApply");
                    var address = Get<HexNumericUpDown>(form, "udRemoteRfAddress1");
                    address.Value = 1;
                    Answering(null, apply.PerformClick);
                    // After Apply, the address no longer counts as a pending change, so setting it
                    // back to 0 must enable Apply again.
                    Assert.False(apply.Enabled);
                    address.Value = 0;
                    Assert.True(apply.Enabled);
                }
            });
        }

        [Fact]
        public void AppliedPageIsReadBackFromTheDevice()
        {
            WithSettings(() =>
            {
                var unit = StandInDeviceList.Install(StandInKind.Wired)[0];
                using (var form = Open())
                {
                    Get<TrackBar>(form, "tbPointerSpeed").Value = 200;
                    var apply = Get<Button>(form, "bApply");
                    Answering(null, apply.PerformClick);
                    // A fresh LeerConfiguracion call on the selected device must report the
                    // applied speed, and Flash at index 33 must hold it too.
                    Assert.Equal(200, Get<JalleLia>(form, "_jalleLiaSeleccionado").LeerConfiguracion().PointerSpeed);
                    Assert.Equal(200, unit.Flash[33]);
                    Assert.False(apply.Enabled);
                }
            });
        }

        [Fact]
        public void AppliedTablesOfAV4DeviceAreReadBack()
        {
            WithSettings(() =>
            {
                StandInDeviceList.Install(StandInKind.V4);
                using (var form = Open())
                {
                    Get<TrackBar>(form, "tbDeadZoneWidth").Value = 20;
                    Answering(null, Get<Button>(form, "bApply").PerformClick);
                    // After Apply, the form's original configuration must equal a fresh read from
                    // the device, tables included.
                    Assert.Equal(Get<JalleLia.Configuracion>(form, "_configuracionOriginal"), Get<JalleLia>(form, "_jalleLiaSeleccionado").LeerConfiguracion());
                }
            });
        }

        [Fact]
        public void ConfigurationFileIsSavedAndLoadedAndAnotherModelRefused()
        {
            WithSettings(() =>
            {
                StandInDeviceList.Install(StandInKind.Wired);
                string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
                using (var form = Open())
                {
                    var speed = Get<TrackBar>(form, "tbPointerSpeed");
                    var visual = Get<JalleLia.Configuracion>(form, "_configuracionVisual");
                    // Saves the settings at speed 128, changes the slider to 10, then loads the
                    // file; the slider must be back at 128.
                    Answering(path, Get<ToolStripMenuItem>(form, "miMainFileSaveSettings").PerformClick);
                    speed.Value = 10;
                    var load = Get<ToolStripMenuItem>(form, "miMainFileLoadSettings");
                    Answering(path, load.PerformClick);
                    Assert.Equal(128, speed.Value);

                    // A copy with DatosUsuario1 changed must be refused with exactly one message,
                    // and the visual configuration must keep speed 128, not the file's 50.
                    var other = visual.GetCopy();
                    other.DatosUsuario1 = 5;
                    other.PointerSpeed = 50;
                    using (var writer = new StreamWriter(path))
                        JalleLiaConfigurationFile.Save(writer, other, false, false);
                    Assert.Equal(new[] { "This configuration file does not match this JalleLia model" }, Answering(path, load.PerformClick));
                    Assert.Equal(128, visual.PointerSpeed);
                }
                File.Delete(path);
            });
        }

        [Fact]
        public void CalibrationWizardCompletes()
        {
            WithSettings(() =>
            {
                var unit = StandInDeviceList.Install(StandInKind.Wired)[0];
                // The wait ends when unit.Flash is no longer this array, which is how the test
                // sees that the calibration has been written.
                var flash = unit.Flash;
                using (var form = Open())
                {
                    Get<TabControl>(form, "tabJalleLia").SelectedTab = Get<TabPage>(form, "tabpCalibration");
                    Answering(null, () =>
                    {
                        Get<Button>(form, "bStartCalibration").PerformClick();
                        Pump(() => unit.Flash != flash);
                    });
                    var original = Get<JalleLia.Configuracion>(form, "_configuracionOriginal");
                    // After calibration, this table entry must no longer be 450, and the form's
                    // original configuration must equal what the device now reports.
                    Assert.NotEqual(450, original.TablaAnalogicaX[3, 0]);
                    Assert.Equal(original, Get<JalleLia>(form, "_jalleLiaSeleccionado").LeerConfiguracion());
                }
            });
        }

        [Fact]
        public void CalibrationAnsweredNoOnAReceiverPutsBackTheAppliedSettings()
        {
            WithSettings(() =>
            {
                var transmitter = StandInDeviceList.Install(StandInKind.Receiver)[0].Remote;
                using (var form = Open())
                {
                    Get<TrackBar>(form, "tbDeadZoneWidth").Value = 20;
                    Answering(null, Get<Button>(form, "bApply").PerformClick);
                    // Holds the array that Apply wrote, so it can be compared with the image after
                    // the calibration is refused.
                    byte[] applied = transmitter.Image;
                    Get<TabControl>(form, "tabJalleLia").SelectedTab = Get<TabPage>(form, "tabpCalibration");
                    Answering(null, () =>
                    {
                        Get<Button>(form, "bStartCalibration").PerformClick();
                        Pump(() => Get<Label>(form, "lCalibrationText").Text == "Calibration complete");
                    }, DialogResult.No);
                    // A different array with the same bytes: answering No rewrote the applied
                    // settings onto the transmitter.
                    Assert.NotSame(applied, transmitter.Image);
                    Assert.Equal(applied, transmitter.Image);
                }
            });
        }

        [Fact]
        public void ManualCalibrationGridEditReachesTheConfiguration()
        {
            WithSettings(() =>
            {
                StandInDeviceList.Install(StandInKind.Wired);
                using (var form = Open("_forceShowManualCalibration"))
                {
                    var grid = Get<SourceGrid.Grid>(form, "gValoresTabla");
                    Assert.Equal(450, grid[4, 0].Value);
                    // Grid cell [2, 3] must land in TablaAnalogicaY[1, 1], and Apply must become
                    // enabled by the edit.
                    grid[2, 3].Value = 3;
                    Assert.Equal(3, Get<JalleLia.Configuracion>(form, "_configuracionVisual").TablaAnalogicaY[1, 1]);
                    var apply = Get<Button>(form, "bApply");
                    Assert.True(apply.Enabled);

                    // A letter typed into the grid is the grid's, not Apply's mnemonic.
                    var typed = Message.Create(grid.Handle, 0x0102, (IntPtr)'a', IntPtr.Zero);
                    Answering(null, () => grid.PreProcessMessage(ref typed));
                    Assert.True(apply.Enabled);
                }
            });
        }

        [Fact]
        public void FirmwareIsLoadedAndProgrammed()
        {
            WithSettings(() =>
            {
                var unit = StandInDeviceList.Install(StandInKind.Wired)[0];
                unit.Bootloader = true;
                // An Intel HEX data record: byte count 25, the length of the ASCII text that
                // follows, load address 0x141C and record type 0. The last byte makes all the
                // bytes sum to zero modulo 256, and ":00000001FF" is the end-of-file record.
                var record = new List<byte> { 25, 0x14, 0x1C, 0 };
                record.AddRange(Encoding.ASCII.GetBytes("9.9\tJan 01 2020\t00:00:00\0"));
                record.Add((byte)-record.Sum(b => b));
                string path = Path.GetTempFileName();
                File.WriteAllLines(path, new[] { ":" + BitConverter.ToString(record.ToArray()).Replace("-", ""), ":00000001FF" });
                using (var form = Open())
                {
                    var messages = Answering(path, () =>
                    {
                        Get<Button>(form, "bLoadFirmware").PerformClick();
                        // Loading the file shows the version and the date taken from the record's
                        // text, 9.9 and 2020-01-01.
                        Assert.StartsWith("9.9 (2020-01-01", Get<Label>(form, "lNewFirmwareVersionValue").Text);
                        Get<Button>(form, "bProgramFirmware").PerformClick();
                    });
                    Assert.Equal(new[] { "Device updated successfully" }, messages);
                    Assert.Equal("9.9", Encoding.ASCII.GetString(unit.Memory, 0x141C, 3));
                }
                File.Delete(path);
            });
        }
    }
}
