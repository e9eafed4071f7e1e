// Stand-in for the ETS time-attendance export library: the calendar type of its ETS service
// reference, which the manager passes to the data-provider service (CalendarType.TA).
namespace EtsTimeAttendanceExport.EtsTimeAttendanceServiceReference
{
    public enum CalendarType
    {
        TA
    }
}
