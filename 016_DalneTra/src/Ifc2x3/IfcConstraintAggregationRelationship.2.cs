/*
 * Relates one constraint to a list of others combined by a logical operator, with an optional name
 * and description. ReadStep reads the attributes in record order and resolves nothing: the
 * relating constraint and the listed constraints stay as ids. GetRelatingConstraint looks up the
 * single relating one in the shared database when asked. DoDebug prints the base part at raised
 * nesting, then each attribute with the list inside its own parentheses, and closes the record at
 * nesting zero.
 */
using System;

using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcConstraintAggregationRelationship : IfcEntity
    {
        private IfcLabel name;
        private IfcText description;
        private IfcId relatingConstraint;
        private ListOf_IfcConstraint_1_n relatedConstraints;
        private IfcLogicalOperatorEnum logicalAggregator;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(name, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);
            DebugIfcId(relatingConstraint, ref ds.firstAttrib);
            // firstItem tracks separators inside the list, apart from ds.firstAttrib, which tracks
            // them between attributes.
            bool firstItem = true;
            if (DebugListOpen(RelatedConstraints, ref ds.firstAttrib))
            {
                foreach (IfcId ifcId in RelatedConstraints)
                {
                    DebugIfcId(ifcId, ref firstItem);
                }
                // Closes the list's parentheses; the items and this paren are skipped when
                // DebugListOpen returns false.
                Console.Write(")");
            }
            DebugEnum(logicalAggregator.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCCONSTRAINTAGGREGATIONRELATIONSHIP";
        }

        public IfcLabel Name
        {
            get { return name; }
        }

        public IfcText Description
        {
            get { return description; }
        }

        public IfcId RelatingConstraint
        {
            get { return relatingConstraint; }
        }

        public IfcConstraint GetRelatingConstraint()
        {
            // A null id returns null without touching the database, and a found entity of another
            // type also yields null through the as cast.
            if (relatingConstraint != null)
                return ifcDB.GetEntity(relatingConstraint.DbId) as IfcConstraint;
            return null;
        }

        public ListOf_IfcConstraint_1_n RelatedConstraints
        {
            get { return relatedConstraints; }
        }

        public IfcLogicalOperatorEnum LogicalAggregator
        {
            get { return logicalAggregator; }
        }


        public override void ReadStep(IfcReadStruct rs)
        {

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string attrib))
            {
                name = new IfcLabel(attrib);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
            {
                description = new IfcText(attrib);
            }
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingConstraint);

            // The list is required and comes before the operator, so ReadListEnd below uses the
            // plain comma delimiter.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                relatedConstraints = new ListOf_IfcConstraint_1_n();
                bool hadError = false;
                // Each item is read with comma-or-paren so the last one can stop at the list's
                // closing paren. The loop stops only once the reader sets hadError, and reads that
                // return false add nothing.
                while (!hadError)
                {
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId val, ref hadError))
                        relatedConstraints.Add(val);
                };
                rs.reader.ReadListEnd(delimiter);
            }
            // The operator is the last attribute, so only it may end with the record's closing
            // paren.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out attrib))
            {
                Enum.TryParse(attrib, out logicalAggregator);
            }
        }

    }
}
