/*
 * Maps a DayOfWeek to the matching workday property of a work model: reads go through an array and
 * writes through a switch.
 */
using System;

namespace TellaLin.Dao.Users
{
    /// <summary>
    /// The workday of a work model by its day of the week.
    /// </summary>
    internal static class WorkModelDays
    {
        public static IWorkday Get(IWorkModel model, DayOfWeek day)
        {
            // The array follows DayOfWeek's values, Sunday = 0 to Saturday = 6, so the cast day is
            // its index; Monday (1) yields model.Monday.
            IWorkday[] days = { model.Sunday, model.Monday, model.Tuesday, model.Wednesday, model.Thursday, model.Friday, model.Saturday };
            return days[(int)day];
        }

        public static void Set(IWorkModel model, DayOfWeek day, IWorkday workday)
        {
            // A value outside the seven days sets nothing.
            switch (day)
            {
                case DayOfWeek.Monday: model.Monday = workday; break;
                case DayOfWeek.Tuesday: model.Tuesday = workday; break;
                case DayOfWeek.Wednesday: model.Wednesday = workday; break;
                case DayOfWeek.Thursday: model.Thursday = workday; break;
                case DayOfWeek.Friday: model.Friday = workday; break;
                case DayOfWeek.Saturday: model.Saturday = workday; break;
                case DayOfWeek.Sunday: model.Sunday = workday; break;
            }
        }
    }
}
