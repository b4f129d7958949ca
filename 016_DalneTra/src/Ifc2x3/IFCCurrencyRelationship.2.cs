using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
    //
    //ENTITY IfcCurrencyRelationship
    //  SUBTYPE OF (IfcResourceLevelRelationship);
    //    RelatingMonetaryUnit : IfcMonetaryUnit;
    //    RelatedMonetaryUnit : IfcMonetaryUnit;
    //    ExchangeRate : IfcPositiveRatioMeasure;
    //    RateDateTime : IfcDateAndTime;
    //    RateSource : OPTIONAL IfcLibraryInformation;
    //WHERE
    //  CorrectRelatingMonetaryUnit : 'IFC2X3.IfcMonetaryUnit.IfcCurrencyEnum'
    //                                <> RelatingMonetaryUnit.Currency;
    //  CorrectRelatedMonetaryUnit : 'IFC2X3.IfcMonetaryUnit.IfcCurrencyEnum'
    //                                <> RelatedMonetaryUnit.Currency;
    //END_ENTITY; 	 
   public class IfcCurrencyRelationship: IfcEntity
    {
        #region Attributes for Fields
        /// <summary>
        /// Reference attributes are kept as ids and are only resolved against the shared database
        /// on request.
        /// </summary>
        private IfcId relatingMonetaryUnit;
        private IfcId relatedMonetaryUnit;
        private IfcPositiveRatioMeasure exchangeRate;
        private IfcId rateDateTime;
        private IfcId rateSource;
        #endregion
        #region Uii
        /// <summary>
        /// The print order must match the declared attribute order, because the output mirrors a
        /// STEP record.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(relatingMonetaryUnit, ref ds.firstAttrib);
            DebugIfcId(relatedMonetaryUnit, ref ds.firstAttrib);
            IfcType.DebugType(exchangeRate, ref ds.firstAttrib);
            DebugIfcId(rateDateTime, ref ds.firstAttrib);
            DebugIfcId(rateSource, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }
        #endregion
        #region Commands
        public override String TypeString()
        {
            return "IFCCURRENCYRELATIONSHIP";
        }
        #endregion
        #region Ifc Attributes
        public IfcId RelatingMonetaryUnit { get { return relatingMonetaryUnit; } }
        /// <summary>
        /// Resolves the attribute specified in this IFC entity.
        /// </summary>
        /// <returns>null or the resolved entity in the state of the Shared IFC database</returns>
        public IfcMonetaryUnit GetRelatingMonetaryUnit() 
        { 
            if (relatingMonetaryUnit != null) 
                return ifcDB.GetEntity(relatingMonetaryUnit.DbId) as IfcMonetaryUnit;
            return null;
        }
        public IfcId RelatedMonetaryUnit { get { return relatedMonetaryUnit; } }
        /// <summary>
        /// Resolves the attribute specified in this IFC entity.
        /// </summary>
        /// <returns>null or the resolved entity in the state of the Shared IFC database</returns>
        public IfcMonetaryUnit GetRelatedMonetaryUnit() 
        { 
            if (relatedMonetaryUnit != null) 
                return ifcDB.GetEntity(relatedMonetaryUnit.DbId) as IfcMonetaryUnit;
            return null;
        }
        public IfcPositiveRatioMeasure ExchangeRate { get { return exchangeRate; } }
        public IfcId RateDateTime { get { return rateDateTime; } }
        /// <summary>
        /// Resolves the attribute specified in this IFC entity.
        /// </summary>
        /// <returns>null or the resolved entity in the state of the Shared IFC database</returns>
        public IfcDateAndTime GetRateDateTime() 
        { 
            if (rateDateTime != null) 
                return ifcDB.GetEntity(rateDateTime.DbId) as IfcDateAndTime;
            return null;
        }
        public IfcId RateSource { get { return rateSource; } }
        /// <summary>
        /// Resolves the attribute specified in this IFC entity.
        /// </summary>
        /// <returns>null or the resolved entity in the state of the Shared IFC database</returns>
        public IfcLibraryInformation GetRateSource() 
        { 
            if (rateSource != null) 
                return ifcDB.GetEntity(rateSource.DbId) as IfcLibraryInformation;
            return null;
        }
        #endregion
        #region ReadStep
        /// <summary>
        /// This type derives directly from IfcEntity and has no inherited attributes, so reading
        /// starts with its own first attribute.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            #region Attributes
            // Every attribute before the last one ends at a comma, whatever the nesting level.
            RStepDelimiter RStepStop = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, RStepStop, ref relatingMonetaryUnit);
            ReadNextIfcId(rs, RStepOccurrence.Required, RStepStop, ref relatedMonetaryUnit);
            string strAttrib;
            // If the required rate is not read, exchangeRate keeps its previous value, which is
            // null for a new instance.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, RStepStop, out strAttrib))
            {
                exchangeRate = new IfcPositiveRatioMeasure(strAttrib);
            }
            ReadNextIfcId(rs, RStepOccurrence.Required, RStepStop, ref rateDateTime);
            // The switch comes right before the optional RateSource, the last attribute, so only
            // that read may meet the closing parenthesis.
            if (rs.reader.nesting == 0)
            {
                RStepStop = RStepDelimiter.KommaParen;
            }
            // An omitted RateSource leaves the field null, and GetRateSource then returns null.
            ReadNextIfcId(rs, RStepOccurrence.Optional, RStepStop, ref rateSource);
            #endregion
            #region Inverses
            #endregion
        }
        #endregion
    }
}
