/*
 * Keeps the web update settings in the "WebUpdate" registry area: whether and how often to check,
 * when the last check ran, which update channel to use, and the proxy host, port and credentials.
 * The constructor loads everything, callers change properties, and Save writes all of it back.
 * NeedToCheckForUpdates uses the active flag, the last check and the interval to decide whether a
 * check is due. Proxy and Credentials turn the proxy fields into objects for web requests. The
 * proxy password is held in memory as read, and is stored only in transformed hex form.
 */
using System;
using System.Configuration;
using System.Net;
using de.prilavia.low.crypt.AraCrypt;
using TellaLin.UIDataModel.Settings;
using TellaLin.UIDataModel.WebUpdate;

namespace TellaLin.Business.Client.Registry
{
    internal class RegWebUpdate : RegistryBase, IRegWebUpdate
    {
        /// <summary>
        /// Passed to BinaryTransform both when reading and when saving; if it changes, stored Pwd
        /// values no longer come back as the password that was saved.
        /// </summary>
        private const string DB_KEY = "<web-update-key>";

        private readonly Crypt crypting = new Crypt();
        
        #region Fields

        private bool isWebUpdateCheckActive;
        private bool useProxySettings;
        private DateTime lastWebUpdateCheck;
        private WebUpdateCheckEnum webUpdateCheckEnum;
        private int timeSpanInDaysBetweenCheck;
        private string proxyHost;
        private string domain;
        private string user;
        private string password;
        private int proxyPort;
        #endregion

        #region Props

        public bool IsWebUpdateCheckActive
        {
            get
            {
                return isWebUpdateCheckActive;
            }

            set
            {
                isWebUpdateCheckActive = value;
            }
        }

        public DateTime LastWebUpdateCheck
        {
            get
            {
                return lastWebUpdateCheck;
            }

            set
            {
                lastWebUpdateCheck = value;
            }
        }

        public WebUpdateCheckEnum WebUpdateCheckEnum
        {
            get
            {
                return webUpdateCheckEnum;
            }

            set
            {
                webUpdateCheckEnum = value;
            }
        }

        public int TimeSpanInDaysBetweenCheck
        {
            get
            {
                return timeSpanInDaysBetweenCheck;
            }

            set
            {
                timeSpanInDaysBetweenCheck = value;
            }
        }

        /// <summary>
        /// Without proxy settings this returns an empty credential rather than the stored user,
        /// password and domain.
        /// </summary>
        public NetworkCredential Credentials
        {
            get
            {
                if (!UseProxySettings)
                {
                    return new NetworkCredential();
                }

                return new NetworkCredential(User, Password, Domain);
            }
        }
        
        #endregion

        public RegWebUpdate() : base("WebUpdate")
        {
            ReadEntries();
        }

        #region Methods

        protected void ReadEntries()
        {
            isWebUpdateCheckActive = GetBoolean("WebUpdateCheckActive", true);
            // Stored as a tick count. When the value is missing it defaults to DateTime.MinValue,
            // so on first use a check is due at once.
            lastWebUpdateCheck = new DateTime(GetLong("LastWebUpdateCheck", DateTime.MinValue.Ticks));

            // With no stored channel, the build type from the "uipAppSettings" config section
            // chooses one, and a missing section counts as Development. A build type not listed in
            // the switch throws. Once Save has written a channel name, this branch is skipped on
            // later runs.
            if (string.IsNullOrEmpty(GetString("WebUpdateCheck")))
            {
                var section = ConfigurationManager.GetSection("uipAppSettings") as AppSettings;
                switch (section == null ? AppBuildInfo.Development : section.BuildInfo)
                {
                    case AppBuildInfo.Development:
                    case AppBuildInfo.Debug:
                        webUpdateCheckEnum = WebUpdateCheckEnum.Development;
                        break;
                    case AppBuildInfo.Sweden:
                        webUpdateCheckEnum = WebUpdateCheckEnum.Integration;
                        break;
                    case AppBuildInfo.Live:
                        webUpdateCheckEnum = WebUpdateCheckEnum.Production;
                        break;
                    default: throw new ArgumentOutOfRangeException();
                }
            }
            else
            {
                // Enum.Parse throws if the stored text is not a WebUpdateCheckEnum name.
                webUpdateCheckEnum = (WebUpdateCheckEnum)Enum.Parse(typeof(WebUpdateCheckEnum), GetString("WebUpdateCheck"));
            }

            timeSpanInDaysBetweenCheck = GetInteger("TimeSpanBetweenCheck", 7);

            domain = GetString("Domain");
            user = GetString("User");
            // The stored hex is turned back into bytes and passed through BinaryTransform with
            // DB_KEY, mirroring the steps in Save.
            password = crypting.BinaryTransform(DB_KEY, crypting.HexToBin(GetString("Pwd")));
            useProxySettings = GetBoolean("UseProxy", false);
            proxyHost = GetString("ProxyHost");
            proxyPort = GetInteger("ProxyPort", 80);
        }

        public void Save()
        {
            SetBoolean("WebUpdateCheckActive", isWebUpdateCheckActive);
            SetLong("LastWebUpdateCheck", lastWebUpdateCheck.Ticks);
            // Writing the enum name here means later reads parse it instead of consulting the
            // config section.
            WriteString("WebUpdateCheck", WebUpdateCheckEnum.ToString());
            SetInteger("TimeSpanBetweenCheck", timeSpanInDaysBetweenCheck);

            WriteString("Domain", domain);
            WriteString("User", user);
            // The password is never written as entered: it is transformed with DB_KEY and stored
            // as hex.
            WriteString("Pwd", crypting.BinToHex(crypting.BinaryTransform(DB_KEY, password)));
            SetBoolean("UseProxy", useProxySettings);
            WriteString("ProxyHost", proxyHost);
            SetInteger("ProxyPort", proxyPort);
        }

        public bool NeedToCheckForUpdates
        {
            get
            {
                if (!IsWebUpdateCheckActive)
                {
                    return false;
                }

                // The due day is the last check plus the interval, cut to its date. A check at
                // 15:00 with an interval of 7 makes the next check due from midnight seven days
                // later, not from 15:00. AddDays throws if the interval moves the date outside
                // DateTime's range.
                return DateTime.Today >= LastWebUpdateCheck.AddDays(TimeSpanInDaysBetweenCheck).Date;
            }
        }

        public IWebProxy Proxy
        {
            get
            {
                if (!UseProxySettings)
                {
                    // Without proxy settings the system default proxy is used, and the stored
                    // host, port and credentials are ignored.
                    return WebRequest.DefaultWebProxy;
                }

                IWebProxy p = new WebProxy(ProxyHost, ProxyPort);
                p.Credentials = Credentials;
                return p;
            }
        }
 
        #endregion

        #region IRegWebUpdateProperties

        public bool UseProxySettings
        {
            get
            {
                return useProxySettings;
            }

            set
            {
                useProxySettings = value;
            }
        }

        public string ProxyHost
        {
            get
            {
                return proxyHost;
            }

            set
            {
                proxyHost = value;
            }
        }

        public int ProxyPort
        {
            get
            {
                return proxyPort;
            }

            set
            {
                proxyPort = value;
            }
        }

        #region Credentials

        public string Domain
        {
            get
            {
                return domain;
            }

            set
            {
                domain = value;
            }
        }

        public string User
        {
            get
            {
                return user;
            }

            set
            {
                user = value;
            }
        }

        public string Password
        {
            get
            {
                return password;
            }

            set
            {
                password = value;
            }
        }

        #endregion
       
        #endregion
    }
}
