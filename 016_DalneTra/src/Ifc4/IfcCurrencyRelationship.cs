/*
 * Models a relation between two monetary units that carries an exchange rate, an optional rate
 * timestamp and an optional rate-source reference. ReadStep fills the five fields in declaration
 * order after the base class has read its own attributes, and DoDebug prints them in that same
 * order. The Get methods resolve stored ids to entities through ifcDB. Reference fields keep only
 * ids, so the Get methods return null until ifcDB can supply the referenced entities.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
	//ENTITY IfcCurrencyRelationship
	public class IfcCurrencyRelationship : IfcResourceLevelRelationship
	{
		IfcId relatingMonetaryUnit;
		IfcId relatedMonetaryUnit;
		IfcPositiveRatioMeasure exchangeRate;
		IfcDateTime rateDateTime;
		IfcId rateSource;

		/* debug */

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			// Raising nesting around the base call stops the base from printing the closing
			// parenthesis, so only the outermost DoDebug call, where nesting is back at 0, ends
			// the line.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			//IfcId
			DebugIfcId(relatingMonetaryUnit, ref ds.firstAttrib);
			//IfcId
			DebugIfcId(relatedMonetaryUnit, ref ds.firstAttrib);
			//IfcPositiveRatioMeasure
			IfcType.DebugType(exchangeRate, ref ds.firstAttrib);
			//IfcDateTime
			IfcType.DebugType(rateDateTime, ref ds.firstAttrib);
			//IfcId
			DebugIfcId(rateSource, ref ds.firstAttrib);
						
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		/* interface */
		
		//TypeString
		public override string TypeString()
		{
			return "IFCCURRENCYRELATIONSHIP";
		}
		
		
		public IfcId RelatingMonetaryUnit { get { return relatingMonetaryUnit; } }
		public IfcMonetaryUnit GetRelatingMonetaryUnit()
		{
			if (relatingMonetaryUnit == null) return null;
			// The as cast returns null when the id resolves to something other than an
			// IfcMonetaryUnit, so callers must check for null even when the id is set.
			return ifcDB.GetEntity(relatingMonetaryUnit.DbId) as IfcMonetaryUnit;
		}
		
		public IfcId RelatedMonetaryUnit { get { return relatedMonetaryUnit; } }
		public IfcMonetaryUnit GetRelatedMonetaryUnit()
		{
			if (relatedMonetaryUnit == null) return null;
			return ifcDB.GetEntity(relatedMonetaryUnit.DbId) as IfcMonetaryUnit;
		}
		
		public IfcPositiveRatioMeasure ExchangeRate { get { return exchangeRate; } }
		
		public IfcDateTime RateDateTime { get { return rateDateTime; } }
		
		public IfcId RateSource { get { return rateSource; } }
		public IfcLibraryInformation GetRateSource()
		{
			if (rateSource == null) return null;
			return ifcDB.GetEntity(rateSource.DbId) as IfcLibraryInformation;
		}
		
		
		/* read support */
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			
			RStepDelimiter delim = RStepDelimiter.Komma;
			string val;
			bool b;
			//relatingMonetaryUnit			: IfcId
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingMonetaryUnit);
			
			//relatedMonetaryUnit			: IfcId
			ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatedMonetaryUnit);
			
			//exchangeRate					= PositiveRatioMeasure
			b = rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out val);
			// If the read fails, exchangeRate keeps its previous value, which is null on a fresh
			// object.
			if (b)
				this.exchangeRate = new IfcPositiveRatioMeasure(val);
			
			//rateDateTime					= DateTime
			b = rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out val);
			if (b)
				this.rateDateTime = new IfcDateTime(val);
			
			// Only the last attribute of the outermost class switches to KommaParen. When a
			// subclass calls this method, nesting is above 0 and rateSource keeps the plain Komma.
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
			
			//rateSource					: IfcId
			ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref rateSource);
			
		}		
	}
}
