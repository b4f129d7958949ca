/*
 * Holds a subcontract resource with an optional subcontractor, wrapped in an actor select, and an
 * optional job description text. ReadStep parses both after the construction resource attributes,
 * and DoDebug prints them. TransferData sends them under the names SubContractor and
 * JobDescription after the inherited data.
 */
namespace DalneTra.Ifc2x3
{
    using Core = DalneTra.Core;
    using Ifc2x3 = DalneTra.Ifc2x3;
    using Enums = DalneTra.Ifc2x3.Enums;
    using Step = DalneTra.Step;

    public class IfcSubContractResource : IfcConstructionResource
    {
        /// <summary>
        /// Wraps whatever ReadNextIfcIdOrNamedType returned, either an entity id or a named type,
        /// and stays null when the value is absent.
        /// </summary>
        private IfcActorSelect subContractor;
        private IfcText jobDescription;

        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugSelect(subContractor, ref ds.firstAttrib);
            Core.IfcType.DebugType(jobDescription, ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSUBCONTRACTRESOURCE";
        }

        public IfcActorSelect SubContractor
        {
            get
            {
                return this.subContractor;
            }
        }

        public IfcText JobDescription
        {
            get
            {
                return this.jobDescription;
            }
        }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
            Core.IfcBase tempSubject;
            // The select is built only when a value was read, so an absent subcontractor leaves
            // the field null instead of wrapping null.
            if (ReadNextIfcIdOrNamedType(rs, Step.RStepOccurrence.Optional, delimiter, out tempSubject)) this.subContractor = new IfcActorSelect(tempSubject);

            // The job description is the last attribute, so at nesting zero it takes the closing
            // parenthesis.
            if (rs.reader.nesting == 0) delimiter = Step.RStepDelimiter.KommaParen;

            string attrib;
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out attrib)) this.jobDescription = new IfcText(attrib);
        }

        public override void TransferData(Core.IfcTransfer ts)
        {
            // At top level EntityBegin can reject the whole entity; nested calls from subclasses
            // leave the begin, attached data and end to the outermost call.
            if ((ts.nesting == 0) && !ts.EntityBegin(TypeString())) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            SelectTransferData(ts, this.subContractor, "SubContractor");
            TypeTransferData(ts, this.jobDescription, "JobDescription");

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    }
}
