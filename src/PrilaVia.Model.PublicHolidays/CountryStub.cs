/*
 * A country is a DistrictStub with its own inherited holiday list, plus its sub-districts and a
 * culture string.
 */
using System;
using System.Collections.Generic;
using PrilaVia.Data.Util;
using PrilaVia.Utils;

namespace PrilaVia.Model.PublicHolidays
{
	/// <summary>
	/// Ein Land mit seinen gesetzlichen Feiertagen
	/// </summary>
  [Serializable()]
  public class CountryStub : DistrictStub, ICountry
  {
    #region ICountry Members

    List<IDistrict> ICountry.Districts {
      get {
        // The getter builds a new List from the adapter, so adding or removing entries in the
        // returned list leaves the country's districts unchanged.
        ListAdapter<IDistrict> district = new ListAdapter<IDistrict>(districts);
        return new List<IDistrict>(district);
      }
      set {
        districts = new List<DistrictStub>(value.Count);
        foreach (IDistrict d in value) {
          // Each incoming IDistrict is converted to a DistrictStub by ObjectHelper.Clone; a null
          // value throws at value.Count.
          districts.Add(ObjectHelper.Clone<DistrictStub, IDistrict>(d));
        }
      }
    }
    public DistrictStub[] Districts{
			get {return districts.ToArray();}
			set {districts = new List<DistrictStub>(value);}
		}
    public string Culture {
      get { return culture;	}
      set { culture = value; }
    }
    #endregion

    private List<DistrictStub> districts = new List<DistrictStub>();
    private string culture;
  }
}
