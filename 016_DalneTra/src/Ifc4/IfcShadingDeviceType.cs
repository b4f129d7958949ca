using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// The type of a shading device defines commonly shared information for occurrences of the shading device. 
    /// The set of shared information about a shading device type 
    /// includes properties, material and profile and other charactristics of the shading device that would be common to all occurrences of that type.
    /// 
    /// HISTORY Added in IFC2x2 Addendum 1
    /// </summary>
    public class IfcShadingDeviceType : IfcBuiltElementType
    {
        // attribute
        IfcShadingDeviceTypeEnum predefinedType = IfcShadingDeviceTypeEnum.NOTDEFINED;


        public override void DoDebug(ref DebugStruct ds)
        {
            // Nested call keeps the base from ending the debug record.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }

        }
          public override string TypeString()
        { return "IFCSHADINGDEVICETYPE"; }

        /// <summary>
        /// Identifies the set of predefined types of the shading device to which the object type applies. If PredefinedType equals 
        /// USERDEFINED or NOTDEFINED, then a more detailed term may be defined in ElementType and applied either at the type object level or directly 
        /// to individual occurrences in the ObjectType attribute or in the IfcTypeProduct.ApplicableOccurrence text attribute.
        /// </summary>
        public IfcShadingDeviceTypeEnum PredefinedType => predefinedType;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter end = RStepDelimiter.Komma;
            // PredefinedType ends the record unless a subclass continues reading.
            if (rs.reader.nesting == 0)
            {
                end = RStepDelimiter.KommaParen;
            }
            // Required on the type object, optional on its occurrence.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, end, out string stepEnum))
            {
                // An unparsable name falls back to the enum's zero value.
                Enum.TryParse(stepEnum, out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Entity is opened only at the outermost level; a refusal skips it entirely.
            if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
            {
                return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Zero counts as unset when unset enums are ignored.
            if ((!ts.IgnoreEnumsNotSet()) || (predefinedType != 0))
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }
            if (ts.nesting == 0)
            {
                // Written once, at the outermost level, after all attributes.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
