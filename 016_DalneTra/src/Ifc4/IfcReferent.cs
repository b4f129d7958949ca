/*
 * Adds one optional predefined-type enum to the positioning-element data it inherits. The enum is
 * read after the base attributes, printed for debugging, and passed to an IfcTransfer target. The
 * nesting counter on the reader, the debug struct and the transfer object lets the base handle its
 * part without opening or closing the record itself.
 */
namespace DalneTra.Ifc4
{
    using DalneTra.Core;
    using DalneTra.Ifc4.Enums;
    
    using RStepDelimiter = DalneTra.Step.RStepDelimiter;
    using RStepOccurrence = DalneTra.Step.RStepOccurrence;
    using NotImplementedException = System.NotImplementedException;
    using Console = System.Console;
    using Set = System.Collections.Generic.HashSet<object>;

    /// The IfcReferent defines a referent, a positioning element that does not inherently affect the geometric representation of a construction. Examples of referents are:
    /// 
    /// -	setting out points, as defined by the design team or construction worker
    /// 
    /// -	reference points, e.g. scan points 
    public class IfcReferent : IfcPositioningElement
    {
        private IfcReferentTypeEnum predefinedType;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() => "IFCREFERENT";

        public IfcReferentTypeEnum PredefinedType { get => predefinedType;}
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // The enum is this class's only own attribute, so the KommaParen switch comes right
            // before it.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string predefinedTypeStr)) System.Enum.TryParse<IfcReferentTypeEnum>(predefinedTypeStr, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Only the outermost call opens the entity, and a false result from EntityBegin skips
            // the whole transfer.
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // With IgnoreEnumsNotSet on, a NOTDEFINED value is left out; otherwise the enum is
            // added.
            if ((!ts.IgnoreEnumsNotSet()) || (predefinedType != IfcReferentTypeEnum.NOTDEFINED ))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                // Attached data is transferred before EntityEnd closes the entity.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
        public IfcReferent() : base() {}
    }

}
