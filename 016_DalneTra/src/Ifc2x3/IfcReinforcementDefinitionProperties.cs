/*
 * Extends a property set definition with an optional definition type and a required list of
 * section reinforcement property ids. Reading and debugging follow the usual order: the base runs
 * first with nesting raised, then this class's attributes are handled. Transfer goes through the
 * property-definition path of IfcTransfer instead of entity begin and end. After the base and the
 * definition type are sent, each referenced section entity is looked up in ifcDB and transfers
 * itself inside this definition.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcReinforcementDefinitionProperties : IfcPropertySetDefinition
    {
        private IfcLabel definitionType;
        private ListOf_IfcSectionReinforcementProperties_1_n reinforcementSectionDefinitions;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++; // IfcPropertySetDefinition
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugType(definitionType, ref ds.firstAttrib);
            bool first = true;
            if (DebugListOpen(ReinforcementSectionDefinitions, ref ds.firstAttrib))
            {
                foreach (var r in ReinforcementSectionDefinitions) DebugIfcId(r, ref first);
                Console.Write(")");
            }

            if (ds.nesting == 0) Console.WriteLine(")"); // IfcRoot
        }

        public override string TypeString()
        {
            return "IFCREINFORCEMENTDEFINITIONPROPERTIES";
        }

        public IfcLabel DefinitionType { get { return definitionType; } }
        public ListOf_IfcSectionReinforcementProperties_1_n ReinforcementSectionDefinitions { get { return reinforcementSectionDefinitions; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++; // IfcPropertySetDefinition
            base.ReadStep(rs);
            rs.reader.nesting--;

            var d = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d,
                out string value))
            {
                definitionType = new IfcLabel(value);
            }
            // The list is the last attribute, so at nesting 0 ReadListEnd(d) also consumes the
            // record's closing parenthesis.
            if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, d))
            {
                reinforcementSectionDefinitions = new ListOf_IfcSectionReinforcementProperties_1_n();
                bool last = false;
                while (!last)
                {
                    if (ReadIfcId(rs, RStepOccurrence.Optional,
                        RStepDelimiter.KommaParen, out IfcId v, ref last))
                    {
                        reinforcementSectionDefinitions.Add(v);
                    }
                }
                rs.reader.ReadListEnd(d);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Nothing is sent at any nesting level when the target declines property definitions.
            if (!ts.TransferPropertyDefinition()) return;
            if (ts.nesting == 0)
                if (!ts.PropertyDefinitionBegin(TypeString(), Name.Val)) return;
            ts.nesting++; // IfcPropertySetDefinition
            base.TransferData(ts);
            ts.nesting--;

            TypeTransferData(ts, definitionType, "DefinitionType");
            if (reinforcementSectionDefinitions != null)
            {
                // The referenced entities transfer while nestingProperty is 0, and it is set back
                // to -1 once they are done.
                ts.nestingProperty = 0;
                foreach (var id in ReinforcementSectionDefinitions)
                {
                    // Ids that ifcDB cannot resolve to an entity are skipped.
                    Core.IfcEntity e = ifcDB.GetEntity(id.DbId);
                    if (e != null)
                    {
                        e.TransferData(ts);
                    }
                }
                ts.nestingProperty = -1;
            }

            // Only the outermost call closes the definition it opened.
            if (ts.nesting == 0) ts.PropertyDefinitionEnd();
        }
    }
}
