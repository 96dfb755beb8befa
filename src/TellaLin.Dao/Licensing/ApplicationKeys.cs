/*
 * Holds the application key constant for this application.
 */
namespace TellaLin.Dao.Licensing
{
    public static class ApplicationKeys
    {
        public const string TellaLin = "Tp";
    }
}
