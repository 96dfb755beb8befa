/*
 * Tooltip display modes; Undefined is the default value 0.
 */
namespace TellaLin.Dao.Settings
{
    public enum TpToolTip
    {
        Undefined,
        DontShow,
        ShowOnClick,
        ShowOnMouseOver, 
        ShowAlways
    }
}
