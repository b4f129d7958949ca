/*
 * Adds an optional predefined type enumeration to a process. ReadStep reads it after the base
 * attributes, DoDebug prints it, and TransferData writes it as PredefinedType. Both ReadStep and
 * TransferData raise the nesting counter around the base call, so only this outermost call chooses
 * the final delimiter when reading and opens and closes the entity when transferring.
 */
using System;

using DalneTra.Core;
using Enums = DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcProcedure : IfcProcess
    {
        #region FIELDS

        Enums.IfcProcedureTypeEnum predefinedType;

        #endregion

        #region DEBUG IfcBase

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        #endregion

        #region TYPE IfcBase

        public override String TypeString()
        { return "IFCPROCEDURE"; }
        #endregion

        #region ATTRIBUTES

        public Enums.IfcProcedureTypeEnum PredefinedType { get { return predefinedType; } }

        #endregion

        #region READ STEP FILE

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter deli = RStepDelimiter.Komma; // stop comma after 1st attrib

            if (rs.reader.nesting == 0)
                deli = RStepDelimiter.KommaParen; // stop comma or parentheses after last attrib

            String next;
            // Enum.TryParse sets predefinedType to the enum default when the text does not name a
            // member.
            if (rs.reader.ReadNextEnum(DalneTra.Step.RStepOccurrence.Optional, deli, out next))
                Enum.TryParse(next, out predefinedType);
        }

        #endregion

        #region WRITE TS FILE

        public override void TransferData(IfcTransfer ts)
        {
            // At nesting 0 this call owns the entity. If EntityBegin declines, nothing is written
            // at all, including the base attributes.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // When IgnoreEnumsNotSet is true, a value equal to the default counts as unset and is
            // left out; otherwise the value is always written.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != default(Enums.IfcProcedureTypeEnum))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            // Attached data and the entity end are written once, by the outermost call, after all
            // attributes.
            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

        #endregion

        #region STATISTICS

        #endregion
    }
}
