/*
 * Adds an optional predefined type to a feature element addition. It is read after the base
 * attributes, printed in the debug dump and written as PredefinedType. TransferData is the
 * entity's outermost step: it opens the entity, lets the base chain write its attributes with
 * nesting raised, adds the enum, then writes attached data and the entity end.
 */
using System;

using DalneTra.Core;
using Enums = DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcProjectionElement : IfcFeatureElementAddition
    {
        #region FIELDS

        Enums.IfcProjectionElementTypeEnum predefinedType;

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
        { return "IFCPROJECTIONELEMENT"; }
        #endregion

        #region ATTRIBUTES

        public Enums.IfcProjectionElementTypeEnum PredefinedType { get { return predefinedType; } }

        #endregion

        #region READ STEP FILE

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter deli = RStepDelimiter.Komma; // stop comma after 1st attrib

            // The enum is the only added attribute and therefore the last one, so at nesting 0 it
            // may end at the closing parenthesis.
            if (rs.reader.nesting == 0)
                deli = RStepDelimiter.KommaParen; // stop comma or parentheses after last attrib

            String next;
            // Text that matches no member leaves the field at the enum default.
            if (rs.reader.ReadNextEnum(DalneTra.Step.RStepOccurrence.Optional, deli, out next))
                Enum.TryParse(next, out predefinedType);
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
            // The enum is left out only when IgnoreEnumsNotSet is true and the value equals the
            // default.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != default(Enums.IfcProjectionElementTypeEnum))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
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
