/*
 * Describes a derived unit as a set of unit-element references plus a unit kind enum and optional
 * labels. It reads these from STEP text and prints them for debugging. Neither ReadStep path calls
 * the base class or changes the nesting counter. The two schema paths differ only in the trailing
 * Name attribute. Schema 4 reads and prints up to UserDefinedType. The other path also handles
 * Name, which then becomes the last attribute.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcDerivedUnit : IfcEntity
    {
        /// <summary>
        /// Holds IfcId references. Both debug paths iterate it as IfcId.
        /// </summary>
        private SetOf_IfcDerivedUnitElement_1_n? elements;
        /// <summary>
        /// Defaults to the enum's 0 value when the enum text is missing or does not parse.
        /// </summary>
        private IfcDerivedUnitEnum unitType;
        private IfcLabel? userDefinedType;
        /// <summary>
        /// Assigned only by the non-schema-4 ReadStep path.
        /// </summary>
        private IfcLabel? name;

        protected void DoDebug4(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            bool first;
            first = true;
            // Each reference is printed with DebugIfcId, using a local separator flag. The closing
            // parenthesis is written only when DebugListOpen returns true.
            if (IfcEntity.DebugListOpen(Elements, ref ds.firstAttrib))
            {
                foreach (IfcId attrib in Elements)
                    DebugIfcId(attrib, ref first);
                System.Console.Write(")");
            }
            IfcEntity.DebugEnum(UnitType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(UserDefinedType, ref ds.firstAttrib);
            if(ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            if (ds.IsIfcSchema4())
            {
                DoDebug4(ref ds);
                return;
            }
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            bool first;
            first = true;
            if (IfcEntity.DebugListOpen(Elements, ref ds.firstAttrib))
            {
                foreach (IfcId attrib in Elements)
                    DebugIfcId(attrib, ref first);
                System.Console.Write(")");
            }
            IfcEntity.DebugEnum(UnitType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(UserDefinedType, ref ds.firstAttrib);
            // Name is printed only in this non-schema-4 path.
            IfcType.DebugType(Name, ref ds.firstAttrib);
            if(ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }

        public override string TypeString() => "IFCDERIVEDUNIT";
    
        public SetOf_IfcDerivedUnitElement_1_n? Elements { get => elements; }
        public IfcDerivedUnitEnum UnitType { get => unitType; }
        public IfcLabel? UserDefinedType { get => userDefinedType; }
        public IfcLabel? Name { get => name; }

        /// <summary>
        /// Nothing inherited is read and nesting is not raised, so reading starts directly at the
        /// elements set.
        /// </summary>
        public void ReadStep4(IfcReadStruct rs)
        {
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // The set is required. ReadIfcId returns elements until it sets listEnd, and only
            // successful reads are added.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                this.elements = new SetOf_IfcDerivedUnitElement_1_n();
                bool listEnd = false;
                while (!listEnd)
                {
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId? elements, ref listEnd))
                        this.elements.Add(elements!);
                }
                rs.reader.ReadListEnd(delimiter);
            }
            // Read with a plain comma, because another attribute always follows the unit type.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string unitTypeString))
            {
                // If the text names no member, TryParse sets unitType to the enum default. The
                // result flag is ignored.
                System.Enum.TryParse<IfcDerivedUnitEnum>(unitTypeString, out unitType);
            }
            // UserDefinedType is the last attribute in this layout, so at nesting 0 it takes
            // KommaParen.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string userDefinedType))
                this.userDefinedType = new IfcLabel(userDefinedType);
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            if (rs.reader.IsIfcSchema4())
            {
                ReadStep4(rs);
                return;
            }
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                this.elements = new SetOf_IfcDerivedUnitElement_1_n();
                bool listEnd = false;
                while (!listEnd)
                {
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId? elements, ref listEnd))
                        this.elements.Add(elements!);
                }
                rs.reader.ReadListEnd(delimiter);
            }
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string unitTypeString))
            {
                System.Enum.TryParse<IfcDerivedUnitEnum>(unitTypeString, out unitType);
            }
            // Here UserDefinedType is followed by Name, so it keeps a plain comma.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string userDefinedType))
                this.userDefinedType = new IfcLabel(userDefinedType);
            // Name is the final attribute of this layout and takes KommaParen at nesting 0.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string name))
                this.name = new IfcLabel(name);
        }
    }
}
