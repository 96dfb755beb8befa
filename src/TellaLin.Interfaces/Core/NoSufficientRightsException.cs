using System;
using TellaLin.Dao.Users;

namespace TellaLin.Interfaces.Core
{
    /// <summary>
    /// The logged-on user lacks the rights a program or an action requires.
    /// </summary>
    public class NoSufficientRightsException : Exception
    {
        /// <summary>
        /// What the program does after the refusal.
        /// </summary>
        public enum WhatDoDo
        {
            ProceedWithCurrentRoles
        }

        /// <summary>
        /// The message names the required rights in their string form.
        /// </summary>
        public NoSufficientRightsException(WhatDoDo what, UserRights requiredRights)
            : base("You need the rights '" + requiredRights + "' for this; your rights are not sufficient.")
        {
        }
    }
}
