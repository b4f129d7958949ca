/*
 * Holds texture mapping settings: two required booleans for repeating in the S and T directions,
 * an optional mode identifier, an optional reference to a 2D transformation operator and an
 * optional list of identifier parameters. These are read after the inherited IfcPresentationItem
 * attributes, in that fixed order. The transformation reference is resolved through ifcDB only
 * when GetTextureTransform is called.
 */
using System;
using DalneTra.Core;
using DalneTra.Root;
using DalneTra.Step;

//ENTITY         URSE   Card
//IfcPresentationItem 	x 	...  ( supertype onward: SUBTYPE OF (IfcPresentationItem); )
// +- IfcSurfaceTexture 	x 	...  ( own attr: RepeatS (IfcBoolean),     RepeatT (IfcBoolean),     Mode (OPTIONAL IfcIdentifier),     TextureTransform (OPTIONAL IfcCartesianTransformationOperator2D),     Parameter (OPTIONAL P_LIST_IfcIdentifier_1_n))



namespace DalneTra.Ifc4  {
	public class IfcSurfaceTexture: IfcPresentationItem {

		private IfcBoolean repeatS;
		private IfcBoolean repeatT;
		private IfcIdentifier mode;
		private IfcId textureTransform;
		private ListOf_IfcIdentifier_1_n parameter;
		public override void DoDebug(ref IfcEntity.DebugStruct ds) 
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(repeatS, ref ds.firstAttrib);
			IfcType.DebugType(repeatT, ref ds.firstAttrib);
			IfcType.DebugType(mode, ref ds.firstAttrib);
			DebugIfcId(textureTransform, ref ds.firstAttrib);
			bool first = true;
			if (DebugListOpen(Parameter, ref ds.firstAttrib)) {
				foreach (var attrib in Parameter) {
					IfcType.DebugType(attrib, ref first);
				}
				Console.Write(")");
			}

			if (ds.nesting == 0) 
				Console.WriteLine(" ... ");
		}

		public override string TypeString()
		{
			return "IFCSURFACETEXTURE";
		}

		public IfcBoolean RepeatS { get { return repeatS; } }
		public IfcBoolean RepeatT { get { return repeatT; } }
		public IfcIdentifier Mode { get { return mode; } }
		public IfcId TextureTransform { get { return textureTransform; } }
		public Ifc4.IfcCartesianTransformationOperator2D GetTextureTransform() { if (textureTransform != null) return ifcDB.GetEntity(textureTransform.DbId) as Ifc4.IfcCartesianTransformationOperator2D; else return null; }
		public ListOf_IfcIdentifier_1_n Parameter { get { return parameter; } }

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			// endOfAttribs is used only by the parameter list loop. ReadAttrib sets it once an
			// element is followed by the list's closing parenthesis.
			bool endOfAttribs = false;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			string val;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out val))
				repeatS = new IfcBoolean(val);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out val))
				repeatT = new IfcBoolean(val);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out val))
				mode = new IfcIdentifier(val);
			// The transform reference is optional. If it is absent, the field stays null and
			// GetTextureTransform then returns null.
			ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref textureTransform);
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			// The parameter list is the last attribute, so the switch to KommaParen comes right
			// before it. When no list is present, parameter stays null rather than becoming an
			// empty list.
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter)) {
				parameter = new ListOf_IfcIdentifier_1_n();
				while (!endOfAttribs) {
					if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out val, ref endOfAttribs))
						parameter.Add(new IfcIdentifier(val));
				}
				rs.reader.ReadListEnd(delimiter);
			}
		}

	} // class IfcSurfaceTexture


} // namespace
