using System;
using TellaLin.Dao.Core;
using PrilaVia.Utils;

namespace TellaLin.Dao.TimeEntries
{
    public interface ITimeEntryFilterSearch : ISearchCriteria
    {
        /// <summary>
        /// Gets/ Sets the userid.
        /// </summary>
        /// <value>The user id.</value>
        Guid UserId { get; set; }

        /// <summary>
        /// The zero value of Confidentiality is Undefined, which is neither Private nor Public.
        /// </summary>
        Confidentiality Confidentiality { get; set; }

        bool DeepLoad { get; set; }
    }
}
