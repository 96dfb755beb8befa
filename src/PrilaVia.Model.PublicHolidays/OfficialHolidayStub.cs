/*
 * Base class for every holiday kind: a name, an optional range of years in which the holiday
 * applies, and an abstract GetDate that subclasses implement. Callers combine IsValidFor with
 * GetDate to get a holiday's date in a given year. Copy produces a duplicate ready to be stored as
 * a new entity.
 */
using System;
using System.Xml.Serialization;
using TellaLin.Dao.Core;

namespace PrilaVia.Model.PublicHolidays
{
  /// <summary>
  /// Allgemeiner Feiertag mit Beginn- und Enddatum
  /// </summary>
  [Serializable()]
  public abstract class OfficialHolidayStub : EntityStub, IOfficialHoliday
  {
    #region IOfficialHoliday Members

    public string Name {
      get { return name; }
      set { name = value; }
    }
    public int? ValidSinceYear {
      get { return validSinceYear; }
      set { validSinceYear = value; }
    }
    public int? ValidUntilYear {
      get { return validUntilYear; }
      set { validUntilYear = value; }
    }
    /// <summary>
    /// Kept out of XML and SOAP because it is derived from the two year bounds: since 1990 gives
    /// "&gt;= 1990", both bounds give "1990 - 2000", and no bounds give an empty string.
    /// </summary>
    [SoapIgnore, XmlIgnore]
    public string ValidationInformation {
      get {
        string info = "";
        if (ValidSinceYear != null && ValidUntilYear == null) {
          info = ">= " + ValidSinceYear.Value;
        }
        if (ValidSinceYear == null && ValidUntilYear != null) {
          info = "<= " + ValidUntilYear.Value;
        }
        if (ValidSinceYear != null && ValidUntilYear != null) {
          info = ValidSinceYear.Value + " - " + ValidUntilYear.Value;
        }
        return info;
      }
    }
    /// <summary>
    /// Both bounds are inclusive; with 1990 to 2000, the year 2000 is valid and 2001 is not.
    /// </summary>
    public bool IsValidFor(int year) {
      if (ValidSinceYear == null && ValidUntilYear == null) {
        return true;
      }
      bool valid = true;
      if (ValidSinceYear != null) {
        valid &= year >= ValidSinceYear.Value;
      }
      if (ValidUntilYear != null) {
        valid &= year <= ValidUntilYear.Value;
      }
      return valid;
    }
    /// <summary>
    /// Liefert das Datum des Feiertags für das angegebene Jahr
    /// </summary>
    public abstract DateTime GetDate(int year);
    #endregion

    public override string ToString() {
      return name + " (" + GetType().Name + ")";
    }
    public IOfficialHoliday Copy()
    {
      // MemberwiseClone copies fields shallowly; the new Id and the IsNew flag make the copy a
      // separate new entity.
      IOfficialHoliday clone = (IOfficialHoliday)MemberwiseClone();
      clone.IsNew = true;
      clone.Id = System.Guid.NewGuid();
      return clone;
    }
    private string name;
    private int? validSinceYear;
    private int? validUntilYear;
  }
}
