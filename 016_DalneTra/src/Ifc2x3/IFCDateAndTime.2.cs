using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    //
    //ENTITY IfcDateAndTime
    //    DateComponent : IfcCalendarDate;
    //    TimeComponent : IfcLocalTime;
    //END_ENTITY;
    public class IfcDateAndTime: IfcEntity
    {
        #region Attributes for Fields
        private IfcId dateComponent;
        private IfcId timeComponent;
        #endregion
        #region Uii
        /// <summary>
        /// Both components are references and are printed as ids, not as resolved entities.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(dateComponent, ref ds.firstAttrib);
            DebugIfcId(timeComponent, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }
        #endregion
        #region Commands
        public override String TypeString()
        {
            return "IFCDATEANDTIME";
        }
        #endregion
        #region Ifc Attributes
        public IfcId DateComponent { get { return dateComponent; } }
        /// <summary>
        /// Resolves the attribute specified in this IFC entity.
        /// </summary>
        /// <returns>null or the resolved entity in the state of the Shared IFC database</returns>
        public IfcCalendarDate GetDateComponent() 
        { 
            if (dateComponent != null) 
                return ifcDB.GetEntity(dateComponent.DbId) as IfcCalendarDate;
            return null;
        }
        public IfcId TimeComponent { get { return timeComponent; } }
        /// <summary>
        /// Resolves the attribute specified in this IFC entity.
        /// </summary>
        /// <returns>null or the resolved entity in the state of the Shared IFC database</returns>
        public IfcLocalTime GetTimeComponent() 
        { 
            if (timeComponent != null) 
                return ifcDB.GetEntity(timeComponent.DbId) as IfcLocalTime;
            return null;
        }
        #endregion
        #region ReadStep
        /// <summary>
        /// The date component always ends at a comma; only the time component can end the record.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            #region Attributes
            RStepDelimiter RStepStop = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, RStepStop, ref dateComponent);
            // The switch must come after reading DateComponent, or the first attribute would
            // accept a closing parenthesis.
            if (rs.reader.nesting == 0)
            {
                RStepStop = RStepDelimiter.KommaParen;
            }
            ReadNextIfcId(rs, RStepOccurrence.Required, RStepStop, ref timeComponent);
            #endregion
            #region Inverses
            #endregion
        }
        #endregion
    }
}
