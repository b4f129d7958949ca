namespace DalneTra.Ifc2x3;

using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Resources;

/*
 ENTITY IfcGeometricRepresentationItem
  ABSTRACT SUPERTYPE OF (ONEOF (IfcAnnotationFillArea, IfcBooleanResult, IfcBoundingBox 
     , IfcCartesianTransformationOperator, IfcCompositeCurveSegment, IfcCsgPrimitive3D 
     , IfcCurve, IfcCurveBoundedPlane, IfcFaceBasedSurfaceModel, IfcFillAreaStyleHatching 
     , IfcFillAreaStyleTiles, IfcGeometricSet, IfcHalfSpaceSolid, IfcLightSource 
     , IfcOneDirectionRepeatFactor, IfcPlacement, IfcPlanarBox, IfcPlanarExtent, IfcPoint 
     , IfcProfileDef, IfcPropertyEnumeratedValue, IfcPropertyListValue, IfcPropertyReferenceValue 
     , IfcPropertySetDefinition, IfcPropertySingleValue, IfcPropertyTableValue, IfcRationalBSplineSurfaceWithKnots 
     , IfcRectangularPyramid, IfcRectangularTrimmedSurface, IfcSectionedSurface, IfcShellBasedSurfaceModel 
     , IfcSimplePropertyTemplate, IfcSolidModel, IfcSurface, IfcSweptSurface, IfcTessellatedItem , IfcTextLiteral 
     , IfcTextureCoordinate, IfcTextureCoordinateGenerator, IfcTextureMap, IfcTextureVertex, IfcTriangulatedFaceSet 
     , IfcTrimmedCurve, IfcVector));
 END_ENTITY;
*/

public class IfcGeometricRepresentationItem : IfcRepresentationItem
{
    // ---------------
    // private members:

    // --------
    // methods:

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        // This class has no attributes of its own and only passes through to the base.
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        if (ds.nesting == 0)
        {
            // The top level prints an ellipsis here, not a closing parenthesis, unlike the
            // concrete entity classes.
            Console.WriteLine(value: " ... ");
        }
    }

    // ----------
    // accessors:
    
    public override string TypeString() { return "IFCGEOMETRICREPRESENTATIONITEM"; }

    /// <summary>
    /// Nesting is not raised, so when this class is the root the base reader ends the entity with
    /// its own last attribute.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
        base.ReadStep(rs);
    }
}
