/*
 * Adds an optional identifier and an optional long text to the object base for process entities.
 * Reading, debug printing and transfer all handle the base first, then these two attributes in
 * that order. Transfer writes them through TypeTransferData under the names Identification and
 * LongDescription.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// ENTITY IfcProcess
    /// IfcProcess is an object that describes the time-based delivery, change, operation, function etc for which one or more outputs may be realized.
    /// </summary>
    public class IfcProcess : IfcObject
    {
        // Private fields for properties

        private IfcIdentifier identification;
        private IfcText longDescription;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(identification, ref ds.firstAttrib);
            IfcType.DebugType(longDescription, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }

        public override string TypeString()
        {
            return "IFCPROCESS";
        }

        // Public Properties

        public IfcIdentifier Identification { get { return identification; } }

        public IfcText LongDescription { get { return longDescription; } }


        // Public Methods

        public override void ReadStep(IfcReadStruct rs)
        {
            // Raising nesting tells the base reader that it is not the outermost class, so its
            // last attribute is followed by a plain comma and not by the end of the record.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;

            string text;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out text))
                identification = new IfcIdentifier(text);

            // The long text is the final attribute, so only it switches to the closing delimiter
            // when this class is the outermost reader.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out text))
                longDescription = new IfcText(text);
        }
        public override void TransferData(IfcTransfer ts)
        {
            // Transfer starts from a subclass such as a procedure, which opens the entity and
            // raises nesting first. Called at nesting zero, this class writes nothing.
            if (ts.nesting == 0)
                return;

            base.TransferData(ts);

            TypeTransferData(ts, identification, "Identification");
            TypeTransferData(ts, longDescription, "LongDescription");
        }

    } // cls

} // ns
