// Stand-in for the maker's CommonLayer library (not among the parts): the logged-in user's state that
// BusinessLayer.BL_Security reads and sets. Only the members BusinessLayer calls.
using System.Collections;
using CommonLayer.Enums;

namespace CommonLayer.Variables
{
    public class CL_Variable
    {
        // method ids the logged-in user may run; searched by object
        public static Permision myPermision = new Permision();

        public static CL_Enums.UserType UserType = CL_Enums.UserType.inActive;

        public static User MainUser = new User();

        public class Permision
        {
            public ArrayList myMethodList = new ArrayList();
        }

        public class User
        {
            public Group MyGroup = new Group();
        }

        public class Group
        {
            public long id;
        }
    }
}
