using System;
using System.Globalization;
using BRIRARIA.DataAccessLayer.Hardware;

namespace BRIRARIA.Utils.Hardware
{
    /// <summary>
    /// Where a schedule in the hardware form stands against its stored row.
    /// </summary>
    public enum HardwareReadScheduleState
    {
        Loaded,
        New,
        Edited,
        Deleted
    }

    /// <summary>
    /// The twelve months in calendar order; with a Persian (Jalali) schedule, January stands for
    /// the first Persian month and so on.
    /// </summary>
    public enum Months
    {
        January,
        February,
        March,
        April,
        May,
        June,
        July,
        August,
        September,
        October,
        November,
        December
    }

    /// <summary>
    /// When a scheduled device is read: a start time "HH:mm" on the days its kind selects, for
    /// Duration "HH:mm" or until the reading completes. Stored in a HardwareReadSchedule row, the
    /// kind's settings in Data1 and Data2 (see each kind). A schedule is due once per start: on a
    /// selected day from its start time until it has run that day (an hourly one every N hours).
    /// </summary>
    public abstract class HardwareReadSchedule
    {
        public int Id { get; set; }
        public string Name { get; set; } = string.Empty;
        public string StartTime { get; set; } = "00:00";
        public bool UntilComplete { get; set; }
        public string Duration { get; set; } = "00:00";
        public DateTime? LastRunDateTime { get; set; }

        /// <summary>The form's HardwareReadScheduleState.</summary>
        public object Tag { get; set; }

        public abstract ScheduleType ScheduleType { get; }

        protected abstract void ReadData(int data1, int data2);

        protected abstract void WriteData(out int data1, out int data2);

        /// <summary>
        /// The start moment due last at or before now, or null when none is due yet.
        /// </summary>
        protected abstract DateTime? LastStart(DateTime now);

        public static HardwareReadSchedule CreateHardwareReadSchedule(BRIRARIA.DataAccessLayer.Hardware.HardwareReadSchedule row)
        {
            HardwareReadSchedule schedule;
            switch (row.ScheduleType)
            {
                case ScheduleType.Hourly:
                    schedule = new HardwareReadScheduleHourly();
                    break;
                case ScheduleType.Daily:
                    schedule = new HardwareReadScheduleDaily();
                    break;
                case ScheduleType.Weekly:
                    schedule = new HardwareReadScheduleWeekly();
                    break;
                case ScheduleType.Monthly:
                    schedule = new HardwareReadScheduleMonthly();
                    break;
                default:
                    schedule = new HardwareReadScheduleCurrentTime();
                    break;
            }
            schedule.Id = row.ScheduleId;
            schedule.Name = row.ScheduleName;
            schedule.StartTime = row.StartTime;
            schedule.UntilComplete = row.UntilComplete;
            schedule.Duration = row.Duration;
            schedule.LastRunDateTime = row.LastRunDateTime;
            schedule.ReadData(row.Data1, row.Data2);
            return schedule;
        }

        public void Save(BRIRARIA.DataAccessLayer.Hardware.HardwareReadSchedule row)
        {
            int data1, data2;
            WriteData(out data1, out data2);
            row.ScheduleName = Name;
            row.StartTime = StartTime;
            row.UntilComplete = UntilComplete;
            row.Duration = Duration;
            row.ScheduleType = ScheduleType;
            row.Data1 = data1;
            row.Data2 = data2;
        }

        public bool MustRunIt()
        {
            return MustRunIt(DateTime.Now);
        }

        public bool MustRunIt(DateTime now)
        {
            var lastStart = LastStart(now);
            return lastStart.HasValue && (!LastRunDateTime.HasValue || LastRunDateTime.Value < lastStart.Value);
        }

        protected DateTime StartOn(DateTime day)
        {
            var time = DateTime.ParseExact(StartTime, "HH:mm", CultureInfo.InvariantCulture);
            return day.Date.AddHours(time.Hour).AddMinutes(time.Minute);
        }

        /// <summary>Today's start if today is a selected day and the start has passed, else null.</summary>
        protected DateTime? LastDailyStart(DateTime now, Func<DateTime, bool> isSelectedDay)
        {
            var start = StartOn(now);
            return start <= now && isSelectedDay(now.Date) ? start : (DateTime?)null;
        }
    }

    /// <summary>Every EveryNHour hours from the start time (Data1).</summary>
    public class HardwareReadScheduleHourly : HardwareReadSchedule
    {
        public int EveryNHour { get; set; } = 1;

        public override ScheduleType ScheduleType => ScheduleType.Hourly;

        protected override void ReadData(int data1, int data2) { EveryNHour = data1; }

        protected override void WriteData(out int data1, out int data2) { data1 = EveryNHour; data2 = 0; }

        protected override DateTime? LastStart(DateTime now)
        {
            var start = StartOn(now);
            if (start > now)
                start = start.AddDays(-1);
            var step = TimeSpan.FromHours(Math.Max(1, EveryNHour));
            var steps = (long)((now - start).Ticks / step.Ticks);
            return start + TimeSpan.FromTicks(step.Ticks * steps);
        }
    }

    /// <summary>Every day, or every EveryNDays days counted from the last run (Data1 = N, Data2 = every day).</summary>
    public class HardwareReadScheduleDaily : HardwareReadSchedule
    {
        public bool EveryDay { get; set; } = true;
        public int EveryNDays { get; set; } = 1;

        public override ScheduleType ScheduleType => ScheduleType.Daily;

        protected override void ReadData(int data1, int data2) { EveryNDays = data1; EveryDay = data2 != 0; }

        protected override void WriteData(out int data1, out int data2) { data1 = EveryNDays; data2 = EveryDay ? 1 : 0; }

        protected override DateTime? LastStart(DateTime now)
        {
            return LastDailyStart(now, day => EveryDay || !LastRunDateTime.HasValue ||
                                              (day - LastRunDateTime.Value.Date).TotalDays >= Math.Max(1, EveryNDays));
        }
    }

    /// <summary>
    /// On the selected week days, in every EveryNWeeks-th week counted from the last run
    /// (Data1 = N, Data2 = one bit per DayOfWeek).
    /// </summary>
    public class HardwareReadScheduleWeekly : HardwareReadSchedule
    {
        private int _days;

        public int EveryNWeeks { get; set; } = 1;

        public override ScheduleType ScheduleType => ScheduleType.Weekly;

        public void SetDayState(DayOfWeek day, bool state)
        {
            _days = state ? _days | (1 << (int)day) : _days & ~(1 << (int)day);
        }

        public bool GetDayState(DayOfWeek day)
        {
            return (_days & (1 << (int)day)) != 0;
        }

        protected override void ReadData(int data1, int data2) { EveryNWeeks = data1; _days = data2; }

        protected override void WriteData(out int data1, out int data2) { data1 = EveryNWeeks; data2 = _days; }

        protected override DateTime? LastStart(DateTime now)
        {
            return LastDailyStart(now, day =>
            {
                if (!GetDayState(day.DayOfWeek)) return false;
                if (!LastRunDateTime.HasValue || EveryNWeeks <= 1) return true;
                var days = (day - LastRunDateTime.Value.Date).TotalDays;
                return days < 7 || days >= 7 * EveryNWeeks;
            });
        }
    }

    /// <summary>
    /// On day Day of the selected months, in the Gregorian or the Persian calendar (Data1 = day,
    /// Data2 = one bit per month, bit 12 for Persian).
    /// </summary>
    public class HardwareReadScheduleMonthly : HardwareReadSchedule
    {
        private const int JalaliBit = 1 << 12;
        private static readonly PersianCalendar Persian = new PersianCalendar();
        private int _months;

        public int Day { get; set; } = 1;
        public bool IsJalaliDate { get; set; }

        public override ScheduleType ScheduleType => ScheduleType.Monthly;

        public void SetMonthState(Months month, bool state)
        {
            _months = state ? _months | (1 << (int)month) : _months & ~(1 << (int)month);
        }

        public bool GetMonthState(Months month)
        {
            return (_months & (1 << (int)month)) != 0;
        }

        protected override void ReadData(int data1, int data2)
        {
            Day = data1;
            IsJalaliDate = (data2 & JalaliBit) != 0;
            _months = data2 & ~JalaliBit;
        }

        protected override void WriteData(out int data1, out int data2)
        {
            data1 = Day;
            data2 = _months | (IsJalaliDate ? JalaliBit : 0);
        }

        protected override DateTime? LastStart(DateTime now)
        {
            return LastDailyStart(now, day => IsJalaliDate
                ? Persian.GetDayOfMonth(day) == Day && GetMonthState((Months)(Persian.GetMonth(day) - 1))
                : day.Day == Day && GetMonthState((Months)(day.Month - 1)));
        }
    }

    /// <summary>
    /// Reads once, from when it is saved: due until it has run.
    /// </summary>
    public class HardwareReadScheduleCurrentTime : HardwareReadSchedule
    {
        public override ScheduleType ScheduleType => ScheduleType.CurrentTime;

        protected override void ReadData(int data1, int data2) { }

        protected override void WriteData(out int data1, out int data2) { data1 = 0; data2 = 0; }

        protected override DateTime? LastStart(DateTime now)
        {
            return LastRunDateTime.HasValue ? (DateTime?)null : now;
        }
    }
}
