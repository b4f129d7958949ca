/*
 * Describes a property set that stores the ids of its properties and resolves them through the
 * entity database only during transfer. ReadStep reads the base attributes and then the required
 * id list. TransferData opens a property-definition block and lets the base classes send their
 * attributes. It then sets the property level to zero so each member opens and closes its own
 * property block, and finally sets the level to minus one.
 */
namespace DalneTra.Ifc2x3
{
    using System;
    using Core;
    using Step;


    public class IfcPropertySet : IfcPropertySetDefinition
    {
        private SetOf_IfcProperty_1_n hasProperties;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            bool first = true;
            if (DebugListOpen(HasProperties, ref ds.firstAttrib))
            {
                foreach (IfcId e in HasProperties)
                {
                    DebugIfcId(e, ref first);
                }
                Console.Write(")");
            }
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCPROPERTYSET";
        }
        public SetOf_IfcProperty_1_n HasProperties
        {
            get

            {
                return hasProperties;
            }
        }
        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter d = RStepDelimiter.Komma;
            // The property list is this class's only attribute, so at nesting zero it ends the
            // record directly.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, d))
            {
                hasProperties = new SetOf_IfcProperty_1_n();
                bool done = false;
                while (!done)
                {
                    IfcId iid;
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out iid, ref done))
                    {
                        hasProperties.Add(iid);
                    }
                }
                rs.reader.ReadListEnd(d);
            }
        }
        public override void TransferData(Core.IfcTransfer ts)
        {
            if (!ts.TransferPropertyDefinition())
                return;
            if (ts.nesting == 0 && !ts.PropertyDefinitionBegin(TypeString(), Name.Val))
                return;
            // Raising nesting lets the call pass IfcPropertySetDefinition and
            // IfcPropertyDefinition, which transfer nothing at nesting zero.
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            if (hasProperties != null)
            {
                // Level zero makes each member's TransferData treat it as the outermost property,
                // so it calls PropertyBegin and PropertyEnd.
                ts.nestingProperty = 0;
                foreach (IfcId iid in HasProperties)
                {
                    // Ids that resolve to no entity are skipped by the null-conditional call.
                    ifcDB.GetEntity(iid.DbId)?.TransferData(ts);
                }
                // After the loop the level is minus one. That value fails the zero test the
                // property classes apply before calling PropertyBegin and PropertyEnd.
                ts.nestingProperty = -1;
            }
            if (ts.nesting == 0)
                ts.PropertyDefinitionEnd();
        }

    }
}
