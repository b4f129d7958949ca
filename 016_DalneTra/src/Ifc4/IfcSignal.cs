using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// A Signal is a device that emits sound or light for human perception. IfcSignal is a representation by which information may 
    /// be conveyed beyond or instead of that which can be readily conveyed by the spoken or written word. 
    /// 
    /// HISTORY New entity in IFC2x2. 
    /// HISTORY: IFC2x4 change: Attribute PredefinedType added.
    /// </summary>
    public class IfcSignal : IfcFlowTerminal
    {
        /// <summary>
        /// NOTDEFINED is kept when the value is absent or unknown.
        /// </summary>
        IfcSignalTypeEnum predefinedType = IfcSignalTypeEnum.NOTDEFINED;

        public override void DoDebug(ref DebugStruct ds)
        {
            // Nested call so the base leaves the record open.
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
        { return "IFCSIGNAL"; }

        /// <summary>
        /// Identifies the set of predefined types from which that of the distribution control element is chosen. 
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
            // PredefinedType is the last attribute at nesting zero and takes the closing
            // parenthesis.
            if (rs.reader.nesting == 0)
            {
                end = RStepDelimiter.KommaParen;
            }
            // Optional on the occurrence, so an unset value keeps the default.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, end, out string stepEnum))
            {
                // Parsing failure falls back to the enum's zero value.
                Enum.TryParse(stepEnum, out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Only the outermost call opens the entity, and a refused entity is skipped.
            if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
            {
                return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Zero counts as unset and may be left out of the export.
            if ((!ts.IgnoreEnumsNotSet()) || (predefinedType != 0))
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }
            if (ts.nesting == 0)
            {
                // Attached data comes once, after all attributes, before the entity is closed.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
