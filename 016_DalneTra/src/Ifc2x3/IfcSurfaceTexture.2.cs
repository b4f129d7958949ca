/*
 * Reads a surface texture's two repeat flags, its texture type enum and an optional 2D
 * transformation reference. That reference is resolved to an IfcCartesianTransformationOperator2D
 * only on request.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcSurfaceTexture : IfcEntity
    {
        // From: IfcSurfaceTexture : IFCSURFACETEXTURE
        // Attributes
        private IfcBoolean repeatS;
        private IfcBoolean repeatT;
        private IfcSurfaceTextureEnum textureType;
        private IfcId textureTransform;

        /// <summary>
        /// The outermost call ends its line with " ... " instead of ")".
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(repeatS, ref ds.firstAttrib);
            IfcType.DebugType(repeatT, ref ds.firstAttrib);
            DebugEnum(textureType.ToString("G"), ref ds.firstAttrib);
            DebugIfcId(textureTransform, ref ds.firstAttrib);
            if (ds.nesting==0) Console.WriteLine(" ... ");
        }

        public override string TypeString()
        {
            return "IFCSURFACETEXTURE";
        }

        public IfcBoolean RepeatS { get { return repeatS; } }
        public IfcBoolean RepeatT { get { return repeatT; } }
        public IfcSurfaceTextureEnum TextureType { get { return textureType; } }
        public IfcId TextureTransform { get { return textureTransform; } }
        public IfcCartesianTransformationOperator2D GetTextureTransform()
        {
            if (textureTransform != null)
            {
                return ifcDB.GetEntity(textureTransform.DbId) as IfcCartesianTransformationOperator2D;
            }
            return null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // Both flags are required, and the attribute text is handed unchanged to IfcBoolean's
            // constructor.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string attrib)) repeatS = new IfcBoolean(attrib);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrib)) repeatT = new IfcBoolean(attrib);
            // Enum.TryParse sets textureType to the default member when the name is not
            // recognised.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out attrib)) Enum.TryParse(attrib, out textureType);
            // The optional transform is the last attribute, so at top level it uses KommaParen. A
            // missing value leaves textureTransform null.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref textureTransform);
        }
    }
}
