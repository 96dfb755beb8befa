using System;
using System.Collections;
using System.IO;
using PrilaVia.Utils;
using PrilaVia.Windows;
using TellaLin.ClientInterfaces.Core;
using TellaLin.Facade;
using TellaLin.Interfaces;

namespace TellaLin.Business.Client
{
    /// <summary>
    /// This class is the base class for all tp client services.
    /// </summary>
    public class ClientServiceBase: ITellaLinService
    {
        /// <summary>
        /// The product name.
        /// </summary>
        protected const string PRODUCT = "Tp";

        /// <summary>
        /// The directory of the sql scripts.
        /// </summary>
        protected const string SQL_DIRECTORY = "\\SqlScripts\\";

        #region Tools
        /// <summary>
        /// Parses a version string and inizializes a double value with the version number
        /// </summary>
        /// <param name="fullVersion ">a complete version string in the format n.n.n.n</param>
        /// <returns>the truncated double value of the version </returns>
        protected static double ParseVersion(string fullVersion)
        {
            return Double.Parse(TruncVersion(fullVersion),System.Globalization.NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Truncates a complete version string to the first to digits, for instance 1.10.2.0 -> 1.10
        /// </summary>
        /// <param name="fullVersion">a string of the form n.n.n.n</param>
        /// <returns>the truncated version string</returns>
        protected static string TruncVersion(string fullVersion)
        {
            // A string without a '.' has only one part, and splits[1] then throws
            // IndexOutOfRangeException.
            string[] splits=fullVersion.Split(new char[]{'.'});
            return splits[0]+"."+splits[1];
        }
        #endregion

        /// <summary>
        /// Gets the start up path.
        /// </summary>
        /// <value>The start up path.</value>
        protected string StartUpPath
        {
            get
            {
                // Uses the assembly of the runtime type, so a subclass in another assembly gets
                // that assembly's folder.
                return Path.GetDirectoryName(GetType().Assembly.Location);
            }
        }
        /// <summary>
        /// The Log Service.
        /// </summary>
        private ITechLogService logService;
        /// <summary>
        /// Gets the Log Service.
        /// </summary>
        /// <value>The Log Service.</value>
        protected ITechLogService LogService
        {
            get
            {
                // Fetched from Factory on first use and kept for the life of this instance.
                if( logService == null )
                {
                    logService = Factory.TechLogService;
                }
                return logService;
            }
        }

        /// <summary>
        /// The localization reader.
        /// </summary>
        private ReadLocalization reader;
        /// <summary>
        /// Gets a valid localization reader.
        /// </summary>
        /// <value>The localization <see cref="reader"/>.</value>
        protected ReadLocalization Reader
        {
            get
            {
                if (reader == null)
                {
                    // Keyed by the assembly name of the runtime type, so a subclass reads the
                    // strings of its own assembly. Cached after the first get.
                    reader = PrilaVia.Utils.Localization.Singleton.GetReader(GetType().Assembly.GetName().Name);
                }
                return reader;
            }
        }

        #region assertion helpers
        /// <summary>
        /// Tests whether the specified Guid is empty
        /// </summary>
        /// <param name="guidMustBeEmpty">The Guid to test for being empty</param>
        /// <param name="parameter">The Name of the parameter (used for exception end)</param>
        protected static void IsEmptyGuid(Guid guidMustBeEmpty, string parameter)
        {
            Guid emptyGuid = Guid.Empty;
            if (!emptyGuid.Equals(guidMustBeEmpty))
            {
                throw new ArgumentOutOfRangeException(parameter, parameter + " is not empty.");
            }
        }

        /// <summary>
        /// Tests whether the specified Guid is not empty
        /// </summary>
        /// <param name="guidMustBeFilled">The Guid to test for being not empty</param>
        /// <param name="parameter">The Name of the parameter (used for exception end)</param>
        protected static void IsNotEmptyGuid(Guid guidMustBeFilled, string parameter)
        {
            Guid emptyGuid = Guid.Empty;
            if (emptyGuid.Equals(guidMustBeFilled))
            {
                throw new ArgumentOutOfRangeException(parameter, parameter + " must be filled.");
            }
        }

        /// <summary>
        /// Tests whether the specified IList is not empty
        /// </summary>
        /// <param name="collection">The IList to test for being not empty</param>
        /// <param name="parameter">The Name of the parameter (used for exception end)</param>
        protected static void IsNotEmptyCollection(IList collection, string parameter)
        {
            // A null collection is reported as ArgumentNullException before Count is read.
            IsNotNull(collection, parameter);
            if (collection.Count == 0)
            {
                throw new ArgumentOutOfRangeException(parameter, parameter + ".Count == 0");
            }
        }

        /// <summary>
        /// Tests whether the specified IList is empty
        /// </summary>
        /// <param name="collection">The IList to test for being empty</param>
        /// <param name="parameter">The Name of the parameter (used for exception end)</param>
        protected static void IsEmptyCollection(IList collection, string parameter)
        {
            IsNotNull(collection, parameter);
            if (collection.Count != 0)
            {
                throw new ArgumentOutOfRangeException(parameter, parameter + ".Count != 0");
            }
        }

        /// <summary>
        /// Tests whether the specified Object is null
        /// </summary>
        /// <param name="toTest">The Object to test for being null</param>
        /// <param name="parameter">The Name of the parameter (used for exception end)</param>
        protected static void IsNotNull(object toTest, string parameter) 
        {
            if (toTest == null) 
            {
                throw new ArgumentNullException(parameter, parameter + " = null");
            }
        }

        /// <summary>
        /// Tests whether the specified String is null or empty
        /// </summary>
        /// <param name="toTest">The String to test whether it is null or zero</param>
        /// <param name="parameter">The Name of the parameter (used for exception end)</param>
        protected static void IsNotEmpty(string toTest, string parameter) 
        {
            if (toTest == null) 
            {
                throw new ArgumentNullException(parameter, parameter + " = null");
            }

            // Null and empty throw different exception types, so callers can tell them apart.
            if (toTest.Length == 0) 
            {
                throw new ArgumentOutOfRangeException(parameter, parameter + " = ''");
            }
        }

        /// <summary>
        /// Tests whether the specified Object one equals two
        /// </summary>
        /// <param name="one">The Object to test the equality to the object two</param>
        /// <param name="two">The Object to test the equality to the object one</param>
        /// <param name="parameter">The Name of the parameter (used for exception end)</param>
        protected static void Equals(object one, object two, string parameter) 
        {
            IsNotNull(one, parameter + " one");
            IsNotNull(two, parameter + " two");
            // Uses one's own Equals, so the comparison follows the runtime type of one and not of
            // two.
            if (!one.Equals(two)) 
            {
                // The message shows both values through their ToString.
                throw new ArgumentOutOfRangeException(parameter, one + " != " + two);
            }
        }
        #endregion
    }
}
