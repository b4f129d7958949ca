/*
 * Extends IfcIShapeProfileDef with a top-flange width, thickness and fillet radius and a
 * centre-of-gravity value, all held as IfcPositiveLengthMeasure. ReadStep reads the parent's
 * attributes first, then these four strings, wrapping each in a measure. DoDebug prints them after
 * the parent attributes. Only the width is read as Required; the other three stay null when the
 * reader returns no value.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  public class IfcAsymmetricIShapeProfileDef : IfcIShapeProfileDef
  {

    #region IfcAsymmetricIShapeProfileDef attributes
    IfcPositiveLengthMeasure topFlangeWidth;
    IfcPositiveLengthMeasure topFlangeThickness; // nullable
    IfcPositiveLengthMeasure topFlangeFilletRadius; // nullable
    IfcPositiveLengthMeasure centreOfGravityInY; // nullable
    #endregion

    #region DoDebug
  public override void DoDebug(ref DebugStruct ds)
  {
    // Nesting is raised so the parent's printed record stays open for the four flange values.
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    IfcType.DebugType(topFlangeWidth, ref ds.firstAttrib);
    IfcType.DebugType(topFlangeThickness, ref ds.firstAttrib);
    IfcType.DebugType(topFlangeFilletRadius, ref ds.firstAttrib);
    IfcType.DebugType(centreOfGravityInY, ref ds.firstAttrib);
    // Only the outermost call closes the record.
    if (ds.nesting == 0)
      Console.WriteLine(")");
  }
    #endregion
    #region TypeString

    public override string TypeString()
    {
      return "IFCASYMMETRICISHAPEPROFILEDEF";
    }
    #endregion

    #region Attribute Accessors

    public IfcPositiveLengthMeasure TopFlangeWidth
    {
      get { return topFlangeWidth; }
    }
    public IfcPositiveLengthMeasure TopFlangeThickness
    {
      get { return topFlangeThickness; }
    }
    public IfcPositiveLengthMeasure TopFlangeFilletRadius
    {
      get { return topFlangeFilletRadius; }
    }
    public IfcPositiveLengthMeasure CentreOfGravityInY
    {
      get { return centreOfGravityInY; }
    }

    #endregion
    #region ReadStep
    public override void ReadStep(IfcReadStruct rs)
    {
      // Raising nesting makes the parent chain read its last attribute with a comma, since four
      // more attributes follow.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter del = RStepDelimiter.Komma;
      string nextAttrib;
      // Each measure is constructed from the raw attribute text returned by the reader.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out nextAttrib))
        topFlangeWidth = new IfcPositiveLengthMeasure(nextAttrib);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out nextAttrib))
        topFlangeThickness = new IfcPositiveLengthMeasure(nextAttrib);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out nextAttrib))
        topFlangeFilletRadius = new IfcPositiveLengthMeasure(nextAttrib);
      // centreOfGravityInY is the last attribute, so at nesting zero it is read with KommaParen.
      if (rs.reader.nesting == 0)
        del = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out nextAttrib))
        centreOfGravityInY = new IfcPositiveLengthMeasure(nextAttrib);
    }
    #endregion
  }
}
