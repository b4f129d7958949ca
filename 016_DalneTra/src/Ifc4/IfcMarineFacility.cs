/*
 * Models a marine facility entity that adds one predefined-type enum to the attributes handled by
 * IfcFacility. Reading, debug printing and transfer each run the base class first and then append
 * this attribute. They share a nesting counter that is raised around each base call, so only the
 * outermost, most derived call closes the record.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcMarineFacility : IfcFacility
    {
        private IfcMarineFacilityTypeEnum predefinedType;

        /// <summary>
        /// The counter is back at 0 only in the outermost call, and only that call prints the
        /// closing parenthesis of the whole record.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds)
        {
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
        {
            return "IFCMARINEFACILITY";
        }

        public IfcMarineFacilityTypeEnum PredefinedType { get { return predefinedType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The predefined type is the last attribute, so in the outermost class it ends at the
            // closing parenthesis rather than at a comma.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            // When the value is absent the field keeps its default. A string that TryParse cannot
            // match also sets the field to the enum default.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string n_predefinedType))
                _ = Enum.TryParse(n_predefinedType, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // The entity is opened only at top level, and a refused begin skips the whole
            // transfer.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
            ts.nesting++;
            base.TransferData(ts);

            ts.nesting--;
            // NOTDEFINED is left out only when the transfer asks to ignore unset enums.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcMarineFacilityTypeEnum.NOTDEFINED)
                ts.AddEnum(nameof(PredefinedType), predefinedType.ToString("G"));

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
