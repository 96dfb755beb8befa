namespace TellaLin.Dao.Core
{
    /// <summary>
    /// Confidentiality of an entity
    /// </summary>
    public enum Confidentiality
    {
        /// <summary>
        /// Initial value
        /// </summary>
        Undefined,

        /// <summary>
        /// Entity can be searched by entities of the same owner
        /// </summary>
        Private,

        /// <summary>
        /// Entity can be searched by entities of any owner
        /// </summary>
        Public
    }
}
