namespace PrilaVia.Data.Util
{
  /// <summary>
  /// The database systems a <see cref="DatabaseConnection"/> can point to.
  /// </summary>
  public enum DatabaseType
  {
    /// <summary>
    /// Value 0, so an unset DatabaseType field reads as Undefined.
    /// </summary>
    Undefined,
    Access,
    SqlServer,
    SqlServer2000
  }
}
