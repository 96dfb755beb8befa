namespace PrilaVia.Model.PublicHolidays
{
    /// <summary>
    /// Shrove Tuesday
    /// </summary>
    public interface IShroveTuesday : IOfficialHoliday {
    }
}
