using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// IFC4 Specification:
    /// <para>
    /// &lt;278057 IfcLightSource&gt;= 
    /// LIGHTING_FACILITY.IfcLightSource.
    /// ENTITY IfcLightSource
    /// &lt;ABSTRACT SUPERTYPE OF
    /// &lt;
    /// IfcPositionedLight
    ///  ) &gt;
    /// SUBTYPE OF (IfcGeometricRepresentationItem); 
    /// &lt;278058 Name&gt;   : OPTIONAL IfcLabel;
    /// &lt;278059 LightColour&gt;   
    ///  : IfcColourRgb;
    /// &lt;278060 AmbientIntensity&gt;   : OPTIONAL 
    /// IfcNormalisedRatioMeasure;
    /// &lt;278061 Intensity&gt;   : OPTIONAL 
    /// IfcNormalisedRatioMeasure;
    /// END_ENTITY; -- IfcLightSource
    /// </para>
    ///
    /// <para>
    /// &lt;281731 IfcGeometricRepresentationItem&gt;= 
    /// &lt;!360 GEOMETRY_SCHEMA.IfcGeometricRepresentationItemInst&gt;
    /// ENTITY IfcGeometricRepresentationItem
    /// &lt;ABSTRACT SUPERTYPE OF
    /// &lt;
    /// (IfcVirtualElement, 
    ///  IfcPixelTexture, 
    ///  IfcCartesianTransformationOperator, 
    ///  IfcPlacement, 
    ///  IfcVector, 
    ///  IfcSite, 
    ///  IfcBuilding, 
    ///  IfcExtrudedAreaSolidTapered, 
    ///  IfcColourSpecification, 
    ///  IfcBoundingBox, 
    ///  IfcPointOnSurface, 
    ///  IfcSlab,
    ///  IfcSectionedSolid) 
    /// &lt;SUPERTYPE OF ONEOF
    /// (IfcLightSource, 
    ///  IfcStructuralConnection)) &gt;
    /// SUBTYPE OF (IfcRepresentationItem); 
    /// END_ENTITY; -- IfcGeometricRepresentationItem
    /// </para>
    ///
    /// <para>
    /// &lt;54043 IfcRepresentationItem&gt;= 
    /// &lt;!307 REPRESENTATION_RESOURCE.IfcRepresentationItemInst&gt;
    /// ENTITY IfcRepresentationItem
    /// &lt;
    /// ABSTRACT SUPERTYPE OF
    /// &lt;
    /// (IfcMaterialDefinitionRepresentation, 
    ///     IfcPresentationItem &lt;0031zYAZP6G8IIX3h0U0TG$K&gt;, 
    ///     IfcGeometricRepresentationItem &lt;001zpU609F69k$3$bW8Hi8U&gt;,
    ///     IfcTopologicalRepresentationItem) &gt;; 
    /// END_ENTITY; -- IfcRepresentationItem
    /// </para>
    ///
	/// 
	/// <para>
	/// &lt;54042 IfcTopologicalRepresentationItem&gt;= 
    /// &lt;!308 TOPOLOGY_RESOURCE.IfcTopologicalRepresentationItemInst&gt;
    /// ENTITY IfcTopologicalRepresentationItem
    /// &lt;ABSTRACT SUPERTYPE OF
    /// (ONEOF
    /// (IfcConnectedEdgeSET, 
    ///  IfcConnectedFaceSet, 
    ///  IfcEdgeLoop, 
    ///  IfcPath, 
    ///  IfcVertexLoop, 
    ///  IfcVertexPoint, 
    ///  IfcSubface, 
    ///  IfcEdge, 
    ///  IfcFace, 
    ///  IfcFaceBound, 
    ///  IfcFaceOuterBound, 
    ///  IfcFaceSurface, 
    ///  IfcOrientedEdge, 
    ///  IfcPoint, 
    ///  IfcSurface, 
    ///  IfcVertex, 
    ///  IfcVertexSHELL, 
    ///  IfcWire, 
    ///  &lt;054043 IfcRepresentationItem, 
    ///  IfcTransportationELEMENT
    /// )); 
    /// END_ENTITY; -- IfcTopologicalRepresentationItem
    /// </para>
    /// </summary>
    public class IfcLightSource : IfcGeometricRepresentationItem
    {
        /// <summary>
        /// the corresponding IFC attribute is marked as optional
        /// </summary>
        private IfcLabel name;

        /// <summary>
        /// the corresponding IFC attribute is marked as required
        /// </summary>
        private IfcId lightColour;     // IfcColourRgb

        /// <summary>
        /// the corresponding IFC attribute is marked as optional
        /// </summary>
        private IfcNormalisedRatioMeasure ambientIntensity;

        /// <summary>
        /// the corresponding IFC attribute is marked as optional
        /// </summary>
        private IfcNormalisedRatioMeasure intensity;


		/// <summary>
		/// Closes the debug line with " ... " rather than ")", unlike the other entities in this
		/// group.
		/// </summary>
		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

            IfcType.DebugType(name, ref ds.firstAttrib);
            DebugIfcId(lightColour, ref ds.firstAttrib);
            IfcType.DebugType(ambientIntensity, ref ds.firstAttrib);
            IfcType.DebugType(intensity, ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(" ... ");
		}

		public override string TypeString() { return "IFCLIGHTSOURCE"; }

        public IfcLabel Name { get { return name; } }

        public IfcId LightColour { get { return lightColour; } }

        /// <summary>
        /// Returns null when no colour id was read, or when the id resolves to something other than
        /// an IfcColourRgb.
        /// </summary>
        public IfcColourRgb GetLightColour()
        {
            if (lightColour != null)
                return ifcDB.GetEntity(lightColour.DbId) as IfcColourRgb;
            return null;
        }

        public IfcNormalisedRatioMeasure AmbientIntensity { get { return ambientIntensity; } }

        public IfcNormalisedRatioMeasure Intensity { get { return intensity; } }
		/// <summary>
		/// Reads Name, LightColour, AmbientIntensity and Intensity in schema order, after the base
		/// attributes.
		/// </summary>
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			RStepDelimiter delim = RStepDelimiter.Komma;
            string str;

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out str))
                name = new IfcLabel(str);
            // LightColour is an id passed by ref, so a failed read leaves lightColour as it was
            // before the call.
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref lightColour);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out str))
                ambientIntensity = new IfcNormalisedRatioMeasure(str);
            // Intensity is the last field, so it takes the closing parenthesis when this class is
            // outermost.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out str))
                intensity = new IfcNormalisedRatioMeasure(str);
		}     
    } // class IfcLightSource
} // namespace Ifc4
