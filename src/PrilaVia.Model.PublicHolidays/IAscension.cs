namespace PrilaVia.Model.PublicHolidays
{
    /// <summary>
    /// Ascension Day
    /// </summary>
    public interface IAscension : IOfficialHoliday {
    }
}
