/*
 * Describes a section's type and its start and end profiles, kept as a type enum plus two IfcId
 * references into the entity database. The Get methods resolve the profiles on demand, while
 * ReadStep fills the fields in STEP order after the base attributes. TransferData emits only the
 * section type, and only when property transfer is enabled.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4
{

    public class IfcSectionProperties: IfcPreDefinedProperties
    {
        private IfcSectionTypeEnum sectionType;
        private IfcId startProfile = null;
        private IfcId endProfile = null;


        public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
	        ds.nesting++;
	        base.DoDebug(ref ds);
	        ds.nesting--;
	        DebugEnum(sectionType.ToString("G"), ref ds.firstAttrib);
	        DebugIfcId(startProfile, ref ds.firstAttrib);
	        DebugIfcId(endProfile, ref ds.firstAttrib);
	        if (ds.nesting == 0) {
   	            Console.WriteLine(")");
	        }
	}


        public override string TypeString()
        {
            return "IFCSECTIONPROPERTIES";
        }


        // Getters
        public IfcSectionTypeEnum SectionType { get { return this.sectionType; } }
        public IfcId StartProfile { get { return this.startProfile; } }


        public IfcProfileDef GetStartProfile()
        {
            // Looks up the stored id in ifcDB. The 'as' cast yields null if the entity found is
            // not an IfcProfileDef. When no id was read, null is returned without a lookup.
            if (this.startProfile != null) return ifcDB.GetEntity(startProfile.DbId) as IfcProfileDef;
            return null;
        }


        public IfcId EndProfile { get { return this.endProfile; } }


        public IfcProfileDef GetEndProfile()
        {
            if (this.endProfile != null) return ifcDB.GetEntity(endProfile.DbId) as IfcProfileDef;
            return null;
        }


        public override void ReadStep(IfcReadStruct rs)
        {
	        rs.reader.nesting++;
	        base.ReadStep(rs);
	        rs.reader.nesting--;
	        var delim = RStepDelimiter.Komma;
	        String localString;

	        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out localString))
	            Enum.TryParse<IfcSectionTypeEnum>(localString, out this.sectionType);
	        // StartProfile is required and EndProfile optional. The delimiter switch sits between
	        // them because EndProfile is the record's last attribute.
	        ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref this.startProfile);
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
	        ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref this.endProfile);
        }


        public override void TransferData(IfcTransfer ts)
        {
	        // Nothing is emitted unless the transfer accepts properties, and the outermost call
	        // also returns early if PropertyBegin declines.
	        if (ts.TransferProperty() == false) return;
	        if (ts.nesting == 0) { if (ts.PropertyBegin(TypeString(), null) == false) return; }
	        ts.nesting++;
	        base.TransferData(ts);
	        ts.nesting--;

            if (ts.IgnoreEnumsNotSet() == false || sectionType != 0)
                ts.AddEnum ("SectionType", this.sectionType.ToString("G"));

	        if (ts.nesting == 0) { ts.PropertyEnd(); }
        }
    }

    

}
