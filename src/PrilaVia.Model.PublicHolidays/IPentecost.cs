namespace PrilaVia.Model.PublicHolidays
{
    /// <summary>
    /// Whit Sunday
    /// </summary>
    public interface IPentecost : IOfficialHoliday {
    }
}
