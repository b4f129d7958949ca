/*
 * Adds a required predefined outlet type enum to the flow terminal type it extends; the value is
 * read from STEP, printed, and passed by name to a transfer target.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcOutletType : IfcFlowTerminalType
    {
        
        private Enums.IfcOutletTypeEnum predefinedType;  // required
        
        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCOUTLETTYPE";
        }

        public Enums.IfcOutletTypeEnum PredefinedType { get { return predefinedType; } /* required : IfcOutletTypeEnum */ }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
            {
                delimiter = Step.RStepDelimiter.KommaParen;
            }
            string s;
            if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, delimiter, out s))
            {
                // The token from ReadNextEnum is parsed by member name. Enum.TryParse sets the
                // field to the enum's default value when the text matches no member, and the field
                // keeps its default when ReadNextEnum returns false.
                System.Enum.TryParse<Enums.IfcOutletTypeEnum>(s, out predefinedType);
            }
        }

        public override void TransferData(Core.IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                if (!ts.EntityBegin(TypeString()))
                    return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // When the target asks to ignore unset enums, a NOTDEFINED value is not sent.
            // Otherwise the value is added under PredefinedType by its member name from
            // ToString("G"), so NOTDEFINED itself is sent when IgnoreEnumsNotSet returns false.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != Enums.IfcOutletTypeEnum.NOTDEFINED)
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
