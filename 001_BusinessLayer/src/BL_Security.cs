/*
 * Grants or refuses operations from the user type and permission list in shared CL_Variable state;
 * IsValidUser reads the type SetUserType stores, so SetUserType runs first.
 */
using System;
using CommonLayer.Variables;
using CommonLayer.Enums;

namespace BusinessLayer
{
    public class BL_Security
    {

        public BL_Security()
        { 
        }
        public static bool IsValidUser(object myMethodId)
        {
            int i = CL_Variable.myPermision.myMethodList.IndexOf(myMethodId);
            // Inactive is checked first, so it refuses even listed method ids.
            if (CL_Variable.UserType == CL_Enums.UserType.inActive)
                return false;
            else if (CL_Variable.UserType == CL_Enums.UserType.admin)
                return true;
            else if (i > -1)
                return true;
            else
                return false;
        }

        public static void SetUserType(long myMethodId)
        {
            try
            {
                // Admin needs method 107 listed and a group id equal to the admin enum's value;
                // otherwise a non-empty list means member, an empty one inactive.
                if (CL_Variable.myPermision.myMethodList.IndexOf(107) > -1 &&
                    CL_Variable.MainUser.MyGroup.id == Convert.ToInt64(CL_Enums.UserType.admin))
                    CL_Variable.UserType = CL_Enums.UserType.admin;
                else if (CL_Variable.myPermision.myMethodList.Count > 0)
                    CL_Variable.UserType = CL_Enums.UserType.member;
                else
                    CL_Variable.UserType = CL_Enums.UserType.inActive;
            }
            catch
            {
                // Any exception leaves the user as member.
                CL_Variable.UserType=CL_Enums.UserType.member;
            }
        }
    }
}
