/*
 * Fill area tiling made of a repeat-factor reference, a required set of tile shapes and a scale.
 * ReadStep reads the reference, then the set, then the scale, all after the inherited attributes.
 * DoDebug prints them in the same order, and GetTilingPattern resolves the reference through
 * ifcDB.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 
{
	public class IfcFillAreaStyleTiles : IfcGeometricRepresentationItem						// entity definition
	{
		private IfcId tilingPattern;													// attribute 'TilingPattern'
		private SetOf_IfcFillAreaStyleTileShapeSelect_1_n tiles;						// attribute 'Tiles'
		private IfcPositiveRatioMeasure tilingScale;									// attribute 'TilingScale'

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;
			DebugIfcId(tilingPattern, ref ds.firstAttrib);
			bool first = true;
			// The items and the closing parenthesis are written only when DebugListOpen returns
			// true.
			if(DebugListOpen(Tiles, ref ds.firstAttrib)) {
				foreach(IfcFillAreaStyleTileShapeSelect x in Tiles) DebugSelect(x, ref first);
				Console.Write(")");
			}
			IfcType.DebugType(tilingScale, ref ds.firstAttrib);
			if(ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return ("IFCFILLAREASTYLETILES");
		}

		public IfcId TilingPattern { get { return tilingPattern; } }

		public IfcOneDirectionRepeatFactor GetTilingPattern()
		{
			// Null when no id was read or when the entity is not an IfcOneDirectionRepeatFactor.
			if(tilingPattern != null) return ifcDB.GetEntity(tilingPattern.DbId) as IfcOneDirectionRepeatFactor;
			return null;
		}

		public SetOf_IfcFillAreaStyleTileShapeSelect_1_n Tiles { get { return tiles; } }

		public IfcPositiveRatioMeasure TilingScale { get { return tilingScale; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep (rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref tilingPattern);
			// The set itself ends with Komma because TilingScale still follows. The delimiter is
			// switched only after the set.
			if(rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {	tiles = new SetOf_IfcFillAreaStyleTileShapeSelect_1_n();
				bool error = false;
				while(!error) {	IfcBase x;
					// A tile shape may be a reference or an inline named-type value, so each one
					// is wrapped in IfcFillAreaStyleTileShapeSelect. Reading continues until error
					// is set.
					if(ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out x, ref error)) tiles.Add(new IfcFillAreaStyleTileShapeSelect(x));
				}
				rs.reader.ReadListEnd(delim);
			}
			if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
		string item;
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out item)) tilingScale = new IfcPositiveRatioMeasure(item);
		}
	}
}
