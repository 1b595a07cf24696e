namespace AutoSyncBT_Settings
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.TabControl tab_Connection;
        private System.Windows.Forms.TabPage tab_Connections;
        private System.Windows.Forms.Label lbl_Bluetooh;
        private System.Windows.Forms.CheckBox chk_Bluetooth;
        private System.Windows.Forms.Label lbl_TimeToSync_value;
        private System.Windows.Forms.TrackBar tb_TimeToSync;
        private System.Windows.Forms.Label lbl_TimeToSync;
        private System.Windows.Forms.Label lbl_BTConnName;
        private System.Windows.Forms.Label lbl_Anweisung;
        private System.Windows.Forms.Button btn_submit;
        private System.Windows.Forms.TabPage tab_planning;
        private System.Windows.Forms.Label lbl_Anweisung2;
        private System.Windows.Forms.RadioButton radio_timebased;
        private System.Windows.Forms.RadioButton radio_manual;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton radio_hourly;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radio_daily;
        private System.Windows.Forms.Label lbl_from;
        private System.Windows.Forms.Label lbl_to;
        private System.Windows.Forms.ComboBox cmb_from_hour;
        private System.Windows.Forms.ComboBox cmb_to_min;
        private System.Windows.Forms.ComboBox cmb_to_hour;
        private System.Windows.Forms.ComboBox cmb_from_min;
        private System.Windows.Forms.ComboBox cmb_time_min;
        private System.Windows.Forms.ComboBox cmb_time_hour;
        private System.Windows.Forms.Label lbl_time;
        private System.Windows.Forms.Button btn_submit_plan;
        private System.Windows.Forms.ComboBox cmb_BTConnName;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static void AddTwoDigitItems(System.Windows.Forms.ComboBox combo, int count)
        {
            for (int i = 0; i < count; i++)
            {
                combo.Items.Add(i.ToString("00"));
            }
        }

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.tab_Connection = new System.Windows.Forms.TabControl();
            this.tab_Connections = new System.Windows.Forms.TabPage();
            this.lbl_Bluetooh = new System.Windows.Forms.Label();
            this.chk_Bluetooth = new System.Windows.Forms.CheckBox();
            this.lbl_TimeToSync_value = new System.Windows.Forms.Label();
            this.tb_TimeToSync = new System.Windows.Forms.TrackBar();
            this.lbl_TimeToSync = new System.Windows.Forms.Label();
            this.lbl_BTConnName = new System.Windows.Forms.Label();
            this.lbl_Anweisung = new System.Windows.Forms.Label();
            this.btn_submit = new System.Windows.Forms.Button();
            this.tab_planning = new System.Windows.Forms.TabPage();
            this.btn_submit_plan = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbl_time = new System.Windows.Forms.Label();
            this.cmb_time_min = new System.Windows.Forms.ComboBox();
            this.cmb_time_hour = new System.Windows.Forms.ComboBox();
            this.cmb_to_min = new System.Windows.Forms.ComboBox();
            this.cmb_to_hour = new System.Windows.Forms.ComboBox();
            this.cmb_from_min = new System.Windows.Forms.ComboBox();
            this.cmb_from_hour = new System.Windows.Forms.ComboBox();
            this.lbl_to = new System.Windows.Forms.Label();
            this.lbl_from = new System.Windows.Forms.Label();
            this.radio_daily = new System.Windows.Forms.RadioButton();
            this.radio_hourly = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radio_manual = new System.Windows.Forms.RadioButton();
            this.radio_timebased = new System.Windows.Forms.RadioButton();
            this.lbl_Anweisung2 = new System.Windows.Forms.Label();
            this.cmb_BTConnName = new System.Windows.Forms.ComboBox();
            this.tab_Connection.SuspendLayout();
            this.tab_Connections.SuspendLayout();
            this.tab_planning.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab_Connection
            // 
            this.tab_Connection.Controls.Add(this.tab_Connections);
            this.tab_Connection.Controls.Add(this.tab_planning);
            this.tab_Connection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_Connection.Location = new System.Drawing.Point(0, 0);
            this.tab_Connection.Name = "tab_Connection";
            this.tab_Connection.SelectedIndex = 0;
            this.tab_Connection.Size = new System.Drawing.Size(240, 400);
            this.tab_Connection.TabIndex = 10;
            // 
            // tab_Connections
            // 
            this.tab_Connections.AutoScroll = true;
            this.tab_Connections.Controls.Add(this.cmb_BTConnName);
            this.tab_Connections.Controls.Add(this.lbl_Bluetooh);
            this.tab_Connections.Controls.Add(this.chk_Bluetooth);
            this.tab_Connections.Controls.Add(this.lbl_TimeToSync_value);
            this.tab_Connections.Controls.Add(this.tb_TimeToSync);
            this.tab_Connections.Controls.Add(this.lbl_TimeToSync);
            this.tab_Connections.Controls.Add(this.lbl_BTConnName);
            this.tab_Connections.Controls.Add(this.lbl_Anweisung);
            this.tab_Connections.Controls.Add(this.btn_submit);
            this.tab_Connections.Location = new System.Drawing.Point(0, 0);
            this.tab_Connections.Name = "tab_Connections";
            this.tab_Connections.Size = new System.Drawing.Size(240, 377);
            this.tab_Connections.Text = "Verbindungseinstellungen";
            // 
            // lbl_Bluetooh
            // 
            this.lbl_Bluetooh.Location = new System.Drawing.Point(3, 222);
            this.lbl_Bluetooh.Name = "lbl_Bluetooh";
            this.lbl_Bluetooh.Size = new System.Drawing.Size(203, 30);
            this.lbl_Bluetooh.Text = "Bluetooth nach Synchronisation ausschalten?";
            // 
            // chk_Bluetooth
            // 
            this.chk_Bluetooth.Checked = true;
            this.chk_Bluetooth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Bluetooth.Location = new System.Drawing.Point(3, 255);
            this.chk_Bluetooth.Name = "chk_Bluetooth";
            this.chk_Bluetooth.Size = new System.Drawing.Size(190, 20);
            this.chk_Bluetooth.TabIndex = 14;
            this.chk_Bluetooth.Text = "Bluetooth ausschalten";
            // 
            // lbl_TimeToSync_value
            // 
            this.lbl_TimeToSync_value.Location = new System.Drawing.Point(63, 190);
            this.lbl_TimeToSync_value.Name = "lbl_TimeToSync_value";
            this.lbl_TimeToSync_value.Size = new System.Drawing.Size(100, 20);
            this.lbl_TimeToSync_value.Text = "1 Minute";
            this.lbl_TimeToSync_value.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tb_TimeToSync
            // 
            this.tb_TimeToSync.Location = new System.Drawing.Point(3, 143);
            this.tb_TimeToSync.Maximum = 30;
            this.tb_TimeToSync.Minimum = 1;
            this.tb_TimeToSync.Name = "tb_TimeToSync";
            this.tb_TimeToSync.Size = new System.Drawing.Size(220, 45);
            this.tb_TimeToSync.TabIndex = 13;
            this.tb_TimeToSync.Value = 1;
            this.tb_TimeToSync.ValueChanged += new System.EventHandler(this.tb_TimeToSync_ValueChanged);
            // 
            // lbl_TimeToSync
            // 
            this.lbl_TimeToSync.Location = new System.Drawing.Point(3, 123);
            this.lbl_TimeToSync.Name = "lbl_TimeToSync";
            this.lbl_TimeToSync.Size = new System.Drawing.Size(140, 20);
            this.lbl_TimeToSync.Text = "Synchronisationsdauer:";
            // 
            // lbl_BTConnName
            // 
            this.lbl_BTConnName.Location = new System.Drawing.Point(3, 52);
            this.lbl_BTConnName.Name = "lbl_BTConnName";
            this.lbl_BTConnName.Size = new System.Drawing.Size(120, 20);
            this.lbl_BTConnName.Text = "Verbindungsname:";
            // 
            // lbl_Anweisung
            // 
            this.lbl_Anweisung.Location = new System.Drawing.Point(3, 4);
            this.lbl_Anweisung.Name = "lbl_Anweisung";
            this.lbl_Anweisung.Size = new System.Drawing.Size(200, 30);
            this.lbl_Anweisung.Text = "Bitte geben Sie die geforderten Daten ein:";
            // 
            // btn_submit
            // 
            this.btn_submit.Location = new System.Drawing.Point(3, 290);
            this.btn_submit.Name = "btn_submit";
            this.btn_submit.Size = new System.Drawing.Size(140, 20);
            this.btn_submit.TabIndex = 12;
            this.btn_submit.Text = "Daten speichern";
            this.btn_submit.Click += new System.EventHandler(this.btn_submit_Click);
            // 
            // tab_planning
            // 
            this.tab_planning.AutoScroll = true;
            this.tab_planning.Controls.Add(this.btn_submit_plan);
            this.tab_planning.Controls.Add(this.panel2);
            this.tab_planning.Controls.Add(this.panel1);
            this.tab_planning.Controls.Add(this.lbl_Anweisung2);
            this.tab_planning.Location = new System.Drawing.Point(0, 0);
            this.tab_planning.Name = "tab_planning";
            this.tab_planning.Size = new System.Drawing.Size(240, 377);
            this.tab_planning.Text = "Planung";
            // 
            // btn_submit_plan
            // 
            this.btn_submit_plan.Location = new System.Drawing.Point(3, 290);
            this.btn_submit_plan.Name = "btn_submit_plan";
            this.btn_submit_plan.Size = new System.Drawing.Size(140, 20);
            this.btn_submit_plan.TabIndex = 5;
            this.btn_submit_plan.Text = "Planung speichern";
            this.btn_submit_plan.Click += new System.EventHandler(this.btn_submit_plan_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lbl_time);
            this.panel2.Controls.Add(this.cmb_time_min);
            this.panel2.Controls.Add(this.cmb_time_hour);
            this.panel2.Controls.Add(this.cmb_to_min);
            this.panel2.Controls.Add(this.cmb_to_hour);
            this.panel2.Controls.Add(this.cmb_from_min);
            this.panel2.Controls.Add(this.cmb_from_hour);
            this.panel2.Controls.Add(this.lbl_to);
            this.panel2.Controls.Add(this.lbl_from);
            this.panel2.Controls.Add(this.radio_daily);
            this.panel2.Controls.Add(this.radio_hourly);
            this.panel2.Location = new System.Drawing.Point(30, 112);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(182, 164);
            // 
            // lbl_time
            // 
            this.lbl_time.Location = new System.Drawing.Point(37, 129);
            this.lbl_time.Name = "lbl_time";
            this.lbl_time.Size = new System.Drawing.Size(30, 20);
            this.lbl_time.Text = "Um:";
            // 
            // cmb_time_min
            // 
            this.cmb_time_min.Enabled = false;
            AddTwoDigitItems(this.cmb_time_min, 60);
            this.cmb_time_min.Location = new System.Drawing.Point(119, 127);
            this.cmb_time_min.Name = "cmb_time_min";
            this.cmb_time_min.Size = new System.Drawing.Size(40, 22);
            this.cmb_time_min.TabIndex = 9;
            // 
            // cmb_time_hour
            // 
            this.cmb_time_hour.Enabled = false;
            AddTwoDigitItems(this.cmb_time_hour, 24);
            this.cmb_time_hour.Location = new System.Drawing.Point(73, 127);
            this.cmb_time_hour.Name = "cmb_time_hour";
            this.cmb_time_hour.Size = new System.Drawing.Size(40, 22);
            this.cmb_time_hour.TabIndex = 8;
            // 
            // cmb_to_min
            // 
            this.cmb_to_min.Enabled = false;
            AddTwoDigitItems(this.cmb_to_min, 60);
            this.cmb_to_min.Location = new System.Drawing.Point(119, 52);
            this.cmb_to_min.Name = "cmb_to_min";
            this.cmb_to_min.Size = new System.Drawing.Size(40, 22);
            this.cmb_to_min.TabIndex = 7;
            // 
            // cmb_to_hour
            // 
            this.cmb_to_hour.Enabled = false;
            AddTwoDigitItems(this.cmb_to_hour, 24);
            this.cmb_to_hour.Location = new System.Drawing.Point(73, 52);
            this.cmb_to_hour.Name = "cmb_to_hour";
            this.cmb_to_hour.Size = new System.Drawing.Size(40, 22);
            this.cmb_to_hour.TabIndex = 6;
            // 
            // cmb_from_min
            // 
            this.cmb_from_min.Enabled = false;
            AddTwoDigitItems(this.cmb_from_min, 60);
            this.cmb_from_min.Location = new System.Drawing.Point(119, 24);
            this.cmb_from_min.Name = "cmb_from_min";
            this.cmb_from_min.Size = new System.Drawing.Size(40, 22);
            this.cmb_from_min.TabIndex = 5;
            // 
            // cmb_from_hour
            // 
            this.cmb_from_hour.Enabled = false;
            AddTwoDigitItems(this.cmb_from_hour, 24);
            this.cmb_from_hour.Location = new System.Drawing.Point(73, 24);
            this.cmb_from_hour.Name = "cmb_from_hour";
            this.cmb_from_hour.Size = new System.Drawing.Size(40, 22);
            this.cmb_from_hour.TabIndex = 5;
            // 
            // lbl_to
            // 
            this.lbl_to.Location = new System.Drawing.Point(37, 54);
            this.lbl_to.Name = "lbl_to";
            this.lbl_to.Size = new System.Drawing.Size(30, 20);
            this.lbl_to.Text = "Bis:";
            // 
            // lbl_from
            // 
            this.lbl_from.Location = new System.Drawing.Point(37, 26);
            this.lbl_from.Name = "lbl_from";
            this.lbl_from.Size = new System.Drawing.Size(30, 20);
            this.lbl_from.Text = "Von:";
            // 
            // radio_daily
            // 
            this.radio_daily.Enabled = false;
            this.radio_daily.Location = new System.Drawing.Point(3, 101);
            this.radio_daily.Name = "radio_daily";
            this.radio_daily.Size = new System.Drawing.Size(100, 20);
            this.radio_daily.TabIndex = 5;
            this.radio_daily.TabStop = false;
            this.radio_daily.Text = "Täglich";
            this.radio_daily.CheckedChanged += new System.EventHandler(this.radio_daily_CheckedChanged);
            // 
            // radio_hourly
            // 
            this.radio_hourly.Checked = true;
            this.radio_hourly.Enabled = false;
            this.radio_hourly.Location = new System.Drawing.Point(3, 3);
            this.radio_hourly.Name = "radio_hourly";
            this.radio_hourly.Size = new System.Drawing.Size(100, 20);
            this.radio_hourly.TabIndex = 0;
            this.radio_hourly.Text = "Stündlich";
            this.radio_hourly.CheckedChanged += new System.EventHandler(this.radio_hourly_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radio_manual);
            this.panel1.Controls.Add(this.radio_timebased);
            this.panel1.Location = new System.Drawing.Point(3, 51);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(210, 55);
            // 
            // radio_manual
            // 
            this.radio_manual.Checked = true;
            this.radio_manual.Location = new System.Drawing.Point(3, 3);
            this.radio_manual.Name = "radio_manual";
            this.radio_manual.Size = new System.Drawing.Size(200, 20);
            this.radio_manual.TabIndex = 1;
            this.radio_manual.Text = "Manuell starten";
            this.radio_manual.CheckedChanged += new System.EventHandler(this.radio_manual_CheckedChanged);
            // 
            // radio_timebased
            // 
            this.radio_timebased.Location = new System.Drawing.Point(3, 29);
            this.radio_timebased.Name = "radio_timebased";
            this.radio_timebased.Size = new System.Drawing.Size(200, 20);
            this.radio_timebased.TabIndex = 2;
            this.radio_timebased.TabStop = false;
            this.radio_timebased.Text = "Zeitgesteuert starten";
            this.radio_timebased.CheckedChanged += new System.EventHandler(this.radio_timebased_CheckedChanged);
            // 
            // lbl_Anweisung2
            // 
            this.lbl_Anweisung2.Location = new System.Drawing.Point(3, 4);
            this.lbl_Anweisung2.Name = "lbl_Anweisung2";
            this.lbl_Anweisung2.Size = new System.Drawing.Size(200, 30);
            this.lbl_Anweisung2.Text = "Bitte nehmen Sie die Planungseinstellungen vor:";
            // 
            // cmb_BTConnName
            // 
            this.cmb_BTConnName.Location = new System.Drawing.Point(7, 75);
            this.cmb_BTConnName.Name = "cmb_BTConnName";
            this.cmb_BTConnName.Size = new System.Drawing.Size(156, 22);
            this.cmb_BTConnName.TabIndex = 19;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 400);
            this.Controls.Add(this.tab_Connection);
            this.Menu = this.mainMenu1;
            this.Name = "Form1";
            this.Text = "AutoSyncBT Einstellungen";
            this.tab_Connection.ResumeLayout(false);
            this.tab_Connections.ResumeLayout(false);
            this.tab_planning.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
