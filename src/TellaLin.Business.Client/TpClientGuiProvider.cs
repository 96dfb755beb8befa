/*
 * Stores and restores client settings through the Reg settings classes: time-sheet columns, form
 * size and position, the default database connection, and client and studio settings. Each call
 * builds a new settings object, so nothing is cached between calls. Save methods copy the incoming
 * interface into the matching concrete class before saving. GetDefaultConnection also sets the
 * expected database version on the connection it returns.
 */
using System.Windows.Forms;
using PrilaVia.Utils;
using TellaLin.Dao;
using TellaLin.Facade;
using TellaLin.ClientInterfaces.ConfigurationProvider;
using TellaLin.UIDataModel.Grids;
using TellaLin.UIDataModel.Settings;
using TellaLin.Business.Client.Registry;

namespace TellaLin.Business.Client
{
    public class TpClientGuiProvider : ClientServiceBase, ITpClientGuiProvider
    {

        //Methods
        #region ITpClientGuiProvider Members

        public TimeSheetColumns GetTimeSheetColumns()
        {
            // Constructing RegTimeSheetSettings without arguments loads the stored columns.
            LogService.LogMethodInvocation(GetType(), "GetTimeSheetColumns");

            RegTimeSheetSettings regTimeSheet = new RegTimeSheetSettings();

            return regTimeSheet.Columns;
        }

        public void SetTimeSheetColumns(TimeSheetColumns columns)
        {
            LogService.LogMethodInvocation(GetType(), "SetTimeSheetColumns");

            RegTimeSheetSettings regTimeSheet = new RegTimeSheetSettings(columns);
            regTimeSheet.Save();
        }

        public void SaveFormPositioning(Form form)
        {
            LogService.LogMethodInvocation(GetType(), "SaveFormPositioning", new object[] { form.Name });

            // The same RegFormPositioning type both writes and reads, depending on which method is
            // called on it.
            RegFormPositioning regForm = new RegFormPositioning(form);
            regForm.WriteEntries();
        }

        public void RestoreFormPositioning(Form form)
        {
            LogService.LogMethodInvocation(GetType(), "RestoreFormPositioning", new object[] { form.Name });

            RegFormPositioning regForm = new RegFormPositioning(form);
            regForm.ReadEntries();
        }

        public void SetDefaultConnection(ITellaLinConnection connection)
        {
            RegDatabaseEntries regDbEntries = new RegDatabaseEntries(connection);
            regDbEntries.Save();
        }

        public ITellaLinConnection GetDefaultConnection()
        {
            LogService.LogMethodInvocation(GetType(), "GetDefaultConnection", null);

            // The provider supplies a fresh connection; only its connection string comes from the
            // stored entries.
            ITellaLinConnection connection = Factory.DatabaseProvider.CreateConnection();

            RegDatabaseEntries regDbEntries = new RegDatabaseEntries();
            connection.ConnectionString = regDbEntries.Connection;
            // The version is always the client's built-in constant, not a value read from storage.
            connection.DatabaseVersion = TpConst.DATABASE_VERSION;

            LogService.LogFieldContent(GetType(), "ConnectionString", connection.ConnectionString);
            return connection;
        }

        public IRegTpClientSettings LoadRegTpClientSettings()
        {
            return new RegTpClientSettings();
        }

        public void SaveRegTpClientSettings(IRegTpClientSettings settings)
        {
            // Cloning into the concrete type gives a settings object that has Save, whatever type
            // the caller passed in.
            RegTpClientSettings clientSettings = ObjectHelper.Clone<RegTpClientSettings, IRegTpClientSettings>(settings);

            clientSettings.Save();
        }

        public IRegTpStudioSettings LoadRegTpStudioSettings()
        {
            return new RegStudioSettings();
        }

        public void SaveRegTpStudioSettings(IRegTpStudioSettings settings)
        {
            RegStudioSettings clientSettings = ObjectHelper.Clone<RegStudioSettings, IRegTpStudioSettings>(settings);
            clientSettings.Save();
        }

        /// <summary>
        /// The connection argument is not used. The name comes from the OS user: trimmed, spaces
        /// turned to underscores and lower-cased, so " Some User " gives "some_user".
        /// </summary>
        public string GetLogonName(ITellaLinConnection connection)
        {
            return System.Environment.UserName.Trim().Replace(' ', '_').ToLower();
        }

        #endregion
    }
}
