/*
 * Enums for import modes (add, update or both) and initialization outcomes.
 */
using System.Windows.Forms;
using DTW;

namespace DTW
{
    enum ImportMode
    {
        @add,
        update,
        addAndupdate
    }

    public enum InitStatus
    {
        Init_OK = 0,
        Init_Fail,
        Init_Maximum_login_Attempt_Exceed
    }
}
