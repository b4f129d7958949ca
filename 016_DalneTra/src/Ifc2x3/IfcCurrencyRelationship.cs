/*
 * Links two monetary units through an exchange rate, with the rate's date and time and an optional
 * source. Four of the five attributes are stored as IfcId references into ifcDB rather than as
 * entities, and each Get method resolves its reference when called. ReadStep fills the fields in
 * record order, and DoDebug prints them back in the same order.
 */
using DalneTra.Core; using DalneTra.Step; using System.Collections.Generic; using System; using System.Linq;
namespace DalneTra.Ifc2x3
{
  // https://standards.buildingsmart.org/IFC/RELEASE/IFC2x3/TC1/HTML/ifcresource/lexical/ifccurrencyrelationship.htm
  // ENTITY IfcCurrencyRelationship;
  //       RelatingMonetaryUnit : IfcMonetaryUnit;
  //       RelatedMonetaryUnit : IfcMonetaryUnit;
  //       ExchangeRate : IfcPositiveRatioMeasure;
  //       RateDateTime : IfcDateAndTime;
  //       RateSource : OPTIONAL IfcLibraryInformation;
  // END_ENTITY;
  public class IfcCurrencyRelationship : IfcEntity
  {
    private IfcId relatingMonetaryUnit; // : IfcMonetaryUnit;
    private IfcId relatedMonetaryUnit; // : IfcMonetaryUnit;
    private IfcPositiveRatioMeasure exchangeRate; // : IfcPositiveRatioMeasure;
    private IfcId rateDateTime; // : IfcDateAndTime;
    private IfcId rateSource; // : OPTIONAL IfcLibraryInformation;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++; base.DoDebug(ref ds); ds.nesting--;
      DebugIfcId(relatingMonetaryUnit, ref ds.firstAttrib);
      DebugIfcId(relatedMonetaryUnit, ref ds.firstAttrib);
      IfcType.DebugType(exchangeRate, ref ds.firstAttrib);
      DebugIfcId(rateDateTime, ref ds.firstAttrib);
      DebugIfcId(rateSource, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }


    public override string TypeString() { return "IFCCURRENCYRELATIONSHIP"; }// (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
    public IfcId RelatingMonetaryUnit { get { return relatingMonetaryUnit; } }
    /// <summary>
    /// Returns null when the reference was never read. It also returns null when the entity stored
    /// under that id is not an IfcMonetaryUnit, because the as cast yields null on a type mismatch.
    /// The same holds for each Get method below.
    /// </summary>
    public IfcMonetaryUnit GetRelatingMonetaryUnit() { return relatingMonetaryUnit != null ? ifcDB.GetEntity(relatingMonetaryUnit.DbId) as IfcMonetaryUnit : null; }
    public IfcId RelatedMonetaryUnit { get { return relatedMonetaryUnit; } }
    public IfcMonetaryUnit GetRelatedMonetaryUnit() { return relatedMonetaryUnit != null ? ifcDB.GetEntity(relatedMonetaryUnit.DbId) as IfcMonetaryUnit : null; }
    public IfcPositiveRatioMeasure ExchangeRate { get { return exchangeRate; } }
    public IfcId RateDateTime { get { return rateDateTime; } }
    public IfcDateAndTime GetRateDateTime() { return rateDateTime != null ? ifcDB.GetEntity(rateDateTime.DbId) as IfcDateAndTime : null; }
    public IfcId RateSource { get { return rateSource; } }
    public IfcLibraryInformation GetRateSource() { return rateSource != null ? ifcDB.GetEntity(rateSource.DbId) as IfcLibraryInformation : null; }
    /// <summary>
    /// There is no nesting bump or base call here, because the base is IfcEntity and no base
    /// attributes come before these five. Only the last one, rateSource, switches to KommaParen,
    /// and only at nesting 0. exchangeRate is the one plain value, read as text into a ratio
    /// measure.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {// #,#,$,#,#
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingMonetaryUnit);
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatedMonetaryUnit);
      string buf;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out buf)) exchangeRate = new IfcPositiveRatioMeasure(buf);
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref rateDateTime);
      if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref rateSource);
    }
  } // (typ == eType.IfcCurrencyRelationship) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
} // (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
