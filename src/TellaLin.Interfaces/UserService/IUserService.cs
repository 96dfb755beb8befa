using System;
using System.Collections.Generic;
using TellaLin.Dao;
using TellaLin.Dao.Users;

namespace TellaLin.Interfaces.UserService
{
    public interface IUserService
    {
        /// <summary>
        /// A new, unsaved user with the default work model.
        /// </summary>
        IUser CreateUser(ITellaLinConnection connection, string logonName);

        /// <summary>
        /// Inserts or updates the user with its work models.
        /// </summary>
        void SaveUser(ITellaLinConnection connection, IUser user);

        /// <summary>
        /// The user, or null when there is none with this id.
        /// </summary>
        IUser LoadUser(ITellaLinConnection connection, Guid id);

        /// <summary>
        /// The user with this logon name, or null.
        /// </summary>
        IUser LoadUserByLogonName(ITellaLinConnection connection, string logonName);

        /// <summary>
        /// Every user in the database; LoadUser and LoadUserByLogonName return a single one, or
        /// null when missing.
        /// </summary>
        List<IUser> GetUsers(ITellaLinConnection connection);
    }

    /// <summary>
    /// A user can have several work models over time, so the workday for a date depends on which
    /// model is valid that day.
    /// </summary>
    public interface IWorkModelService
    {
        /// <summary>
        /// For every date of the range, the workday of the user's work model valid that day.
        /// </summary>
        Dictionary<DateTime, IWorkday> GetWorkDayModels(ITellaLinConnection connection, Guid userId, DateTime from, DateTime to);
    }
}
