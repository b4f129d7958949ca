using System.Collections;
using System.Collections.Generic;

namespace DalneTra.Ifc4
{
    // List and set attribute types of the IFC4 schema classes: entity references are kept as
    // ids (ListOf_IfcIds, SetOf_IfcIds), values and selects in a typed list. The bounds in the
    // names are not checked.


    public class ArrayOf_IfcLengthMeasure_1_2 : ListOfIfcBase, IEnumerable<IfcLengthMeasure>
    {
        private readonly List<IfcLengthMeasure> liste = new List<IfcLengthMeasure>();

        public void Add(IfcLengthMeasure ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcLengthMeasure> IEnumerable<IfcLengthMeasure>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class ListOf_IfcActorRole_1_n : ListOf_IfcIds { }
    public class ListOf_IfcAddress_1_n : ListOf_IfcIds { }
    public class ListOf_IfcAppliedValue_1_n : ListOf_IfcIds { }

    public class ListOf_IfcBinary_1_n : ListOfIfcBase, IEnumerable<IfcBinary>
    {
        private readonly List<IfcBinary> liste = new List<IfcBinary>();

        public void Add(IfcBinary ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcBinary> IEnumerable<IfcBinary>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class ListOf_IfcCartesianPoint_2_n : ListOf_IfcIds { }
    public class ListOf_IfcCartesianPoint_3_n : ListOf_IfcIds { }
    public class ListOf_IfcConstraint_1_n : ListOf_IfcIds { }
    public class ListOf_IfcCostValue_1_n : ListOf_IfcIds { }
    public class ListOf_IfcCurveStyleFontPattern_1_n : ListOf_IfcIds { }
    public class ListOf_IfcGridAxis_1_n : ListOf_IfcIds { }

    public class ListOf_IfcIdentifier_1_n : ListOfIfcBase, IEnumerable<IfcIdentifier>
    {
        private readonly List<IfcIdentifier> liste = new List<IfcIdentifier>();

        public void Add(IfcIdentifier ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcIdentifier> IEnumerable<IfcIdentifier>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class ListOf_IfcIndexedPolygonalFace_1_n : ListOf_IfcIds { }

    public class ListOf_IfcInteger_2_n : ListOfIfcBase, IEnumerable<IfcInteger>
    {
        private readonly List<IfcInteger> liste = new List<IfcInteger>();

        public void Add(IfcInteger ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcInteger> IEnumerable<IfcInteger>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class ListOf_IfcIrregularTimeSeriesValue_1_n : ListOf_IfcIds { }

    public class ListOf_IfcLabel_1_n : ListOfIfcBase, IEnumerable<IfcLabel>
    {
        private readonly List<IfcLabel> liste = new List<IfcLabel>();

        public void Add(IfcLabel ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcLabel> IEnumerable<IfcLabel>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }


    public class ListOf_IfcLabel_2_n : ListOfIfcBase, IEnumerable<IfcLabel>
    {
        private readonly List<IfcLabel> liste = new List<IfcLabel>();

        public void Add(IfcLabel ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcLabel> IEnumerable<IfcLabel>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }


    public class ListOf_IfcLengthMeasure_1_3 : ListOfIfcBase, IEnumerable<IfcLengthMeasure>
    {
        private readonly List<IfcLengthMeasure> liste = new List<IfcLengthMeasure>();

        public void Add(IfcLengthMeasure ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcLengthMeasure> IEnumerable<IfcLengthMeasure>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class ListOf_IfcLightDistributionData_1_n : ListOf_IfcIds { }

    public class ListOf_IfcLuminousIntensityDistributionMeasure_1_n : ListOfIfcBase, IEnumerable<IfcLuminousIntensityDistributionMeasure>
    {
        private readonly List<IfcLuminousIntensityDistributionMeasure> liste = new List<IfcLuminousIntensityDistributionMeasure>();

        public void Add(IfcLuminousIntensityDistributionMeasure ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcLuminousIntensityDistributionMeasure> IEnumerable<IfcLuminousIntensityDistributionMeasure>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class ListOf_IfcMaterialLayer_1_n : ListOf_IfcIds { }
    public class ListOf_IfcMaterialProfile_1_n : ListOf_IfcIds { }
    public class ListOf_IfcMaterial_1_n : ListOf_IfcIds { }

    public class ListOf_IfcNonNegativeLengthMeasure_1_n : ListOfIfcBase, IEnumerable<IfcNonNegativeLengthMeasure>
    {
        private readonly List<IfcNonNegativeLengthMeasure> liste = new List<IfcNonNegativeLengthMeasure>();

        public void Add(IfcNonNegativeLengthMeasure ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcNonNegativeLengthMeasure> IEnumerable<IfcNonNegativeLengthMeasure>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class ListOf_IfcOrientedEdge_1_n : ListOf_IfcIds { }

    public class ListOf_IfcParameterValue_2_n : ListOfIfcBase, IEnumerable<IfcParameterValue>
    {
        private readonly List<IfcParameterValue> liste = new List<IfcParameterValue>();

        public void Add(IfcParameterValue ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcParameterValue> IEnumerable<IfcParameterValue>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class ListOf_IfcPhysicalQuantity_1_n : ListOf_IfcIds { }

    public class ListOf_IfcPlaneAngleMeasure_1_n : ListOfIfcBase, IEnumerable<IfcPlaneAngleMeasure>
    {
        private readonly List<IfcPlaneAngleMeasure> liste = new List<IfcPlaneAngleMeasure>();

        public void Add(IfcPlaneAngleMeasure ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcPlaneAngleMeasure> IEnumerable<IfcPlaneAngleMeasure>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class ListOf_IfcPointByDistanceExpression_1_n : ListOf_IfcIds { }

    public class ListOf_IfcPositiveInteger_1_n : ListOfIfcBase, IEnumerable<IfcPositiveInteger>
    {
        private readonly List<IfcPositiveInteger> liste = new List<IfcPositiveInteger>();

        public void Add(IfcPositiveInteger ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcPositiveInteger> IEnumerable<IfcPositiveInteger>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }


    public class ListOf_IfcPositiveInteger_3_n : ListOfIfcBase, IEnumerable<IfcPositiveInteger>
    {
        private readonly List<IfcPositiveInteger> liste = new List<IfcPositiveInteger>();

        public void Add(IfcPositiveInteger ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcPositiveInteger> IEnumerable<IfcPositiveInteger>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }


    public class ListOf_IfcReal_2_3 : ListOfIfcBase, IEnumerable<IfcReal>
    {
        private readonly List<IfcReal> liste = new List<IfcReal>();

        public void Add(IfcReal ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcReal> IEnumerable<IfcReal>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }


    public class ListOf_IfcReal_2_n : ListOfIfcBase, IEnumerable<IfcReal>
    {
        private readonly List<IfcReal> liste = new List<IfcReal>();

        public void Add(IfcReal ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcReal> IEnumerable<IfcReal>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class ListOf_IfcRepresentation_1_n : ListOf_IfcIds { }

    public class ListOf_IfcSegmentIndexSelect_1_n : ListOfIfcBase, IEnumerable<IfcSegmentIndexSelect>
    {
        private readonly List<IfcSegmentIndexSelect> liste = new List<IfcSegmentIndexSelect>();

        public void Add(IfcSegmentIndexSelect ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcSegmentIndexSelect> IEnumerable<IfcSegmentIndexSelect>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class ListOf_IfcSegment_1_n : ListOf_IfcIds { }

    public class ListOf_IfcValue_1_n : ListOfIfcBase, IEnumerable<IfcValue>
    {
        private readonly List<IfcValue> liste = new List<IfcValue>();

        public void Add(IfcValue ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcValue> IEnumerable<IfcValue>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class ListOf_IfcVector_2_2 : ListOf_IfcIds { }

    public class SetOf_IfcActorSelect_1_n : SetOfIfcBase, IEnumerable<IfcActorSelect>
    {
        private readonly List<IfcActorSelect> liste = new List<IfcActorSelect>();

        public void Add(IfcActorSelect ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcActorSelect> IEnumerable<IfcActorSelect>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class SetOf_IfcApproval_1_n : SetOf_IfcIds { }
    public class SetOf_IfcBoundaryCurve_1_n : SetOf_IfcIds { }

    public class SetOf_IfcClassificationSelect_1_n : SetOfIfcBase, IEnumerable<IfcClassificationSelect>
    {
        private readonly List<IfcClassificationSelect> liste = new List<IfcClassificationSelect>();

        public void Add(IfcClassificationSelect ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcClassificationSelect> IEnumerable<IfcClassificationSelect>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class SetOf_IfcClosedShell_1_n : SetOf_IfcIds { }
    public class SetOf_IfcConnectedFaceSet_1_n : SetOf_IfcIds { }
    public class SetOf_IfcCurve_0_n : SetOf_IfcIds { }
    public class SetOf_IfcCurve_1_n : SetOf_IfcIds { }
    public class SetOf_IfcDerivedUnitElement_1_n : SetOf_IfcIds { }
    public class SetOf_IfcDocumentInformation_1_n : SetOf_IfcIds { }
    public class SetOf_IfcFaceBound_1_n : SetOf_IfcIds { }
    public class SetOf_IfcFace_1_n : SetOf_IfcIds { }

    public class SetOf_IfcFillStyleSelect_1_n : SetOfIfcBase, IEnumerable<IfcFillStyleSelect>
    {
        private readonly List<IfcFillStyleSelect> liste = new List<IfcFillStyleSelect>();

        public void Add(IfcFillStyleSelect ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcFillStyleSelect> IEnumerable<IfcFillStyleSelect>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }


    public class SetOf_IfcGeometricSetSelect_1_n : SetOfIfcBase, IEnumerable<IfcGeometricSetSelect>
    {
        private readonly List<IfcGeometricSetSelect> liste = new List<IfcGeometricSetSelect>();

        public void Add(IfcGeometricSetSelect ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcGeometricSetSelect> IEnumerable<IfcGeometricSetSelect>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }


    public class SetOf_IfcLayeredItem_1_n : SetOfIfcBase, IEnumerable<IfcLayeredItem>
    {
        private readonly List<IfcLayeredItem> liste = new List<IfcLayeredItem>();

        public void Add(IfcLayeredItem ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcLayeredItem> IEnumerable<IfcLayeredItem>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class SetOf_IfcMaterialConstituent_1_n : SetOf_IfcIds { }
    public class SetOf_IfcMaterial_1_n : SetOf_IfcIds { }
    public class SetOf_IfcOrganization_1_n : SetOf_IfcIds { }
    public class SetOf_IfcPerson_1_n : SetOf_IfcIds { }
    public class SetOf_IfcPhysicalQuantity_1_n : SetOf_IfcIds { }

    public class SetOf_IfcPresentationStyleSelect_1_n : SetOfIfcBase, IEnumerable<IfcPresentationStyleSelect>
    {
        private readonly List<IfcPresentationStyleSelect> liste = new List<IfcPresentationStyleSelect>();

        public void Add(IfcPresentationStyleSelect ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcPresentationStyleSelect> IEnumerable<IfcPresentationStyleSelect>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class SetOf_IfcPresentationStyle_0_n : SetOf_IfcIds { }
    public class SetOf_IfcProfileDef_2_n : SetOf_IfcIds { }
    public class SetOf_IfcPropertySetDefinition_1_n : SetOf_IfcIds { }
    public class SetOf_IfcPropertyTemplate_1_n : SetOf_IfcIds { }
    public class SetOf_IfcProperty_1_n : SetOf_IfcIds { }
    public class SetOf_IfcRepresentationContext_1_n : SetOf_IfcIds { }

    public class SetOf_IfcResourceObjectSelect_1_n : SetOfIfcBase, IEnumerable<IfcResourceObjectSelect>
    {
        private readonly List<IfcResourceObjectSelect> liste = new List<IfcResourceObjectSelect>();

        public void Add(IfcResourceObjectSelect ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcResourceObjectSelect> IEnumerable<IfcResourceObjectSelect>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class SetOf_IfcStyledItem_1_n : SetOf_IfcIds { }
    public class SetOf_IfcTextureCoordinateIndices_1_n : SetOf_IfcIds { }
}
