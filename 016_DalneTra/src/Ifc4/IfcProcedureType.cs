using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// ENTITY IfcProcedureType
    /// The type of an procedure usually comprises the set of attributes (in form of property sets), that are shared by all occurrences of procedures (occurrences) that refer to this procedure type.
    /// NOTE  Examples are work activities to be defined globally that are referenced by several occurrences of procedures. It is used to handle large building projects where procedures shall be defined once in general terms and only referenced in dedicated projects or buildings.
    /// </summary>
    public class IfcProcedureType : IfcTypeProcess
    {
        // Private fields for properties

        private IfcProcedureTypeEnum predefinedType;

        /// <summary>
        /// PredefinedType is printed by its enum name, after the attributes inherited from the type
        /// process.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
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
            return "IFCPROCEDURETYPE";
        }

        // Public Properties

        public IfcProcedureTypeEnum PredefinedType { get { return predefinedType; } }

        // Public Methods

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            string text;
            // Unlike the process, the type requires this enum; a failed parse still leaves the
            // value 0.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out text))
                Enum.TryParse(text, out predefinedType);
        }

        /// <summary>
        /// Exported as its own entity only when EntityBegin at nesting 0 accepts the type name.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // The value 0 is treated as unset and omitted only when IgnoreEnumsNotSet is true.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    } // cls

} // ns
