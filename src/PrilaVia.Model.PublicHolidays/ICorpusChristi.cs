namespace PrilaVia.Model.PublicHolidays
{
    /// <summary>
    /// Corpus Christi
    /// </summary>
    public interface ICorpusChristi : IOfficialHoliday {
    }
}
