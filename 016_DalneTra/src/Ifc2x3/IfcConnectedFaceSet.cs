/*
 * Topological item holding a set of face references. The set is read from STEP as one list after
 * the base attributes and printed element by element for debugging.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcConnectedFaceSet : IfcTopologicalRepresentationItem
    {
        private SetOf_IfcFace_1_n cfsFaces;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // Kept apart from ds.firstAttrib, so commas between face references do not affect the
            // outer attribute separator.
            bool firstAttrib = true;
            if(IfcEntity.DebugListOpen(CfsFaces, ref ds.firstAttrib)) {
                foreach(IfcId c in CfsFaces) {DebugIfcId(c, ref firstAttrib);}
                Console.Write(")");
            }
            if(ds.nesting == 0) { Console.WriteLine(")");}
        }





        public override string TypeString()
        {
            return "IFCCONNECTEDFACESET";
        }

        public SetOf_IfcFace_1_n CfsFaces => cfsFaces;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The face list is the only attribute of its own, so its closing delimiter switches to
            // comma-or-parenthesis when this class is outermost.
            if(rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
            if(rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
                cfsFaces = new SetOf_IfcFace_1_n();
                bool next = false;
                // Loops until ReadIfcId sets next; for example, (#100,#101,#102) gives three face
                // ids, each added only when a reference was read.
                while(!next) {
                    if(IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref next)) {
                        cfsFaces.Add(id);
                    }
                }
                rs.reader.ReadListEnd(delim);
            }

        }
        }





}
