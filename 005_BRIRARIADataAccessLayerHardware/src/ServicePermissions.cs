/*
 * Gives the permission constants of User a second set of names. Each value is taken from the
 * matching User constant at compile time.
 */
namespace BRIRARIA.DataAccessLayer.Hardware
{
    /// <summary>
    /// The permission bits of User.UserServicePerms under the names the user form uses; each is the
    /// bit User declares for it.
    /// </summary>
    public static class ServicePermissions
    {
        /// <summary>
        /// Because these are const, callers compile the numbers into their own code, and every
        /// assembly that uses these names must be rebuilt after a bit changes in User.
        /// </summary>
        public const int ManageUsers = User.ServiceManageUsers;
        public const int ManageApplicationSettings = User.ServiceManageApplicationSettings;
        public const int ManageHardwares = User.ServiceManageHardwares;
        /// <summary>
        /// The name here differs from User's ServiceChangeHardwaresDateTime.
        /// </summary>
        public const int ChangeHardwareDateTime = User.ServiceChangeHardwaresDateTime;
        public const int ManageDBExport = User.ServiceManageDBExport;
        public const int ManageWinKartExport = User.ServiceManageWinKartExport;
        public const int ManageApplicationExport = User.ServiceManageApplicationExport;
        /// <summary>
        /// This one takes its value from User.ServiceStartAndStop.
        /// </summary>
        public const int AllowStartAndStopService = User.ServiceStartAndStop;
        public const int AllowActiveAndDeactiveClock = User.AllowActiveAndDeactiveClock;
        public const int AllowAddClock = User.AllowAddClock;
        public const int AllowEditClock = User.AllowEditClock;
        public const int AllowRemoveClock = User.AllowRemoveClock;
        public const int ServiceManageETSExport = User.ServiceManageETSExport;
        public const int AllowDisplayIODateAndTime = User.AllowDisplayIODateAndTime;
        public const int AllowDisplayIOStatus = User.AllowDisplayIOStatus;
        public const int AllowDisplayIOFullName = User.AllowDisplayIOFullName;
        public const int AllowDisplayDeviceName = User.AllowDisplayDeviceName;
        public const int AllowDisplayPersonId = User.AllowDisplayPersonId;
        public const int AllowDisplayCardNumber = User.AllowDisplayCardNumber;
        public const int AllowDisplayPersonImage = User.AllowDisplayPersonImage;
        public const int AllowDisplayIOImage = User.AllowDisplayIOImage;
        /// <summary>
        /// Takes its value from User.ServiceManageChargonWebApiExport.
        /// </summary>
        public const int ServiceManageChargonExport = User.ServiceManageChargonWebApiExport;
    }
}
