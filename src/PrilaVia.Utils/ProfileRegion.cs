using System;
using System.Diagnostics;

namespace PrilaVia.Utils
{
  /// <summary>
  /// Measures the time a region of code takes and traces it when the region is left.
  /// </summary>
  public class ProfileRegion : IDisposable
  {
    public ProfileRegion(string regionName) {
      this.regionName = regionName;
    }

    public void Dispose() {
      // Traced under the category "Profile"; nothing is traced if Dispose is never called.
      Trace.WriteLine(regionName + ": " + watch.ElapsedMilliseconds + " ms", "Profile");
    }

    private readonly string regionName;
    /// <summary>
    /// Started when the object is built, so the traced time runs from construction to Dispose.
    /// </summary>
    private readonly Stopwatch watch = Stopwatch.StartNew();
  }
}
