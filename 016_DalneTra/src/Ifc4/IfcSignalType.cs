using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// IFC4 replaced the ELEMENTTYPE attribute with PREDEFINEDTYPE that uses a typed value of the new type IFCSIGNALTYPEENUM.
    /// 
    /// HISTORY: New entity in IFC2x2. 
    /// HISTORY: IFC2x4 change: Renamed from IfcSignalTypeEnum to IfcSignalType
    /// </summary>
    public class IfcSignalType : IfcFlowTerminalType
    {
        /// <summary>
        /// Default kept when the value is missing or unrecognised.
        /// </summary>
        IfcSignalTypeEnum predefinedType = IfcSignalTypeEnum.NOTDEFINED;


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
        { return "IFCSIGNALTYPE"; }

        /// <summary>
        /// Identifies the set of predefined types from which that of the element type is chosen. 
        ///  AUDIO - A signal that belongs to a fire alarm. 
        ///  VISUAL - A visual signal that belongs to a fire alarm. 
        /// USERDEFINED = a user defined predefined type, a more detailed type shall be given then to be provided with a property set
        /// NOTDEFINED = no type provided
        /// </summary>
        public IfcSignalTypeEnum PredefinedType => predefinedType;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter end = RStepDelimiter.Komma;
            // At nesting zero this enum is last and ends with the closing parenthesis.
            if (rs.reader.nesting == 0)
            {
                end = RStepDelimiter.KommaParen;
            }
            // Required on the type, unlike the optional attribute on the occurrence.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, end, out string stepEnum))
            {
                // An unknown name leaves the enum's zero value.
                Enum.TryParse(stepEnum, out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // The entity is opened only at the outermost level; a refusal skips it.
            if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
            {
                return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The zero value may be omitted as unset.
            if ((!ts.IgnoreEnumsNotSet()) || (predefinedType != 0))
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }
            if (ts.nesting == 0)
            {
                // Written once by the outermost call.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
