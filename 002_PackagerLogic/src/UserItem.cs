/*
 * Holds a user's code, name, groups and super-user flag, all as strings.
 */
namespace PackagerLogic
{
    public class UserItem
    {
        public string User_Code;
        public string User_Name;
        public string User_Groups;
        public string isSuperUser;
    }
}
