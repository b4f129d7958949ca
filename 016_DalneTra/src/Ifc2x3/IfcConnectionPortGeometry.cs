/*
 * Holds a connection geometry made of a required placement at the relating element, an optional
 * placement at the related element and a reference to a port profile. ReadStep parses these after
 * the base attributes and keeps the profile as an unresolved IfcId. GetProfileOfPort looks that id
 * up in the entity database only when it is called, and DoDebug prints the three values in read
 * order.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

#nullable disable
namespace DalneTra.Ifc2x3
{
  public class IfcConnectionPortGeometry : IfcConnectionGeometry
  {
    private IfcAxis2Placement locationAtRelatingElement;
    private IfcAxis2Placement locationAtRelatedElement;
    private IfcId profileOfPort;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ++ds.nesting;
      base.DoDebug(ref ds);
      --ds.nesting;
      this.DebugSelect((IfcBase) this.locationAtRelatingElement, ref ds.firstAttrib);
      this.DebugSelect((IfcBase) this.locationAtRelatedElement, ref ds.firstAttrib);
      DebugIfcId(this.profileOfPort, ref ds.firstAttrib);
      if (ds.nesting != 0)
        return;
      Console.WriteLine(")");
    }

    public override string TypeString() => "IFCCONNECTIONPORTGEOMETRY";

    public IfcAxis2Placement LocationAtRelatingElement => this.locationAtRelatingElement;

    public IfcAxis2Placement LocationAtRelatedElement => this.locationAtRelatedElement;

    public IfcId ProfileOfPort => this.profileOfPort;

    /// <summary>
    /// Looks the stored id up through ifcDB. It returns null when no id was read or when the entity
    /// found is not an IfcProfileDef, because of the "as" cast.
    /// </summary>
    public IfcProfileDef GetProfileOfPort()
    {
      return this.profileOfPort != null ? this.ifcDB.GetEntity(this.profileOfPort.DbId) as IfcProfileDef : (IfcProfileDef) null;
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      ++rs.reader.nesting;
      base.ReadStep(rs);
      --rs.reader.nesting;
      RStepDelimiter Delimiter = RStepDelimiter.Komma;
      IfcBase returnValue;
      if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, Delimiter, out returnValue))
        this.locationAtRelatingElement = new IfcAxis2Placement(returnValue);
      if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, Delimiter, out returnValue))
        this.locationAtRelatedElement = new IfcAxis2Placement(returnValue);
      // The profile reference comes last. At nesting 0 it may therefore end with the closing
      // parenthesis; when a subclass is reading, nesting is above 0 and only a comma can follow.
      if (rs.reader.nesting == 0)
        Delimiter = RStepDelimiter.KommaParen;
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, Delimiter, ref this.profileOfPort);
    }
  }
}
