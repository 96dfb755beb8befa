using System.Collections.Generic;
using System.Globalization;
using PrilaVia.Data;
using PrilaVia.Data.Util;
using PrilaVia.Data.XmlPersister;
using TellaLin.Business.Client.Localization;
using TellaLin.Business.Client.Registry;
using TellaLin.ClientInterfaces.Core;
using TellaLin.ClientInterfaces.LocalizationProvider;
using TellaLin.Dao.Localization;

namespace TellaLin.Business.Client
{
    /// <summary>
    /// Implements the client localization provider. For documentation see <see cref="ILocalizationProvider"/>.
    /// </summary>
    public class LocalizationProvider: ClientServiceBase, ILocalizationProvider
    {
        #region ILocalizationProvider Members
        /// <summary>
        /// Gets or sets the current culture.
        /// </summary>
        /// <value>The current culture.</value>
        public CultureInfo CurrentCultureInfo
        {
            get
            {
                // A new RegLocalization reads the ini file on construction, so each get returns
                // what is stored now. It yields null when no language is stored or the stored LCID
                // is not a valid culture.
                RegLocalization localization = new RegLocalization();

                return localization.Culture;
            }
            set 
            {
                RegLocalization localization = new RegLocalization();
                // The setter writes to the file at once and reads value.LCID, so value must not be
                // null.
                localization.Culture = value;
            }
        }

        /// <summary>
        /// Gets all available languages, the name and identifier of the language resource id
        /// </summary>
        public List<ILanguage> AvailableLanguages
        {
            get
            {
                List<ILanguage> collection;
                XmlPersister persister = new XmlPersister(PRODUCT, System.IO.Path.Combine(StartUpPath, "Locale", "TellaLin.xml"));
                using (ObjectMapper objectMapper = new ObjectMapper(persister))
                {
                    // The items are copied into a new list before the mapper is disposed, so the
                    // result does not depend on it. The XML file is read again on every access.
                    collection = new List<ILanguage>(new ListAdapter<ILanguage>(objectMapper.FlatSelect(typeof (Language),
                                                                                                        null)));
                }
                return collection;
            }
        }

        /// <summary>
        /// Converts a given <see cref="ILanguage"/> object into a culture info object
        /// </summary>
        /// <param name="language">The given language to convert</param>
        /// <returns>Returns a new culture info object for the specified language</returns>
        public CultureInfo ConvertToCulture(ILanguage language)
        {
            // language.Code must be a culture name that CultureInfo accepts, otherwise the
            // constructor throws.
            return new CultureInfo(language.Code);
        }

        #endregion
    }
}
