namespace PrilaVia.Model.PublicHolidays
{
    /// <summary>
    /// Saturday and Sunday
    /// </summary>
    public interface IWeekend : IFixHoliday {
    }
}
