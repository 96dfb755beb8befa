/*
 * Time precision choices; Undefined is the default value 0.
 */
namespace TellaLin.Dao.Settings
{
    public enum TpPrecision
    {
        Undefined,
        Second,
        Minute,
        Quarter,
        UserDefined,
    }
}
