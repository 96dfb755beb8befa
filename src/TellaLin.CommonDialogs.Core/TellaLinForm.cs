using System.ComponentModel;
using System.Windows.Forms;
using PrilaVia.Utils;
using TellaLin.Dao;
using TellaLin.Facade;

namespace TellaLin.CommonDialogs.Core
{
    /// <summary>
    /// A window of a TellaLin program that works on a database connection.
    /// </summary>
    public class TellaLinForm : Form
    {
        private ITellaLinConnection connection;
        private string applicationName;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ITellaLinConnection Connection
        {
            get { return this.connection; }
            set { this.connection = value; }
        }

        /// <summary>
        /// Whether the connection names a database that can be opened.
        /// </summary>
        [Browsable(false)]
        public bool IsConnected
        {
            get
            {
                // No connection, or one without a database location, counts as not connected
                // without calling the provider.
                if (this.connection == null || this.connection.IsEmpty)
                {
                    return false;
                }
                // Any exception from the availability check means not connected. A call that
                // returns counts as connected.
                try
                {
                    Factory.DatabaseProvider.IsDatabaseAvailable(this.connection);
                    return true;
                }
                catch (System.Exception)
                {
                    return false;
                }
            }
        }

        [Browsable(false)]
        public ReadLocalization Reader
        {
            // The reader is chosen by the assembly of the runtime type, so a subclass in another
            // assembly gets its own texts.
            get { return Localization.Singleton.GetReader(GetType().Assembly.GetName().Name); }
        }

        /// <summary>
        /// Shows the database the window works on in its caption.
        /// </summary>
        public void SetApplicationLabel()
        {
            // The first call captures the caption as the application name. Later calls reuse it,
            // so the database name is never appended twice.
            if (this.applicationName == null)
            {
                this.applicationName = this.Text;
            }
            this.Text = this.connection == null ? this.applicationName : this.applicationName + " - " + this.connection.DisplayName;
        }
    }
}
