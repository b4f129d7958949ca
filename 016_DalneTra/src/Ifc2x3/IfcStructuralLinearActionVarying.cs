/*
 * Adds a load-location reference and an ordered list of further load references to
 * IfcStructuralLinearAction. Both are read after all inherited attributes: the location id with
 * Komma, then the list, whose end takes KommaParen at top level. All references are kept as IfcId
 * values, and only the location has a resolving getter through ifcDB. The transfer pass wraps the
 * base transfer in an entity but adds none of these two attributes.
 */
using System;
using System.Runtime.CompilerServices;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcStructuralLinearActionVarying : IfcStructuralLinearAction
    {
        private IfcId varyingAppliedLoadLocation;
        /// <summary>
        /// Null until ReadListBegin finds the list; it is then created empty and filled in record
        /// order.
        /// </summary>
        private ListOf_IfcStructuralLoad_1_n subsequentAppliedLoads;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(varyingAppliedLoadLocation, ref (ds.firstAttrib));

            // first is local to the list, so the list's first entry is tracked apart from
            // ds.firstAttrib.
            bool first = true;
            if (DebugListOpen(SubsequentAppliedLoads, ref (ds.firstAttrib)))
            {
                foreach (var entry in SubsequentAppliedLoads)
                {
                    DebugIfcId(entry, ref (first));
                }
                Console.Write(")");
            }

            if (0 == ds.nesting)
            {
                Console.WriteLine(")");
                return;
            }
        }

        public override string TypeString()
        {
            return "IFCSTRUCTURALLINEARACTIONVARYING";
        }

        public IfcId VaryingAppliedLoadLocation
        {
            get
            {
                return this.varyingAppliedLoadLocation;
            }
        }
        /// <summary>
        /// Returns null when the id is null, or, through the as cast, when the entity is not an
        /// IfcShapeAspect.
        /// </summary>
        public IfcShapeAspect GetVaryingAppliedLoadLocation()
        {
            if (varyingAppliedLoadLocation != null)
            {
                return ifcDB.GetEntity(varyingAppliedLoadLocation.DbId) as IfcShapeAspect;
            }
            else
            {
                return null;
            }
        }
        public ListOf_IfcStructuralLoad_1_n SubsequentAppliedLoads
        {
            get
            {
                return this.subsequentAppliedLoads;
            }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            
            var delimiter = RStepDelimiter.Komma;

            // The location always uses Komma, since the list still follows it in the record.
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref varyingAppliedLoadLocation);
            if (0 == rs.reader.nesting)
            {
                delimiter = RStepDelimiter.KommaParen;
            }

            // The list is Required, yet subsequentAppliedLoads is still created only when
            // ReadListBegin returns true.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                subsequentAppliedLoads = new ListOf_IfcStructuralLoad_1_n();
                bool final = false;
                // The loop exits only when ReadIfcId sets final; calls that return false add
                // nothing.
                while (!final)
                {
                    // Elements are read with KommaParen whatever the outer delimiter, while the
                    // outer delimiter is used only in ReadListEnd.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var id, ref final))
                    {
                        subsequentAppliedLoads.Add(id);
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (0 == ts.nesting && !ts.EntityBegin(TypeString()))
            {
                return;
            }

            // Nesting is raised so the base transfers add their attributes instead of treating
            // this as their own top-level call.
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            if (0 == ts.nesting)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
