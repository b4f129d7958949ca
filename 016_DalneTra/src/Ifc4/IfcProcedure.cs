using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// ENTITY IfcProcedure
    /// IfcProcedure is used to define a sequence of activities defined in a simple list defined by IfcTask or a hierarchy of activities ordered as in a work plan defined by IfcTask. These activities may be decomposed into a list of further tasks or condition, event, or action steps that are appropriate to the level of process detail that may be required.
    /// This is typically the entity used to represent a work plan of tasks involved in the commissioning, delivery, erecting, and maintenance of building elements. It might in addition include a step-by-step instruction list.
    /// </summary>
    public class IfcProcedure : IfcProcess
    {
        // Private fields for properties

        private IfcProcedureTypeEnum predefinedType;

        /// <summary>
        /// PredefinedType is printed by its enum name, coming after all attributes inherited from
        /// the process.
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
            return "IFCPROCEDURE";
        }

        // Public Properties

        public IfcProcedureTypeEnum PredefinedType { get { return predefinedType; } }

        // Public Methods

        public override void ReadStep(IfcReadStruct rs)
        {
            // The base reads the process attributes with commas; the enum read here is the last
            // attribute of the record.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            string text;
            // When TryParse fails, predefinedType is set to the default value 0, the same as an
            // unset attribute.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out text))
                Enum.TryParse(text, out predefinedType);
        }

        /// <summary>
        /// At nesting 0 this type opens its own export entity; if EntityBegin refuses, nothing at
        /// all is exported.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // The value 0 is taken as not set and is skipped only when the transfer asks to ignore
            // unset enums.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            // Attached data is written and the entity is closed only by the outermost call, after
            // every inherited attribute.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    } // cls

} // ns
