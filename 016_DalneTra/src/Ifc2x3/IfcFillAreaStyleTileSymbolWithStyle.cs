/*
 * Geometric item holding one required reference to an annotation symbol occurrence. It supports
 * debug printing, STEP reading and a lookup of the referenced entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 
{
	public class IfcFillAreaStyleTileSymbolWithStyle : IfcGeometricRepresentationItem		// entity definition
	{
		private IfcId symbol;															// attribute 'Symbol'

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;
			DebugIfcId(symbol, ref ds.firstAttrib);
			if(ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return ("IFCFILLAREASTYLETILESYMBOLWITHSTYLE");
		}

		public IfcId Symbol { get { return symbol; } }

		public IfcAnnotationSymbolOccurrence GetSymbol()
		{
			// Resolves the stored id through ifcDB. It yields null if no id was read or if the
			// entity is not an IfcAnnotationSymbolOccurrence.
			if(symbol != null) return ifcDB.GetEntity(symbol.DbId) as IfcAnnotationSymbolOccurrence;
			return null;
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep (rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			// Symbol is this class's only attribute and therefore its last, so it takes KommaParen
			// directly when this class is outermost.
			if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref symbol);
		}
	}
}
