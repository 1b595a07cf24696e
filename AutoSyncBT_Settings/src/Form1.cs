/*
 * Edits connection and scheduling values kept under the current user's AutoSyncBT registry key,
 * and registers the next launch of AutoSyncBT_silent.exe. The constructor loads the form from the
 * registry through GetSettings. The two buttons write separate groups of values into the same key:
 * the connection values (BTConnName, TimeToSync, ShutDownBth) and the schedule (Planung with its
 * hours and minutes). The radio-button handlers switch which time combo boxes are enabled, and
 * GetSettings drives them by setting Checked, so the order of its assignments matters. Saving a
 * schedule also computes the next run time and passes it, with the executable's path in the
 * application directory, to CeRunAppAtTime.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using WinMob.Klassen;
using WinMob;
using System.IO;


namespace AutoSyncBT_Settings
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
            // InitializeComponent fills the combo boxes, so their indexes can be set only after
            // it. Index 0 ("00") is the fallback, and GetSettings replaces it only when a stored
            // schedule names other values.
            cmb_from_hour.SelectedIndex = 0;
            cmb_from_min.SelectedIndex = 0;
            cmb_to_hour.SelectedIndex = 0;
            cmb_to_min.SelectedIndex = 0;
            cmb_time_hour.SelectedIndex = 0;
            cmb_time_min.SelectedIndex = 0;
            GetSettings();

        }

        /// <summary>
        /// Fills the connection list from the Comm\RasBook subkey names, then copies the stored
        /// values into the controls. A missing AutoSyncBT key leaves every control at its default.
        /// </summary>
        private void GetSettings()
        {
            //Comboboxen füllen
            RegistryKey rkey_BTComm = Registry.CurrentUser.OpenSubKey(@"Comm\RasBook");
            // Index 0 is a blank entry. btn_submit_Click refuses to save it, and it is selected
            // when the stored name is absent or no longer listed.
            cmb_BTConnName.Items.Add("");
            // A device without a phonebook key yet lists the blank entry alone.
            if (rkey_BTComm != null)
            {
                for (int i = 0; i < rkey_BTComm.GetSubKeyNames().Length; i++)
                {
                    cmb_BTConnName.Items.Add(rkey_BTComm.GetSubKeyNames()[i]);
                }
                rkey_BTComm.Close();
            }


            ////Settings auswerten

            RegistryKey einstellungen = Registry.CurrentUser.OpenSubKey(@"AutoSyncBT");
            if (einstellungen != null)
            {
                // The stored name must match one of the listed entries, so a connection that no
                // longer exists falls back to the blank entry.
                if (einstellungen.GetValue("BTConnName") != null && cmb_BTConnName.Items.Contains(einstellungen.GetValue("BTConnName").ToString()))
                {
                    cmb_BTConnName.SelectedIndex = cmb_BTConnName.Items.IndexOf(einstellungen.GetValue("BTConnName").ToString());
                }
                else
                {
                    cmb_BTConnName.SelectedIndex = 0;
                }
                // The TrackBar accepts only 1 to 30, so the stored TimeToSync must lie in that
                // range. Where only a schedule was saved, both keep the window's defaults.
                tb_TimeToSync.Value = Convert.ToInt32(einstellungen.GetValue("TimeToSync", tb_TimeToSync.Value));
                // A missing ShutDownBth counts as 1, so the box stays checked. Any stored value
                // other than 1 clears it.
                if (Convert.ToInt32(einstellungen.GetValue("ShutDownBth", 1)) == 1)
                {
                    chk_Bluetooth.Checked = true;
                }
                else
                {
                    chk_Bluetooth.Checked = false;
                }

                // Convert.ToInt32 turns a missing value into 0, so a key without Planung shows
                // manual start. Values other than 0, 1 or 2 change no control.
                if (Convert.ToInt32(einstellungen.GetValue("Planung")) == 0)
                {
                    radio_manual.Checked = true;
                }
                else if (Convert.ToInt32(einstellungen.GetValue("Planung")) == 1)
                {
                    // Checking radio_timebased runs its handler, which checks radio_hourly and
                    // enables the window combo boxes. The next line restates that choice.
                    radio_timebased.Checked = true;
                    radio_hourly.Checked = true;
                    // Item i of each combo box is i written with two digits, so a stored hour or
                    // minute is used directly as the index: Start_Stunde 7 selects "07".
                    cmb_from_hour.SelectedIndex = Convert.ToInt32(einstellungen.GetValue("Start_Stunde"));
                    cmb_from_min.SelectedIndex = Convert.ToInt32(einstellungen.GetValue("Start_Minute"));
                    cmb_to_hour.SelectedIndex = Convert.ToInt32(einstellungen.GetValue("Ende_Stunde"));
                    cmb_to_min.SelectedIndex = Convert.ToInt32(einstellungen.GetValue("Ende_Minute"));
                }
                else if (Convert.ToInt32(einstellungen.GetValue("Planung")) == 2)
                {
                    radio_timebased.Checked = true;
                    // This must come after radio_timebased, because that handler resets the choice
                    // to hourly. radio_daily's own handler then enables only the single-time combo
                    // boxes.
                    radio_daily.Checked = true;
                    cmb_time_hour.SelectedIndex = Convert.ToInt32(einstellungen.GetValue("Start_Stunde"));
                    cmb_time_min.SelectedIndex = Convert.ToInt32(einstellungen.GetValue("Start_Minute"));
                }
                       
                einstellungen.Close();
            }                               
        }

        /// <summary>
        /// Shows the singular for 1 and the plural otherwise. For example, 5 gives "5 Minuten".
        /// </summary>
        private void tb_TimeToSync_ValueChanged(object sender, EventArgs e)
        {
            if (tb_TimeToSync.Value == 1)
            {
                lbl_TimeToSync_value.Text = tb_TimeToSync.Value.ToString() + " Minute";
            }
            else
            {
                lbl_TimeToSync_value.Text = tb_TimeToSync.Value.ToString() + " Minuten";
            }
        }

        private void btn_submit_Click(object sender, EventArgs e)
        {
            // A missing selection and the blank first entry are both rejected before anything is
            // written.
            if (cmb_BTConnName.SelectedItem == null || cmb_BTConnName.SelectedItem.ToString().Length == 0)
            {
                MessageBox.Show("Das Feld " + '"' + "Verbindungsname" + '"' + " ist leer");
                return;
            }
            // CreateSubKey opens the key or creates it. Only the connection values are written, so
            // a saved schedule in the same key is kept.
            RegistryKey rkey_box = Registry.CurrentUser.CreateSubKey(@"AutoSyncBT");
            rkey_box.SetValue("BTConnName", cmb_BTConnName.SelectedItem.ToString(), RegistryValueKind.String);
            rkey_box.SetValue("TimeToSync", tb_TimeToSync.Value, RegistryValueKind.DWord);
            if (chk_Bluetooth.Checked)
            {
                rkey_box.SetValue("ShutDownBth", 1, RegistryValueKind.DWord);
            }
            else
            {
                rkey_box.SetValue("ShutDownBth", 0, RegistryValueKind.DWord);
            }
            rkey_box.Close();
            MessageBox.Show("Die Daten wurden gespeichert");
        }

        /// <summary>
        /// CheckedChanged also fires when the button is cleared. This handler does not read
        /// Checked, so it disables the schedule controls in both cases.
        /// </summary>
        private void radio_manual_CheckedChanged(object sender, EventArgs e)
        {
            radio_hourly.Enabled = false;
            cmb_from_hour.Enabled = false;
            cmb_from_min.Enabled = false;
            cmb_to_hour.Enabled = false;
            cmb_to_min.Enabled = false;
            radio_daily.Enabled = false;
            cmb_time_hour.Enabled = false;
            cmb_time_min.Enabled = false;
        }

        /// <summary>
        /// Checking radio_hourly here puts every switch to time-based control into hourly mode with
        /// the window enabled, whatever sub-mode was shown before.
        /// </summary>
        private void radio_timebased_CheckedChanged(object sender, EventArgs e)
        {
            radio_hourly.Checked = true;
            radio_hourly.Enabled = true;
            cmb_from_hour.Enabled = true;
            cmb_from_min.Enabled = true;
            cmb_to_hour.Enabled = true;
            cmb_to_min.Enabled = true;
            radio_daily.Enabled = true;
            cmb_time_hour.Enabled = false;
            cmb_time_min.Enabled = false;
        }

        private void radio_hourly_CheckedChanged(object sender, EventArgs e)
        {
            cmb_from_hour.Enabled = true;
            cmb_from_min.Enabled = true;
            cmb_to_hour.Enabled = true;
            cmb_to_min.Enabled = true;
            cmb_time_hour.Enabled = false;
            cmb_time_min.Enabled = false;
        }

        /// <summary>
        /// Enables only the single start time that daily planning uses and greys out the from/to
        /// window. Like the other handlers, it does not check whether the button was checked or
        /// cleared.
        /// </summary>
        private void radio_daily_CheckedChanged(object sender, EventArgs e)
        {
            cmb_from_hour.Enabled = false;
            cmb_from_min.Enabled = false;
            cmb_to_hour.Enabled = false;
            cmb_to_min.Enabled = false;
            cmb_time_hour.Enabled = true;
            cmb_time_min.Enabled = true;
        }

        /// <summary>
        /// Stores the chosen mode, then registers the next launch of AutoSyncBT_silent.exe. Manual
        /// mode passes no time; hourly and daily pass a computed local time.
        /// </summary>
        private void btn_submit_plan_Click(object sender, EventArgs e)
        {
            DateTime newTime;
            Int64 filetime = 0;
            Int64 localtime = 0;
            SystemTime st = new SystemTime();
            // The clock is read once, so the parts of a run time all come from the same reading.
            DateTime now = DateTime.Now;
            if (radio_manual.Checked)
            {
                RegistryKey rkey_Planung = Registry.CurrentUser.CreateSubKey(@"AutoSyncBT");
                rkey_Planung.SetValue("Planung", 0, RegistryValueKind.DWord);
                rkey_Planung.Close();
                // Manual mode passes null where the other modes pass a time.
                API_Funktionen.CeRunAppAtTime(Path.Combine(Funktionen.GetApplicationDir(), @"AutoSyncBT_silent.exe"), null);
            }
            else if (radio_timebased.Checked)
            {
                if (radio_hourly.Checked)
                {
                    int Start_Stunde = Convert.ToInt32(cmb_from_hour.SelectedItem);
                    int Start_Minute = Convert.ToInt32(cmb_from_min.SelectedItem);
                    int Ende_Stunde = Convert.ToInt32(cmb_to_hour.SelectedItem);
                    int Ende_Minute = Convert.ToInt32(cmb_to_min.SelectedItem);
                    RegistryKey rkey_Planung = Registry.CurrentUser.CreateSubKey(@"AutoSyncBT");
                    rkey_Planung.SetValue("Planung", 1, RegistryValueKind.DWord);
                    rkey_Planung.SetValue("Start_Stunde", Start_Stunde, RegistryValueKind.DWord);
                    rkey_Planung.SetValue("Start_Minute", Start_Minute, RegistryValueKind.DWord);
                    rkey_Planung.SetValue("Ende_Stunde", Ende_Stunde, RegistryValueKind.DWord);
                    rkey_Planung.SetValue("Ende_Minute", Ende_Minute, RegistryValueKind.DWord);
                    rkey_Planung.Close();
                    // The candidate is the next hour at Start_Minute: at 14:37 with Start_Minute 5
                    // it is 15:05. The date parts come from the same shifted value, so at 23:37
                    // the candidate becomes 00:05 of the next day.
                    newTime = new DateTime(now.AddHours(1).Year, now.AddHours(1).Month, now.AddHours(1).Day, now.AddHours(1).Hour, Start_Minute, 0, 0);
                    // If the candidate passes TimeIsInRange against the stored window, it is
                    // scheduled as is. Otherwise the search below moves on to the next occurrence
                    // of Start_Stunde.
                    if (Funktionen.TimeIsInRange(Start_Stunde, Start_Minute, Ende_Stunde, Ende_Minute, newTime.Hour, newTime.Minute))
                    {
                        // ToFileTime yields a UTC file time, so the value goes through the
                        // local-file-time conversion before being split into st for
                        // CeRunAppAtTime.
                        filetime = newTime.ToFileTime();
                        API_Funktionen.FileTimeToLocalFileTime(ref filetime, ref localtime);
                        API_Funktionen.FileTimeToSystemTime(ref localtime, st);
                        API_Funktionen.CeRunAppAtTime(Path.Combine(Funktionen.GetApplicationDir(), @"AutoSyncBT_silent.exe"), st);
                    }
                    else
                    {
                        int counter = 1;
                        // counter starts at 1, so the first pass rebuilds the same candidate, and
                        // each later pass adds an hour. At 20:10 with a start of 08:00, the loop
                        // stops at 08:00 the next morning.
                        while (newTime.Hour != Start_Stunde)
                        {
                            newTime = new DateTime(now.AddHours(counter).Year, now.AddHours(counter).Month, now.AddHours(counter).Day, now.AddHours(counter).Hour, Start_Minute, 0, 0);
                            counter++;
                        }
                        filetime = newTime.ToFileTime();
                        API_Funktionen.FileTimeToLocalFileTime(ref filetime, ref localtime);
                        API_Funktionen.FileTimeToSystemTime(ref localtime, st);
                        API_Funktionen.CeRunAppAtTime(Path.Combine(Funktionen.GetApplicationDir(), @"AutoSyncBT_silent.exe"), st);
                    }
                }
                else
                {
                    int Start_Stunde = Convert.ToInt32(cmb_time_hour.SelectedItem);
                    int Start_Minute = Convert.ToInt32(cmb_time_min.SelectedItem);
                    RegistryKey rkey_Planung = Registry.CurrentUser.CreateSubKey(@"AutoSyncBT");
                    rkey_Planung.SetValue("Planung", 2, RegistryValueKind.DWord);
                    rkey_Planung.SetValue("Start_Stunde", Start_Stunde, RegistryValueKind.DWord);
                    rkey_Planung.SetValue("Start_Minute", Start_Minute, RegistryValueKind.DWord);
                    rkey_Planung.Close();
                    // The daily search starts one hour ahead, and with counter at 2 it continues
                    // from the second hour, so a run never falls in the current hour. At 14:37
                    // with a start of 14:05, it lands at 14:05 the next day.
                    newTime = new DateTime(now.AddHours(1).Year, now.AddHours(1).Month, now.AddHours(1).Day, now.AddHours(1).Hour, Start_Minute, 0, 0);
                    int counter = 2;
                    while (newTime.Hour != Start_Stunde)
                    {
                        newTime = new DateTime(now.AddHours(counter).Year, now.AddHours(counter).Month, now.AddHours(counter).Day, now.AddHours(counter).Hour, Start_Minute, 0, 0);
                        counter++;
                    }
                    filetime = newTime.ToFileTime();
                    API_Funktionen.FileTimeToLocalFileTime(ref filetime, ref localtime);
                    API_Funktionen.FileTimeToSystemTime(ref localtime, st);
                    API_Funktionen.CeRunAppAtTime(Path.Combine(Funktionen.GetApplicationDir(), @"AutoSyncBT_silent.exe"), st);
                }
            }
            MessageBox.Show("Die Planungseinstellungen wurden gespeichert");
        }
    }
}
