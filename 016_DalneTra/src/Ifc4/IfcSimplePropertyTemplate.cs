/*
 * Holds one simple property template read from a STEP record: a template type, two measure type
 * labels, a reference to an enumeration, two unit selects, an expression and an access state.
 * ReadStep lets the base class consume the inherited attributes first, then reads these eight in
 * record order. DoDebug prints them in the same order. TransferData sends them to an IfcTransfer
 * as a property definition, keyed by type string and Name, rather than as an entity.
 * GetEnumerators turns the stored reference into an entity through ifcDB only when it is asked
 * for.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcSimplePropertyTemplate : IfcPropertyTemplate
    {
        //attribute fields:
        private IfcSimplePropertyTemplateTypeEnum templateType;
        private IfcLabel? primaryMeasureType;
        private IfcLabel? secondaryMeasureType;
        /// <summary>
        /// Only the id of the referenced entity is kept here; GetEnumerators resolves it through
        /// ifcDB each time it is called.
        /// </summary>
        private IfcId? enumerators;
        /// <summary>
        /// Assigned only when the record holds a unit, given either as an entity reference or as a
        /// named type value.
        /// </summary>
        private IfcUnit primaryUnit;
        private IfcUnit secondaryUnit;
        private IfcLabel? expression;
        private IfcStateEnum accessState;

        //******************************************************************

        public override void DoDebug(ref DebugStruct ds)
        {
            // Raising nesting around the base call stops the base from printing the closing
            // parenthesis, so only the outermost call, back at nesting zero, ends the debug line.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // The attributes are printed in the same order ReadStep reads them, which is their
            // order in the STEP record.
            DebugEnum(templateType.ToString("G"), ref ds.firstAttrib);
            DebugType(primaryMeasureType, ref ds.firstAttrib);
            DebugType(secondaryMeasureType, ref ds.firstAttrib);
            DebugIfcId(enumerators, ref ds.firstAttrib);
            DebugSelect(primaryUnit, ref ds.firstAttrib);
            DebugSelect(secondaryUnit, ref ds.firstAttrib);
            DebugType(expression, ref ds.firstAttrib);
            DebugEnum(accessState.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        //******************************************************************

        public override string TypeString()
        {
            return "IFCSIMPLEPROPERTYTEMPLATE";
        }

        //******************************************************************

        public IfcSimplePropertyTemplateTypeEnum TemplateType
        { get { return templateType; } }

        public IfcLabel? PrimaryMeasureType
        { get { return primaryMeasureType; } }

        public IfcLabel? SecondaryMeasureType
        { get { return secondaryMeasureType; } }

        public IfcId? Enumerators
        { get { return enumerators; } }

        public IfcPropertyEnumeration? GetEnumerators()
        {
            // The as cast yields null when the id resolves to an entity of another type, so
            // callers get null both for an absent attribute and for a reference of the wrong type.
            return enumerators == null ? null
                : ifcDB.GetEntity(enumerators.DbId) as IfcPropertyEnumeration;
        }

        public IfcUnit PrimaryUnit
        { get { return primaryUnit; } }

        public IfcUnit SecondaryUnit
        { get { return secondaryUnit; } }

        public IfcLabel? Expression
        { get { return expression; } }

        public IfcStateEnum AccessState
        { get { return accessState; } }

        //******************************************************************

        public override void ReadStep(IfcReadStruct rs)
        {
            // With nesting raised, the base class ends its last inherited attribute on a plain
            // comma rather than on the record's closing parenthesis, because more attributes
            // follow here.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.ReadNextEnum(
                RStepOccurrence.Optional, delim, out string? s))
                Enum.TryParse(s, out templateType);
            if (rs.reader.ReadNextAttrib(
                RStepOccurrence.Optional, delim, out s))
                primaryMeasureType = new IfcLabel(s);
            if (rs.reader.ReadNextAttrib(
                RStepOccurrence.Optional, delim, out s))
                secondaryMeasureType = new IfcLabel(s);
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref enumerators);
            // The unit may appear as an entity reference or as a named type value; in either case
            // the parsed item is wrapped in an IfcUnit select.
            if (ReadNextIfcIdOrNamedType(
                rs, RStepOccurrence.Optional, delim, out IfcBase? unitBase))
                primaryUnit = new IfcUnit(unitBase);
            if (ReadNextIfcIdOrNamedType(
                rs, RStepOccurrence.Optional, delim, out unitBase))
                secondaryUnit = new IfcUnit(unitBase);
            if (rs.reader.ReadNextAttrib(
                RStepOccurrence.Optional, delim, out s))
                expression = new IfcLabel(s);
            // accessState is the last attribute, so an outermost read (nesting 0) lets it end at
            // the record's closing parenthesis as well as at a comma.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(
                RStepOccurrence.Optional, delim, out s))
                Enum.TryParse(s, out accessState);
        }

        //******************************************************************

        public override void TransferData(IfcTransfer ts)
        {
            // Nothing is sent when the transfer does not accept property definitions.
            if (!ts.TransferPropertyDefinition())
                return;
            // Only the outermost call opens the definition; if the transfer refuses it, the whole
            // template is skipped.
            if (ts.nesting == 0 && !ts.PropertyDefinitionBegin(TypeString(), Name.Val))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The enum is sent unless the transfer ignores unset enums and the value is still
            // not_set.
            if (!ts.IgnoreEnumsNotSet() ||
                templateType != IfcSimplePropertyTemplateTypeEnum.not_set)
                ts.AddEnum("TemplateType", templateType.ToString("G"));
            TypeTransferData(ts, primaryMeasureType, "PrimaryMeasureType");
            TypeTransferData(ts, secondaryMeasureType, "SecondaryMeasureType");
            SelectTransferData(ts, primaryUnit, "PrimaryUnit");
            SelectTransferData(ts, secondaryUnit, "SecondaryUnit");
            TypeTransferData(ts, expression, "Expression");
            if (!ts.IgnoreEnumsNotSet() || accessState != IfcStateEnum.not_set)
                ts.AddEnum("AccessState", accessState.ToString("G"));
            // The outermost call closes the definition it opened; no attached data is sent for
            // this class.
            if (ts.nesting == 0)
                ts.PropertyDefinitionEnd();
        }
    }
}
