namespace PrilaVia.Model.PublicHolidays
{
    /// <summary>
    /// Easter Sunday
    /// </summary>
    public interface IEasterDay : IOfficialHoliday {
    }
}
