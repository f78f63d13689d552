// Stand-in for the ADO data-access library (ADODB): the enum members DTW passes and compares.
namespace ADODB
{
    public enum CursorTypeEnum
    {
        adOpenDynamic = 2
    }

    public enum LockTypeEnum
    {
        adLockOptimistic = 3
    }

    public enum CommandTypeEnum
    {
        adCmdTable = 2
    }

    public enum SearchDirectionEnum
    {
        adSearchForward = 1
    }

    public enum FilterGroupEnum
    {
        adFilterNone = 0
    }

    public enum AffectEnum
    {
        adAffectCurrent = 1
    }

    public enum DataTypeEnum
    {
        adEmpty = 0
    }

    public enum ParameterDirectionEnum
    {
        adParamInput = 1
    }

    public enum ObjectStateEnum
    {
        adStateClosed = 0,
        adStateOpen = 1
    }
}
