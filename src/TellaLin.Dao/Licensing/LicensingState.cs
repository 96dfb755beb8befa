namespace TellaLin.Dao.Licensing
{
    /// <summary>
    /// Licensing state for the tellalin application
    /// </summary>
    public enum LicensingState
    {
        /// <summary>
        /// Initial value, no license found
        /// </summary>
        NoLicense,
        /// <summary>
        /// A Test Licenses found
        /// </summary>
        TestLicenseFound,

        /// <summary>
        ///  The test license
        /// </summary>
        TestLicenseExpired,

        /// <summary>
        /// A license found
        /// </summary>
        LicenseFound,

        /// <summary>
        ///  The license
        /// </summary>
        LicenseExpired,

        /// <summary>
        /// Undefined comes last, so the default value of this enum is NoLicense, not Undefined.
        /// </summary>
        Undefined,
    }
}
