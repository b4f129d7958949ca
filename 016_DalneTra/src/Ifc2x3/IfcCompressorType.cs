/*
 * Compressor type entity carrying one predefined-type enumeration after the inherited device type
 * attributes. The enum is read from STEP by name, printed by name, and passed to a transfer target
 * after the base attributes. Only the outermost call opens and closes the transferred entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcCompressorType : IfcFlowMovingDeviceType
    {
        private IfcCompressorTypeEnum predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if(ds.nesting == 0) { Console.WriteLine(")");}
        }





        public override string TypeString()
        {
            return "IFCCOMPRESSORTYPE";
        }

        public IfcCompressorTypeEnum PredefinedType => predefinedType;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            if(rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
            string val;
            // For an unrecognised name, Enum.TryParse fails and leaves predefinedType at the
            // enum's default value rather than throwing.
            if(rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out val)) { Enum.TryParse(val, out predefinedType); }
        }




        public override void TransferData(IfcTransfer ts)
        {
            // The outermost call opens the entity, the base adds the inherited attributes at
            // raised nesting, and this class adds its enum. Attached data and EntityEnd run once,
            // at the end.
            if(ts.nesting == 0 && !ts.EntityBegin(TypeString())) { return;}
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The enum is skipped only when the target asks to ignore unset enums and the value is
            // not_set; otherwise its member name is sent.
            if(!ts.IgnoreEnumsNotSet() || predefinedType != IfcCompressorTypeEnum.not_set) { ts.AddEnum("PredefinedType", predefinedType.ToString("G"));}
            if(ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
        }





}
