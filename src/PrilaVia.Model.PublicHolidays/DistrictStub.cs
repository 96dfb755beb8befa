/*
 * Keeps a region's holidays of every kind in one shared list and exposes them as typed views.
 * Holidays that occur once, such as Easter Sunday or Good Friday, are found and set by interface
 * type. Fixed dates and weekday rules come back as arrays of every entry of their kind. Each kind
 * is exposed twice: explicit IDistrict members work with interfaces, and public properties use
 * concrete stub types for XML serialization. Every property reads and writes the same list, so
 * setting one kind, or OfficialHolidays, changes what the others return.
 */
using System;
using System.Collections.Generic;
using PrilaVia.Utils;
using PrilaVia.Data.Util;
using TellaLin.Dao.Core;

namespace PrilaVia.Model.PublicHolidays
{
  /// <summary>
  /// Eine Region mit ihren gesetzlichen Feiertagen
  /// </summary>
  [Serializable()]
  public class DistrictStub : EntityStub, IDistrict
  {
    #region IDistrict Members

    /// <summary>
    /// CountryStub derives from this class, so a country uses this name too.
    /// </summary>
    public string Name {
      get { return name; }
      set { name = value; }
    }
    List<IOfficialHoliday> IDistrict.OfficialHolidays {
      // Reads and replaces the helper's InnerList, which is the list every other holiday property
      // filters.
      get { return list.InnerList; }
      set { list.InnerList = value; }
    }
    IEasterDay IDistrict.EasterDay {
      get {
        // Stubs derived from EasterDayStub also implement IEasterDay through inheritance, and
        // ShroveTuesdayStub also implements IAshWednesday, so several entries can match these
        // interface lookups.
        return list.FindByInterface<IEasterDay>();
      }
      set {
        // Setters pass the concrete stub type along with the interface, the same pairing the
        // public accessors below use with ObjectHelper.Clone.
        list.SetByInterface<EasterDayStub, IEasterDay>(value);
      }
    }
    IEasterMonday IDistrict.EasterMonday {
      get {
        return list.FindByInterface<IEasterMonday>();
      }
      set {
        list.SetByInterface<EasterMondayStub, IEasterMonday>(value);
      }
    }
    IAscension IDistrict.Ascension {
      get {
        return list.FindByInterface<IAscension>();
      }
      set {
        list.SetByInterface<AscensionStub, IAscension>(value);
      }
    }
    IAshWednesday IDistrict.AshWednesday {
      get {
        return list.FindByInterface<IAshWednesday>();
      }
      set {
        list.SetByInterface<AshWednesdayStub, IAshWednesday>(value);
      }
    }
    ICorpusChristi IDistrict.CorpusChristi {
      get {
        return list.FindByInterface<ICorpusChristi>();
      }
      set {
        list.SetByInterface<CorpusChristiStub, ICorpusChristi>(value);
      }
    }
    IGoodFriday IDistrict.GoodFriday {
      get {
        return list.FindByInterface<IGoodFriday>();
      }
      set {
        list.SetByInterface<GoodFridayStub, IGoodFriday>(value);
      }
    }
    IPentecost IDistrict.Pentecost {
      get {
        return list.FindByInterface<IPentecost>();
      }
      set {
        list.SetByInterface<PentecostStub, IPentecost>(value);
      }
    }
    IShroveTuesday IDistrict.ShroveTuesday {
      get {
        return list.FindByInterface<IShroveTuesday>();
      }
      set {
        list.SetByInterface<ShroveTuesdayStub, IShroveTuesday>(value);
      }
    }
    //Mehrfahr Feiertage
    IFixHoliday[] IDistrict.FixHolidays {
      get {
        // The result includes WeekdayAfterDateStub and WeekendStub entries, because both derive
        // from FixHolidayStub.
        return list.FindAllByInterface<IFixHoliday>();
      }
      set {
        list.SetAllByInterface<FixHolidayStub, IFixHoliday>(value);
      }
    }
    INumberedWeekday[] IDistrict.NumberedWeekdays {
      get {
        return list.FindAllByInterface<INumberedWeekday>();
      }
      set {
        list.SetAllByInterface<NumberedWeekdayStub, INumberedWeekday>(value);
      }
    }
    IWeekdayAfterDate[] IDistrict.WeekdayAfterDate {
      get {
        return list.FindAllByInterface<IWeekdayAfterDate>();
      }
      set {
        list.SetAllByInterface<WeekdayAfterDateStub, IWeekdayAfterDate>(value);
      }
    }
    IWeekdayAfterHoliday[] IDistrict.WeekdayAfterEastern {
      get {
        // Despite the name, this holds IWeekdayAfterHoliday entries, whose dates are counted from
        // Easter Sunday.
        return list.FindAllByInterface<IWeekdayAfterHoliday>();
      }
      set {
        list.SetAllByInterface<WeekdayAfterHolidayStub, IWeekdayAfterHoliday>(value);
      }
    }
    #endregion

    #region xml serializable accessors
    /// <summary>
    /// Concrete-typed twins of the interface members, so the XML serializer sees stub classes;
    /// getters pass the found entry through ObjectHelper.Clone to the stub type, and setters store
    /// into the same shared list.
    /// </summary>
    public EasterDayStub EasterDay {
      get {
        return ObjectHelper.Clone<EasterDayStub, IEasterDay>(list.FindByInterface<IEasterDay>());
      }
      set {
        list.SetByInterface<EasterDayStub, IEasterDay>(value);
      }
    }
    public EasterMondayStub EasterMonday {
      get {
        return ObjectHelper.Clone<EasterMondayStub, IEasterMonday>(list.FindByInterface<IEasterMonday>());
      }
      set {
        list.SetByInterface<EasterMondayStub, IEasterMonday>(value);
      }
    }
    public AscensionStub Ascension {
      get {
        return ObjectHelper.Clone<AscensionStub, IAscension>(list.FindByInterface<IAscension>());
      }
      set {
        list.SetByInterface<AscensionStub, IAscension>(value);
      }
    }
    public AshWednesdayStub AshWednesday {
      get {
        return ObjectHelper.Clone<AshWednesdayStub, IAshWednesday>(list.FindByInterface<IAshWednesday>());
      }
      set {
        list.SetByInterface<AshWednesdayStub, IAshWednesday>(value);
      }
    }
    public CorpusChristiStub CorpusChristi {
      get {
        return ObjectHelper.Clone<CorpusChristiStub, ICorpusChristi>(list.FindByInterface<ICorpusChristi>());
      }
      set {
        list.SetByInterface<CorpusChristiStub, ICorpusChristi>(value);
      }
    }
    public GoodFridayStub GoodFriday {
      get {
        return ObjectHelper.Clone<GoodFridayStub, IGoodFriday>(list.FindByInterface<IGoodFriday>());
      }
      set {
        list.SetByInterface<GoodFridayStub, IGoodFriday>(value);
      }
    }
    public PentecostStub Pentecost {
      get {
        return ObjectHelper.Clone<PentecostStub, IPentecost>(list.FindByInterface<IPentecost>());
      }
      set {
        list.SetByInterface<PentecostStub, IPentecost>(value);
      }
    }
    public ShroveTuesdayStub ShroveTuesday {
      get {
        return ObjectHelper.Clone<ShroveTuesdayStub, IShroveTuesday>(list.FindByInterface<IShroveTuesday>());
      }
      set {
        list.SetByInterface<ShroveTuesdayStub, IShroveTuesday>(value);
      }
    }
    public FixHolidayStub[] FixHolidays {
      get {
        // The array getters copy the found entries into a List for CloneCollection, then turn the
        // result back into an array for serialization.
        return ObjectHelper.CloneCollection<FixHolidayStub, IFixHoliday>(new List<IFixHoliday>(list.FindAllByInterface<IFixHoliday>())).ToArray();
      }
      set {
        list.SetAllByInterface<FixHolidayStub, IFixHoliday>(value);
      }
    }
    public NumberedWeekdayStub[] NumberedWeekdays {
      get {
        return ObjectHelper.CloneCollection<NumberedWeekdayStub, INumberedWeekday>(new List<INumberedWeekday>(list.FindAllByInterface<INumberedWeekday>())).ToArray();
      }
      set {
        list.SetAllByInterface<NumberedWeekdayStub, INumberedWeekday>(value);
      }
    }
    public WeekdayAfterDateStub[] WeekdayAfterDate {
      get {
        return ObjectHelper.CloneCollection<WeekdayAfterDateStub, IWeekdayAfterDate>(new List<IWeekdayAfterDate>(list.FindAllByInterface<IWeekdayAfterDate>())).ToArray();
      }
      set {
        list.SetAllByInterface<WeekdayAfterDateStub, IWeekdayAfterDate>(value);
      }
    }
    public WeekdayAfterHolidayStub[] WeekdayAfterEastern {
      get {
        return ObjectHelper.CloneCollection<WeekdayAfterHolidayStub, IWeekdayAfterHoliday>(new List<IWeekdayAfterHoliday>(list.FindAllByInterface<IWeekdayAfterHoliday>())).ToArray();
      }
      set {
        list.SetAllByInterface<WeekdayAfterHolidayStub, IWeekdayAfterHoliday>(value);
      }
    }
    #endregion

    /// <summary>
    /// The only store for all holiday kinds; readonly keeps the helper instance fixed, and only its
    /// inner list is replaced.
    /// </summary>
    private readonly CollectionHelper<IOfficialHoliday> list = new CollectionHelper<IOfficialHoliday>(new List<IOfficialHoliday>());
    private string name;
  }
}
