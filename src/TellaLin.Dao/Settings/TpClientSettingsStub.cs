/*
 * Serializable per-client display settings: a ViewingSystem choice plus flags for showing weekends
 * and holidays.
 */
namespace TellaLin.Dao.Settings
{
	using System;

	using TellaLin.Dao.Core;

	[Serializable]
	public class TpClientSettingsStub : EntityStub, ITpClientSettings
	{
		ViewingSystem viewingSystem;
		bool showWeekends;
		bool showHolidays;

		public ViewingSystem ViewingSystem
		{
			get { return viewingSystem; }
			set { viewingSystem = value; }
		}

		/// <summary>
		/// Each of these properties is true only for its own enum member, so at most one of
		/// IsViewingSystem100 and IsViewingSystem60 is true at a time.
		/// </summary>
		public bool IsViewingSystem100
		{
			get { return viewingSystem == ViewingSystem.System100; }
		}

		public bool IsViewingSystem60
		{
			get { return viewingSystem == ViewingSystem.System60; }
		}

		public bool ShowWeekends
		{
			get { return showWeekends; }
			set { showWeekends = value; }
		}

		public bool ShowHolidays
		{
			get { return showHolidays; }
			set { showHolidays = value; }
		}
	}
}
