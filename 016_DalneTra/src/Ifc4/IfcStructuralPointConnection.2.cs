/*
 * Reads, prints and transfers a structural point connection, which adds one optional reference to
 * a 3D axis placement after the attributes inherited from its connection base class. DoDebug,
 * ReadStep and TransferData each let the base class handle the inherited attributes first, with a
 * nesting counter raised by one. That way only the outermost call begins or closes the entity, and
 * each method then handles the reference itself.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcStructuralPointConnection : IfcStructuralConnection
    {
        // IfcAxis2Placement3D .OPTIONAL.
        private IfcId conditionCoordinateSystem = null;
        public IfcId ConditionCoordinateSystem { get { return conditionCoordinateSystem; } }
        /// <summary>
        /// Looks the stored id up in the entity database. Returns null when the attribute was
        /// absent or when the entity found is not an IfcAxis2Placement3D.
        /// </summary>
        public IfcAxis2Placement3D GetConditionCoordinateSystem()
                { return (conditionCoordinateSystem == null) ? null : ifcDB.GetEntity(conditionCoordinateSystem.DbId) as IfcAxis2Placement3D; }

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(conditionCoordinateSystem, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCSTRUCTURALPOINTCONNECTION"; }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            // The reference is the record's last attribute only when no subclass is reading on top
            // of this one, which is the case at nesting zero. Only then does the delimiter switch
            // to KommaParen.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs,
                RStepOccurrence.Optional,
                delim,
                ref conditionCoordinateSystem);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
