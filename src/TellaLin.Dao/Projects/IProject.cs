/*
 * Audited project entity with billing data (currency, hourly price, VAT), display colors as long
 * values, name and description, a deleted flag, start and end dates with a read-only
 * IsProjectTimeLimited, and its task list. ProjectId sits beside the Id inherited from IEntity,
 * and each implementation decides how the two relate.
 */
#region

using System;
using System.Collections.Generic;
using TellaLin.Dao.Core;

#endregion

namespace TellaLin.Dao.Projects
{
    /// <summary>
    /// The Project Interface
    /// </summary>
    public interface IProject : IAuditEntity
    {
        Guid ProjectId { get; set; }
        string Currency { get; set; }
        double PricePerHour { get; set; }
        double Vat { get; set; }
        long TextColor { get; set; }
        long BackgroundColor { get; set; }

        // Properties
        string ProjectName { get; set; }
        string ProjectDescription { get; set; }
        bool IsProjectDeleted { get; set; }

        bool IsProjectTimeLimited { get; }
        DateTime StartDate { get; set; }
        DateTime EndDate { get; set; }
        List<ITask> TaskList { get; set; }
    }
}
