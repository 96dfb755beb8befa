using TellaLin.Dao.Core;

namespace TellaLin.Dao.Localization
{
    /// <summary>
    /// Language Interface
    /// </summary>
    public interface ILanguage : IEntity
    {
        /// <summary>
        /// Name of the language
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Identifier of the language
        /// </summary>
        string Identifier { get; set; }

        /// <summary>
        /// Code of the language
        /// </summary>
        int Code { get; set; }
    }
}
