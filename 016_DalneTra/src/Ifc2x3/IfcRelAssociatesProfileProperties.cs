using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;


namespace DalneTra.Ifc2x3
{
    /// <remarks>
    /// Definition from IFC2x3: The objectified relationship between profile properties and a structural member.
    /// </remarks>
    public class IfcRelAssociatesProfileProperties : IfcRelAssociates
    {
        /// <remarks>
        /// Definition from IFC2x3: Profile properties, which describe the shape of the profile with respect to the material distribution.
        /// </remarks>
        private IfcId relatingProfileProperties; //#60(IfcProfileProperties)
        /// <remarks>
        /// Definition from IFC2x3: Optional profile section location to position the profile. If you do not give it already geometrically at the profile it can be given at the profile properties as well. If not given, the profile geometric position is relevant.
        /// </remarks>
        private IfcId profileSectionLocation; //0..1ShapeAspect //#108(IfcShapeAspect)
        /// <remarks>
        /// Definition from IFC2x3: Profile orientation where the optional location has been given.
        /// </remarks>
        private IfcOrientationSelect profileOrientation; //0..1

        /// <summary>
        /// Attributes print in STEP order, matching the sequence in which ReadStep reads them.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(relatingProfileProperties, ref ds.firstAttrib);
            DebugIfcId(profileSectionLocation, ref ds.firstAttrib);
            DebugSelect(profileOrientation, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCRELASSOCIATESPROFILEPROPERTIES";
        }
        public IfcId RelatingProfileProperties
        {
            get { return relatingProfileProperties; }
        }
        /// <summary>
        /// Returns null when no reference was read or the resolved entity is not
        /// IfcProfileProperties.
        /// </summary>
        public IfcProfileProperties GetRelatingProfileProperties()
        {
            if (relatingProfileProperties != null)
                return ifcDB.GetEntity(relatingProfileProperties.DbId) as IfcProfileProperties; //#60(IfcProfileProperties)
            return null;
        }
        public IfcId ProfileSectionLocation
        {
            get { return profileSectionLocation; }
        }
        /// <summary>
        /// The section location is optional, so null is the normal result when the file gives no
        /// value.
        /// </summary>
        public IfcShapeAspect GetProfileSectionLocation()
        {
            if (profileSectionLocation != null)
                return ifcDB.GetEntity(profileSectionLocation.DbId) as IfcShapeAspect; //#108(IfcShapeAspect)
            return null;
        }
        public IfcOrientationSelect ProfileOrientation
        {
            get { return profileOrientation; }
        }
        /// <summary>
        /// The two references come before the orientation and always use a comma. Only the
        /// orientation, as the final attribute, can close the record.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingProfileProperties);
            // Being optional, an omitted value leaves the field null instead of failing the read.
            ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref profileSectionLocation);
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            IfcBase ifcBase;
            // The orientation is optional; when omitted, profileOrientation stays null.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out ifcBase))
                profileOrientation = new IfcOrientationSelect(ifcBase);
        }
    }
}
