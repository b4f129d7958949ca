/*
 * Extends the fastener with an optional nominal diameter and an optional nominal length. ReadStep
 * reads the base attributes and then the two lengths, and DoDebug prints them. TransferData passes
 * the base attributes and then each length, by name, to an IfcTransfer, opening and closing the
 * entity only at the outermost level.
 */
namespace DalneTra.Ifc2x3 {
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3.Enums;

    public class IfcMechanicalFastener : IfcFastener {
        
        private IfcPositiveLengthMeasure nominalDiameter;
        private IfcPositiveLengthMeasure nominalLength;
        
        public override void DoDebug(ref DebugStruct ds) {
            // begin
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // NominalDiameter (Optional)
            IfcType.DebugType(nominalDiameter, ref ds.firstAttrib);
            // NominalLength (Optional)
            IfcType.DebugType(nominalLength, ref ds.firstAttrib);
            // end
            if (ds.nesting == 0) Console.WriteLine(")");
        }
        
        public override string TypeString() {
            return "IFCMECHANICALFASTENER";
        }
        
        public IfcPositiveLengthMeasure NominalDiameter {
            get { return nominalDiameter; }
        }
        public IfcPositiveLengthMeasure NominalLength {
            get { return nominalLength; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            // Nesting is raised so the base ends on a plain comma, because the two lengths still
            // follow.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            string attr;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
                nominalDiameter = new IfcPositiveLengthMeasure(attr);
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
                nominalLength = new IfcPositiveLengthMeasure(attr);
        }
        
        public override void TransferData(IfcTransfer ts) {
            // Only the outermost call, at nesting 0, begins the entity, and it stops without
            // transferring anything if EntityBegin returns false.
            if (ts.nesting == 0) {
                if (!ts.EntityBegin(TypeString())) return;
            }
        	// Nesting is raised so that a base class using this same check does not begin or end
        	// the entity a second time.
        	ts.nesting++;
            base.TransferData(ts);
        	ts.nesting--;
        	TypeTransferData(ts, nominalDiameter, "NominalDiameter");
        	TypeTransferData(ts, nominalLength, "NominalLength");
            // At the outermost level, attached data is transferred after all attributes and before
            // EntityEnd closes the entity.
            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
        public IfcMechanicalFastener() {
        }
    }
}
