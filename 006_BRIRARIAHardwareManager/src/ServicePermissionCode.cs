/*
 * Gives the data layer's ServicePermissions values the names FrmService checks; each member has
 * the same number as its ServicePermissions counterpart, so a cast in either direction keeps the
 * value.
 */
using BRIRARIA.DataAccessLayer.Hardware;

namespace BRIRARIA.HardwareManager
{
    /// <summary>The user rights (User.UserServicePerms bits) as FrmService checks them, by what they allow on the monitor.</summary>
    public enum ServicePermissionCode
    {
        PermForDevices_Init = ServicePermissions.ManageHardwares,
        AllowDisableHardware = ServicePermissions.AllowActiveAndDeactiveClock,
        ThumbIO_DateTime = ServicePermissions.AllowDisplayIODateAndTime,
        ThumbIO_IOState = ServicePermissions.AllowDisplayIOStatus,
        ThumbIO_UserName = ServicePermissions.AllowDisplayIOFullName,
        ThumbIO_HardwareName = ServicePermissions.AllowDisplayDeviceName,
        ThumbIO_PersonelNo = ServicePermissions.AllowDisplayPersonId,
        ThumbIO_CardNumber = ServicePermissions.AllowDisplayCardNumber,
        ThumbIO_Image = ServicePermissions.AllowDisplayPersonImage,
        /// <summary>
        /// Takes the value of AllowDisplayIOImage.
        /// </summary>
        ThumbIO_FingerPrint = ServicePermissions.AllowDisplayIOImage
    }
}
