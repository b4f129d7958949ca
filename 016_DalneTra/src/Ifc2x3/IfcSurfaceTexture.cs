using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

using System;

namespace DalneTra.Ifc2x3 {
	/// <summary>
	/// IfcSurfaceTexture has RepeatS, RepeatT, TextureType and an optional TextureTransform
	/// reference, and reads no base attributes.
	/// </summary>
	public class IfcSurfaceTexture : IfcEntity {
		private IfcBoolean repeatS;
		private IfcBoolean repeatT;
		private DalneTra.Ifc2x3.Enums.IfcSurfaceTextureEnum textureType;
		private IfcId textureTransform;

		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			IfcType.DebugType(repeatS, ref ds.firstAttrib);
			IfcType.DebugType(repeatT, ref ds.firstAttrib);
			IfcEntity.DebugEnum(textureType.ToString("G"), ref ds.firstAttrib);
			DebugIfcId(textureTransform, ref ds.firstAttrib);

			// When this class is outermost, it prints " ... " where other classes print ")".
			if (ds.nesting == 0) {
				Console.WriteLine(" ... ");
			}
		}

		public override string TypeString() {
			return "IFCSURFACETEXTURE";
		}

		/// <summary>
		/// TRUE, if the texture is repeated in direction S.
		/// </summary>
		/// <value> IfcBoolean(_BOOLEAN, null if not set)</value>
		public IfcBoolean RepeatS { get { return repeatS; } }

		/// <summary>
		/// TRUE, if the texture is repeated in direction T.
		/// </summary>
		/// <value> IfcBoolean(_BOOLEAN, null if not set)</value>
		public IfcBoolean RepeatT { get { return repeatT; } }

		/// <summary>
		/// Defines type of texture, either image or pixel texture.
		/// </summary>
		/// <value> IfcSurfaceTextureEnum(_ENUM)</value>
		public DalneTra.Ifc2x3.Enums.IfcSurfaceTextureEnum TextureType { get { return textureType; } }

		/// <summary>
		/// Optional transformation of the colour coordinates.
		/// </summary>
		/// <value>IfcCartesianTransformationOperator2D(IfcId, null if not set)</value>
		public IfcId TextureTransform { get { return textureTransform; } }

		/// <summary>
		/// This method GetTextureTransform() should be used to get the resulting instance of type IfcCartesianTransformationOperator2D, referenced by IfcId TextureTransform.
		/// There is no explicit IfcCartesianTransformationOperator2D TextureTransform in order to avoid cyclic data structures.
		/// </summary>
		/// <returns>the instance IfcCartesianTransformationOperator2D or null if there is no reference to it in the STEP file</returns>
		public IfcCartesianTransformationOperator2D GetTextureTransform() {
			// Returns null when TextureTransform was omitted, or when it resolves to another type.
			if (textureTransform != null) {
				return ifcDB.GetEntity(textureTransform.DbId) as IfcCartesianTransformationOperator2D;
			} else {
				return null;
			}
		}

		public override void ReadStep(IfcReadStruct rs) {
			// The first three attributes are always followed by more, so they use a plain comma.
			RStepDelimiter del = RStepDelimiter.Komma;
			string attr;
			// This member is mandatory (RStepOccurrence.Required)
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out attr)) {
				repeatS = new IfcBoolean(attr);
			}
			// This member is mandatory (RStepOccurrence.Required)
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out attr)) {
				repeatT = new IfcBoolean(attr);
			}
			// This member is mandatory (RStepOccurrence.Required)
			// No inverse relationship
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out attr)) {
				// A failed parse leaves textureType at its default member.
				Enum.TryParse(attr, out textureType);
			}
			// TextureTransform is last and optional. The delimiter still has to switch, because
			// the entity's ")" follows even when the value is absent.
			if (rs.reader.nesting == 0) {
				del = RStepDelimiter.KommaParen;
			}
			// This member is OPTIONAL (RStepOccurrence.Optional)
			// This member is not an inverse relationship. (RStepDelimiter.Komma or RStepDelimiter.KommaParen)
			ReadNextIfcId(rs, RStepOccurrence.Optional, del, ref textureTransform);
		}

	}

}
