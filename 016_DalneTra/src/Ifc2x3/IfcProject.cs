/*
 * Reads, prints and transfers a project, adding four attributes to IfcObject's: two optional
 * labels, a required set of representation context references and a required reference to a unit
 * assignment. ReadStep raises rs.reader.nesting while the base reads, then takes the four in
 * record order. Only the units reference, which ends the record, may use KommaParen. DoDebug and
 * TransferData use the same kind of nesting counter, so only the outermost level ends the printed
 * record or the transferred entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcProject : IfcObject
    {
        private IfcLabel longName; // OPTIONAL;
        private IfcLabel phase; // OPTIONAL;
        private SetOf_IfcRepresentationContext_1_n representationContexts;
        private IfcId unitsInContext;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(longName, ref ds.firstAttrib);
            IfcType.DebugType(phase, ref ds.firstAttrib);
            var first = true;
            if (DebugListOpen(RepresentationContexts, ref ds.firstAttrib))
            {
                foreach (IfcId o in RepresentationContexts)
                {
                    DebugIfcId(o, ref first);
                }
                Console.Write(")");
            }
            DebugIfcId(unitsInContext, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCPROJECT";
        }

        public IfcLabel LongName
        {
            get { return longName; }
        }

        public IfcLabel Phase
        {
            get { return phase; }
        }

        public SetOf_IfcRepresentationContext_1_n RepresentationContexts
        {
            get { return representationContexts; }
        }

        public IfcId UnitsInContext
        {
            get { return unitsInContext; }
        }

        /// <summary>
        /// Resolves the units reference through ifcDB by its DbId. The result is null when the
        /// reference is unset or when the entity is not an IfcUnitAssignment.
        /// </summary>
        public IfcUnitAssignment GetUnitsInContext()
        {
            return unitsInContext != null ? this.ifcDB.GetEntity(unitsInContext.DbId) as IfcUnitAssignment : null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            var delim = RStepDelimiter.Komma;
            string r;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out r))
            {
                longName = new IfcLabel(r);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out r))
            {
                phase = new IfcLabel(r);
            }
            // The contexts list is not the last attribute, so it is opened and ended with a plain
            // comma; the set keeps its default value if the list cannot be opened.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                representationContexts = new SetOf_IfcRepresentationContext_1_n();
                var end = false;
                while (!end)
                {
                    IfcId ifc;
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out ifc, ref end))
                    {
                        representationContexts.Add(ifc);
                    }
                }
                rs.reader.ReadListEnd(delim);
            }
            if (rs.reader.nesting == 0)
            {
                delim = RStepDelimiter.KommaParen;
            }
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref unitsInContext);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Only the outermost call begins the entity, and an EntityBegin that returns false
            // skips the transfer entirely. Nested calls go straight to the attributes.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
            {
                return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // After the inherited attributes, LongName and Phase are transferred by name. At
            // nesting 0, TransferAttached then runs before EntityEnd.
            IfcBase.TypeTransferData(ts, longName, nameof(LongName));
            IfcBase.TypeTransferData(ts, phase, nameof(Phase));
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
