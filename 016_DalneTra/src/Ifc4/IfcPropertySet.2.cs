/*
 * Groups properties by storing the ids of its member properties and, on transfer, hands each
 * member to the sink inside one property-definition entry. ReadStep reads the inherited attributes
 * first, then the required list of ids. TransferData uses ts.nesting for the set itself and resets
 * ts.nestingProperty to zero around the members, so each member opens and closes its own property
 * entry.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
using IfcLabel = DalneTra.Ifc4.IfcText;
using IfcTime = DalneTra.Ifc4.IfcText;
using IfcPositiveInteger = DalneTra.Ifc4.IfcText;
using IfcInteger = DalneTra.Ifc4.IfcText;
using IfcContextDependentMeasure = DalneTra.Ifc4.IfcMeasureValue;
using IfcDayInMonthNumber = DalneTra.Ifc4.IfcText;

namespace DalneTra.Ifc4
{
    public class IfcPropertySet : IfcPropertySetDefinition
    {
        private SetOf_IfcProperty_1_n hasProperties;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            bool first = true;
            if (DebugListOpen(this.HasProperties, ref ds.firstAttrib))
            {
                // Members are printed as ids only; the referenced entities themselves are not
                // printed here.
                foreach (IfcId x in this.HasProperties)
                {
                    DebugIfcId(x, ref first);
                }
                Console.Write(")");
            }
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCPROPERTYSET";
        }

        public SetOf_IfcProperty_1_n HasProperties { get => hasProperties; }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // The id list is the only own attribute and therefore the last one, so the delimiter
            // is switched before it is read.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                this.hasProperties = new SetOf_IfcProperty_1_n();
                bool eol = false;
                while (!eol)
                {
                    // Ids are comma separated, and the list's closing parenthesis sets eol.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId ifcBase, ref eol))
                    {
                        this.hasProperties.Add(ifcBase);
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (!ts.TransferPropertyDefinition())
            {
                return;
            }
            if (ts.nesting == 0)
            {
                if (!ts.PropertyDefinitionBegin(TypeString(), Name.Val))
                {
                    return;
                }
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            if (this.hasProperties != null)
            {
                // With nestingProperty at zero, each member's TransferData calls PropertyBegin and
                // PropertyEnd itself.
                ts.nestingProperty = 0;
                foreach (IfcId ifcId in this.HasProperties)
                {
                    IfcEntity ent = ifcDB.GetEntity(ifcId.DbId);
                    // Ids that GetEntity cannot resolve are skipped.
                    if (ent != null)
                    {
                        ent.TransferData(ts);
                    }
                }
                // At -1, the property classes here neither begin nor end an entry, since they do
                // so only when the counter is zero.
                ts.nestingProperty = -1;
            }
            if (ts.nesting == 0)
            {
                ts.PropertyDefinitionEnd();
            }
        }
    };
}
