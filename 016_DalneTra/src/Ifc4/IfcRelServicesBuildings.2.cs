/*
 * Links one system to the set of spatial elements it serves. The record holds the relating system
 * id first and the set of ids last. Only the system has a resolving getter; RelatedBuildings hands
 * back the raw id set. ReadStep and DoDebug call the base class with the nesting counter raised,
 * so only the outermost class closes the record.
 */
using System;
using System.Collections.Generic;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4 // Schema 'IFC4'
{
    public class IfcRelServicesBuildings : IfcRelConnects { // IFCRELSERVICESBUILDINGS
        private IfcId relatingSystem;
        private SetOf_IfcSpatialElement_1_n relatedBuildings;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(relatingSystem, ref ds.firstAttrib);
            Boolean first = true;
            if (DebugListOpen(RelatedBuildings, ref ds.firstAttrib)) { // IfcSpatialElement
                foreach (IfcId r in (IEnumerable<IfcId>)RelatedBuildings) DebugIfcId(r, ref first);
                Console.Write(")");
            }
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override String TypeString() {
            return "IFCRELSERVICESBUILDINGS";
        }

        public IfcId RelatingSystem { get { return relatingSystem; } }

        public IfcSystem GetRelatingSystem() {
            return (relatingSystem == null) ? null : ifcDB.GetEntity(relatingSystem.DbId) as IfcSystem;
        }

        public SetOf_IfcSpatialElement_1_n RelatedBuildings { get { return relatedBuildings; } }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingSystem);

            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            // Because the set ends the record, ReadListEnd is given KommaParen at nesting 0. Each
            // item is read as optional until ReadIfcId sets finished. A null set means
            // ReadListBegin returned false.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
                relatedBuildings = new SetOf_IfcSpatialElement_1_n();
                Boolean finished = false;
                while (!finished) {
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId rval, ref finished))
                        relatedBuildings.Add(rval);
                }
                rs.reader.ReadListEnd(delim);
            }
        }
    }
}
