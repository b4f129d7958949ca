/*
 * Adds an optional boundary-condition reference to IfcStructuralItem for structural connections.
 * The reference is stored as an IfcId and resolved through ifcDB only when GetAppliedCondition is
 * called. Reading and debug printing run base-first under the nesting counter. The transfer pass
 * writes nothing at top level and otherwise only forwards to the base.
 */
using System;
using System.Runtime.CompilerServices;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcStructuralConnection : IfcStructuralItem
    {
        /// <summary>
        /// Stays null when the optional reference is missing from the record.
        /// </summary>
        private IfcId appliedCondition;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(appliedCondition, ref (ds.firstAttrib));

            if (0 == ds.nesting)
            {
                Console.WriteLine(" ... ");
                return;
            }
        }

        public override string TypeString()
        {
            return "IFCSTRUCTURALCONNECTION";
        }

        public IfcId AppliedCondition
        {
            get
            {
                return this.appliedCondition;
            }
        }
        /// <summary>
        /// The as cast yields null when the entity is not an IfcBoundaryCondition, and a null id
        /// also gives null.
        /// </summary>
        public IfcBoundaryCondition GetAppliedCondition()
        {
            if (appliedCondition != null)
            {
                return ifcDB.GetEntity(appliedCondition.DbId) as IfcBoundaryCondition;
            }
            else
            {
                return null;
            }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            
            var delimiter = RStepDelimiter.Komma;

            // appliedCondition is the only attribute added here, so it is also the one that closes
            // the record at nesting 0.
            if (0 == rs.reader.nesting)
            {
                delimiter = RStepDelimiter.KommaParen;
            }

            ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref appliedCondition);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Returns at nesting 0, so output happens only through a subclass that raised nesting
            // before calling in.
            if (0 == ts.nesting)
            {
                return;
            }

            base.TransferData(ts);
        }
    }
}
