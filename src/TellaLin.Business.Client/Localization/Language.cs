using System;
using PrilaVia.Data;
using TellaLin.Dao.Localization;

namespace TellaLin.Business.Client.Localization
{
    /// <summary>
    /// This class is a value object representing an application language.
    /// </summary>
    [Serializable]
    [Table("Language")]
    public class Language: ValueObject, ILanguage, ICreateObject
    {
        /// <summary>
        /// <see cref="Name"/>
        /// </summary>
        private string name;
        /// <summary>
        /// <see cref="Identifier"/>
        /// </summary>
        private string identifier;
        /// <summary>
        /// <see cref="Code"/>
        /// </summary>
        private int code;

        /// <summary>
        /// Gets or sets the name of a language that can be shown in a gui.
        /// </summary>
        /// <value>The name of a language.</value>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public string Identifier
        {
            get { return identifier; }
            // No check is made, so null, empty or duplicate identifiers are stored as given.
            set { identifier = value; }
        }

        /// <summary>
        /// Gets or sets the language code.
        /// </summary>
        /// <value>The language code.</value>
        public int Code
        {
            get { return code; }
            // Any int is accepted, including 0, which is also the value before anything is
            // assigned.
            set { code = value; }
        }

        /// <summary>
        /// Returns a string self description for this object
        /// </summary>
        /// <returns>A string representation of this object</returns>
        public override string ToString()
        {
            // Yields null while Name has not been set; there is no fallback to Identifier or Code.
            return Name;
        }
        #region Implementation of ICreateObject
        /// <summary>
        /// Creates a new <see cref="Language"/> object and returns it
        /// </summary>
        /// <returns>A new <see cref="Language"/> object</returns>
        public IValueObject CreateNewObject()
        {
            // Builds a blank instance rather than a copy: Name and Identifier start as null and
            // Code starts at 0, whatever this object holds.
            return new Language();
        }
        #endregion
    }
}
