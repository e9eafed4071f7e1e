/*
 * Turns an ApplicationType value into a display name: under the en-US UI culture it is the enum
 * member's name, otherwise the text of that member's Description attribute, or empty when it has
 * none.
 */
using System;

namespace Briraria.LockAdaptor
{
    public static class ApplicationName
    {
        public static string GetApplicationName(Briraria.LockAdaptor.ApplicationType applicationType)
        {
            try
            {
                // The culture name is compared exactly, so only en-US takes the enum-name path,
                // not en-GB or plain en.
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Equals("en-US"))
                    return applicationType.ToString();

                Type type = applicationType.GetType();

                System.Reflection.FieldInfo field = type.GetField(applicationType.ToString());

                System.ComponentModel.DescriptionAttribute[] attributes =
                    (System.ComponentModel.DescriptionAttribute[])field
						.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);

                if (attributes != null && attributes.Length > 0)
                {
                    return attributes[0].Description;
                }
                else
                {
                    return String.Empty;
                }
            }
            catch
            {
                // Any failure gives an empty string; for example, a value with no named member
                // makes GetField return null.
                return String.Empty;
            }
        }
    }
}
