// Stand-in for the maker's CommonLayer library (not among the parts): the user kinds that
// BusinessLayer.BL_Security compares; admin's value is also the admin group id.
namespace CommonLayer.Enums
{
    public class CL_Enums
    {
        public enum UserType
        {
            inActive,
            admin,
            member
        }
    }
}
