/*
 * Holds a structural point connection's optional reference to a 3D axis placement, on top of the
 * inherited connection attributes. Debug printing, STEP reading and transfer each run the base
 * class first with the nesting counter raised, so the inherited attributes come first and only the
 * outermost call closes the record.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    /* ENTITY IfcStructuralPointConnection SUBTYPE OF (IfcStructuralConnection);
         ConditionCoordinateSystem : OPTIONAL IfcAxis2Placement3D;
       END_ENTITY; */

    public class IfcStructuralPointConnection : IfcStructuralConnection
    {
        /// <summary>
        /// Database id of the placement, or null when the optional STEP attribute was omitted; it
        /// is resolved to an entity only on demand.
        /// </summary>
        IfcId conditionCoordinateSystem;

        #region DO DEBUG
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // Raising nesting keeps the base classes from printing the closing parenthesis, so
            // this class can append its attribute before the record is closed.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(conditionCoordinateSystem, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
                return;
            }
        }

        #endregion

        #region Type string
        public override string TypeString()
        {
            return "IFCSTRUCTURALPOINTCONNECTION";
        }

        #endregion

        #region Getting Attributes

        public IfcId ConditionCoordinateSystem => conditionCoordinateSystem;

        /// <summary>
        /// Returns null when no id was read, or when the stored entity is not an
        /// IfcAxis2Placement3D, because of the as cast.
        /// </summary>
        public IfcAxis2Placement3D GetConditionCoordinateSystem()
        {
            return conditionCoordinateSystem != null ? ifcDB.GetEntity(conditionCoordinateSystem.DbId) as IfcAxis2Placement3D : null;
        }

        #endregion

        #region Read Step data
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // At nesting 0 this is the entity's last attribute, so its delimiter must also accept
            // the closing parenthesis; a subclass calls in with raised nesting and gets Komma
            // instead.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref conditionCoordinateSystem);
        }
        #endregion

        #region Transfer data
        public override void TransferData(IfcTransfer ts)
        {
            // Only the outermost call opens the entity; if EntityBegin refuses it, nothing at all
            // is transferred.
            if (ts.nesting == 0)
            {
                if (!ts.EntityBegin(TypeString()))
                    return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Attached data and the entity end are written once, by the outermost call, after all
            // inherited attributes.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
                return;
            }
        }
        #endregion

    }


}
