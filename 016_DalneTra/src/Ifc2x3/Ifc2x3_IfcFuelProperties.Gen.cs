/*
 * Fuel properties for a material: four optional measure values read after the attributes of the
 * base material-property class. ReadStep raises the reader nesting around the base call so the
 * base reads with comma delimiters. It then reads combustion temperature, carbon content and the
 * lower and higher heating values in record order. Each value is left null when its attribute is
 * absent. DoDebug prints the four values in the same order after the base attributes. Transfers
 * use the TransferData inherited from IfcMaterialProperties.
 */
namespace DalneTra.Ifc2x3
{
  using DalneTra.Core;
  using DalneTra.Step;

  // ENTITIES

  /// <summary>
  /// IfcFuelProperties
  /// </summary>
  public class IfcFuelProperties : IfcMaterialProperties
  {
    private IfcThermodynamicTemperatureMeasure combustionTemperature;
    private IfcPositiveRatioMeasure carbonContent;
    private IfcHeatingValueMeasure lowerHeatingValue;
    private IfcHeatingValueMeasure higherHeatingValue;

    /// <summary>
    /// The nesting is raised around the base call so only the outermost level prints the closing
    /// parenthesis after all four values.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(combustionTemperature, ref ds.firstAttrib);
      IfcType.DebugType(carbonContent, ref ds.firstAttrib);
      IfcType.DebugType(lowerHeatingValue, ref ds.firstAttrib);
      IfcType.DebugType(higherHeatingValue, ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }
    public override string TypeString()
    {
      return "IFCFUELPROPERTIES";
    }

    public IfcThermodynamicTemperatureMeasure CombustionTemperature => combustionTemperature;
    public IfcPositiveRatioMeasure CarbonContent => carbonContent;
    public IfcHeatingValueMeasure LowerHeatingValue => lowerHeatingValue;
    public IfcHeatingValueMeasure HigherHeatingValue => higherHeatingValue;

    // ReadStep DONE
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var delim = RStepDelimiter.Komma;
      string arg;
      // A value object is built only when ReadNextAttrib reports that an attribute was read, so an
      // omitted optional attribute leaves its field null.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out arg))
      {
        combustionTemperature = new IfcThermodynamicTemperatureMeasure(arg);
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out arg))
      {
        carbonContent = new IfcPositiveRatioMeasure(arg);
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out arg))
      {
        lowerHeatingValue = new IfcHeatingValueMeasure(arg);
      }
      // Only the fourth value can sit right before the closing parenthesis, and only when this is
      // the outermost read.
      if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; } // last member is delimited by at least ')', maybe ');'
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out arg))
      {
        higherHeatingValue = new IfcHeatingValueMeasure(arg);
      }
    }
  }
}
