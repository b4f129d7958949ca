/*
 * Describes a space program: a required identifier, optional maximum and minimum areas, an
 * optional reference to a spatial element and a required standard area. ReadStep reads these in
 * that order after the base's attributes, and only the standard area may close the list.
 * GetRequestedLocation resolves the reference through the entity database. TransferData writes the
 * four measures inside the entity block that only the outermost call opens and closes.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
  public class IfcSpaceProgram : IfcControl {
    IfcIdentifier spaceProgramIdentifier;
    IfcAreaMeasure maxRequiredArea;
    IfcAreaMeasure minRequiredArea;
    IfcId requestedLocation;
    IfcAreaMeasure standardRequiredArea;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(spaceProgramIdentifier, ref ds.firstAttrib);
      IfcType.DebugType(maxRequiredArea, ref ds.firstAttrib);
      IfcType.DebugType(minRequiredArea, ref ds.firstAttrib);
      DebugIfcId(requestedLocation, ref ds.firstAttrib);
      IfcType.DebugType(standardRequiredArea, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCSPACEPROGRAM"; }
    public IfcIdentifier SpaceProgramIdentifier { get { return spaceProgramIdentifier; }  }
    public IfcAreaMeasure MaxRequiredArea { get { return maxRequiredArea; }  }
    public IfcAreaMeasure MinRequiredArea { get { return minRequiredArea; }  }
    public IfcId RequestedLocation { get { return requestedLocation; }  }
    /// <summary>
    /// Returns null when no id was read, and also when the referenced entity is not a spatial
    /// structure element, because of the as-cast.
    /// </summary>
    public IfcSpatialStructureElement GetRequestedLocation() {
      if (requestedLocation != null)
        return ifcDB.GetEntity(requestedLocation.DbId) as IfcSpatialStructureElement;
      return null;
    }
    public IfcAreaMeasure StandardRequiredArea { get { return standardRequiredArea; }  }
    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      string s;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out s)) {
        spaceProgramIdentifier = new IfcIdentifier(s);
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s)) {
        maxRequiredArea = new IfcAreaMeasure(s);
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s)) {
        minRequiredArea = new IfcAreaMeasure(s);
      }
      // The location sits between the areas, so it still ends with a comma and is read into the
      // field by reference.
      ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref requestedLocation);
      // The switch comes only before the standard area, which is the final attribute, and only at
      // nesting zero, so subclasses reading further attributes keep the comma.
      if (rs.reader.nesting == 0)
        delimiter = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out s)) {
        standardRequiredArea = new IfcAreaMeasure(s);
      }
    }
    public override void TransferData(IfcTransfer ts) {
      // A nested call skips EntityBegin and adds its attributes to the block a subclass already
      // opened.
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // The requested location id is not transferred; only the identifier and the three area
      // measures are passed on.
      TypeTransferData(ts, spaceProgramIdentifier, "SpaceProgramIdentifier");
      TypeTransferData(ts, maxRequiredArea, "MaxRequiredArea");
      TypeTransferData(ts, minRequiredArea, "MinRequiredArea");
      TypeTransferData(ts, standardRequiredArea, "StandardRequiredArea");
      if (ts.nesting == 0) {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}
