using System.Web.Services.Protocols;

namespace TellaLin.Facade {
  /// <summary>
  /// Authentication classe used by the Webservice.
  /// </summary>
  public class TpAuthentication : SoapHeader {
    /// <summary>
    /// The Identity of the Webservice.
    /// </summary>
    public string WebId;
    /// <summary>
    /// The password of the Webservice.
    /// </summary>
    public string WebPwdMd5;
    /// <summary>
    /// Username of the TellaLin User.
    /// </summary>
    public string TpUser;
    /// <summary>
    /// The passwrod of the TellaLin User.
    /// </summary>
    public string TpPwdMd5;
    /// <summary>
    /// Travels in the SOAP header like the other public fields; XML serialization leaves a null
    /// value out of the header.
    /// </summary>
    public string Culture;
  }
}
