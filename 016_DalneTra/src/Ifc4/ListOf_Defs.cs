/*
 * Gives each IFC4 aggregate attribute type a class of its own, so an aggregate's element type and
 * bounds can be told from its C# type alone. The two generic wrappers keep values in insertion
 * order in a private list and expose only Add and enumeration. The derived classes add nothing;
 * each name gives the IFC element type and then its two bounds. Entity aggregates derive from
 * ListOf_IfcIds or SetOf_IfcIds, while value and select aggregates derive from the generic
 * wrappers.
 */
using System.Collections;
using System.Collections.Generic;

namespace DalneTra.Ifc4
{
    // List and set attribute types of the IFC4 schema classes: entity references are kept as
    // ids (ListOf_IfcIds, SetOf_IfcIds), values and selects in a typed list. The bounds in the
    // names are not checked.

    /// <summary>A list of values or selects of one type, in the order read.</summary>
    public class ListOfIfcValues<T> : ListOfIfcBase, IEnumerable<T>
    {
        /// <summary>
        /// Only Add and enumeration reach this list: there is no indexer, Count or removal, so
        /// callers read items through IEnumerable&lt;T&gt;, for example with LINQ.
        /// </summary>
        private readonly List<T> liste = new List<T>();
        public void Add(T ifctype) => liste.Add(ifctype);
        /// <summary>
        /// Both enumerators are implemented explicitly, yet foreach still works through the
        /// interface. They walk the same list, so an Add during a foreach makes the list's
        /// enumerator throw.
        /// </summary>
        IEnumerator<T> IEnumerable<T>.GetEnumerator() => liste.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => liste.GetEnumerator();
    }

    /// <summary>A set of values or selects of one type; duplicates are kept, as in ListOfIfcValues.</summary>
    public class SetOfIfcValues<T> : SetOfIfcBase, IEnumerable<T>
    {
        /// <summary>
        /// Differs from ListOfIfcValues only in its base class, which lets code tell sets from
        /// lists by type.
        /// </summary>
        private readonly List<T> liste = new List<T>();
        public void Add(T ifctype) => liste.Add(ifctype);
        IEnumerator<T> IEnumerable<T>.GetEnumerator() => liste.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => liste.GetEnumerator();
    }


    /// <summary>
    /// An ARRAY attribute is kept as a plain list here: items stay in insertion order, and the
    /// fixed bounds in the name are not applied.
    /// </summary>
    public class ArrayOf_IfcLengthMeasure_1_2 : ListOfIfcValues<IfcLengthMeasure> { }

    /// <summary>
    /// Entity aggregates all share the id-list base, whatever entity they name, so their element
    /// type lives only in the class name.
    /// </summary>
    public class ListOf_IfcActorRole_1_n : ListOf_IfcIds { }
    public class ListOf_IfcAddress_1_n : ListOf_IfcIds { }
    public class ListOf_IfcAppliedValue_1_n : ListOf_IfcIds { }

    public class ListOf_IfcBinary_1_n : ListOfIfcValues<IfcBinary> { }

    public class ListOf_IfcCartesianPoint_2_n : ListOf_IfcIds { }
    public class ListOf_IfcCartesianPoint_3_n : ListOf_IfcIds { }
    public class ListOf_IfcConstraint_1_n : ListOf_IfcIds { }
    public class ListOf_IfcCostValue_1_n : ListOf_IfcIds { }
    public class ListOf_IfcCurveStyleFontPattern_1_n : ListOf_IfcIds { }
    public class ListOf_IfcGridAxis_1_n : ListOf_IfcIds { }

    public class ListOf_IfcIdentifier_1_n : ListOfIfcValues<IfcIdentifier> { }

    public class ListOf_IfcIndexedPolygonalFace_1_n : ListOf_IfcIds { }

    /// <summary>
    /// The _2_n name calls for at least two integers, but nothing counts them, so an empty list or
    /// a single item is accepted.
    /// </summary>
    public class ListOf_IfcInteger_2_n : ListOfIfcValues<IfcInteger> { }

    public class ListOf_IfcIrregularTimeSeriesValue_1_n : ListOf_IfcIds { }

    public class ListOf_IfcLabel_1_n : ListOfIfcValues<IfcLabel> { }


    public class ListOf_IfcLabel_2_n : ListOfIfcValues<IfcLabel> { }


    public class ListOf_IfcLengthMeasure_1_3 : ListOfIfcValues<IfcLengthMeasure> { }

    public class ListOf_IfcLightDistributionData_1_n : ListOf_IfcIds { }

    public class ListOf_IfcLuminousIntensityDistributionMeasure_1_n : ListOfIfcValues<IfcLuminousIntensityDistributionMeasure> { }

    public class ListOf_IfcMaterialLayer_1_n : ListOf_IfcIds { }
    public class ListOf_IfcMaterialProfile_1_n : ListOf_IfcIds { }
    public class ListOf_IfcMaterial_1_n : ListOf_IfcIds { }

    public class ListOf_IfcNonNegativeLengthMeasure_1_n : ListOfIfcValues<IfcNonNegativeLengthMeasure> { }

    public class ListOf_IfcOrientedEdge_1_n : ListOf_IfcIds { }

    public class ListOf_IfcParameterValue_2_n : ListOfIfcValues<IfcParameterValue> { }

    public class ListOf_IfcPhysicalQuantity_1_n : ListOf_IfcIds { }

    public class ListOf_IfcPlaneAngleMeasure_1_n : ListOfIfcValues<IfcPlaneAngleMeasure> { }

    public class ListOf_IfcPointByDistanceExpression_1_n : ListOf_IfcIds { }

    public class ListOf_IfcPositiveInteger_1_n : ListOfIfcValues<IfcPositiveInteger> { }


    public class ListOf_IfcPositiveInteger_3_n : ListOfIfcValues<IfcPositiveInteger> { }


    /// <summary>
    /// ListOf_IfcReal_2_3 and ListOf_IfcReal_2_n hold the same element type yet remain separate
    /// classes, so the attribute's bounds stay visible in its type.
    /// </summary>
    public class ListOf_IfcReal_2_3 : ListOfIfcValues<IfcReal> { }


    public class ListOf_IfcReal_2_n : ListOfIfcValues<IfcReal> { }

    public class ListOf_IfcRepresentation_1_n : ListOf_IfcIds { }

    /// <summary>
    /// A select aggregate: each item is an IfcSegmentIndexSelect value stored as it is, not as an
    /// id.
    /// </summary>
    public class ListOf_IfcSegmentIndexSelect_1_n : ListOfIfcValues<IfcSegmentIndexSelect> { }

    public class ListOf_IfcSegment_1_n : ListOf_IfcIds { }

    public class ListOf_IfcValue_1_n : ListOfIfcValues<IfcValue> { }

    /// <summary>
    /// Holds two vectors by its name, stored as ids like any entity list.
    /// </summary>
    public class ListOf_IfcVector_2_2 : ListOf_IfcIds { }

    /// <summary>
    /// The first set of selects: an actor select is stored as a value, while sets of entities, such
    /// as SetOf_IfcApproval, hold ids.
    /// </summary>
    public class SetOf_IfcActorSelect_1_n : SetOfIfcValues<IfcActorSelect> { }

    public class SetOf_IfcApproval_1_n : SetOf_IfcIds { }
    public class SetOf_IfcBoundaryCurve_1_n : SetOf_IfcIds { }

    public class SetOf_IfcClassificationSelect_1_n : SetOfIfcValues<IfcClassificationSelect> { }

    public class SetOf_IfcClosedShell_1_n : SetOf_IfcIds { }
    public class SetOf_IfcConnectedFaceSet_1_n : SetOf_IfcIds { }
    /// <summary>
    /// SetOf_IfcCurve_0_n admits an empty set by its bounds and _1_n does not; since neither
    /// checks, both behave alike.
    /// </summary>
    public class SetOf_IfcCurve_0_n : SetOf_IfcIds { }
    public class SetOf_IfcCurve_1_n : SetOf_IfcIds { }
    public class SetOf_IfcDerivedUnitElement_1_n : SetOf_IfcIds { }
    public class SetOf_IfcDocumentInformation_1_n : SetOf_IfcIds { }
    public class SetOf_IfcFaceBound_1_n : SetOf_IfcIds { }
    public class SetOf_IfcFace_1_n : SetOf_IfcIds { }

    public class SetOf_IfcFillStyleSelect_1_n : SetOfIfcValues<IfcFillStyleSelect> { }


    public class SetOf_IfcGeometricSetSelect_1_n : SetOfIfcValues<IfcGeometricSetSelect> { }


    public class SetOf_IfcLayeredItem_1_n : SetOfIfcValues<IfcLayeredItem> { }

    public class SetOf_IfcMaterialConstituent_1_n : SetOf_IfcIds { }
    public class SetOf_IfcMaterial_1_n : SetOf_IfcIds { }
    public class SetOf_IfcOrganization_1_n : SetOf_IfcIds { }
    public class SetOf_IfcPerson_1_n : SetOf_IfcIds { }
    public class SetOf_IfcPhysicalQuantity_1_n : SetOf_IfcIds { }

    public class SetOf_IfcPresentationStyleSelect_1_n : SetOfIfcValues<IfcPresentationStyleSelect> { }

    public class SetOf_IfcPresentationStyle_0_n : SetOf_IfcIds { }
    public class SetOf_IfcProfileDef_2_n : SetOf_IfcIds { }
    public class SetOf_IfcPropertySetDefinition_1_n : SetOf_IfcIds { }
    public class SetOf_IfcPropertyTemplate_1_n : SetOf_IfcIds { }
    public class SetOf_IfcProperty_1_n : SetOf_IfcIds { }
    public class SetOf_IfcRepresentationContext_1_n : SetOf_IfcIds { }

    public class SetOf_IfcResourceObjectSelect_1_n : SetOfIfcValues<IfcResourceObjectSelect> { }

    public class SetOf_IfcStyledItem_1_n : SetOf_IfcIds { }
    public class SetOf_IfcTextureCoordinateIndices_1_n : SetOf_IfcIds { }
}
