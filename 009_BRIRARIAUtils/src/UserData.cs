/*
 * Holds one user's record of identifiers, images and dates; the constructor sets IoType to None
 * and leaves everything else unset.
 */
using System;
using System.Drawing;
using BrirariaClocks;

namespace BRIRARIA.Utils
{
    public class UserData
    {
        public string UserNo { get; set; }
        public string UserName { get; set; }
        public Image UserImage { get; set; }
        public string ExData1 { get; set; }
        public Image IoImage { get; set; }
        /// <summary>
        /// Nullable, so a user can have no end date.
        /// </summary>
        public DateTime? JobEndDate { get; set; }
        public DateTime LastDataRead { get; set; }
        public IOType IoType { get; set; }

        public UserData()
        {
            IoType = IOType.None;
        }

    }
}
