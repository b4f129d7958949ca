using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// This defines a generalization of Sign, i.e. a Sign Type.
    /// HISTORY New entity in IFC2x2. 
    /// HISTORY: IFC2x4 change: Renamed from IfcSignTypeEnum to IfcSignType
    /// </summary>
    public class IfcSignType : IfcElementComponentType
    {
        // attribute
        IfcSignTypeEnum predefinedType = IfcSignTypeEnum.NOTDEFINED;


        public override void DoDebug(ref DebugStruct ds)
        {
            // Nested call keeps the base from closing the debug line.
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
        { return "IFCSIGNTYPE"; }

        /// <summary>
        /// HISTORY: IFC2x2 change This attribute has been renamed from PredefinedType to ElementType.
        /// HISTORY: IFC2x4 change This attribute has been renamed back to PredefinedType, now with IfcSignTypeEnum. 
        /// Identifies the set of predefined types of the sign to which the object type applies. If PredefinedType equals 
        /// USERDEFINED or NOTDEFINED, then a more detailed term may be defined in ElementType and applied either at the type object level or directly to 
        /// individual occurrences in the ObjectType attribute or in the IfcTypeProduct.ApplicableOccurrence text attribute.
        /// </summary>
        public IfcSignTypeEnum PredefinedType => predefinedType;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter end = RStepDelimiter.Komma;
            // At nesting zero PredefinedType is last and ends with the closing parenthesis.
            if (rs.reader.nesting == 0)
            {
                end = RStepDelimiter.KommaParen;
            }
            // Required on the type object; the occurrence reads the same attribute as optional.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, end, out string stepEnum))
            {
                // An unknown name yields the zero value, since TryParse resets its output on
                // failure.
                Enum.TryParse(stepEnum, out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Opened only at the outermost level; nothing is written if the transfer declines.
            if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
            {
                return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The zero value is treated as unset when unset enums are to be ignored.
            if ((!ts.IgnoreEnumsNotSet()) || (predefinedType != 0))
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }
            if (ts.nesting == 0)
            {
                // Written once, by the outermost call, before the entity end.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
