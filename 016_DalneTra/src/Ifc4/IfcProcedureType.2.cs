/*
 * Adds a required predefined type enumeration to a type process. It is read after the base
 * attributes, printed by DoDebug and written by TransferData. The nesting counters on the reader
 * and on the transfer object let this class, as outermost caller, choose the final delimiter and
 * open and close the entity; a subclass calling in would take over those roles.
 */
using System;

using DalneTra.Core;
using Enums = DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcProcedureType : IfcTypeProcess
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
        { return "IFCPROCEDURETYPE"; }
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
            // The enum is read as required. If the text does not parse, Enum.TryParse still stores
            // the default value.
            if (rs.reader.ReadNextEnum(DalneTra.Step.RStepOccurrence.Required, deli, out next))
                Enum.TryParse(next, out predefinedType);
        }

        #endregion

        #region WRITE TS FILE

        public override void TransferData(IfcTransfer ts)
        {
            // EntityBegin is asked only at nesting 0, and a false result skips the whole entity.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Example: with IgnoreEnumsNotSet true and predefinedType equal to the default, no
            // PredefinedType entry is added. Any other value, or IgnoreEnumsNotSet false, adds the
            // entry.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != default(Enums.IfcProcedureTypeEnum))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            // TransferAttached and EntityEnd follow the attributes and run only at the outermost
            // level.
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
