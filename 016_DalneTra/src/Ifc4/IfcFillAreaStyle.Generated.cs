/*
 * Represents a fill area style: a set of fill style selects plus an optional boolean flag. It
 * reads these from STEP text after the inherited presentation-style attributes, and prints them
 * for debugging. Both schema paths read and print the same attributes in the same order. The
 * shared nesting counter is raised around the base call. When it is back at 0 afterwards, this
 * entity is the outermost one and closes the parenthesis.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcFillAreaStyle : IfcPresentationStyle
    {
        /// <summary>
        /// Null until the required list opens. Each entry wraps an IfcBase, which can be a
        /// reference or a named type.
        /// </summary>
        private SetOf_IfcFillStyleSelect_1_n? fillStyles;
        /// <summary>
        /// Optional. Stays null when ReadNextAttrib returns false.
        /// </summary>
        private IfcBoolean? modelOrDraughting;

        protected void DoDebug4(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            bool first;
            first = true;
            // Each select is printed with DebugSelect, using a local separator flag. The closing
            // parenthesis is written only when DebugListOpen returns true.
            if (IfcEntity.DebugListOpen(FillStyles, ref ds.firstAttrib))
            {
                foreach (IfcFillStyleSelect attrib in FillStyles)
                    DebugSelect(attrib, ref first);
                System.Console.Write(")");
            }
            // ModelOrDraughting is printed last, after the fill styles.
            IfcType.DebugType(ModelOrDraughting, ref ds.firstAttrib);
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
            if (IfcEntity.DebugListOpen(FillStyles, ref ds.firstAttrib))
            {
                foreach (IfcFillStyleSelect attrib in FillStyles)
                    DebugSelect(attrib, ref first);
                System.Console.Write(")");
            }
            IfcType.DebugType(ModelOrDraughting, ref ds.firstAttrib);
            if(ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }

        public override string TypeString() => "IFCFILLAREASTYLE";
    
        public SetOf_IfcFillStyleSelect_1_n? FillStyles { get => fillStyles; }
        public IfcBoolean? ModelOrDraughting { get => modelOrDraughting; }

        public void ReadStep4(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // The set always uses a plain comma, because ModelOrDraughting follows it.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                fillStyles = new SetOf_IfcFillStyleSelect_1_n();
                bool listEnd = false;
                while (!listEnd)
                {
                    // Entries are read until ReadIfcIdOrNamedType sets listEnd. Only successful
                    // reads are wrapped in IfcFillStyleSelect and added.
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase? fillStyles, ref listEnd))
                        this.fillStyles.Add(new IfcFillStyleSelect(fillStyles!));
                }
                rs.reader.ReadListEnd(delimiter);
            }
            // ModelOrDraughting is the last attribute, so at nesting 0 its delimiter includes the
            // closing parenthesis.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string modelOrDraughting))
                this.modelOrDraughting = new IfcBoolean(modelOrDraughting);
        }

        /// <summary>
        /// Both schema branches read the same attributes in the same order.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            if (rs.reader.IsIfcSchema4())
            {
                ReadStep4(rs);
                return;
            }
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                fillStyles = new SetOf_IfcFillStyleSelect_1_n();
                bool listEnd = false;
                while (!listEnd)
                {
                    // The same loop as in ReadStep4. The local name shadows the field, so the
                    // field is reached through this.
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase? fillStyles, ref listEnd))
                        this.fillStyles.Add(new IfcFillStyleSelect(fillStyles!));
                }
                rs.reader.ReadListEnd(delimiter);
            }
            // At nesting 0 the final attribute takes KommaParen. Under a subclass, a plain comma
            // leaves room for further attributes.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string modelOrDraughting))
                this.modelOrDraughting = new IfcBoolean(modelOrDraughting);
        }
    }
}
