/*
 * A user control that keeps the name of its localization source. Each read of Reader asks the
 * shared Localization singleton for a new reader for that source.
 */
using System.ComponentModel;
using System.Windows.Forms;
using PrilaVia.Utils;

namespace TellaLin.Locale
{
  /// <summary>
  /// A user control whose texts come from a localization source.
  /// </summary>
  public class LocalizedControl : UserControl
  {
    public LocalizedControl(string localizationSource) {
      this.localizationSource = localizationSource;
    }

    public string LocalizationSource {
      get { return localizationSource; }
      set { localizationSource = value; }
    }

    /// <summary>
    /// Hidden from the designer's property grid.
    /// </summary>
    [Browsable(false)]
    public ReadLocalization Reader {
      get { return Localization.Singleton.GetReader(localizationSource); }
    }

    private string localizationSource;
  }
}
