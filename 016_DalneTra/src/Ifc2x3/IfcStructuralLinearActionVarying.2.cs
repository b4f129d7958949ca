/*
 * Extends the linear action with a required reference to a shape aspect giving the varying load
 * location and a required list of references to subsequent loads. Both are stored as IfcId handles
 * read from the STEP record, and GetVaryingAppliedLoadLocation resolves the first through the
 * entity database on demand. Reading, printing and transfer chain to IfcStructuralLinearAction
 * with nesting raised, as in the other entity classes.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
    // From 8.8.3.17.2 Definitions of types 

    // HISTORY   New entity in IFC Release 2.0
    // IfcStructuralLinearActionVarying = ENTITY
    //    SUBTYPE OF IfcStructuralLinearAction;
    //        VaryingAppliedLoadLocation       : IfcShapeAspect;
    //        SubsequentAppliedLoads      : LIST [1:?] OF IfcStructuralLoad;
    //  END_ENTITY;

    public class IfcStructuralLinearActionVarying : IfcStructuralLinearAction {
        IfcId varyingAppliedLoadLocation;
        ListOf_IfcStructuralLoad_1_n subsequentAppliedLoads;

        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(varyingAppliedLoadLocation, ref ds.firstAttrib);
            // The list gets its own first-item flag, so its items are separated among themselves
            // independently of the attribute separators tracked in ds.firstAttrib.
            bool firstAttrib = true;
            if (DebugListOpen(SubsequentAppliedLoads, ref ds.firstAttrib)) {
                foreach (IfcId ifcId in SubsequentAppliedLoads) {
                    DebugIfcId(ifcId, ref firstAttrib);                                           // List of IfcStructuralLoad
                }
                // Closes the list only after DebugListOpen returned true; otherwise nothing is
                // printed for it.
                Console.Write(")");
            }
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() {
            return "IFCSTRUCTURALLINEARACTIONVARYING";
        }

        // Properties specific for IfcStructuralLinearActionVarying
        public IfcId VaryingAppliedLoadLocation {
            get { return varyingAppliedLoadLocation; }
        }

        public IfcShapeAspect GetVaryingAppliedLoadLocation() {
            // Returns null both when no reference was read and when the database entity is not an
            // IfcShapeAspect, because of the as cast.
            if (varyingAppliedLoadLocation != null)
                return ifcDB.GetEntity(varyingAppliedLoadLocation.DbId) as IfcShapeAspect;
            return null;
        }

        public ListOf_IfcStructuralLoad_1_n SubsequentAppliedLoads {
            get { return subsequentAppliedLoads; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // The location is never the last attribute, so it always expects a comma after it,
            // whatever the nesting.
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref varyingAppliedLoadLocation);
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            // The list is the last attribute, so only here does the delimiter switch to
            // KommaParen, and that delimiter goes to ReadListBegin and ReadListEnd rather than to
            // the items.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter)) {
                subsequentAppliedLoads = new ListOf_IfcStructuralLoad_1_n();
                bool lastItem = false;
                while (!lastItem) {
                    // Items are read until ReadIfcId sets lastItem, each accepting a comma or
                    // closing parenthesis; an item for which ReadIfcId returns false is not added
                    // to the list.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId ifcId, ref lastItem))
                        subsequentAppliedLoads.Add(ifcId);
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }

        public override void TransferData(IfcTransfer ts) {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
