#region

using System;
using TellaLin.Dao.Core;

#endregion

namespace TellaLin.Dao.Projects
{
    /// <summary>
    /// Project Search Interface
    /// </summary>
    public interface IProjectSearch : ISearchCriteria
    {
        /// <summary>
        /// Gets / Sets the name of the Project
        /// </summary>
        /// <value>The name of the project.</value>
        string ProjectName { get; set; }

        /// <summary>
        /// Gets / Sets the user id.
        /// </summary>
        /// <value>The user id.</value>
        Guid UserId { get; set; }

        /// <summary>
        /// Gets / Sets if to search for projects in time frame.
        /// </summary>
        /// <value><c>true</c> to search in the time frame; otherwise, <c>false</c>.</value>
        bool InTimeFrame { get; set; }
    }
}
