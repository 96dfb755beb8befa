namespace PrilaVia.Model.PublicHolidays
{
    /// <summary>
    /// Easter Monday
    /// </summary>
    public interface IEasterMonday : IOfficialHoliday {
    }
}
