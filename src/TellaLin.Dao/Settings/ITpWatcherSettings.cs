#region

using System;
using TellaLin.Dao.Core;
using PrilaVia.Utils;

#endregion

namespace TellaLin.Dao.Settings
{
    /// <summary>
    /// Watcher settings class.
    /// </summary>
    public interface ITpWatcherSettings : IEntity
    {
        /// <summary>
        /// Gets or sets the remaind user after x minutes.
        /// </summary>
        /// <value>The remaind user after x minutes.</value>
        int RemaindUserAfterMinutes { get; set; }

        /// <summary>
        /// Gets the remaind timespan
        /// </summary>
        /// <value>The remaind time span.</value>
        TimeSpan RemaindUserAfterTimeSpan { get; }

        /// <summary>
        /// Gets or sets the remaind user after timespan activated.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if remaind user after timespan activated; otherwise, <c>false</c>.
        /// </value>
        bool RemaindUserAfterTimeSpanActivated { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether show dialog when taking a break.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if show dialog when taking a break; otherwise, <c>false</c>.
        /// </value>
        bool ShowDialogWhenTakingABreak { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether show dialog after logon.
        /// </summary>
        /// <value><c>true</c> if show dialog after logon; otherwise, <c>false</c>.</value>
        bool ShowDialogAfterLogon { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [record break time as seperate entries].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [record break time as seperate entries]; otherwise, <c>false</c>.
        /// </value>
        bool RecordBreakTimeAsSeparateEntries { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [record screen saver as break time].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [record screen saver as break time]; otherwise, <c>false</c>.
        /// </value>
        bool RecordScreenSaverAsBreakTime { get; set; }

        /// <summary>
        /// TpPrecision.Undefined is the zero value of the enum. RoundPrecisionInMinutes and
        /// MinimumTimeEntrySize are separate values with their own units.
        /// </summary>
        TpPrecision Precision { get; set; }
        int RoundPrecisionInMinutes { get; set; }
        /// <summary>
        /// A TimeSpan, while the rounding precision above is a whole number of minutes.
        /// </summary>
        TimeSpan MinimumTimeEntrySize { get; set; }
        /// <summary>
        /// TpToolTip.Undefined is the zero value. How long the tooltip stays visible is a separate
        /// count in seconds.
        /// </summary>
        TpToolTip ToolTip { get; set; }

        int ToolTipVisibleInSeconds { get; set; }

        /// <summary>
        /// A percentage held as an int; this interface does not constrain its range.
        /// </summary>
        int OpaquenesInPercent { get; set; }

        /// <summary>
        /// A count of days. Project quick selection is switched on and off by its own flag, apart
        /// from this count.
        /// </summary>
        int NumberOfQuickSelectedDays { get; set; }
        bool EnableProjectQuickSelection { get; set; }
    }
}
