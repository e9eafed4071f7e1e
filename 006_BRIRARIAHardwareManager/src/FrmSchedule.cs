/*
 * Edits one hardware read schedule in a modal dialog. The constructor fills the type combo and
 * month list, and picking a type reattaches only the matching tab page. The OK handler validates
 * the fields and sets DialogResult to OK only when every check passes. The HardwareReadSchedule
 * property builds a new schedule object from the controls on get and fills the controls from a
 * given object on set. The combo's SelectedIndex is cast straight to ScheduleType, so this assumes
 * the enum values run 0, 1, 2… in the order Enum.GetValues returns them.
 */
using System;
using BRIRARIA.DataAccessLayer.Hardware;
using System.Windows.Forms;
using BRIRARIA.Utils;
using BRIRARIA.Utils.Hardware;
using HardwareReadSchedule = BRIRARIA.Utils.Hardware.HardwareReadSchedule;
using System.Threading;

namespace BRIRARIA.HardwareManager
{
  /// <summary>
  /// Hardware input schedule form
  /// </summary>
  public partial class FrmSchedule : Form
  {
    public FrmSchedule()
    {
      InitializeComponent();

      // Runs after InitializeComponent because it fills and rearranges controls that the designer
      // code creates.
      PrepareForm();
    }

    private void PrepareForm()
    {
      // All pages are detached first, so the SelectedIndex change below can reattach just the page
      // for the first type.
      HideScheduleTypePropsTabs();

      foreach (ScheduleType st in Enum.GetValues(typeof(ScheduleType)))
      {
        scheduleType.Items.Add(BRIRARIATypesToString.ScheduleTypeToString(st));
      }
      // The combo starts at -1, so this assignment fires ScheduleTypeSelectedIndexChanged, which
      // shows the first type's page and sets whether the start time is enabled.
      scheduleType.SelectedIndex = 0;

      // List position i is later cast to (Months)i in both CreateHardwareReadSchedule and
      // LoadHardwareReadSchedule, so positions 0–11 must line up with the Months values.
      for (int curMonth = 0; curMonth < 12; curMonth++)
      {
        months.Items.Add(BRIRARIATypesToString.MonthToString(curMonth));
      }
    }

    private void HideScheduleTypePropsTabs()
    {
      // Clearing Parent removes the page from TabPages, so index 0 always points at the next
      // remaining page and the loop ends at zero. The pages stay referenced by their fields, so
      // they can be reattached later.
      while (scheduleTypeProps.TabCount > 0)
      {
        scheduleTypeProps.TabPages[0].Parent = null;
      }
    }

    private void ActivateScheduleTypeTab(int st)
    {
      HideScheduleTypePropsTabs();

      // An index outside the four cases leaves the tab control with no page at all.
      switch (st)
      {
        case (int)ScheduleType.Hourly:
          this.hourlyScheduleProps.Parent = scheduleTypeProps;
          break;
        case (int)ScheduleType.Daily:
          this.dailyScheduleProps.Parent = scheduleTypeProps;
          break;
        case (int)ScheduleType.Weekly:
          this.weeklyScheduleProps.Parent = scheduleTypeProps;
          break;
        case (int)ScheduleType.Monthly:
          this.monthlyScheduleProps.Parent = scheduleTypeProps;
          break;
      }
    }

    private void ScheduleTypeSelectedIndexChanged(object sender, EventArgs e)
    {
      ActivateScheduleTypeTab(scheduleType.SelectedIndex);

      ScheduleType st = (ScheduleType)scheduleType.SelectedIndex;

      // Hourly schedules take no start time. BtnOkClick skips validating a disabled start time,
      // and CreateHardwareReadSchedule writes "00:00" in its place.
      startTime.Enabled = (st != ScheduleType.Hourly);
      startTimeLabel.Enabled = startTime.Enabled;
    }

    private void EveryNDaysCheckedChanged(object sender, EventArgs e)
    {
      // Both radio buttons sit in the same page, so this one handler sees both transitions.
      nDays.Enabled = everyNDays.Checked;
      nDaysLabel.Enabled = everyNDays.Checked;
    }

    private void UntilCompleteCheckedChanged(object sender, EventArgs e)
    {
      duration.Enabled = !untilComplete.Checked;
      durationLabel.Enabled = !untilComplete.Checked;
    }

    private void BtnOkClick(object sender, EventArgs e)
    {
      // The OK button has no DialogResult of its own, so each early return below leaves the dialog
      // open; only reaching the end sets OK and closes it.
      DialogResult = DialogResult.None;

      if (startTime.Enabled && !AppUtils.IsValidTime(startTime.Text))
      {
        PelriLio.MessageBox.Show(AppResources.InvalidDateTimeStr, AppResources.ErrorStr,
          MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
        return;
      }

      if (!untilComplete.Checked && !AppUtils.IsValidTime(duration.Text))
      {
        PelriLio.MessageBox.Show(AppResources.InvalidDateTimeStr, AppResources.ErrorStr,
          MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
        return;
      }

      ScheduleType st = (ScheduleType)scheduleType.SelectedIndex;

      switch (st)
      {
        case ScheduleType.Weekly:
          // A weekly schedule needs at least one day checked.
          if (!(saturday.Checked || sunday.Checked || monday.Checked || tuesday.Checked ||
           wednesday.Checked || thursday.Checked || friday.Checked))
          {
            PelriLio.MessageBox.Show(AppResources.ItemNotSelectedStr, AppResources.ErrorStr,
                                          MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
            return;
          }
          break;
        case ScheduleType.Monthly:
          bool checkedFound = false;
          // Checked states are OR-ed together; for example, with only the third month checked the
          // flag goes false, false, true and stays true.
          for (int i = 0; i < months.Items.Count; i++)
          {
            checkedFound |= months.GetItemCheckState(i) == CheckState.Checked;
          }

          if (!checkedFound)
          {
            PelriLio.MessageBox.Show(AppResources.ItemNotSelectedStr, AppResources.ErrorStr,
                                          MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,AppUtils.MessageBoxOption, false);
            return;
          }
          break;
      }

      DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Create and update the the schedule type object that we have edited in form
    /// </summary>
    /// <returns>The schedule type object</returns>
    private HardwareReadSchedule CreateHardwareReadSchedule()
    {
      HardwareReadSchedule result;
      ScheduleType st = (ScheduleType)scheduleType.SelectedIndex;

      switch (st)
      {
        case ScheduleType.Hourly:
            HardwareReadScheduleHourly hourlySchedule =
              new HardwareReadScheduleHourly();
            hourlySchedule.EveryNHour = (int)nHours.Value;
            result = hourlySchedule;
            break;
        case ScheduleType.Daily:
          HardwareReadScheduleDaily dailySchedule =
            new HardwareReadScheduleDaily();

          dailySchedule.EveryDay = everyDay.Checked;
          // When EveryDay is true, EveryNDays keeps whatever default the object has.
          if (!dailySchedule.EveryDay)
          {
            dailySchedule.EveryNDays = (int)nDays.Value;
          }

          result = dailySchedule;
          break;
        case ScheduleType.Weekly:
          HardwareReadScheduleWeekly weeklySchedule =
            new HardwareReadScheduleWeekly();

          weeklySchedule.EveryNWeeks = (int)nWeeks.Value;
          weeklySchedule.SetDayState(DayOfWeek.Saturday, saturday.Checked);
          weeklySchedule.SetDayState(DayOfWeek.Sunday, sunday.Checked);
          weeklySchedule.SetDayState(DayOfWeek.Monday, monday.Checked);
          weeklySchedule.SetDayState(DayOfWeek.Tuesday, tuesday.Checked);
          weeklySchedule.SetDayState(DayOfWeek.Wednesday, wednesday.Checked);
          weeklySchedule.SetDayState(DayOfWeek.Thursday, thursday.Checked);
          weeklySchedule.SetDayState(DayOfWeek.Friday, friday.Checked);

          result = weeklySchedule;
          break;
        case ScheduleType.Monthly:
          HardwareReadScheduleMonthly monthlySchedule =
            new HardwareReadScheduleMonthly();

          monthlySchedule.Day = (int)dayNumber.Value;
          // This is true only when the UI culture's display name equals exactly "Persian"; any
          // other display name gives false.
          monthlySchedule.IsJalaliDate = Thread.CurrentThread.CurrentUICulture.DisplayName == "Persian";

          for (int i = 0; i < months.Items.Count; i++)
          {
            monthlySchedule.SetMonthState(
              (Months)i, (months.GetItemCheckState(i) == CheckState.Checked));
          }

          result = monthlySchedule;
          break;
        // A null result skips the shared fields below, so the property getter returns null.
        default:
          result = null;
          break;
      }

      if (result != null)
      {
        result.Name = scheduleName.Text;
        // A disabled start time, which means an Hourly schedule, is stored as "00:00" rather than
        // taken from the text box.
        result.StartTime = (startTime.Enabled) ? startTime.Text : "00:00";

        result.UntilComplete = untilComplete.Checked;
        if (!result.UntilComplete)
        {
          // With UntilComplete set, Duration keeps the object's default.
          result.Duration = duration.Text;
        }
      }

      return result;
    }

    /// <summary>
    /// Fill the schdeule type control with the given object
    /// </summary>
    /// <param name="hrs">The schedule type object</param>
    private void LoadHardwareReadSchedule(HardwareReadSchedule hrs)
    {
      // hrs is dereferenced right away, so a null value throws here.
      scheduleName.Text = hrs.Name;
      startTime.Text = hrs.StartTime;
      // Setting Checked fires UntilCompleteCheckedChanged, which enables or disables the duration
      // box to match.
      untilComplete.Checked = hrs.UntilComplete;
      if (!hrs.UntilComplete)
      {
        duration.Text = hrs.Duration;
      }
      // This fires the type-change handler, which swaps the visible page and sets whether the
      // start time is enabled, before the type-specific fields are filled.
      scheduleType.SelectedIndex = (int)(hrs.ScheduleType);

      if (hrs.ScheduleType == ScheduleType.Hourly)
      {
        HardwareReadScheduleHourly dailySchedule =
            (hrs as HardwareReadScheduleHourly);

        // If the object is not the expected subclass, as gives null and the controls keep their
        // current values.
        if (dailySchedule != null)
        {
          // NumericUpDown throws ArgumentOutOfRangeException for values outside its range of 1 to
          // 365.
          nHours.Value = dailySchedule.EveryNHour;
        }
      }
      else if (hrs.ScheduleType == ScheduleType.Daily)
      {
        HardwareReadScheduleDaily dailySchedule =
            (hrs as HardwareReadScheduleDaily);

        if (dailySchedule != null)
        {
          everyDay.Checked = dailySchedule.EveryDay;
          if (!dailySchedule.EveryDay)
          {
            // Checking this radio button unchecks everyDay and enables nDays through
            // EveryNDaysCheckedChanged.
            everyNDays.Checked = true;
            nDays.Value = dailySchedule.EveryNDays;
          }
        }
      }
      else if (hrs.ScheduleType == ScheduleType.Weekly)
      {
        HardwareReadScheduleWeekly weeklySchedule =
            (hrs as HardwareReadScheduleWeekly);

        if (weeklySchedule != null)
        {
          nWeeks.Value = weeklySchedule.EveryNWeeks;
          saturday.Checked = weeklySchedule.GetDayState(DayOfWeek.Saturday);
          sunday.Checked = weeklySchedule.GetDayState(DayOfWeek.Sunday);
          monday.Checked = weeklySchedule.GetDayState(DayOfWeek.Monday);
          tuesday.Checked = weeklySchedule.GetDayState(DayOfWeek.Tuesday);
          wednesday.Checked = weeklySchedule.GetDayState(DayOfWeek.Wednesday);
          thursday.Checked = weeklySchedule.GetDayState(DayOfWeek.Thursday);
          friday.Checked = weeklySchedule.GetDayState(DayOfWeek.Friday);
        }
      }
      else if (hrs.ScheduleType == ScheduleType.Monthly)
      {
        HardwareReadScheduleMonthly monthlySchedule =
            (hrs as HardwareReadScheduleMonthly);

        if (monthlySchedule != null)
        {
          // The range here is also 1 to 365, and the stored Day must fall inside it or this
          // assignment throws.
          dayNumber.Value = monthlySchedule.Day;
          for (int i = 0; i < months.Items.Count; i++)
          {
            months.SetItemChecked(i, monthlySchedule.GetMonthState((Months)i));
          }
        }
      }
    }

    /// <summary>
    /// Each get builds a new object from the current controls, so two reads return separate
    /// instances. A set overwrites the controls.
    /// </summary>
    public HardwareReadSchedule HardwareReadSchedule
    {
      get
      {
        return CreateHardwareReadSchedule();
      }
      set
      {
        LoadHardwareReadSchedule(value);
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // The components container is null unless the designer added components to it.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
