/*
 * Declares one user's per-day time figures as doubles, keyed by UserId and Date, on top of the
 * IEntity contract.
 */
using System;
using TellaLin.Dao.Core;

namespace TellaLin.Dao.Users
{
    public interface IDailyBasedSummary : IEntity
    {
        Guid UserId { get; set; }
        DateTime Date { get; set; }
        double EstimatedWorktime { get; set; }
        double Worktime { get; set; }
        double Overtime { get; set; }
        double Sick { get; set; }
        double TakenOvertime { get; set; }
        double Leave { get; set; }
    }
}
