/*
 * Holds a section-type enum and references to a required start profile and an optional end
 * profile. The references are kept as IfcId handles, which the Get methods resolve through ifcDB.
 * ReadStep reads them in that order after the base properties. TransferData sends this entity as a
 * property, gated first by TransferProperty and then at top level by PropertyBegin, and adds only
 * the section type.
 */
using System;

namespace DalneTra.Ifc4
{
    using DalneTra.Core;

    using static Step;

    public class IfcSectionProperties: IfcPreDefinedProperties 
    {
        private Enums.IfcSectionTypeEnum sectionType; // 	:	IfcSectionTypeEnum; 
        /// <summary>
        /// Stored as a handle; GetStartProfile turns it into the profile object.
        /// </summary>
        private IfcId startProfile; // 	: 	IfcProfileDef; 
        private IfcId endProfile; // 	: 	OPTIONAL IfcProfileDef; 

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(sectionType.ToString("G"), ref ds.firstAttrib);
            DebugIfcId(startProfile, ref ds.firstAttrib);
            DebugIfcId(endProfile, ref ds.firstAttrib);

            if(ds.nesting==0) Console.WriteLine(")");

        }
   
        public override string TypeString()
        {
          return "IFCSECTIONPROPERTIES";
        }
  
        public Enums.IfcSectionTypeEnum SectionType
        {
            get { return this.sectionType;  }
        }

        public IfcId StartProfile
        {
            get { return this.startProfile;  }
        }

        /// <summary>
        /// Looks the handle up by its DbId. The result is null when no handle was read or when the
        /// entity found is not an IfcProfileDef.
        /// </summary>
        public IfcProfileDef GetStartProfile()
        {
            return  ((startProfile != null) 
                  ? ifcDB.GetEntity(startProfile.DbId) as IfcProfileDef
                  : null);
        }

        public IfcId EndProfile
        {
            get { return this.endProfile;  }
        }

        public IfcProfileDef GetEndProfile()
        {
            return  ((endProfile != null) 
                  ? ifcDB.GetEntity(endProfile.DbId) as IfcProfileDef
                  : null);
        }

   
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d =  RStepDelimiter.Komma;

            string s;
            if(rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out s))
            {
                Enum.TryParse(s, out sectionType);
            }

            // The start profile is required and uses a plain comma, because the end profile always
            // follows it.
            ReadNextIfcId(rs, RStepOccurrence.Required, d, ref startProfile);

            // The end profile is the final attribute, so only its delimiter changes at top level.
            if(rs.reader.nesting==0) d = RStepDelimiter.KommaParen;

            ReadNextIfcId(rs, RStepOccurrence.Optional, d, ref endProfile);
        }
   

        public override void TransferData(IfcTransfer ts)
        {
            // When the target takes no properties, nothing is transferred at any nesting level.
            if(!ts.TransferProperty()) return;
            if(ts.nesting == 0 && ! ts.PropertyBegin(TypeString()) ) return;
            ts.nesting++;

            base.TransferData(ts);

            ts.nesting--;

            // A zero section type is left out when the target ignores unset enums.
            if(!ts.IgnoreEnumsNotSet() || sectionType != 0)
                ts.AddEnum("SectionType", sectionType.ToString("G"));
            

            // Properties close with PropertyEnd alone, without the TransferAttached step that
            // entities use.
            if(ts.nesting==0) ts.PropertyEnd();
        }
    }
}
