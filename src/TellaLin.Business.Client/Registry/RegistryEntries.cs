using System;
using System.Globalization;
using System.Windows.Forms;
using de.prilavia.low.crypt.AraCrypt;
using TellaLin.Dao;

namespace TellaLin.Business.Client.Registry
{
    /// <summary>
    /// This class handles the access to the database entries stored in the registry
    /// </summary>
    internal class RegDatabaseEntries : RegistryBase
    {
        #region private members
        /// <summary>
        /// The key used to encrypt and decrypt the connection string
        /// </summary>
        private const string DB_KEY = "YOUR_DB_KEY";

        /// <summary>
        /// The connection string
        /// </summary>
        private string connection;

        /// <summary>
        /// Local variable to encrypt or decrypt the data in the registry
        /// </summary>
        private readonly Crypt crypting = new Crypt();
        #endregion

        /// <summary>
        /// Instantiate this object to read by default all information from the registry
        /// </summary>
        public RegDatabaseEntries() : base("Database")
        {
            ReadEntries();
        }

        /// <summary>
        /// Instantiate this object to store all information in the registry
        /// </summary>
        /// <param name="copy">the holding db specific information to be stored</param>
        public RegDatabaseEntries(ITellaLinConnection copy) : base("Database")
        {
            connection = copy.ConnectionString;
        }

        /// <summary>
        /// Instantiate this object to store all information in the registry
        /// </summary>
        /// <param name="connectionString">the holding db specific information to be stored</param>
        public RegDatabaseEntries(String connectionString) : base("Database")
        {
            connection = connectionString;
        }

        /// <summary>
        /// Gets the connection string
        /// </summary>
        public string Connection
        {
            get
            {
                return connection;
            }
        }

        /// <summary>
        /// Reads the data from the registry
        /// </summary>
        protected void ReadEntries()
        {
            string encryptedconnection = GetString("Connection");
            // With no stored value the connection stays unset and nothing is decrypted.
            if (encryptedconnection.Equals("")) return;
            // The stored value is hex text. The same BinaryTransform call with DB_KEY is used for
            // both reading and saving, so reading relies on that call undoing itself.
            connection = crypting.BinaryTransform(DB_KEY, crypting.HexToBin(encryptedconnection));
        }

        public void Save()
        {
            // An empty connection string is not written, so the previously saved value stays in
            // the file.
            if (connection.Length == 0)
                return;
            string encrypted = crypting.BinToHex(crypting.BinaryTransform(DB_KEY, connection));
            WriteString("Connection", encrypted);
        }
    }

    internal class RegFormPositioning: RegistryBase
    {
        private const string WindowState = "State";
        
        private const string Left = "Left";
        private const string Top="Top";
        private const string Width="Width";
        private const string Height="Height";
        private const string FormBorderStyle="Border";

        private Form registeredForm;

        /// <summary>
        /// The section is the form's full type name, so all instances of one form class share a
        /// single saved position.
        /// </summary>
        public RegFormPositioning(Form form) : base(form.GetType().FullName)
        {
            registeredForm=form;
        }

        public void ReadEntries()
        {
            registeredForm.SuspendLayout();
            try
            {
                // The border style is restored first because it decides below whether the size is
                // restored as well as the position.
                registeredForm.FormBorderStyle=(System.Windows.Forms.FormBorderStyle)GetInteger(FormBorderStyle, (int)registeredForm.FormBorderStyle);
                registeredForm.WindowState=(FormWindowState)GetInteger(WindowState, (int)registeredForm.WindowState);

                // Position and size are only applied to a normal window; a maximized form keeps
                // its saved state and the default bounds.
                if(registeredForm.WindowState==FormWindowState.Normal)
                {
                    if(registeredForm.FormBorderStyle==System.Windows.Forms.FormBorderStyle.Sizable || registeredForm.FormBorderStyle == System.Windows.Forms.FormBorderStyle.SizableToolWindow)
                    {
                        // Only sizable borders get a stored width and height; fixed-border forms
                        // keep their designed size and move to the saved location.
                        registeredForm.SetDesktopBounds(
                            GetInteger(Left, registeredForm.Left),
                            GetInteger(Top, registeredForm.Top),
                            GetInteger(Width, registeredForm.Width),
                            GetInteger(Height, registeredForm.Height));
                    }
                    else
                    {
                        registeredForm.SetDesktopLocation(
                            GetInteger(Left, registeredForm.Left),
                            GetInteger(Top, registeredForm.Top));
                    }
                }
            }
                
            finally
            {
                // The layout suspended at the start is always resumed, even when applying a saved
                // value throws.
                registeredForm.ResumeLayout(true);
            }
        }

        public void WriteEntries()
        {
            SetInteger(FormBorderStyle, (int)registeredForm.FormBorderStyle);
            // A minimized form is saved as Normal so that it never reopens minimized.
            SetInteger(WindowState, (int)(registeredForm.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : registeredForm.WindowState));
            // Bounds are saved only for a normal window, so maximizing or minimizing keeps the
            // last normal bounds in the file.
            if(registeredForm.WindowState==FormWindowState.Normal)
            {
                SetInteger(Left, registeredForm.Left);
                SetInteger(Top, registeredForm.Top);
                SetInteger(Width, registeredForm.Width);
                SetInteger(Height, registeredForm.Height);
            }
        }
    }

    /// <summary>
    /// This class handles the persistent storage of localization options in the registry
    /// </summary>
    internal class RegLocalization: RegistryBase
    {
        /// <summary>
        /// Stores the culture
        /// </summary>
        private CultureInfo culture;

        /// <summary>
        /// Initializes a new instance of the <see cref="RegLocalization"/> class.
        /// </summary>
        public RegLocalization() : base("Localization")
        {
            ReadEntries();
        }

        /// <summary>
        /// Reads the data from the registry only once
        /// </summary>
        protected void ReadEntries()
        {
            try
            {
                int language = GetInteger("Language", -1);
                // The language is stored as an LCID. The default of -1 means no culture is stored
                // and Culture stays null.
                culture = language >= 0 ? new CultureInfo(language) : null;
                if (culture == null) return;
                // culturestring always must be a specific culture!
                if (culture.IsNeutralCulture)
                {
                    switch (culture.Name)
                    {
                        case "de":
                            culture = new CultureInfo("de-DE");
                            break;
                        case "en":
                            culture = new CultureInfo("en-GB");
                            break;
                        default:
                            culture = new CultureInfo("en-GB");
                            break;
                    }
                }
            }
            catch(ArgumentException )
            {
                // An LCID that CultureInfo rejects is treated the same as no stored language.
                culture = null;
            }
        }

        #region properties
        /// <summary>
        /// The current culture in the application
        /// </summary>
        public CultureInfo Culture
        {
            get
            {
                return culture;
            }
            set
            {
                culture = value;
                // The value is written immediately; this class has no separate Save.
                SetInteger("Language", culture.LCID);
            }
        }
        #endregion
    }
}
