namespace PrilaVia.Model.PublicHolidays
{
    /// <summary>
    /// Good Friday
    /// </summary>
    public interface IGoodFriday : IOfficialHoliday {
    }
}
