/*
 * Stores the currency of a monetary unit, a single enum attribute that it reads from STEP and
 * prints for debugging.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcMonetaryUnit : IfcEntity
	{
		IfcCurrencyEnum currency;
		
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			
			DebugEnum(currency.ToString("G"), ref ds.firstAttrib);
			
			if (ds.nesting == 0) Console.WriteLine(")");
		}
		
		public override string TypeString()
		{
			return "IFCMONETARYUNIT";
		}

		public IfcCurrencyEnum Currency
		{
			get { return currency; }
		}
		
		public override void ReadStep(IfcReadStruct rs)
		{
			
			// No base attributes are read first, so the currency is both the first and the last
			// attribute. At nesting zero it takes the delimiter that also accepts the closing
			// parenthesis.
			RStepDelimiter del = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) del = RStepDelimiter.KommaParen;
				
			string s;
			if ( rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out s))
			{
				Enum.TryParse<IfcCurrencyEnum>(s, out currency);
			}
		}
	}
}
