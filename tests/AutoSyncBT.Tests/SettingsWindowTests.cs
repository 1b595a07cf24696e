/*
 * Drives the settings form as a user would and checks what it shows and stores. Each test resets
 * the saved settings through Handheld.Reset, opens a fresh Form1, and reaches its private controls
 * by field name. It then sets or clicks them and reads back the registry values and the registered
 * start through Handheld. Click keeps the text of each message box a click shows, so tests can
 * assert the confirmations and refusals in order. Tests do not run in parallel (set in Handheld),
 * since all of them share one registry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoSyncBT_Settings;
using Xunit;

namespace AutoSyncBT.Tests
{
    /// <summary>
    /// The settings window, built as Application.Run builds it and clicked as a user clicks it.
    /// </summary>
    public class SettingsWindowTests : IDisposable
    {
        /// <summary>
        /// The form under test; Open replaces it and Dispose disposes the last one.
        /// </summary>
        Form1 form;
        /// <summary>
        /// Message box texts captured by Click, in the order shown; xUnit builds a new instance per
        /// test, so the list starts empty in each.
        /// </summary>
        readonly List<string> messages = new List<string>();

        /// <summary>
        /// Reads the private field of that name from the current form by reflection, so Open must
        /// come first; a wrong name gives a null FieldInfo and a NullReferenceException, a wrong T
        /// an InvalidCastException.
        /// </summary>
        T Control<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        void Open()
        {
            form = new Form1();
            // Show creates the window so the controls behave as in the running program, while the
            // test thread keeps control instead of blocking in Application.Run.
            form.Show();
        }

        /// <summary>
        /// Shows the button's tab, clicks the button and dismisses each message box it shows, keeping
        /// its text.
        /// </summary>
        void Click(string button)
        {
            // The framework's internal form class for message boxes, looked up by name; only its
            // instances are closed by the timer.
            Type messageBox = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");
            // A forms timer ticks on this thread; while a message box runs its modal loop inside
            // PerformClick, that loop dispatches the ticks, which lets the box be dismissed
            // without a second thread.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open.GetType() == messageBox)
                    {
                        messages.Add((string)messageBox.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open));
                        open.Close();
                        // Closing removes the form from Application.OpenForms, so the enumeration
                        // stops at once; a further box is caught by a later tick.
                        break;
                    }
                }
            };
            timer.Start();
            // PerformClick does nothing for a button that cannot be selected, so its tab is
            // brought to the front first; the cast assumes the button sits directly on a TabPage.
            Control<TabControl>("tab_Connection").SelectedTab = (TabPage)Control<Button>(button).Parent;
            Control<Button>(button).PerformClick();
            // Disposing stops the timer, so its ticks never reach a later click.
            timer.Dispose();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        [Fact]
        public void Open_ListsPhonebookAndRestoresSavedSettings()
        {
            // Planung 1 selects the hourly schedule with its window from 8:15 to 17:45.
            Handheld.Reset("BTConnName", "Laptop", "TimeToSync", 12, "ShutDownBth", 0, "Planung", 1,
                "Start_Stunde", 8, "Start_Minute", 15, "Ende_Stunde", 17, "Ende_Minute", 45);
            Open();
            ComboBox names = Control<ComboBox>("cmb_BTConnName");
            Assert.Equal("", names.Items[0]);
            // After the blank first entry come the phonebook connections that setup-device lays
            // out; their order is not fixed, hence the sort.
            Assert.Equal(new[] { "Laptop", "PC Büro" }, names.Items.Cast<string>().Skip(1).OrderBy(name => name));
            Assert.Equal("Laptop", names.SelectedItem);
            Assert.Equal(12, Control<TrackBar>("tb_TimeToSync").Value);
            Assert.Equal("12 Minuten", Control<Label>("lbl_TimeToSync_value").Text);
            Assert.False(Control<CheckBox>("chk_Bluetooth").Checked);
            Assert.True(Control<RadioButton>("radio_hourly").Checked);
            // Hours and minutes appear as two-digit strings, so 8 shows as 08.
            Assert.Equal("08", Control<ComboBox>("cmb_from_hour").SelectedItem);
            Assert.Equal("15", Control<ComboBox>("cmb_from_min").SelectedItem);
            Assert.Equal("17", Control<ComboBox>("cmb_to_hour").SelectedItem);
            Assert.Equal("45", Control<ComboBox>("cmb_to_min").SelectedItem);
            form.Dispose();

            // A device without a phonebook key yet (Mono keeps it in this folder) still opens the
            // window, with the blank entry alone.
            string phonebook = Path.Combine(Environment.GetEnvironmentVariable("HOME"), ".mono", "registry", "CurrentUser", "comm", "rasbook");
            // Moving the key's folder away makes the phonebook key absent; finally moves it back
            // even when an assertion fails, so later tests still find both connections.
            Directory.Move(phonebook, phonebook + ".away");
            try
            {
                Open();
                Assert.Single(Control<ComboBox>("cmb_BTConnName").Items);
            }
            finally
            {
                Directory.Move(phonebook + ".away", phonebook);
            }
        }
    
        [Fact]
        public void Open_RestoresDailyAndManualSchedule()
        {
            // Planung 2 is the daily schedule; it needs only the start time, and minute 5 appears
            // as 05.
            Handheld.Reset("BTConnName", "Laptop", "TimeToSync", 1, "ShutDownBth", 1, "Planung", 2,
                "Start_Stunde", 21, "Start_Minute", 5);
            Open();
            Assert.True(Control<RadioButton>("radio_daily").Checked);
            Assert.True(Control<ComboBox>("cmb_time_hour").Enabled);
            Assert.False(Control<ComboBox>("cmb_from_hour").Enabled);
            Assert.Equal("21", Control<ComboBox>("cmb_time_hour").SelectedItem);
            Assert.Equal("05", Control<ComboBox>("cmb_time_min").SelectedItem);
            Assert.True(Control<CheckBox>("chk_Bluetooth").Checked);
            form.Dispose();

            // A saved name not in the phonebook leaves the blank entry at index 0 selected, and
            // Planung 0 selects manual with its sub-options disabled.
            Handheld.Reset("BTConnName", "Gone", "TimeToSync", 1, "ShutDownBth", 1, "Planung", 0);
            Open();
            Assert.True(Control<RadioButton>("radio_manual").Checked);
            Assert.False(Control<RadioButton>("radio_daily").Enabled);
            Assert.Equal(0, Control<ComboBox>("cmb_BTConnName").SelectedIndex);
        }

        [Fact]
        public void SaveData_StoresConnectionSettings()
        {
            Handheld.Reset();
            Open();
            Control<ComboBox>("cmb_BTConnName").SelectedItem = "PC Büro";
            TrackBar duration = Control<TrackBar>("tb_TimeToSync");
            // The label follows the slider: 7 gives the plural, 1 the singular.
            duration.Value = 7;
            Assert.Equal("7 Minuten", Control<Label>("lbl_TimeToSync_value").Text);
            duration.Value = 1;
            Assert.Equal("1 Minute", Control<Label>("lbl_TimeToSync_value").Text);
            duration.Value = 5;
            Control<CheckBox>("chk_Bluetooth").Checked = false;
            Click("btn_submit");
            // One confirmation; the slider is stored as the number 5 and the unchecked box as 0.
            Assert.Equal(new[] { "Die Daten wurden gespeichert" }, messages);
            Assert.Equal("PC Büro", Handheld.Setting("AutoSyncBT", "BTConnName"));
            Assert.Equal(5, Handheld.Setting("AutoSyncBT", "TimeToSync"));
            Assert.Equal(0, Handheld.Setting("AutoSyncBT", "ShutDownBth"));
        }

        [Fact]
        public void SaveData_RefusesBlankName()
        {
            Handheld.Reset();
            Open();
            // Index 0 is the blank entry; saving is refused with one message and neither value is
            // written to the key.
            Control<ComboBox>("cmb_BTConnName").SelectedIndex = 0;
            Click("btn_submit");
            Assert.Equal(new[] { "Das Feld \"Verbindungsname\" ist leer" }, messages);
            Assert.Null(Handheld.Setting("AutoSyncBT", "BTConnName"));
            Assert.Null(Handheld.Setting("AutoSyncBT", "TimeToSync"));
        }

        [Fact]
        public void RadioButtons_EnableTheirCombos()
        {
            Handheld.Reset();
            Open();
            string[] window = { "cmb_from_hour", "cmb_from_min", "cmb_to_hour", "cmb_to_min" };
            string[] time = { "cmb_time_hour", "cmb_time_min" };
            Func<string[], bool[]> enabled = names => names.Select(name => Control<ComboBox>(name).Enabled).ToArray();

            // Choosing time-based with no saved plan turns on hourly, enables the daily option and
            // the four window combos, and leaves the two daily-time combos off.
            Control<RadioButton>("radio_timebased").PerformClick();
            Assert.True(Control<RadioButton>("radio_hourly").Checked);
            Assert.True(Control<RadioButton>("radio_daily").Enabled);
            Assert.Equal(new[] { true, true, true, true }, enabled(window));
            Assert.Equal(new[] { false, false }, enabled(time));

            Control<RadioButton>("radio_daily").PerformClick();
            Assert.Equal(new[] { false, false, false, false }, enabled(window));
            Assert.Equal(new[] { true, true }, enabled(time));

            Control<RadioButton>("radio_hourly").PerformClick();
            Assert.Equal(new[] { true, true, true, true }, enabled(window));
            Assert.Equal(new[] { false, false }, enabled(time));

            Control<RadioButton>("radio_manual").PerformClick();
            Assert.False(Control<RadioButton>("radio_hourly").Enabled);
            Assert.False(Control<RadioButton>("radio_daily").Enabled);
            Assert.Equal(new[] { false, false, false, false, false, false }, enabled(window.Concat(time).ToArray()));
        }

        /// <summary>
        /// The hour that many hours from now as a two-digit item; it wraps at midnight, so at 23:10
        /// TwoDigits(1) is 00 and at 00:10 TwoDigits(-1) is 23.
        /// </summary>
        static string TwoDigits(int hoursFromNow)
        {
            return DateTime.Now.AddHours(hoursFromNow).Hour.ToString("00");
        }

        [Fact]
        public void SaveSchedule_Hourly_RegistersNextHourInsideWindowElseStartHour()
        {
            Handheld.Reset();
            Open();
            Control<RadioButton>("radio_timebased").PerformClick();
            Control<ComboBox>("cmb_from_hour").SelectedItem = TwoDigits(1);
            Control<ComboBox>("cmb_from_min").SelectedItem = "20";
            Control<ComboBox>("cmb_to_hour").SelectedItem = TwoDigits(3);
            Control<ComboBox>("cmb_to_min").SelectedItem = "10";
            Click("btn_submit_plan");
            Assert.Equal(1, Handheld.Setting("AutoSyncBT", "Planung"));
            Assert.Equal(20, Handheld.Setting("AutoSyncBT", "Start_Minute"));
            Assert.Equal(DateTime.Now.AddHours(3).Hour, Handheld.Setting("AutoSyncBT", "Ende_Stunde"));
            // Worked case at 10:35: the window is 11:20 to 13:10 and the next hour's 11:20 lies
            // inside it, so 11:20 is registered.
            Handheld.AssertRegisteredAt(DateTime.Now.AddHours(1).Hour, 20);

            Control<ComboBox>("cmb_from_hour").SelectedItem = TwoDigits(5);
            Control<ComboBox>("cmb_to_hour").SelectedItem = TwoDigits(7);
            Click("btn_submit_plan");
            // At 10:35 the window becomes 15:20 to 17:10; the next hour's 11:20 is outside, so the
            // start hour's 15:20 is registered instead.
            Handheld.AssertRegisteredAt(DateTime.Now.AddHours(5).Hour, 20);
            Assert.Equal(new[] { "Die Planungseinstellungen wurden gespeichert", "Die Planungseinstellungen wurden gespeichert" }, messages);
        }

        [Fact]
        public void SaveSchedule_Daily_RegistersStartAtItsTime()
        {
            Handheld.Reset();
            Open();
            Control<RadioButton>("radio_timebased").PerformClick();
            Control<RadioButton>("radio_daily").PerformClick();
            // At 10:35 this is 09:45, already past today, so AssertRegisteredAt, which demands a
            // start in the future within a day, passes only for tomorrow 09:45.
            Control<ComboBox>("cmb_time_hour").SelectedItem = TwoDigits(-1);
            Control<ComboBox>("cmb_time_min").SelectedItem = "45";
            Click("btn_submit_plan");
            Assert.Equal(2, Handheld.Setting("AutoSyncBT", "Planung"));
            Assert.Equal(DateTime.Now.AddHours(-1).Hour, Handheld.Setting("AutoSyncBT", "Start_Stunde"));
            Assert.Equal(45, Handheld.Setting("AutoSyncBT", "Start_Minute"));
            Handheld.AssertRegisteredAt(DateTime.Now.AddHours(-1).Hour, 45);
        }

        [Fact]
        public void SaveSchedule_Manual_StoresPlanung0AndClearsStart()
        {
            Handheld.Reset();
            Open();
            Control<RadioButton>("radio_timebased").PerformClick();
            // Saving time-based with the default choices registers a start, which the manual save
            // must then remove.
            Click("btn_submit_plan");
            Assert.NotNull(Handheld.RegisteredStart());
            Control<RadioButton>("radio_manual").PerformClick();
            Click("btn_submit_plan");
            Assert.Equal(0, Handheld.Setting("AutoSyncBT", "Planung"));
            Assert.Null(Handheld.RegisteredStart());
        }
    }
}
