/*
 * Stores a site's reference latitude and longitude as integer lists, plus an elevation, a land
 * title label and a postal address id. ReadStep lets the base consume its attributes with nesting
 * raised, then reads these five in order. Only the last of them can carry the closing delimiter.
 * DoDebug prints them after the base's attributes. TransferData places the base's output and its
 * own inside an entity block that only the outermost call opens and closes.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
  public class IfcSite : IfcSpatialStructureElement {
    /// <summary>
    /// Filled from a STEP list, one IfcInteger per element; it is left unassigned when the optional
    /// list is not read.
    /// </summary>
    IfcCompoundPlaneAngleMeasure refLatitude;
    IfcCompoundPlaneAngleMeasure refLongitude;
    IfcLengthMeasure refElevation;
    IfcLabel landTitleNumber;
    IfcId siteAddress;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(refLatitude, ref ds.firstAttrib);
      IfcType.DebugType(refLongitude, ref ds.firstAttrib);
      IfcType.DebugType(refElevation, ref ds.firstAttrib);
      IfcType.DebugType(landTitleNumber, ref ds.firstAttrib);
      DebugIfcId(siteAddress, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCSITE"; }
    public IfcCompoundPlaneAngleMeasure RefLatitude { get { return refLatitude; }  }
    public IfcCompoundPlaneAngleMeasure RefLongitude { get { return refLongitude; }  }
    public IfcLengthMeasure RefElevation { get { return refElevation; }  }
    public IfcLabel LandTitleNumber { get { return landTitleNumber; }  }
    public IfcId SiteAddress { get { return siteAddress; }  }
    /// <summary>
    /// Resolves the stored id through the entity database. The as-cast yields null when the entity
    /// is not a postal address, and the method returns null when no id was read.
    /// </summary>
    public IfcPostalAddress GetSiteAddress() {
      if (siteAddress != null)
        return ifcDB.GetEntity(siteAddress.DbId) as IfcPostalAddress;
      return null;
    }
    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      string s;
      // Both lists end with a plain comma because further attributes always follow them, while
      // their items stop at a comma or the closing parenthesis reported through endRead.
      if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter)) {
        refLatitude = new IfcCompoundPlaneAngleMeasure();
        bool endRead = false;
        while (!endRead) {
          if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out s, ref endRead)) {
            refLatitude.Add(new IfcInteger(s));
          }
        }
        rs.reader.ReadListEnd(delimiter);
      }
      if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter)) {
        refLongitude = new IfcCompoundPlaneAngleMeasure();
        bool endRead = false;
        while (!endRead) {
          if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out s, ref endRead)) {
            refLongitude.Add(new IfcInteger(s));
          }
        }
        rs.reader.ReadListEnd(delimiter);
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s)) {
        refElevation = new IfcLengthMeasure(s);
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s)) {
        landTitleNumber = new IfcLabel(s);
      }
      // The delimiter switches only just before the final attribute and only at nesting zero, so a
      // subclass that reads more attributes still sees a comma.
      if (rs.reader.nesting == 0)
        delimiter = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref siteAddress);
    }
    public override void TransferData(IfcTransfer ts) {
      // A nested call skips EntityBegin so that these attributes go into the subclass's entity
      // block; a refused begin at top level ends the transfer.
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // Only elevation and land title number are transferred here; the angle lists and the address
      // id are read and printed but not passed on.
      TypeTransferData(ts, refElevation, "RefElevation");
      TypeTransferData(ts, landTitleNumber, "LandTitleNumber");
      if (ts.nesting == 0) {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}
