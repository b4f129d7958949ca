/*
 * Models an IFC annotation entity: it reads its attributes from STEP text, passes them to an
 * IfcTransfer target and prints them for debugging. Each operation lets the base class handle the
 * inherited attributes first, with the shared nesting counter raised. Only the outermost call,
 * where nesting is back at 0, closes the entity. When the schema check reports schema 4, the ...4
 * variants run instead, and none of them reads, prints or transfers PredefinedType.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcAnnotation : IfcProduct
    {
        private IfcAnnotationTypeEnum predefinedType;

        /// <summary>
        /// Prints only the inherited attributes. The closing parenthesis is added only when this
        /// call is the outermost one.
        /// </summary>
        protected void DoDebug4(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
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
            // Printed after the inherited attributes, so the enum comes last in the output.
            IfcEntity.DebugEnum(PredefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }

        public override string TypeString() => "IFCANNOTATION";
    
        public IfcAnnotationTypeEnum PredefinedType { get => predefinedType; }

        public void ReadStep4(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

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
            // PredefinedType is the entity's last attribute. Read directly (nesting 0), its
            // delimiter must also take the closing parenthesis. Reached from a subclass, more
            // attributes follow and a plain comma is expected.
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string predefinedTypeString))
            {
                // If the text names no enum member, TryParse sets predefinedType to the enum's
                // default value. The returned flag is ignored.
                System.Enum.TryParse<IfcAnnotationTypeEnum>(predefinedTypeString, out predefinedType);
            }
        }

        protected void TransferData4(IfcTransfer ts)
        {
            // Only the outermost call opens the entity. If EntityBegin returns false, nothing at
            // all is transferred.
            if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.IsIfcSchema4())
            {
                TransferData4(ts);
                return;
            }
            if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The enum is skipped only when the target ignores unset enums and the value is 0.
            // That is the default left by an absent or unparsable value.
            if ((!ts.IgnoreEnumsNotSet()) || (PredefinedType != 0))
                ts.AddEnum("PredefinedType", PredefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
