using System;
using System.Configuration;
using System.IO;

namespace TellaLin.UIDataModel.Reports
{
    /// <summary>
    /// The kinds of report TellaLin prepares.
    /// </summary>
    public enum ReportType
    {
        MyDailyWorktimeReport,
        DailyWorktime,
        MonthlyWorktimeOverviewPerUser,
        PerformanceAndIncomeReview
    }

    /// <summary>
    /// A report of the configuration section "uipReports": its name, type, definition file and the roles (user rights) that may see it.
    /// </summary>
    public class ReportElement : ConfigurationElement
    {
        /// <summary>
        /// The name keys the collection (see GetElementKey), and it is also the name GetReportName
        /// gives.
        /// </summary>
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)this["name"]; }
        }

        /// <summary>
        /// The attribute must hold one of the ReportType names.
        /// </summary>
        [ConfigurationProperty("type", IsRequired = true)]
        public ReportType Type
        {
            get { return (ReportType)this["type"]; }
        }

        [ConfigurationProperty("file", IsRequired = true)]
        public string File
        {
            get { return (string)this["file"]; }
        }

        [ConfigurationProperty("roles", IsRequired = true)]
        public string Roles
        {
            get { return (string)this["roles"]; }
        }

        public string[] RolesArray
        {
            // Empty entries are dropped, but spaces are kept: "Admin,,User" gives "Admin", "User",
            // while "Admin, User" gives "Admin", " User".
            get { return Roles.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries); }
        }
    }

    public class ReportElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new ReportElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ReportElement)element).Name;
        }

        /// <summary>
        /// With BasicMap the children are plain &lt;report&gt; elements, with no add, remove or
        /// clear.
        /// </summary>
        protected override string ElementName
        {
            get { return "report"; }
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }
    }

    /// <summary>
    /// The configuration section "uipReports": &lt;uipReports&gt;&lt;report name=".." type=".." file=".." roles=".."/&gt;...
    /// </summary>
    public class ReportsSection : ConfigurationSection
    {
        /// <summary>
        /// The empty name with IsDefaultCollection puts the &lt;report&gt; elements directly under
        /// &lt;uipReports&gt;.
        /// </summary>
        [ConfigurationProperty("", IsDefaultCollection = true)]
        public ReportElementCollection Reports
        {
            get { return (ReportElementCollection)this[""]; }
        }
    }

    /// <summary>
    /// The definitions and names of the configured reports.
    /// </summary>
    public static class ReportsFactory
    {
        /// <summary>
        /// The report definition (RDLC) of the element; its file is relative to the program's folder.
        /// </summary>
        public static Stream GetReport(ReportElement element)
        {
            // The file is resolved against the assembly's folder, not the working directory, and a
            // rooted path is used unchanged. The caller must dispose the stream. A missing file
            // throws.
            return System.IO.File.OpenRead(Path.Combine(Path.GetDirectoryName(typeof(ReportsFactory).Assembly.Location), element.File));
        }

        public static string GetReportName(ReportElement element)
        {
            return element.Name;
        }
    }
}
