/*
 * Models regions and countries whose holidays live in a DistrictStub that each District creates
 * and never replaces. The public list property and the explicit IDistrict views all forward to
 * that stub. ConvertAllToDaoObjects rebuilds the list so that every entry is a stub of its kind,
 * copying other implementations property by property through ObjectHelper.Clone.
 */
using System;
using System.Collections.Generic;
using PrilaVia.Data;
using PrilaVia.Utils;

namespace PrilaVia.Model.PublicHolidays
{
  /// <summary>
  /// A region with its official holidays, as stored by <see cref="ObjectMapper"/>.
  /// The holidays are kept in one list; the typed views of <see cref="IDistrict"/> are read from it.
  /// </summary>
  [Serializable]
  public class District : ValueObject, IDistrict
  {
    public string Name {
      get { return name; }
      set { name = value; }
    }
    /// <summary>
    /// Only this public read-write property, not the explicit views below, is visible to
    /// ObjectMapper's reflection, so the holidays are stored as this one list.
    /// </summary>
    public List<IOfficialHoliday> OfficialHolidays {
      get { return holidays.OfficialHolidays; }
      set { holidays.OfficialHolidays = value; }
    }

    #region IDistrict Members
    /// <summary>
    /// These views are implemented explicitly, so they are reached only through an IDistrict
    /// reference and are never written as separate properties.
    /// </summary>
    IEasterDay IDistrict.EasterDay { get { return holidays.EasterDay; } set { holidays.EasterDay = value; } }
    IEasterMonday IDistrict.EasterMonday { get { return holidays.EasterMonday; } set { holidays.EasterMonday = value; } }
    IAscension IDistrict.Ascension { get { return holidays.Ascension; } set { holidays.Ascension = value; } }
    IAshWednesday IDistrict.AshWednesday { get { return holidays.AshWednesday; } set { holidays.AshWednesday = value; } }
    ICorpusChristi IDistrict.CorpusChristi { get { return holidays.CorpusChristi; } set { holidays.CorpusChristi = value; } }
    IGoodFriday IDistrict.GoodFriday { get { return holidays.GoodFriday; } set { holidays.GoodFriday = value; } }
    IPentecost IDistrict.Pentecost { get { return holidays.Pentecost; } set { holidays.Pentecost = value; } }
    IShroveTuesday IDistrict.ShroveTuesday { get { return holidays.ShroveTuesday; } set { holidays.ShroveTuesday = value; } }
    IFixHoliday[] IDistrict.FixHolidays { get { return holidays.FixHolidays; } set { holidays.FixHolidays = value; } }
    INumberedWeekday[] IDistrict.NumberedWeekdays { get { return holidays.NumberedWeekdays; } set { holidays.NumberedWeekdays = value; } }
    IWeekdayAfterDate[] IDistrict.WeekdayAfterDate { get { return holidays.WeekdayAfterDate; } set { holidays.WeekdayAfterDate = value; } }
    IWeekdayAfterHoliday[] IDistrict.WeekdayAfterEastern { get { return holidays.WeekdayAfterEastern; } set { holidays.WeekdayAfterEastern = value; } }
    #endregion

    /// <summary>
    /// Replaces every holiday that is not a DAO stub by the stub of its kind.
    /// </summary>
    public void ConvertAllToDaoObjects() {
      // The new list is built first and assigned at the end, so an unknown holiday kind throws
      // before OfficialHolidays changes.
      List<IOfficialHoliday> converted = new List<IOfficialHoliday>();
      foreach (IOfficialHoliday holiday in OfficialHolidays) {
        // Holidays that are already stubs are kept as the same instances; only the others are
        // copied.
        converted.Add(holiday is OfficialHolidayStub ? holiday : ToDaoObject(holiday));
      }
      // The whole list is replaced through the setter; the old list itself is not modified here.
      OfficialHolidays = converted;
    }

    /// <summary>
    /// Clone creates the stub and copies each readable interface property onto it; list values go
    /// into new lists whose items stay shared, and arrays are shared as they are.
    /// </summary>
    private static IOfficialHoliday ToDaoObject(IOfficialHoliday holiday) {
      // The first matching interface wins, so order matters: IWeekend extends IFixHoliday and is
      // tested before it, otherwise a weekend would become a FixHolidayStub.
      if (holiday is IShroveTuesday) return ((IShroveTuesday)holiday).Clone<ShroveTuesdayStub, IShroveTuesday>();
      if (holiday is IAshWednesday) return ((IAshWednesday)holiday).Clone<AshWednesdayStub, IAshWednesday>();
      if (holiday is IAscension) return ((IAscension)holiday).Clone<AscensionStub, IAscension>();
      if (holiday is ICorpusChristi) return ((ICorpusChristi)holiday).Clone<CorpusChristiStub, ICorpusChristi>();
      if (holiday is IGoodFriday) return ((IGoodFriday)holiday).Clone<GoodFridayStub, IGoodFriday>();
      if (holiday is IPentecost) return ((IPentecost)holiday).Clone<PentecostStub, IPentecost>();
      if (holiday is IEasterMonday) return ((IEasterMonday)holiday).Clone<EasterMondayStub, IEasterMonday>();
      if (holiday is IEasterDay) return ((IEasterDay)holiday).Clone<EasterDayStub, IEasterDay>();
      if (holiday is IWeekend) return ((IWeekend)holiday).Clone<WeekendStub, IWeekend>();
      if (holiday is IWeekdayAfterDate) return ((IWeekdayAfterDate)holiday).Clone<WeekdayAfterDateStub, IWeekdayAfterDate>();
      if (holiday is IFixHoliday) return ((IFixHoliday)holiday).Clone<FixHolidayStub, IFixHoliday>();
      if (holiday is INumberedWeekday) return ((INumberedWeekday)holiday).Clone<NumberedWeekdayStub, INumberedWeekday>();
      if (holiday is IWeekdayAfterHoliday) return ((IWeekdayAfterHoliday)holiday).Clone<WeekdayAfterHolidayStub, IWeekdayAfterHoliday>();
      // Reached for any holiday that matches none of the interfaces above.
      throw new ArgumentException("Unknown kind of holiday: " + holiday.GetType().FullName, "holiday");
    }

    /// <summary>
    /// The field is readonly and created per instance, so every District and Country owns its own
    /// holiday storage.
    /// </summary>
    private readonly IDistrict holidays = new DistrictStub();
    private string name;
  }

  /// <summary>
  /// A country with its districts and official holidays, as stored by <see cref="ObjectMapper"/>.
  /// </summary>
  [Serializable]
  public class Country : District, ICountry
  {
    public List<IDistrict> Districts {
      get { return districts; }
      set { districts = value; }
    }
    public string Culture {
      get { return culture; }
      set { culture = value; }
    }

    /// <summary>
    /// Starts as an empty list, so a new Country has no districts rather than null.
    /// </summary>
    private List<IDistrict> districts = new List<IDistrict>();
    private string culture;
  }
}
