using System;
using System.Linq;

using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
  /// <remarks>
  ///    The IfcReinforcementBarProperties can be applied to the various instances of IfcReinforcingElement.
  ///    Typically the application would be 1. for a list of specific instances of the IfcReinforcingBar when the
  ///    IfcPropertySet is referring to a subset of specific IfcReinforcingBar entities and would
  ///    2. for a list of generically described IfcReinforcingBar entities when  the IfcPropertySet would be
  ///    attached to a define type of IfcReinforcingBar.
  ///    It should be noted, that this property set could be used for dimensions of very different units.
  ///    This is not disallowed and can occur. If so the IfcPropertySetDefinition attached to this
  ///    IfcPropertySet defines the actual unit. Hence the IfcPropertySet can not be used without the
  ///    associated IfcPropertySetDefinition.
  /// </remarks>
  public class IfcReinforcementBarProperties : IfcEntity
  {

    // Instance variables (order equals exchange structure)
    // (EXPLICIT attributes)


    /// <summary>
    ///    Summary of the total cross section of a single or a bunch of reinforcement bars.
    /// </summary>
    private IfcAreaMeasure totalCrossSectionArea;


    /// <summary>
    ///    Steel grade string. This is a string to be free style, allowing arbitrary specification to define
    ///    the steel grade and the associated strength or material properties. The steel grade label can
    ///    also be used to refer to a percentage of the total cross section area reduction by including a
    ///    colon character followed by the percentage value for the surface area, for example a value
    ///    of 'B500A' specifies steel grade as B500A without modification, whereas a using a steel grade of 'B500A:20' specifies that the nominal cross section area be reduced by 20% due 
    ///    to rebar coating, dirt, oxidation or other such effects.
    /// </summary>
    private IfcLabel steelGrade;


    /// <summary>
    ///    Reinforcing bar surface.
    /// </summary>
    private IfcReinforcingBarSurfaceEnum barSurface;


    /// <summary>
    ///    Effective depth of the rectangular reinforcing rod.
    /// </summary>
    private IfcLengthMeasure effectiveDepth;


    /// <summary>
    ///    Nominal bar diameter of the individual rod.
    /// </summary>
    private IfcPositiveLengthMeasure nominalBarDiameter;


    /// <summary>
    ///    A count summarizing the number of reinforcement bars modeled by this instance.
    ///    In exchange structure.
    /// </summary>
    private IfcCountMeasure barCount;




    /// <summary>
    ///    DEBUG support: Write contents (instance variables) to stdout.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      // The nesting is raised around the base call to keep the record's closing parenthesis at the
      // outermost level.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      DebugType(totalCrossSectionArea, ref ds.firstAttrib);
      DebugType(steelGrade, ref ds.firstAttrib);
      // An enum that was never read prints its default member, because barSurface is a value type
      // and cannot be null.
      DebugEnum(barSurface.ToString("G"), ref ds.firstAttrib);
      DebugType(effectiveDepth, ref ds.firstAttrib);
      DebugType(nominalBarDiameter, ref ds.firstAttrib);
      DebugType(barCount, ref ds.firstAttrib);

      //  End debug output
      if (ds.nesting == 0) { Console.WriteLine(")"); }      // end of last attribute
    }

    /// <summary>
    ///    DEBUG support: Get entity type as string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCREINFORCEMENTBARPROPERTIES";
    }




    /// <summary>
    ///    Summary of the total cross section of a single or a bunch of reinforcement bars.
    /// </summary>
    public IfcAreaMeasure TotalCrossSectionArea
    {
      get { return totalCrossSectionArea; }
    }

    /// <summary>
    ///    Steel grade string. This is a string to be free style, allowing arbitrary specification to define
    ///    the steel grade and the associated strength or material properties. The steel grade label can
    ///    also be used to refer to a percentage of the total cross section area reduction by including a
    ///    colon character followed by the percentage value for the surface area, for example a value
    ///    of 'B500A' specifies steel grade as B500A without modification, whereas a using a steel grade of 'B500A:20' specifies that the nominal cross section area be reduced by 20% due 
    ///    to rebar coating, dirt, oxidation or other such effects.
    /// </summary>
    public IfcLabel SteelGrade
    {
      get { return steelGrade; }
    }

    /// <summary>
    ///    Reinforcing bar surface.
    /// </summary>
    public IfcReinforcingBarSurfaceEnum BarSurface
    {
      get { return barSurface; }
    }

    /// <summary>
    ///    Effective depth of the rectangular reinforcing rod.
    /// </summary>
    public IfcLengthMeasure EffectiveDepth
    {
      get { return effectiveDepth; }
    }

    /// <summary>
    ///    Nominal bar diameter of the individual rod.
    /// </summary>
    public IfcPositiveLengthMeasure NominalBarDiameter
    {
      get { return nominalBarDiameter; }
    }

    /// <summary>
    ///    A count summarizing the number of reinforcement bars modeled by this instance.
    ///    In exchange structure.
    /// </summary>
    public IfcCountMeasure BarCount
    {
      get { return barCount; }
    }



    // Operations

    /// <summary>
    ///    Read from STEP exchange structure.
    ///    The tokenizer is on entity entry i.e. the next token is the first attribute.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      // This class reads no superclass attributes; it starts directly with its own first
      // attribute.
      RStepDelimiter del = RStepDelimiter.Komma;
      string next;

      // Summary of the total cross section of a single or a bunch of reinforcement bars.
      // Data type : IfcAreaMeasure
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out next))
      {
        totalCrossSectionArea = new IfcAreaMeasure(next);
      }

      // Steel grade string. This is a string to be free style, allowing arbitrary specification to define
      // the steel grade and the associated strength or material properties. The steel grade label can
      // also be used to refer to a percentage of the total cross section area reduction by including a
      // colon character followed by the percentage value for the surface area, for example a value
      // of 'B500A' specifies steel grade as B500A without modification, whereas a using a steel grade of 'B500A:20' specifies that the nominal cross section area be reduced by 20% due 
      // to rebar coating, dirt, oxidation or other such effects.
      // Data type : IfcLabel
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out next))
      {
        // The grade text is stored as read; nothing here splits off a ':percent' suffix or applies
        // it to the area.
        steelGrade = new IfcLabel(next);
      }

      // Reinforcing bar surface.
      // Data type : IfcReinforcingBarSurfaceEnum
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, del, out next))
      {
        // The return value of TryParse is ignored, so an unknown enum text leaves barSurface at
        // its default member.
        Enum.TryParse(next, out barSurface);
      }

      // Effective depth of the rectangular reinforcing rod.
      // Data type : IfcLengthMeasure
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out next))
      {
        effectiveDepth = new IfcLengthMeasure(next);
      }

      // Nominal bar diameter of the individual rod.
      // Data type : IfcPositiveLengthMeasure
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out next))
      {
        nominalBarDiameter = new IfcPositiveLengthMeasure(next);
      }

      // BarCount is the last attribute, so only the outermost reader switches to expecting the
      // closing parenthesis.
      if (rs.reader.nesting == 0) { del = RStepDelimiter.KommaParen; }

      // A count summarizing the number of reinforcement bars modeled by this instance.
      // In exchange structure.
      // Data type : IfcCountMeasure
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out next))
      {
        // If the optional count is not given, barCount stays null.
        barCount = new IfcCountMeasure(next);
      }

    }
  }
}
