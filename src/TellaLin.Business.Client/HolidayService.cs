using System;
using System.Collections.Generic;
using System.Security.Permissions;
using PrilaVia.Data;
using PrilaVia.Data.Util;
using PrilaVia.Data.XmlPersister;
using PrilaVia.Model.PublicHolidays;
using PrilaVia.Utils;
using TellaLin.ClientInterfaces.HolidayService;
using TellaLin.ClientInterfaces.Core;
using TellaLin.Dao.Core;

namespace TellaLin.Business.Client
{
    /// <summary>
    /// Implements client holiday service. For documentation see <see cref="IClientHolidayService"/>.
    /// </summary>
    public class ClientHolidayService: ClientServiceBase, IClientHolidayService
    {
        #region IHolidayService Members
        /// <summary>
        /// Gets a list of <see cref="ICountry"/>s that represent the full path hierachy of a country/district including official holidays.
        /// The file is located in application startup path /holidays/Holidays.xml
        /// </summary>
        /// <returns>A list of countries.</returns>
        public List<ICountry> GetDefaultHolidayDefinitions()
        {
            LogService.LogMethodInvocation(GetType(), "GetDefaultHolidayDefinitions");
            // The file is read from holidays\Holidays.xml below the folder of this service's
            // assembly.
            return TellaLin.ClientFacade.ClientFactory.ClientHolidayService.GetHolidayDefinitionsFromXml(System.IO.Path.Combine(StartUpPath, "holidays", "Holidays.xml"));
        }

        /// <summary>
        /// Sets a list of <see cref="ICountry"/>s that represent the full path hierachy of a country/district including official holidays.
        /// The file is located in application startup path /holidays/Holidays.xml
        /// </summary>
        /// <param name="countryVOCollection">A list of countries.</param>
        [PrincipalPermission(SecurityAction.Demand, Role = "Admin")]
        public void SetDefaultHolidayDefinitions(List<ICountry> countryVOCollection)
        {
            // The PrincipalPermission demand throws SecurityException before this runs unless the
            // current principal is in role Admin.
            LogService.LogMethodInvocation(GetType(), "SetDefaultHolidayDefinitions");
            TellaLin.ClientFacade.ClientFactory.ClientHolidayService.SetHolidayDefinitionsToXml(System.IO.Path.Combine(StartUpPath, "holidays", "Holidays.xml"), countryVOCollection);
        }

        /// <summary>
        /// Gets a list of <see cref="ICountry"/>s that represent the full path hierachy of a country/district including official holidays from the specified xml file.
        /// </summary>
        /// <param name="xmlFile">The xml file to load the state.</param>
        /// <returns>A list of countries.</returns>
        public List<ICountry> GetHolidayDefinitionsFromXml(string xmlFile)
        {
            LogService.LogMethodInvocation(GetType(), "GetHolidayDefinitionsFromXml", xmlFile);
            return LoadFromXML(xmlFile);
        }

        /// <summary>
        /// Sets a huge list of <see cref="ICountry"/>s that represent the full path hierachy of a country/district including official holidays to the specified xml file.
        /// </summary>
        /// <remarks>
        /// Deletes existing file.
        /// </remarks>
        /// <param name="xmlFile">The xml file to store the state.</param>
        /// <param name="countryVOCollection">A list of countries.</param>
        public void SetHolidayDefinitionsToXml(string xmlFile, List<ICountry> countryVOCollection)
        {
            LogService.LogMethodInvocation(GetType(), "SetHolidayDefinitionsToXml", xmlFile);
            SaveToXML(xmlFile, countryVOCollection);
        }

        /// <summary>
        /// Makes DAO from VO's
        /// </summary>
        /// <param name="collection">The collection.</param>
        private static void AdjustDaoObjects(List<Country> collection)
        {
            foreach (Country country in collection)
            {
                country.ConvertAllToDaoObjects();
                // The districts are replaced by a list of District clones, the type that the loop
                // below casts each entry to.
                country.Districts = new List<IDistrict>(new ListAdapter<IDistrict>(ObjectHelper.CloneCollection<District, IDistrict>(country.Districts)));
                foreach (District district in country.Districts)
                {
                    district.ConvertAllToDaoObjects();
                }
            }
        }

        /// <summary>
        /// Saves to XML.
        /// </summary>
        /// <param name="xmlFile">The path of the xml file.</param>
        /// <param name="countries">The countries collection.</param>
        private static void SaveToXML(string xmlFile, List<ICountry> countries)
        {
            // A null list leaves the file untouched; an empty list still deletes the file and
            // writes it anew.
            if (countries == null)
            {
                return;
            }
            // Changes the holiday lists of the caller's objects in place, before they are cloned.
            NormalizeTree(countries);
            List<Country> collection = ObjectHelper.CloneCollection<Country, ICountry>(countries);
            AdjustDaoObjects(collection);

            IObjectFactory factory = new UniversalFactory();

            // if the file already exists, delete it
            System.IO.File.Delete(xmlFile);

            // The old file is deleted before the persister opens it, so only the countries saved
            // below end up in it.
            ObjectMapper objectMapper = new ObjectMapper(factory, new XmlPersister("Holiday", xmlFile));

            foreach (Country country in collection)
            {
                objectMapper.Save(country);
            }
            // Disposed only after every country has been saved.
            objectMapper.Dispose();
        }


        /// <summary>
        /// Loads from XML.
        /// </summary>
        /// <param name="xmlFile">The path of the xml file.</param>
        /// <returns>The countries in collection.</returns>
        private static List<ICountry> LoadFromXML(string xmlFile)
        {
            IObjectFactory factory = new UniversalFactory();
            using (ObjectMapper objectMapper = new ObjectMapper(factory, new XmlPersister("Holiday", xmlFile)))
            {
                // Select with a null condition returns every stored Country; the result is copied
                // into a list before the mapper is disposed.
                List<ICountry> countryCollection = new List<ICountry>(new ListAdapter<ICountry>(
                                                                         objectMapper.Select(typeof(Country), null)));
                return countryCollection;
            }
        }

        /// <summary>
        /// Alters the list of countries in such a way that all children of a holiday get a duplicate 
        /// copy as all Object collections represent a part-of connection, too.
        /// </summary>
        /// <remarks>
        /// A country does not need to be altered as it has its owned children list.
        /// </remarks>
        /// <param name="list">The collection to be altered.</param>
        private static void NormalizeTree(List<ICountry> list)
        {
            // Ids seen so far across all countries. The first holiday with an Id keeps its object;
            // every later one gets a Copy.
            List<Guid> distinctHolidays = new List<Guid>();
            // Set to null first so the anonymous method can call itself through this variable.
            NormalizeTreeDelegate normalizeTree = null;
            normalizeTree = delegate(IDistrict district)
            {
                // A country is also a district. Its sub-districts are handled first, so holidays
                // deeper in the tree keep the original objects.
                ICountry country = district as ICountry;
                if (country != null)
                {
                    foreach (IDistrict subDistrict in country.Districts)
                    {
                        normalizeTree(subDistrict);
                    }
                }
                IEnumerator<IOfficialHoliday> holidaysEnumerator = district.OfficialHolidays.GetEnumerator();
                List<IOfficialHoliday> copiedHolidayCollection = new List<IOfficialHoliday>();
                while (holidaysEnumerator.MoveNext())
                {
                    IOfficialHoliday holiday = holidaysEnumerator.Current;
                    if (distinctHolidays.Contains(holiday.Id))
                    {
                        // A repeated Id gets a Copy, so no holiday object is shared between two
                        // lists and each saved part-of keeps its own.
                        copiedHolidayCollection.Add(holiday.Copy());
                        continue;
                    }
                    copiedHolidayCollection.Add(holiday);
                    distinctHolidays.Add(holiday.Id);
                }
                // A new list is assigned instead of editing the enumerated one, which would break
                // the enumeration.
                district.OfficialHolidays = copiedHolidayCollection;
            };
            foreach (ICountry country in list)
            {
                normalizeTree(country);
            }
        }

        /// <summary>
        /// Delegate to normalize the tree.
        /// </summary>
        private delegate void NormalizeTreeDelegate(IDistrict district);
        #endregion

    }
}
