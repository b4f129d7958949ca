/*
 * Adds an optional predefined type, status and long description to a control. ReadStep reads them
 * in that order after the base, and only the long description can end the record. TransferData
 * opens the entity at the outermost level, writes the base attributes, then the enum and both text
 * fields, then attached data and the entity end.
 */
using System;

using DalneTra.Core;
using Enums = DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcProjectOrder : IfcControl
    {
        #region FIELDS

        Enums.IfcProjectOrderTypeEnum predefinedType;
        IfcLabel status;
        IfcText longDescription;

        #endregion

        #region DEBUG IfcBase

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(status, ref ds.firstAttrib);
            IfcType.DebugType(longDescription, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        #endregion

        #region TYPE IfcBase

        public override String TypeString()
        { return "IFCPROJECTORDER"; }
        #endregion

        #region ATTRIBUTES

        public Enums.IfcProjectOrderTypeEnum PredefinedType { get { return predefinedType; } }

        public IfcLabel Status { get { return status; } }

        public IfcText LongDescription { get { return longDescription; } }

        #endregion

        #region READ STEP FILE

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter deli = RStepDelimiter.Komma; // stop comma after 1st attrib

            String next;
            // If the text does not parse, Enum.TryParse stores the enum default; if nothing is
            // read, the field keeps its current value.
            if (rs.reader.ReadNextEnum(DalneTra.Step.RStepOccurrence.Optional, deli, out next))
                Enum.TryParse(next, out predefinedType);

            if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Optional, deli, out next))
                status = new IfcLabel(next);

            // Trace for an outermost read: nesting is 1 inside base.ReadStep and back to 0 here.
            // The enum and status therefore stop at commas, and the long description stops at a
            // comma or parenthesis.
            if (rs.reader.nesting == 0)
                deli = RStepDelimiter.KommaParen; // stop comma or parentheses after last attrib

            if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Optional, deli, out next))
                longDescription = new IfcText(next);
        }

        #endregion

        #region WRITE TS FILE

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // With IgnoreEnumsNotSet true, a default enum value counts as unset and is left out.
            // Status and longDescription go through TypeTransferData whatever that setting is.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != default(Enums.IfcProjectOrderTypeEnum))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            TypeTransferData(ts, status, "Status");
            TypeTransferData(ts, longDescription, "LongDescription");
            // Only the outermost call writes attached data and finishes the entity.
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
