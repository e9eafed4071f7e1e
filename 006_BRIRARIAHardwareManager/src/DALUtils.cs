/*
 * Keeps process-wide static state for the signed-in user, the services it may use and its active
 * hardware, and creates EOSDB instances bound to the application's connection string. Every member
 * is static, so all forms read and write the same values.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Utils;
using PelriLio;

namespace BRIRARIA.HardwareManager
{
    // Holds data that is used application wide
    public static class DALUtils
    {
        public static User ApplicationUser { get; set; }

        public static int ApplicationUserId { get; set; }

        public static int ValidServiceId { get; set; }

        /// <summary>
        /// Auto-property with no initializer, so it stays null until a caller assigns a list.
        /// </summary>
        public static List<int> ValidUserServiceIds { get; set; }

        public static UserType ApplicationUserType { get; set; }

        public static string ApplicationUserName { get; set; }

        public static string ApplicationUserPass { get; set; }

        public static int ApplicationUserServicePerms { get; set; }

        public static DateTime ApplicationUserLastLoginDateTime { get; set; }

        #region ** Active Hardwares **
        /// <summary>
        /// Created once and never replaced; callers can change its contents through the getter but
        /// cannot swap the list itself.
        /// </summary>
        static readonly List<int> _applicationUserActiveHardwares = new List<int>();
        public static List<int> ApplicationUserActiveHardwares
        {
            get { return _applicationUserActiveHardwares; }
        }
        #endregion

        /// <summary>
        /// Builds a new EOSDB on each call and passes checkChanges straight through.
        /// </summary>
        public static EOSDB CreateNewEOSDB(bool checkChanges = false)
        {
            var db = new EOSDB(AppUtils.ApplicationConnectionStr, checkChanges);
            return db;
        }
    }
}
