namespace PrilaVia.Utils
{
  /// <summary>
  /// A parameterless callback without result.
  /// </summary>
  public delegate void Action();
}
