/*
 * Presentation style holding a required set of fill styles. Each entry is either an entity
 * reference or an inline named-type value, wrapped in IfcFillStyleSelect. ReadStep parses the set
 * after the inherited attributes, and DoDebug prints it after them.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 
{
	public class IfcFillAreaStyle : IfcPresentationStyle									// entity definition
	{
		private SetOf_IfcFillStyleSelect_1_n fillStyles;								// attribute 'FillStyles'

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;
			// first tracks separators between list items and is kept apart from ds.firstAttrib,
			// which tracks separators between attributes.
			bool first = true;
			if(DebugListOpen(FillStyles, ref ds.firstAttrib)) {
				foreach(IfcFillStyleSelect x in FillStyles) DebugSelect(x, ref first);
				Console.Write(")");
			}
			if(ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return ("IFCFILLAREASTYLE");
		}

		public SetOf_IfcFillStyleSelect_1_n FillStyles { get { return fillStyles; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep (rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if(rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {	fillStyles = new SetOf_IfcFillStyleSelect_1_n();
				bool error = false;
				while(!error) {	IfcBase x;
					// Every item uses the fixed KommaParen delimiter, and the loop ends only when
					// the reader sets error.
					if(ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out x, ref error)) fillStyles.Add(new IfcFillStyleSelect(x));
				}
				rs.reader.ReadListEnd(delim);
			}
		}
	}
}
