namespace BRIRARIA.HardwareManager
{
  partial class FrmSchedule
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSchedule));
      this.btnOk = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.scheduleType = new System.Windows.Forms.ComboBox();
      this.startTime = new System.Windows.Forms.MaskedTextBox();
      this.startTimeLabel = new System.Windows.Forms.Label();
      this.duration = new System.Windows.Forms.MaskedTextBox();
      this.durationLabel = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.scheduleName = new System.Windows.Forms.TextBox();
      this.scheduleTypeProps = new System.Windows.Forms.TabControl();
      this.hourlyScheduleProps = new System.Windows.Forms.TabPage();
      this.label2 = new System.Windows.Forms.Label();
      this.label8 = new System.Windows.Forms.Label();
      this.nHours = new System.Windows.Forms.NumericUpDown();
      this.dailyScheduleProps = new System.Windows.Forms.TabPage();
      this.nDaysLabel = new System.Windows.Forms.Label();
      this.nDays = new System.Windows.Forms.NumericUpDown();
      this.everyNDays = new System.Windows.Forms.RadioButton();
      this.everyDay = new System.Windows.Forms.RadioButton();
      this.weeklyScheduleProps = new System.Windows.Forms.TabPage();
      this.friday = new System.Windows.Forms.CheckBox();
      this.thursday = new System.Windows.Forms.CheckBox();
      this.wednesday = new System.Windows.Forms.CheckBox();
      this.tuesday = new System.Windows.Forms.CheckBox();
      this.monday = new System.Windows.Forms.CheckBox();
      this.sunday = new System.Windows.Forms.CheckBox();
      this.saturday = new System.Windows.Forms.CheckBox();
      this.label5 = new System.Windows.Forms.Label();
      this.nWeeksLabel = new System.Windows.Forms.Label();
      this.nWeeks = new System.Windows.Forms.NumericUpDown();
      this.monthlyScheduleProps = new System.Windows.Forms.TabPage();
      this.label7 = new System.Windows.Forms.Label();
      this.months = new System.Windows.Forms.CheckedListBox();
      this.label6 = new System.Windows.Forms.Label();
      this.dayNumber = new System.Windows.Forms.NumericUpDown();
      this.untilComplete = new System.Windows.Forms.CheckBox();
      this.scheduleTypeProps.SuspendLayout();
      this.hourlyScheduleProps.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nHours)).BeginInit();
      this.dailyScheduleProps.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nDays)).BeginInit();
      this.weeklyScheduleProps.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nWeeks)).BeginInit();
      this.monthlyScheduleProps.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dayNumber)).BeginInit();
      this.SuspendLayout();
      // 
      // btnOk
      // 
      this.btnOk.AccessibleDescription = null;
      this.btnOk.AccessibleName = null;
      resources.ApplyResources(this.btnOk, "btnOk");
      this.btnOk.BackgroundImage = null;
      this.btnOk.Font = null;
      this.btnOk.Name = "btnOk";
      this.btnOk.UseVisualStyleBackColor = true;
      this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
      // 
      // btnCancel
      // 
      this.btnCancel.AccessibleDescription = null;
      this.btnCancel.AccessibleName = null;
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.BackgroundImage = null;
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Font = null;
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // label1
      // 
      this.label1.AccessibleDescription = null;
      this.label1.AccessibleName = null;
      resources.ApplyResources(this.label1, "label1");
      this.label1.Font = null;
      this.label1.Name = "label1";
      // 
      // scheduleType
      // 
      this.scheduleType.AccessibleDescription = null;
      this.scheduleType.AccessibleName = null;
      resources.ApplyResources(this.scheduleType, "scheduleType");
      this.scheduleType.BackgroundImage = null;
      this.scheduleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.scheduleType.Font = null;
      this.scheduleType.FormattingEnabled = true;
      this.scheduleType.Name = "scheduleType";
      this.scheduleType.SelectedIndexChanged += new System.EventHandler(this.ScheduleTypeSelectedIndexChanged);
      // 
      // startTime
      // 
      this.startTime.AccessibleDescription = null;
      this.startTime.AccessibleName = null;
      resources.ApplyResources(this.startTime, "startTime");
      this.startTime.BackgroundImage = null;
      this.startTime.Font = null;
      this.startTime.Name = "startTime";
      this.startTime.ValidatingType = typeof(System.DateTime);
      // 
      // startTimeLabel
      // 
      this.startTimeLabel.AccessibleDescription = null;
      this.startTimeLabel.AccessibleName = null;
      resources.ApplyResources(this.startTimeLabel, "startTimeLabel");
      this.startTimeLabel.Font = null;
      this.startTimeLabel.Name = "startTimeLabel";
      // 
      // duration
      // 
      this.duration.AccessibleDescription = null;
      this.duration.AccessibleName = null;
      resources.ApplyResources(this.duration, "duration");
      this.duration.BackgroundImage = null;
      this.duration.Font = null;
      this.duration.Name = "duration";
      this.duration.ValidatingType = typeof(System.DateTime);
      // 
      // durationLabel
      // 
      this.durationLabel.AccessibleDescription = null;
      this.durationLabel.AccessibleName = null;
      resources.ApplyResources(this.durationLabel, "durationLabel");
      this.durationLabel.Font = null;
      this.durationLabel.Name = "durationLabel";
      // 
      // label4
      // 
      this.label4.AccessibleDescription = null;
      this.label4.AccessibleName = null;
      resources.ApplyResources(this.label4, "label4");
      this.label4.Font = null;
      this.label4.Name = "label4";
      // 
      // scheduleName
      // 
      this.scheduleName.AccessibleDescription = null;
      this.scheduleName.AccessibleName = null;
      resources.ApplyResources(this.scheduleName, "scheduleName");
      this.scheduleName.BackgroundImage = null;
      this.scheduleName.Font = null;
      this.scheduleName.Name = "scheduleName";
      // 
      // scheduleTypeProps
      // 
      this.scheduleTypeProps.AccessibleDescription = null;
      this.scheduleTypeProps.AccessibleName = null;
      resources.ApplyResources(this.scheduleTypeProps, "scheduleTypeProps");
      this.scheduleTypeProps.BackgroundImage = null;
      this.scheduleTypeProps.Controls.Add(this.hourlyScheduleProps);
      this.scheduleTypeProps.Controls.Add(this.dailyScheduleProps);
      this.scheduleTypeProps.Controls.Add(this.weeklyScheduleProps);
      this.scheduleTypeProps.Controls.Add(this.monthlyScheduleProps);
      this.scheduleTypeProps.Font = null;
      this.scheduleTypeProps.Name = "scheduleTypeProps";
      this.scheduleTypeProps.SelectedIndex = 0;
      // 
      // hourlyScheduleProps
      // 
      this.hourlyScheduleProps.AccessibleDescription = null;
      this.hourlyScheduleProps.AccessibleName = null;
      resources.ApplyResources(this.hourlyScheduleProps, "hourlyScheduleProps");
      this.hourlyScheduleProps.BackgroundImage = null;
      this.hourlyScheduleProps.Controls.Add(this.label2);
      this.hourlyScheduleProps.Controls.Add(this.label8);
      this.hourlyScheduleProps.Controls.Add(this.nHours);
      this.hourlyScheduleProps.Font = null;
      this.hourlyScheduleProps.Name = "hourlyScheduleProps";
      this.hourlyScheduleProps.UseVisualStyleBackColor = true;
      // 
      // label2
      // 
      this.label2.AccessibleDescription = null;
      this.label2.AccessibleName = null;
      resources.ApplyResources(this.label2, "label2");
      this.label2.Font = null;
      this.label2.Name = "label2";
      // 
      // label8
      // 
      this.label8.AccessibleDescription = null;
      this.label8.AccessibleName = null;
      resources.ApplyResources(this.label8, "label8");
      this.label8.Font = null;
      this.label8.Name = "label8";
      // 
      // nHours
      // 
      this.nHours.AccessibleDescription = null;
      this.nHours.AccessibleName = null;
      resources.ApplyResources(this.nHours, "nHours");
      this.nHours.Font = null;
      this.nHours.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
      this.nHours.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.nHours.Name = "nHours";
      this.nHours.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // dailyScheduleProps
      // 
      this.dailyScheduleProps.AccessibleDescription = null;
      this.dailyScheduleProps.AccessibleName = null;
      resources.ApplyResources(this.dailyScheduleProps, "dailyScheduleProps");
      this.dailyScheduleProps.BackgroundImage = null;
      this.dailyScheduleProps.Controls.Add(this.nDaysLabel);
      this.dailyScheduleProps.Controls.Add(this.nDays);
      this.dailyScheduleProps.Controls.Add(this.everyNDays);
      this.dailyScheduleProps.Controls.Add(this.everyDay);
      this.dailyScheduleProps.Font = null;
      this.dailyScheduleProps.Name = "dailyScheduleProps";
      this.dailyScheduleProps.UseVisualStyleBackColor = true;
      // 
      // nDaysLabel
      // 
      this.nDaysLabel.AccessibleDescription = null;
      this.nDaysLabel.AccessibleName = null;
      resources.ApplyResources(this.nDaysLabel, "nDaysLabel");
      this.nDaysLabel.Font = null;
      this.nDaysLabel.Name = "nDaysLabel";
      // 
      // nDays
      // 
      this.nDays.AccessibleDescription = null;
      this.nDays.AccessibleName = null;
      resources.ApplyResources(this.nDays, "nDays");
      this.nDays.Font = null;
      this.nDays.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
      this.nDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.nDays.Name = "nDays";
      this.nDays.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // everyNDays
      // 
      this.everyNDays.AccessibleDescription = null;
      this.everyNDays.AccessibleName = null;
      resources.ApplyResources(this.everyNDays, "everyNDays");
      this.everyNDays.BackgroundImage = null;
      this.everyNDays.Font = null;
      this.everyNDays.Name = "everyNDays";
      this.everyNDays.UseVisualStyleBackColor = true;
      this.everyNDays.CheckedChanged += new System.EventHandler(this.EveryNDaysCheckedChanged);
      // 
      // everyDay
      // 
      this.everyDay.AccessibleDescription = null;
      this.everyDay.AccessibleName = null;
      resources.ApplyResources(this.everyDay, "everyDay");
      this.everyDay.BackgroundImage = null;
      this.everyDay.Checked = true;
      this.everyDay.Font = null;
      this.everyDay.Name = "everyDay";
      this.everyDay.TabStop = true;
      this.everyDay.UseVisualStyleBackColor = true;
      // 
      // weeklyScheduleProps
      // 
      this.weeklyScheduleProps.AccessibleDescription = null;
      this.weeklyScheduleProps.AccessibleName = null;
      resources.ApplyResources(this.weeklyScheduleProps, "weeklyScheduleProps");
      this.weeklyScheduleProps.BackgroundImage = null;
      this.weeklyScheduleProps.Controls.Add(this.friday);
      this.weeklyScheduleProps.Controls.Add(this.thursday);
      this.weeklyScheduleProps.Controls.Add(this.wednesday);
      this.weeklyScheduleProps.Controls.Add(this.tuesday);
      this.weeklyScheduleProps.Controls.Add(this.monday);
      this.weeklyScheduleProps.Controls.Add(this.sunday);
      this.weeklyScheduleProps.Controls.Add(this.saturday);
      this.weeklyScheduleProps.Controls.Add(this.label5);
      this.weeklyScheduleProps.Controls.Add(this.nWeeksLabel);
      this.weeklyScheduleProps.Controls.Add(this.nWeeks);
      this.weeklyScheduleProps.Font = null;
      this.weeklyScheduleProps.Name = "weeklyScheduleProps";
      this.weeklyScheduleProps.UseVisualStyleBackColor = true;
      // 
      // friday
      // 
      this.friday.AccessibleDescription = null;
      this.friday.AccessibleName = null;
      resources.ApplyResources(this.friday, "friday");
      this.friday.BackgroundImage = null;
      this.friday.Font = null;
      this.friday.Name = "friday";
      this.friday.UseVisualStyleBackColor = true;
      // 
      // thursday
      // 
      this.thursday.AccessibleDescription = null;
      this.thursday.AccessibleName = null;
      resources.ApplyResources(this.thursday, "thursday");
      this.thursday.BackgroundImage = null;
      this.thursday.Font = null;
      this.thursday.Name = "thursday";
      this.thursday.UseVisualStyleBackColor = true;
      // 
      // wednesday
      // 
      this.wednesday.AccessibleDescription = null;
      this.wednesday.AccessibleName = null;
      resources.ApplyResources(this.wednesday, "wednesday");
      this.wednesday.BackgroundImage = null;
      this.wednesday.Font = null;
      this.wednesday.Name = "wednesday";
      this.wednesday.UseVisualStyleBackColor = true;
      // 
      // tuesday
      // 
      this.tuesday.AccessibleDescription = null;
      this.tuesday.AccessibleName = null;
      resources.ApplyResources(this.tuesday, "tuesday");
      this.tuesday.BackgroundImage = null;
      this.tuesday.Font = null;
      this.tuesday.Name = "tuesday";
      this.tuesday.UseVisualStyleBackColor = true;
      // 
      // monday
      // 
      this.monday.AccessibleDescription = null;
      this.monday.AccessibleName = null;
      resources.ApplyResources(this.monday, "monday");
      this.monday.BackgroundImage = null;
      this.monday.Font = null;
      this.monday.Name = "monday";
      this.monday.UseVisualStyleBackColor = true;
      // 
      // sunday
      // 
      this.sunday.AccessibleDescription = null;
      this.sunday.AccessibleName = null;
      resources.ApplyResources(this.sunday, "sunday");
      this.sunday.BackgroundImage = null;
      this.sunday.Font = null;
      this.sunday.Name = "sunday";
      this.sunday.UseVisualStyleBackColor = true;
      // 
      // saturday
      // 
      this.saturday.AccessibleDescription = null;
      this.saturday.AccessibleName = null;
      resources.ApplyResources(this.saturday, "saturday");
      this.saturday.BackgroundImage = null;
      this.saturday.Font = null;
      this.saturday.Name = "saturday";
      this.saturday.UseVisualStyleBackColor = true;
      // 
      // label5
      // 
      this.label5.AccessibleDescription = null;
      this.label5.AccessibleName = null;
      resources.ApplyResources(this.label5, "label5");
      this.label5.Font = null;
      this.label5.Name = "label5";
      // 
      // nWeeksLabel
      // 
      this.nWeeksLabel.AccessibleDescription = null;
      this.nWeeksLabel.AccessibleName = null;
      resources.ApplyResources(this.nWeeksLabel, "nWeeksLabel");
      this.nWeeksLabel.Font = null;
      this.nWeeksLabel.Name = "nWeeksLabel";
      // 
      // nWeeks
      // 
      this.nWeeks.AccessibleDescription = null;
      this.nWeeks.AccessibleName = null;
      resources.ApplyResources(this.nWeeks, "nWeeks");
      this.nWeeks.Font = null;
      this.nWeeks.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
      this.nWeeks.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.nWeeks.Name = "nWeeks";
      this.nWeeks.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // monthlyScheduleProps
      // 
      this.monthlyScheduleProps.AccessibleDescription = null;
      this.monthlyScheduleProps.AccessibleName = null;
      resources.ApplyResources(this.monthlyScheduleProps, "monthlyScheduleProps");
      this.monthlyScheduleProps.BackgroundImage = null;
      this.monthlyScheduleProps.Controls.Add(this.label7);
      this.monthlyScheduleProps.Controls.Add(this.months);
      this.monthlyScheduleProps.Controls.Add(this.label6);
      this.monthlyScheduleProps.Controls.Add(this.dayNumber);
      this.monthlyScheduleProps.Font = null;
      this.monthlyScheduleProps.Name = "monthlyScheduleProps";
      this.monthlyScheduleProps.UseVisualStyleBackColor = true;
      // 
      // label7
      // 
      this.label7.AccessibleDescription = null;
      this.label7.AccessibleName = null;
      resources.ApplyResources(this.label7, "label7");
      this.label7.Font = null;
      this.label7.Name = "label7";
      // 
      // months
      // 
      this.months.AccessibleDescription = null;
      this.months.AccessibleName = null;
      resources.ApplyResources(this.months, "months");
      this.months.BackgroundImage = null;
      this.months.Font = null;
      this.months.FormattingEnabled = true;
      this.months.Name = "months";
      // 
      // label6
      // 
      this.label6.AccessibleDescription = null;
      this.label6.AccessibleName = null;
      resources.ApplyResources(this.label6, "label6");
      this.label6.Font = null;
      this.label6.Name = "label6";
      // 
      // dayNumber
      // 
      this.dayNumber.AccessibleDescription = null;
      this.dayNumber.AccessibleName = null;
      resources.ApplyResources(this.dayNumber, "dayNumber");
      this.dayNumber.Font = null;
      this.dayNumber.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
      this.dayNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.dayNumber.Name = "dayNumber";
      this.dayNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // untilComplete
      // 
      this.untilComplete.AccessibleDescription = null;
      this.untilComplete.AccessibleName = null;
      resources.ApplyResources(this.untilComplete, "untilComplete");
      this.untilComplete.BackgroundImage = null;
      this.untilComplete.Checked = true;
      this.untilComplete.CheckState = System.Windows.Forms.CheckState.Checked;
      this.untilComplete.Font = null;
      this.untilComplete.Name = "untilComplete";
      this.untilComplete.UseVisualStyleBackColor = true;
      this.untilComplete.CheckedChanged += new System.EventHandler(this.UntilCompleteCheckedChanged);
      // 
      // FrmSchedule
      // 
      this.AcceptButton = this.btnOk;
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImage = null;
      this.CancelButton = this.btnCancel;
      this.Controls.Add(this.untilComplete);
      this.Controls.Add(this.scheduleTypeProps);
      this.Controls.Add(this.scheduleName);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.duration);
      this.Controls.Add(this.durationLabel);
      this.Controls.Add(this.startTime);
      this.Controls.Add(this.startTimeLabel);
      this.Controls.Add(this.scheduleType);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.btnCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = null;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmSchedule";
      this.ShowInTaskbar = false;
      this.scheduleTypeProps.ResumeLayout(false);
      this.hourlyScheduleProps.ResumeLayout(false);
      this.hourlyScheduleProps.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nHours)).EndInit();
      this.dailyScheduleProps.ResumeLayout(false);
      this.dailyScheduleProps.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nDays)).EndInit();
      this.weeklyScheduleProps.ResumeLayout(false);
      this.weeklyScheduleProps.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nWeeks)).EndInit();
      this.monthlyScheduleProps.ResumeLayout(false);
      this.monthlyScheduleProps.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dayNumber)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox scheduleType;
    private System.Windows.Forms.MaskedTextBox startTime;
    private System.Windows.Forms.Label startTimeLabel;
    private System.Windows.Forms.MaskedTextBox duration;
    private System.Windows.Forms.Label durationLabel;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.TextBox scheduleName;
    private System.Windows.Forms.TabControl scheduleTypeProps;
    private System.Windows.Forms.TabPage dailyScheduleProps;
    private System.Windows.Forms.TabPage weeklyScheduleProps;
    private System.Windows.Forms.TabPage monthlyScheduleProps;
    private System.Windows.Forms.NumericUpDown nDays;
    private System.Windows.Forms.RadioButton everyNDays;
    private System.Windows.Forms.RadioButton everyDay;
    private System.Windows.Forms.Label nDaysLabel;
    private System.Windows.Forms.Label nWeeksLabel;
    private System.Windows.Forms.NumericUpDown nWeeks;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.CheckBox tuesday;
    private System.Windows.Forms.CheckBox monday;
    private System.Windows.Forms.CheckBox sunday;
    private System.Windows.Forms.CheckBox saturday;
    private System.Windows.Forms.CheckBox thursday;
    private System.Windows.Forms.CheckBox wednesday;
    private System.Windows.Forms.CheckBox friday;
    private System.Windows.Forms.NumericUpDown dayNumber;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.CheckedListBox months;
    private System.Windows.Forms.CheckBox untilComplete;
    private System.Windows.Forms.TabPage hourlyScheduleProps;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.NumericUpDown nHours;

  }
}
