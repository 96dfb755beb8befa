using System;
using TellaLin.Dao.Core;

namespace TellaLin.Dao.Users
{
    /// <summary>
    /// Weekly work pattern of a user, kept in IUser.WorkModels. Each weekday has its own IWorkday.
    /// WorkdaysPerWeek and HoursPerWeek are stored values beside the seven days, and nothing here
    /// keeps them equal to what the days add up to.
    /// </summary>
    public interface IWorkModel : IEntity
    {
        /// <summary>
        /// Display text in dropdown
        /// </summary>
        String DisplayName { get; }
        /// <summary>
        /// The week and day based work model begin to valid 
        /// </summary>
        DateTime ValidSince { get; set; }
        /// <summary>
        /// How many days the user should work in a week
        /// </summary>
        int WorkdaysPerWeek { get; set; }
        /// <summary>
        /// How many hours the user's work time should be in a week
        /// </summary>
        double HoursPerWeek { get; set; }
        /// <summary>
        /// The weekday monday based work model
        /// </summary>
        IWorkday Monday { get; set; }
        /// <summary>
        /// The weekday tuesday based work model
        /// </summary>
        IWorkday Tuesday { get; set; }
        /// <summary>
        /// The weekday wednesday based work model
        /// </summary>
        IWorkday Wednesday { get; set; }
        /// <summary>
        /// The weekday thursday based work model
        /// </summary>
        IWorkday Thursday { get; set; }
        /// <summary>
        /// The weekday friday based work model
        /// </summary>
        IWorkday Friday { get; set; }
        /// <summary>
        /// The weekday saturday based work model
        /// </summary>
        IWorkday Saturday { get; set; }
        /// <summary>
        /// The weekday sunday based work model
        /// </summary>
        IWorkday Sunday { get; set; }
    }
}
