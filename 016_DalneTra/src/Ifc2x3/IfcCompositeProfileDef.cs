/*
 * Profile made up of other profiles: a set of profile references followed by an optional label.
 * Both are read from STEP after the inherited profile attributes and printed for debugging, the
 * references one by one in file order.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcCompositeProfileDef : IfcProfileDef
    {
        private SetOf_IfcProfileDef_2_n profiles;
        private IfcLabel label;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // Kept apart from ds.firstAttrib, so commas inside the list do not change the
            // separator printed before the label.
            bool firstAttrib = true;
            if(IfcEntity.DebugListOpen(Profiles, ref ds.firstAttrib)) {
                foreach(IfcId p in Profiles) {DebugIfcId(p, ref firstAttrib);}
                Console.Write(")");
            }
            IfcType.DebugType(label, ref ds.firstAttrib);
            if(ds.nesting == 0) { Console.WriteLine(")");}
        }





        public override string TypeString()
        {
            return "IFCCOMPOSITEPROFILEDEF";
        }

        public SetOf_IfcProfileDef_2_n Profiles => profiles;

        public IfcLabel Label => label;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            string val;
            // The profile list always precedes the label, so it closes with a plain comma. Each
            // element uses comma-or-parenthesis because the last one is followed by the list's
            // closing parenthesis.
            if(rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
                profiles = new SetOf_IfcProfileDef_2_n();
                bool next = false;
                // Iterates until ReadIfcId sets next; for example, (#40,#41) adds two profile ids.
                while(!next) {
                    if(IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref next)) {
                        profiles.Add(id);
                    }
                }
                rs.reader.ReadListEnd(delim);
            }
            if(rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen;}
            // The label is optional and last. It takes the closing delimiter only when outermost,
            // and stays unassigned when the read reports no value.
            if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out val)) { label = new IfcLabel(val); }

        }
        }





}
