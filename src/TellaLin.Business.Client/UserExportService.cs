/*
 * Turns one user into a row of export strings, one cell for each requested user column in order,
 * for the shared export base class. Yes/no flags and rights are shown as registered resource
 * strings, and overtime and sick values use two decimals. The password column shows only whether a
 * hash is set.
 */
using System;
using System.Collections.Generic;
using PrilaVia.Utils;
using TellaLin.Dao.Users;
using TellaLin.ClientInterfaces.ExportService;
using TellaLin.UIDataModel.Grids;
using TellaLin.Dao.Settings;

namespace TellaLin.Business.Client
{
    public class UserExportService : BaseExportService<UserColumn, IUser>, IUserExportService
    {

        /// <summary>
        /// Any column without a case throws ArgumentOutOfRangeException, so a new UserColumn value
        /// needs a case here before it can be exported.
        /// </summary>
        public override List<string> ExportToLine(List<UserColumn> userColumns, IUser user, ViewingSystem viewingSystem)
        {
            List<string> line = new List<string>();
            foreach (UserColumn column in userColumns)
            {
                switch (column)
                {
                    case UserColumn.Name:
                        line.Add(user.LogonName);
                        break;
                    case UserColumn.Password:
                        // The hash itself is never written out: a set hash shows a fixed mask, and
                        // a missing one shows an empty cell.
                        if (!String.IsNullOrEmpty(user.Md5PassHash))
                            line.Add("*****");
                        else 
                            line.Add(string.Empty);
                        break;
                    case UserColumn.FullName:
                        line.Add(user.UserName);
                        break;
                    case UserColumn.Rights:
                        line.Add(Reader.GetRegisteredString(this, user.Rights));
                        break;
                    case UserColumn.SelfEmployed:
                        line.Add(Reader.GetRegisteredString(this, user.SelfEmployed ? Resources.Yes : Resources.No));
                        break;
                    case UserColumn.OvtCut:
                        line.Add(Reader.GetRegisteredString(this, user.DefaultIsOvertimeCut ? Resources.Yes : Resources.No));
                        break;
                    case UserColumn.OvtPaid:
                        line.Add(Reader.GetRegisteredString(this, user.DefaultIsOvertimePaid ? Resources.Yes : Resources.No));
                        break;
                    case UserColumn.PreviousOvertime:
                        // Formats with two decimals in the current culture, so 3.456 gives "3.46"
                        // where the decimal separator is a point.
                        line.Add(ToString(user.PreviousOvertime));
                        break;
                    case UserColumn.PreviousSick:
                        line.Add(ToString(user.PreviousSickdays));
                        break;
                    case UserColumn.PreviousBow:
                        line.Add(user.DefaultBeginOfWork.ToShortTimeString());
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            return line;
        }

        private string ToString(double value)
        {
            return value.ToString("0.00");
        }

        /// <summary>
        /// Keys for looking up the localised yes and no labels used by the flag columns.
        /// </summary>
        private enum Resources
        {
            No,
            Yes
        }
    }
}
