/*
 * Adds a structural action's destabilizingLoad flag and causedBy reference to
 * IfcStructuralActivity. causedBy is stored as an IfcId and resolved to an entity only on request
 * through ifcDB. Reading and debug printing follow the same base-first, nesting-counted order as
 * the other entity classes. The transfer pass writes attributes only when reached from a subclass
 * at nesting above 0.
 */
using System;
using System.Runtime.CompilerServices;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcStructuralAction : IfcStructuralActivity
    {
        private IfcBoolean destabilizingLoad;
        /// <summary>
        /// Stays null when the optional reference is absent from the STEP record.
        /// </summary>
        private IfcId causedBy;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(destabilizingLoad, ref (ds.firstAttrib));
            DebugIfcId(causedBy, ref (ds.firstAttrib));

            // At top level this prints " ... " rather than a closing parenthesis.
            if (0 == ds.nesting)
            {
                Console.WriteLine(" ... ");
                return;
            }
        }

        public override string TypeString()
        {
            return "IFCSTRUCTURALACTION";
        }

        public IfcBoolean DestabilizingLoad
        {
            get
            {
                return this.destabilizingLoad;
            }
        }
        public IfcId CausedBy
        {
            get
            {
                return this.causedBy;
            }
        }
        /// <summary>
        /// The as cast returns null when the stored entity is not an IfcStructuralReaction, and
        /// null is also returned when causedBy is null.
        /// </summary>
        public IfcStructuralReaction GetCausedBy()
        {
            if (causedBy != null)
            {
                return ifcDB.GetEntity(causedBy.DbId) as IfcStructuralReaction;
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

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out var attrib))
            {
                destabilizingLoad = new IfcBoolean(attrib);
            }

            // causedBy is the last attribute, so only it can switch to KommaParen;
            // destabilizingLoad always uses Komma.
            if (0 == rs.reader.nesting)
            {
                delimiter = RStepDelimiter.KommaParen;
            }

            ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref causedBy);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // At nesting 0 nothing is written and no EntityBegin is made; output comes only when a
            // subclass calls in with nesting raised.
            if (0 == ts.nesting)
            {
                return;
            }

            // Nesting is not raised here, because the caller already did so.
            base.TransferData(ts);

            TypeTransferData(ts, destabilizingLoad, "DestabilizingLoad");
        }
    }
}
