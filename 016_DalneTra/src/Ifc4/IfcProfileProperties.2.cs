/*
 * Adds a required reference to a profile definition on top of extended properties, resolved on
 * request through ifcDB. Transfer uses the separate property nesting counter: the outermost call
 * opens a property named after the inherited Name, lets the base write its data, then closes the
 * property.
 */
using System;

using DalneTra.Core;
using Enums = DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcProfileProperties : IfcExtendedProperties
    {
        #region FIELDS

        IfcId profileDefinition;

        #endregion

        #region DEBUG IfcBase

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(profileDefinition, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        #endregion

        #region TYPE IfcBase

        public override String TypeString()
        { return "IFCPROFILEPROPERTIES"; }
        #endregion

        #region ATTRIBUTES

        public IfcId ProfileDefinition { get { return profileDefinition; } }

        /// <summary>
        /// Returns null when no id was read or when the entity found is not an IfcProfileDef.
        /// </summary>
        public IfcProfileDef GetProfileDefinition()
        {
            if (profileDefinition != null)
                return ifcDB.GetEntity(profileDefinition.DbId) as IfcProfileDef;
            return null;
        }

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

            // The reference is the only attribute added here, so it is both first and last and
            // takes KommaParen at nesting 0.
            ReadNextIfcId(rs, DalneTra.Step.RStepOccurrence.Required, deli, ref profileDefinition);
        }

        #endregion

        #region WRITE TS FILE

        public override void TransferData(IfcTransfer ts)
        {
            // When TransferProperty returns false, the whole property is skipped before any
            // nesting counter changes.
            if (!ts.TransferProperty())
                return;
            // PropertyBegin is asked only by the outermost call, and a false result means nothing
            // is written.
            if (ts.nestingProperty == 0 && !ts.PropertyBegin(TypeString(), Name.Val))
                return;
            ts.nestingProperty++;
            base.TransferData(ts);
            ts.nestingProperty--;
            if (ts.nestingProperty == 0)
                ts.PropertyEnd();
        }

        #endregion

        #region STATISTICS

        #endregion
    }
}
