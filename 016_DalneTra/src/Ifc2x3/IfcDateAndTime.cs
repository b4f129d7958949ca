/*
 * Joins a calendar date and a local time, both stored as IfcId references into ifcDB. The Get
 * methods resolve each reference when called, returning null when it is unset or names an entity
 * of another type. ReadStep reads the two in order with no base attributes, and DoDebug prints
 * them in the same order.
 */
using DalneTra.Step; using System.Collections.Generic; using System; using System.Linq; using DalneTra.Core;
namespace DalneTra.Ifc2x3
{
  // https://standards.buildingsmart.org/IFC/RELEASE/IFC2x3/TC1/HTML/ifcresource/lexical/ifcdateandtime.htm
  // ENTITY IfcDateAndTime;
  //   DateComponent : IfcCalendarDate;
  //   TimeComponent : IfcLocalTime;
  // END_ENTITY;
  public class IfcDateAndTime : IfcEntity
  {
    private IfcId dateComponent; // : IfcCalendarDate;
    private IfcId timeComponent; // : IfcLocalTime;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++; base.DoDebug(ref ds); ds.nesting--;
      DebugIfcId(dateComponent, ref ds.firstAttrib);
      DebugIfcId(timeComponent, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }


    public override string TypeString() { return "IFCDATEANDTIME"; }// (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
    public IfcId DateComponent { get { return dateComponent; } }
    public IfcCalendarDate GetDateComponent() { return dateComponent != null ? ifcDB.GetEntity(dateComponent.DbId) as IfcCalendarDate : null; }
    public IfcId TimeComponent { get { return timeComponent; } }
    public IfcLocalTime GetTimeComponent() { return timeComponent != null ? ifcDB.GetEntity(timeComponent.DbId) as IfcLocalTime : null; }
    public override void ReadStep(IfcReadStruct rs)
    {// #,#
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      // dateComponent is read with Komma. timeComponent, the last attribute, uses KommaParen only
      // at nesting 0.
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref dateComponent);
      if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref timeComponent);
    }
  } // (typ == eType.IfcDateAndTime) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
} // (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
