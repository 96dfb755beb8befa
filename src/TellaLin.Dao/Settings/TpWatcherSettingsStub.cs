/*
 * Serializable settings entity grouping a reminder interval, dialog and break-recording flags, a
 * precision mode, rounding, a minimum entry size, tooltip and opacity values, and quick-selection
 * options. Every property is a plain field accessor except RemaindUserAfterTimeSpan, which is
 * derived from the minute count. No setter checks ranges.
 */
namespace TellaLin.Dao.Settings
{
	using System;

	using TellaLin.Dao.Core;

	[Serializable]
	public class TpWatcherSettingsStub : EntityStub, ITpWatcherSettings
	{
		/// <summary>
		/// Stored in minutes and read back as a TimeSpan by RemaindUserAfterTimeSpan. The
		/// activation flag is kept separately and is not consulted by that property.
		/// </summary>
		int remaindUserAfterMinutes;
		bool remaindUserAfterTimeSpanActivated;
		bool showDialogWhenTakingABreak;
		bool showDialogAfterLogon;
		bool recordBreakTimeAsSeparateEntries;
		bool recordScreenSaverAsBreakTime;
		TpPrecision precision;
		/// <summary>
		/// Units differ between neighbours: rounding is an int of minutes, while the minimum entry
		/// size is a full TimeSpan.
		/// </summary>
		int roundPrecisionInMinutes;
		TimeSpan minimumTimeEntrySize;
		TpToolTip toolTip;
		/// <summary>
		/// Seconds and percent are plain ints with no range applied, so values such as 150 or -5
		/// are stored as given.
		/// </summary>
		int toolTipVisibleInSeconds;
		int opaquenesInPercent;
		int numberOfQuickSelectedDays;
		bool enableProjectQuickSelection;

		public int RemaindUserAfterMinutes
		{
			get { return remaindUserAfterMinutes; }
			set { remaindUserAfterMinutes = value; }
		}

		public TimeSpan RemaindUserAfterTimeSpan
		{
			// The TimeSpan constructor carries minutes into hours, so 90 gives 1:30:00 and a
			// negative count gives a negative span.
			get { return new TimeSpan(0, RemaindUserAfterMinutes, 0); }
		}

		public bool RemaindUserAfterTimeSpanActivated
		{
			get { return remaindUserAfterTimeSpanActivated; }
			set { remaindUserAfterTimeSpanActivated = value; }
		}

		public bool ShowDialogWhenTakingABreak
		{
			get { return showDialogWhenTakingABreak; }
			set { showDialogWhenTakingABreak = value; }
		}

		public bool ShowDialogAfterLogon
		{
			get { return showDialogAfterLogon; }
			set { showDialogAfterLogon = value; }
		}

		public bool RecordBreakTimeAsSeparateEntries
		{
			get { return recordBreakTimeAsSeparateEntries; }
			set { recordBreakTimeAsSeparateEntries = value; }
		}

		public bool RecordScreenSaverAsBreakTime
		{
			get { return recordScreenSaverAsBreakTime; }
			set { recordScreenSaverAsBreakTime = value; }
		}

		public TpPrecision Precision
		{
			get { return precision; }
			set { precision = value; }
		}

		public int RoundPrecisionInMinutes
		{
			get { return roundPrecisionInMinutes; }
			set { roundPrecisionInMinutes = value; }
		}

		public TimeSpan MinimumTimeEntrySize
		{
			get { return minimumTimeEntrySize; }
			set { minimumTimeEntrySize = value; }
		}

		public TpToolTip ToolTip
		{
			get { return toolTip; }
			set { toolTip = value; }
		}

		public int ToolTipVisibleInSeconds
		{
			get { return toolTipVisibleInSeconds; }
			set { toolTipVisibleInSeconds = value; }
		}

		public int OpaquenesInPercent
		{
			get { return opaquenesInPercent; }
			set { opaquenesInPercent = value;  }
		}

		public int NumberOfQuickSelectedDays
		{
			get { return numberOfQuickSelectedDays; }
			set { numberOfQuickSelectedDays = value; }
		}

		public bool EnableProjectQuickSelection
		{
			get { return enableProjectQuickSelection; }
			set { enableProjectQuickSelection = value; }
		}
	}
}
