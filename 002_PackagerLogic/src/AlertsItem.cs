/*
 * Carries one alert's settings as plain string fields, with isSelected as the only bool.
 */
namespace PackagerLogic
{
    public class AlertsItem
    {
        public string Alert_Code;
        public string Alert_Name;
        public string Alert_Priority;
        public string Alert_BasedQueryGroup;
        public string Alert_BasedQueryName;
        public string Alert_Frequency;
        public string Alert_On;
        public string Alert_Active;
        public bool isSelected;
        public string Alert_QueryID;
    }
}
