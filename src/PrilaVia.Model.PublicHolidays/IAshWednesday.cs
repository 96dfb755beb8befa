namespace PrilaVia.Model.PublicHolidays
{
    /// <summary>
    /// Ash Wednesday
    /// </summary>
    public interface IAshWednesday : IOfficialHoliday {
    }
}
