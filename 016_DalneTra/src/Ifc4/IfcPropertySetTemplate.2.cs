/*
 * Describes a template for a property set: a template type enum, the entity it applies to, and the
 * ids of its property templates. ReadStep parses the inherited attributes under a raised nesting
 * count, then these three attributes, with the id list last. DoDebug prints all three, while
 * TransferData opens a property-definition entry at the outermost ts.nesting level and sends the
 * template type and the applicable entity.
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
    public class IfcPropertySetTemplate : IfcPropertyTemplateDefinition
    {
        /// <summary>
        /// Holds the enum default, value 0, until a token parses.
        /// </summary>
        private IfcPropertySetTemplateTypeEnum templateType;
        private IfcIdentifier applicableEntity;
        private SetOf_IfcPropertyTemplate_1_n hasPropertyTemplates;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // ToString("G") gives the member name, or the number when no member matches.
            DebugEnum(this.templateType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(this.applicableEntity, ref ds.firstAttrib);
            bool first = true;
            if (DebugListOpen(this.HasPropertyTemplates, ref ds.firstAttrib))
            {
                foreach (IfcId x in this.HasPropertyTemplates)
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
            return "IFCPROPERTYSETTEMPLATE";
        }

        public IfcPropertySetTemplateTypeEnum TemplateType { get => templateType; }
        public IfcIdentifier ApplicableEntity { get => applicableEntity; }
        public SetOf_IfcPropertyTemplate_1_n HasPropertyTemplates { get => hasPropertyTemplates; }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string sEnum))
            {
                // When parsing fails, TryParse sets templateType to its default value 0, so an
                // unknown token looks the same as an absent one.
                Enum.TryParse(sEnum, out templateType);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string sAttrib))
            {
                this.applicableEntity = new IfcIdentifier(sAttrib);
            }
            // The template id list is the last attribute, so the delimiter is switched before
            // ReadListBegin.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                this.hasPropertyTemplates = new SetOf_IfcPropertyTemplate_1_n();
                bool eol = false;
                while (!eol)
                {
                    // Each id ends in a comma, or in the list's closing parenthesis, which sets
                    // eol.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId ifcBase, ref eol))
                    {
                        this.hasPropertyTemplates.Add(ifcBase);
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
            // Value 0 counts as not set: with IgnoreEnumsNotSet true, a template whose type was
            // absent or unparsed sends no TemplateType; otherwise the enum name is sent.
            if (!ts.IgnoreEnumsNotSet() || this.templateType != 0)
            {
                ts.AddEnum("TemplateType", templateType.ToString("G"));
            }
            TypeTransferData(ts, this.applicableEntity, "ApplicableEntity");
            if (ts.nesting == 0)
            {
                ts.PropertyDefinitionEnd();
            }
        }
    };
}
