// Stand-in for the ETS time-attendance export library: the person data of a card that the manager
// shows (TimeAttendanceServiceManager.GetUserData).
using System;
using System.Drawing;
using BrirariaClocks;

namespace EtsTimeAttendanceExport.Models
{
    public class EtsUserData
    {
        public string UserNo { get; set; }
        public string UserName { get; set; }
        public Image UserImage { get; set; }
        public IOType IoType { get; set; } = IOType.Unknown;
        public string ExData1 { get; set; }
        public DateTime? JobEndDate { get; set; }
    }
}
