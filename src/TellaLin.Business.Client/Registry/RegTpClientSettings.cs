/*
 * Holds two client options, whether to ask before closing and the name of the standard report. It
 * loads them from the "TpClient" registry area when constructed and writes them back on Save.
 */
using TellaLin.UIDataModel.Settings;

namespace TellaLin.Business.Client.Registry
{
    internal class RegTpClientSettings : RegistryBase, IRegTpClientSettings
    {
        private string standardReport;
        private bool askOnClose;

        public RegTpClientSettings()
            : base("TpClient")
        {
            ReadEntries();
        }

        public bool AskOnClose
        {
            get
            {
                return askOnClose;
            }

            set
            {
                askOnClose = value;
            }
        }

        public string StandardReport
        {
            get
            {
                return standardReport;
            }

            set
            {
                standardReport = value;
            }
        }

        private void ReadEntries()
        {
            // Defaults apply when a value is missing: asking on close is on and the report is
            // "UserTimeSheet".
            AskOnClose = GetBoolean("AskOnClose", true);
            StandardReport = GetString("StandardReport", "UserTimeSheet");
        }

        public void Save()
        {
            SetBoolean("AskOnClose", AskOnClose);
            WriteString("StandardReport", StandardReport);
        }
    }
}
