/*
 * Holds a crane-rail profile given by twelve length measures, read after the attributes of
 * IfcParameterizedProfileDef. ReadStep raises the nesting counter around the base call, then reads
 * the measures in a fixed order, and DoDebug prints them in that same order after the base output.
 * Ten measures are required; radius and centreOfGravityInY are optional. Only when no subclass is
 * reading does the last measure close the list and DoDebug end the line.
 */
using System;

namespace DalneTra.Ifc2x3
{
  // ENTITY IfcCraneRailAShapeProfileDef
  public class IfcCraneRailAShapeProfileDef : IfcParameterizedProfileDef
  {
    /// <summary>
    /// Fields are assigned only in ReadStep, each from the label of one STEP attribute; the
    /// properties below only return them.
    /// </summary>
    private IfcPositiveLengthMeasure overallHeight;

    private IfcPositiveLengthMeasure baseWidth2;

    private IfcPositiveLengthMeasure radius;

    private IfcPositiveLengthMeasure headWidth;

    private IfcPositiveLengthMeasure headDepth2;

    private IfcPositiveLengthMeasure headDepth3;

    private IfcPositiveLengthMeasure webThickness;

    private IfcPositiveLengthMeasure baseWidth4;

    private IfcPositiveLengthMeasure baseDepth1;

    private IfcPositiveLengthMeasure baseDepth2;

    private IfcPositiveLengthMeasure baseDepth3;

    private IfcPositiveLengthMeasure centreOfGravityInY;

    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
    {
      // Raising the counter tells the base DoDebug that it is not the outermost call, so it leaves
      // the closing parenthesis to this method.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      // Printed in the same order as ReadStep reads them, so the debug output follows the STEP
      // attribute order.
      Core.IfcType.DebugType(overallHeight, ref ds.firstAttrib);
      Core.IfcType.DebugType(baseWidth2, ref ds.firstAttrib);
      Core.IfcType.DebugType(radius, ref ds.firstAttrib);
      Core.IfcType.DebugType(headWidth, ref ds.firstAttrib);
      Core.IfcType.DebugType(headDepth2, ref ds.firstAttrib);
      Core.IfcType.DebugType(headDepth3, ref ds.firstAttrib);
      Core.IfcType.DebugType(webThickness, ref ds.firstAttrib);
      Core.IfcType.DebugType(baseWidth4, ref ds.firstAttrib);
      Core.IfcType.DebugType(baseDepth1, ref ds.firstAttrib);
      Core.IfcType.DebugType(baseDepth2, ref ds.firstAttrib);
      Core.IfcType.DebugType(baseDepth3, ref ds.firstAttrib);
      Core.IfcType.DebugType(centreOfGravityInY, ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCCRANERAILASHAPEPROFILEDEF";
    }

    // --------------------------------
    // PROPERTIES  
    public IfcPositiveLengthMeasure OverallHeight
    {
      get
      {
        return this.overallHeight;
      }
    }

    public IfcPositiveLengthMeasure BaseWidth2
    {
      get
      {
        return this.baseWidth2;
      }
    }

    public IfcPositiveLengthMeasure Radius
    {
      get
      {
        return this.radius;
      }
    }

    public IfcPositiveLengthMeasure HeadWidth
    {
      get
      {
        return this.headWidth;
      }
    }

    public IfcPositiveLengthMeasure HeadDepth2
    {
      get
      {
        return this.headDepth2;
      }
    }

    public IfcPositiveLengthMeasure HeadDepth3
    {
      get
      {
        return this.headDepth3;
      }
    }

    public IfcPositiveLengthMeasure WebThickness
    {
      get
      {
        return this.webThickness;
      }
    }

    public IfcPositiveLengthMeasure BaseWidth4
    {
      get
      {
        return this.baseWidth4;
      }
    }

    public IfcPositiveLengthMeasure BaseDepth1
    {
      get
      {
        return this.baseDepth1;
      }
    }

    public IfcPositiveLengthMeasure BaseDepth2
    {
      get
      {
        return this.baseDepth2;
      }
    }

    public IfcPositiveLengthMeasure BaseDepth3
    {
      get
      {
        return this.baseDepth3;
      }
    }

    public IfcPositiveLengthMeasure CentreOfGravityInY
    {
      get
      {
        return this.centreOfGravityInY;
      }
    }

    public override void ReadStep(Core.IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      // The first eleven measures always use Komma because at least one more attribute follows
      // each of them.
      Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
      {
        if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out string label) == true)
        {
          this.overallHeight = new IfcPositiveLengthMeasure(label);
        }
      }
      {
        if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out string label) == true)
        {
          this.baseWidth2 = new IfcPositiveLengthMeasure(label);
        }
      }
      {
        // radius is optional; when the reader returns false the field is left unassigned and
        // reading continues with headWidth.
        if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out string label) == true)
        {
          this.radius = new IfcPositiveLengthMeasure(label);
        }
      }
      {
        if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out string label) == true)
        {
          this.headWidth = new IfcPositiveLengthMeasure(label);
        }
      }
      {
        if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out string label) == true)
        {
          this.headDepth2 = new IfcPositiveLengthMeasure(label);
        }
      }
      {
        if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out string label) == true)
        {
          this.headDepth3 = new IfcPositiveLengthMeasure(label);
        }
      }
      {
        if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out string label) == true)
        {
          this.webThickness = new IfcPositiveLengthMeasure(label);
        }
      }
      {
        if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out string label) == true)
        {
          this.baseWidth4 = new IfcPositiveLengthMeasure(label);
        }
      }
      {
        if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out string label) == true)
        {
          this.baseDepth1 = new IfcPositiveLengthMeasure(label);
        }
      }
      {
        if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out string label) == true)
        {
          this.baseDepth2 = new IfcPositiveLengthMeasure(label);
        }
      }
      {
        if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out string label) == true)
        {
          this.baseDepth3 = new IfcPositiveLengthMeasure(label);
        }
      }
      // Read directly, the entry level is 0: the base reads at 1 and keeps Komma for its last
      // attribute, and the counter returns to 0 here, so centreOfGravityInY takes KommaParen. A
      // subclass calling in leaves the level at 1, so Komma stays.
      if (rs.reader.nesting == 0)
      {
        delimiter = Step.RStepDelimiter.KommaParen;
      }
      {
        // Although optional, this last measure still consumes the closing delimiter in the
        // outermost read.
        if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out string label) == true)
        {
          this.centreOfGravityInY = new IfcPositiveLengthMeasure(label);
        }
      }
    }

    public IfcCraneRailAShapeProfileDef()
    {
    }
  } // CLASS
} // NAMESPACE
