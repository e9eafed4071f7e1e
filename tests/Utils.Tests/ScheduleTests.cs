/*
 * Builds a weekly schedule row through HardwareReadScheduleWeekly.Save, recreates the schedule
 * from that row with CreateHardwareReadSchedule, and checks MustRunIt against LastRunDateTime and
 * the selected days. The same row, switched to monthly, then checks month selection.
 */
using System;
using BRIRARIA.DataAccessLayer.Hardware;
using Xunit;
using Schedule = BRIRARIA.Utils.Hardware.HardwareReadSchedule;

namespace Utils.Tests
{
    public class ScheduleTests
    {
        [Fact]
        public void StoredScheduleIsDueOncePerStart()
        {
            // 8 January 2024 is a Monday, and 10:00 is past the 09:30 start.
            var monday = new DateTime(2024, 1, 8, 10, 0, 0);
            var row = new HardwareReadSchedule { ScheduleType = ScheduleType.Weekly, StartTime = "09:30", Duration = "01:00", Data1 = 1 };
            var weekly = new BRIRARIA.Utils.Hardware.HardwareReadScheduleWeekly { StartTime = "09:30", EveryNWeeks = 1 };
            weekly.SetDayState(DayOfWeek.Monday, true);
            weekly.Save(row);

            var schedule = Schedule.CreateHardwareReadSchedule(row);
            Assert.True(schedule.MustRunIt(monday));
            // After a run at 10:00, the same Monday is not due again, and the next due day is the
            // Monday a week later.
            schedule.LastRunDateTime = monday;
            Assert.False(schedule.MustRunIt(monday.AddHours(2)));
            Assert.False(schedule.MustRunIt(monday.AddDays(1)));         // Tuesday is not selected
            Assert.True(schedule.MustRunIt(monday.AddDays(7)));

            row.ScheduleType = ScheduleType.Monthly;
            row.Data1 = 8;
            // One bit per month, here only February, so a Monday in January is not due.
            row.Data2 = 1 << (int)BRIRARIA.Utils.Hardware.Months.February;
            Assert.False(Schedule.CreateHardwareReadSchedule(row).MustRunIt(monday));   // January is not selected
        }
    }
}
