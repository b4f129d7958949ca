/*
 * Reads, prints and transfers a project's long name, phase, required set of representation context
 * references and required units reference, after IfcObject's attributes. ReadStep and DoDebug
 * raise nesting around their base calls, so inherited code ends neither the entity nor the printed
 * line. TransferData sends the base data and the two labels. GetUnitsInContext resolves the units
 * reference through the database and returns null when it is absent or not an IfcUnitAssignment.
 */
using System;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Io;
using DalneTra.DbInt;

namespace DalneTra.Ifc2x3
{
    public class IfcProject : IfcObject
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(longName, ref ds.firstAttrib);
            IfcType.DebugType(phase, ref ds.firstAttrib);

            bool isFirst = true;
            if (DebugListOpen(RepresentationContexts, ref ds.firstAttrib))
            {
                foreach (IfcId representationContext in RepresentationContexts)
                    DebugIfcId(representationContext, ref isFirst);
                Console.Write(")");
            }

            DebugIfcId(unitsInContext, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override String TypeString() { return "IFCPROJECT"; }

        private IfcLabel longName;
        public IfcLabel LongName { get { return longName; } }

        private IfcLabel phase;
        public IfcLabel Phase { get { return phase; } }

        private SetOf_IfcRepresentationContext_1_n representationContexts;
        public SetOf_IfcRepresentationContext_1_n RepresentationContexts { get { return representationContexts; } }

        private IfcId unitsInContext;
        public IfcId UnitsInContext { get { return unitsInContext; } }
        public IfcUnitAssignment GetUnitsInContext()
        {
            if (unitsInContext != null)
                return ifcDB.GetEntity(unitsInContext.DbId) as IfcUnitAssignment;
            return null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter nextDelimiter = RStepDelimiter.Komma;

            String tempstr;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, nextDelimiter, out tempstr))
                longName = new IfcLabel(tempstr);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, nextDelimiter, out tempstr))
                phase = new IfcLabel(tempstr);
            // The context set lies between attributes, so its closing parenthesis is always
            // followed by a comma, whatever the nesting.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, nextDelimiter))
            {
                representationContexts = new SetOf_IfcRepresentationContext_1_n();

                bool isEnd = false;
                while (isEnd == false)
                {
                    IfcId representation;
                    // Each element is followed either by a comma or by the set's closing
                    // parenthesis, hence KommaParen; isEnd ends the loop, and unread elements are
                    // not added.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out representation, ref isEnd) == true)
                        representationContexts.Add(representation);
                }

                rs.reader.ReadListEnd(nextDelimiter);
            }
            // Only the units reference, the last attribute, may be followed by the entity's
            // closing parenthesis.
            if (rs.reader.nesting == 0) nextDelimiter = RStepDelimiter.KommaParen;
            this.ReadNextIfcId(rs, RStepOccurrence.Required, nextDelimiter, ref unitsInContext);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // A false return from EntityBegin stops the transfer before anything is sent.
            if (ts.nesting == 0)
                if (ts.EntityBegin(TypeString()) == false) return;

            // With nesting raised, the base chain adds only attributes and neither begins nor ends
            // an entity of its own.
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            TypeTransferData(ts, longName, "LongName");
            TypeTransferData(ts, phase, "Phase");

            // Attached data and EntityEnd belong to the outermost call only.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
