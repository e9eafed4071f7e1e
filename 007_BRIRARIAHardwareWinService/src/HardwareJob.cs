using System;
using System.Threading;
using BRIRARIA.Utils;

namespace BRIRARIA.Hardware.WinService
{
    /// <summary>
    /// One job queued for a device thread (ThreadSafeJobManager takes the highest priority first).
    /// Data depends on the kind: a HardwareDataRecord, a DateTime, a card list, or null. Status is
    /// the job's action code (ActionState, ShineValidListStatusType); IsScheduled and GroupId mark
    /// a job of a valid-card sending schedule; Tag carries the Virdi terminal of a door command.
    /// </summary>
    public class HardwareJob : IThreadSafeJob
    {
        public ThreadPriority Priority { get; set; }
        public HardwareJobKind JobKind { get; set; }
        public object Data { get; set; }
        public DateTime JobDateTime { get; set; }
        public int Status { get; set; }
        public bool IsScheduled { get; set; }
        public int GroupId { get; set; }
        public object Tag { get; set; }

        public HardwareJob(ThreadPriority priority, HardwareJobKind jobKind, object data)
            : this(priority, jobKind, data, DateTime.Now, 0)
        {
        }

        public HardwareJob(ThreadPriority priority, HardwareJobKind jobKind, object data, DateTime jobDateTime, int status)
            : this(priority, jobKind, data, jobDateTime, false, 0, status)
        {
        }

        public HardwareJob(ThreadPriority priority, HardwareJobKind jobKind, object data, DateTime jobDateTime, bool isScheduled, int groupId, int status)
        {
            Priority = priority;
            JobKind = jobKind;
            Data = data;
            JobDateTime = jobDateTime;
            IsScheduled = isScheduled;
            GroupId = groupId;
            Status = status;
        }
    }
}
