namespace PackagerLogic
{
    /// <summary>
    /// Selection state of an entry in the wizard. The names are used by different pages for the
    /// same four states, so each state has one value:
    /// selected and editable, unselected and editable, packaged and locked (or no choice made yet),
    /// unpackaged and locked. SelectionData.IsPackaged holds for SELECT and NULL.
    /// </summary>
    public enum SELECTION_OPTION
    {
        NOT_INITIALIZED = -1,

        NULL = 0,
        DEFAULT = NULL,
        UNAVAILABLE = NULL,
        UNDETERMINABLE = NULL,
        YES_BY_DEPENDENCY = NULL,
        EXPORT = NULL,
        SELECTED_NOT_AVAILABLE = NULL,

        SELECT = 1,
        SELECTED = SELECT,
        CHECKED = SELECT,
        YES = SELECT,
        SELECTED_AVAILABLE = SELECT,

        DESELECT = 2,
        UNSELECTED = DESELECT,
        UNSELECT = DESELECT,
        UNCHECKED = DESELECT,
        NO = DESELECT,
        NOT_SELECTED_NOT_AVAILABLE = DESELECT,

        INDETERMINATE = 3,
        IGNORE = INDETERMINATE,
        NOT_SELECTED_AVAILABLE = INDETERMINATE,
    }

    /// <summary>
    /// What is packaged of a selected entry: its data too, or its structure only.
    /// </summary>
    public enum PACKAGE_OPTION
    {
        NULL = 0,

        BOTH = 1,
        DATA = BOTH,
        PACKAGE_YES = BOTH,
        YES = BOTH,

        STRUCTURE = 2,
        PACKAGE_NO = STRUCTURE,
        NO = STRUCTURE,
    }
}
