/*
 * Holds an item's code, name and group as three public strings.
 */
namespace PackagerLogic
{
    public class ItemsItem
    {
        public string Item_Code;
        public string Item_Name;
        public string Item_Group;
    }
}
