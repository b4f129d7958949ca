using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  /// <summary>
  /// https://standards.buildingsmart.org/IFC/RELEASE/IFC4/ADD2_TC1/HTML/schema/ifchvacdomain/lexical/ifccondenser.htm
  /// Attributes:
  ///   inherited GlobalId              :           IfcGloballyUniqueId; <b>An identifier that is unambiguously defined and universally unique.</b>
  ///   inherited OwnerHistory          :           IfcOwnerHistory; <b>OwnerHistory of the IfcRoot.</b> This relationship is omitted when the IFC object is used in the context of content assets in the IfcBuildingSmart-LIBRARY. In this case, there is a possibility to store "companion Owner History - but not as inverse attribute (assuming a very large number).
  ///   inherited Name                  :           optional IfcLabel; <b>Name of the IfcRoot</b> object. The use of the attribute Name depends upon the declaration of the concrete subtype.
  ///   inherited Description           :           optional IfcText; <b>An optional text descriptor of the IfcRoot</b>. The use of the attribute Description depends upon the declaration of the concrete subtype.
  ///   inherited ObjectType            :           optional IfcLabel; <b>Semantic designator of the type of occurrence</b>, as defined by the user or the producer application.<blockquote> An examples is "split screen" which would pertain to the ObjectType attribute applied to a noise barrier. NOTE: attribute is not applicable if a reference to an instance of IfcTypeObject exists for this IfcObject via the relationship IfcRelDefinesByType. NOTE: attribute implements inverse/derived relationship for attribute ObjectType of IfcTypeObject, relation derived in addition using attribute "HasAssignments".</blockquote>
  ///   inherited ObjectPlacement       :           optional IfcObjectPlacement; <b>Placement of the product</b> to describe the local coordinate system and include it in the placement hierarchy of the project such that the location of the object could be determined in the global coordinate system. <blockquote>If it is omitted the siting is derived from already defined objects within the spatial structure which can be inferred using the 'IfcRelConntainedInSpatialStructure' entity. </blockquote>
  ///   inherited Representation        :           optional IfcProductRepresentation; Representation of the IfcProduct, either being a shape representation or a product definition representation.
  ///   inherited Tag                   :           optional IfcLabel;               <b>Optional identifier at the particular occurrence of the element</b>
  ///   ? PredefinedType                : optional IfcCondenserTypeEnum;   <b>Predefined generic types for a condenser that are specifically named in this document.</b>
  /// </summary>
  public class IfcCondenser : IfcEnergyConversionDevice
  {
    private IfcCondenserTypeEnum predefinedType; // [] <b>Predefined generic types for a condenser that are specifically named in this document.</b>

    /// <summary>
    /// The base prints with nesting raised, so only the outermost class closes the line with ")".
    /// The enum is printed even when it was never read and is still 0.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCCONDENSER";
    }


    public IfcCondenserTypeEnum PredefinedType { get => predefinedType;}

    /// <summary>
    /// This class reads the inherited occurrence attributes first, through the base, then the
    /// optional PredefinedType.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;

      // PredefinedType is the last attribute here. At nesting 0 it must be read with KommaParen so
      // that the closing parenthesis is consumed.
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;

      // The occurrence is optional. When the value is missing, or TryParse fails, predefinedType
      // stays 0.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string enumString))
      {
        Enum.TryParse(enumString, out predefinedType);
      }
    }

    public override void TransferData(IfcTransfer ts)
    {
      // Only the outermost class begins the entity. A refused EntityBegin skips the whole
      // transfer.
      if (ts.nesting == 0)
      {
        if (!ts.EntityBegin(TypeString()))
          return;
      }

      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;

      // A zero PredefinedType is the same as an absent optional value, and it is skipped when
      // unset enums are ignored.
      if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
        ts.AddEnum(nameof(PredefinedType), this.predefinedType.ToString("G"));

      // Attached data and EntityEnd belong to the outermost level only, so they are written
      // exactly once per entity.
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }

  }
}
