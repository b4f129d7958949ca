using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    //
    //ENTITY IfcDerivedProfileDef
    //  SUBTYPE OF (IfcProfileDef);
    //    ParentProfile : IfcProfileDef;
    //    Operator : IfcCartesianTransformationOperator2D;
    //    Label : OPTIONAL IfcLabel;
    //END_ENTITY;
    public class IfcDerivedProfileDef: IfcProfileDef
    {
        #region Attributes for Fields
        private IfcId parentProfile;
        private IfcId @operator;
        private IfcLabel label;
        #endregion
        #region Uii
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(parentProfile, ref ds.firstAttrib);
            DebugIfcId(@operator, ref ds.firstAttrib);
            IfcType.DebugType(label, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }
        #endregion
        #region Commands
        public override String TypeString()
        {
            return "IFCDERIVEDPROFILEDEF";
        }
        #endregion
        #region Ifc Attributes
        public IfcId ParentProfile { get { return parentProfile; } }
        /// <summary>
        /// Resolves the attribute specified in this IFC entity.
        /// </summary>
        /// <returns>null or the resolved entity in the state of the Shared IFC database</returns>
        public IfcProfileDef GetParentProfile() 
        { 
            // The resolved entity can be any IfcProfileDef subtype; an id of another type gives
            // null.
            if (parentProfile != null) 
                return ifcDB.GetEntity(parentProfile.DbId) as IfcProfileDef;
            return null;
        }
        public IfcId Operator { get { return @operator; } }
        /// <summary>
        /// Resolves the attribute specified in this IFC entity.
        /// </summary>
        /// <returns>null or the resolved entity in the state of the Shared IFC database</returns>
        public IfcCartesianTransformationOperator2D GetOperator() 
        { 
            if (@operator != null) 
                return ifcDB.GetEntity(@operator.DbId) as IfcCartesianTransformationOperator2D;
            return null;
        }
        public IfcLabel Label { get { return label; } }
        #endregion
        #region ReadStep
        /// <summary>
        /// Both references are required and always end at a comma, because the optional Label
        /// follows them.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            #region Attributes
            RStepDelimiter RStepStop = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, RStepStop, ref parentProfile);
            ReadNextIfcId(rs, RStepOccurrence.Required, RStepStop, ref @operator);
            // Label is the last attribute; if it is omitted the field stays null.
            if (rs.reader.nesting == 0)
            {
                RStepStop = RStepDelimiter.KommaParen;
            }
            string strAttrib;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, RStepStop, out strAttrib))
            {
                this.label = new  IfcLabel(strAttrib);
            }
            #endregion
            #region Inverses
            #endregion
        }
        #endregion
    }
}
