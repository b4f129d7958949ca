/*
 * Defines typed collection classes for attribute values. Some subclass ListOf_IfcIds or
 * SetOf_IfcIds and add nothing of their own. The others derive from ListOfIfcBase or SetOfIfcBase
 * and keep their elements in a private List<T>. A caller fills these through Add and reads them
 * back only by enumerating, since no indexer, count or remove is exposed here. Enumeration follows
 * the order of the Add calls, and the generic and non-generic enumerators walk the same backing
 * list.
 */
using System.Collections.Generic;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Holds IfcReal values in Add order. An instance starts empty and stays empty until Add is
    /// called, and its contents can be reached only through IEnumerable&lt;IfcReal&gt;.
    /// </summary>
    public class ListOf_IfcReal_2_n : ListOfIfcBase, IEnumerable<IfcReal>
    {
        /// <summary>
        /// The field is readonly, so the list object is fixed for the instance's lifetime while its
        /// contents grow with each Add; only its enumerator is ever handed out.
        /// </summary>
        private readonly List<IfcReal> liste = new List<IfcReal>();

        /// <summary>
        /// Appends at the end without checking the argument, so a null or a value already present
        /// is stored as another entry and is yielded again during enumeration.
        /// </summary>
        public void Add(IfcReal ifctype)
        {
            liste.Add(ifctype);
        }

        /// <summary>
        /// Explicit implementation: it cannot be called on a ListOf_IfcReal_2_n variable directly,
        /// but foreach and LINQ still reach it because the class implements
        /// IEnumerable&lt;IfcReal&gt;. It returns List&lt;T&gt;'s enumerator, which throws
        /// InvalidOperationException if Add runs while an enumeration is in progress.
        /// </summary>
        IEnumerator<IfcReal> IEnumerable<IfcReal>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        /// <summary>
        /// Serves callers that only see System.Collections.IEnumerable; it boxes the same list
        /// enumerator, so it yields the same elements in the same order as the generic path.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    /// <summary>
    /// Adds no members; storing, adding and enumerating all come from ListOf_IfcIds, so this class
    /// differs from its base only in type identity.
    /// </summary>
    public class ListOf_IfcTimeSeriesValue_1_n : ListOf_IfcIds
    {
    }

    public class ListOf_IfcSectionReinforcementProperties_1_n : ListOf_IfcIds
    {
    }

    /// <summary>
    /// Like the other empty classes here, all of its behavior is inherited, this time from
    /// SetOf_IfcIds rather than ListOf_IfcIds.
    /// </summary>
    public class SetOf_IfcObjectDefinition_1_n : SetOf_IfcIds
    {
    }

    public class SetOf_IfcRoot_1_n : SetOf_IfcIds
    {
    }

    /// <summary>
    /// Same shape as the IfcReal collection: IfcInteger values are kept in Add order and read back
    /// only by enumerating, and a fresh instance yields nothing.
    /// </summary>
    public class ListOf_IfcInteger_0_n : ListOfIfcBase, IEnumerable<IfcInteger>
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

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class SetOf_IfcElement_1_n : SetOf_IfcIds
    {
    }

    public class SetOf_IfcProduct_1_n : SetOf_IfcIds
    {
    }

    public class SetOf_IfcCovering_1_n : SetOf_IfcIds
    {
    }

    public class SetOf_IfcObject_1_n : SetOf_IfcIds
    {
    }

    public class SetOf_IfcDistributionControlElement_1_n : SetOf_IfcIds
    {
    }

    public class SetOf_IfcSpatialStructureElement_1_n : SetOf_IfcIds
    {
    }

    public class SetOf_IfcRepresentationItem_1_n : SetOf_IfcIds
    {
    }

    public class SetOf_IfcReinforcementBarProperties_1_n : SetOf_IfcIds
    {
    }

    public class ListOf_IfcProfileDef_2_n : ListOf_IfcIds
    {
    }

    public class ListOf_IfcAxis2Placement3D_2_n : ListOf_IfcIds
    {
    }

    public class ListOf_IfcShapeModel_1_n : ListOf_IfcIds
    {
    }

    /// <summary>
    /// List-backed despite deriving from SetOfIfcBase: adding the same IfcShell twice keeps both
    /// entries, and enumeration returns shells in insertion order.
    /// </summary>
    public class SetOf_IfcShell_1_n : SetOfIfcBase, IEnumerable<IfcShell>
    {
        private readonly List<IfcShell> liste = new List<IfcShell>();

        public void Add(IfcShell ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcShell> IEnumerable<IfcShell>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class ListOf_IfcSoundValue_1_8 : ListOf_IfcIds
    {
    }

    public class SetOf_IfcStructuralLoadGroup_1_n : SetOf_IfcIds
    {
    }

    public class SetOf_IfcStructuralResultGroup_1_n : SetOf_IfcIds
    {
    }

    public class ListOf_IfcStructuralLoad_1_n : ListOf_IfcIds
    {
    }

    public class ListOf_IfcStructuralLoad_2_n : ListOf_IfcIds
    {
    }

    /// <summary>
    /// Stores IfcPositiveLengthMeasure values exactly as passed to Add; nothing in this class
    /// inspects the values themselves.
    /// </summary>
    public class ListOf_IfcPositiveLengthMeasure_2_n : ListOfIfcBase, IEnumerable<IfcPositiveLengthMeasure>
    {
        private readonly List<IfcPositiveLengthMeasure> liste = new List<IfcPositiveLengthMeasure>();

        public void Add(IfcPositiveLengthMeasure ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcPositiveLengthMeasure> IEnumerable<IfcPositiveLengthMeasure>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class SetOf_IfcPresentationStyleAssignment_1_n : SetOf_IfcIds
    {
    }

    /// <summary>
    /// Holds IfcSurfaceStyleElementSelect entries in a list, so their order and count are exactly
    /// those of the Add calls.
    /// </summary>
    public class SetOf_IfcSurfaceStyleElementSelect_1_5 : SetOfIfcBase, IEnumerable<IfcSurfaceStyleElementSelect>
    {
        private readonly List<IfcSurfaceStyleElementSelect> liste = new List<IfcSurfaceStyleElementSelect>();

        public void Add(IfcSurfaceStyleElementSelect ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcSurfaceStyleElementSelect> IEnumerable<IfcSurfaceStyleElementSelect>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class ListOf_IfcSurfaceTexture_1_n : ListOf_IfcIds
    {
    }

    public class ListOf_IfcTableRow_1_n : ListOf_IfcIds
    {
    }

    /// <summary>
    /// Font names come back in the order they were added, so the first Add is the first element any
    /// enumeration sees.
    /// </summary>
    public class ListOf_IfcTextFontName_1_n : ListOfIfcBase, IEnumerable<IfcTextFontName>
    {
        private readonly List<IfcTextFontName> liste = new List<IfcTextFontName>();

        public void Add(IfcTextFontName ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcTextFontName> IEnumerable<IfcTextFontName>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class ListOf_IfcSimpleValue_1_n : ListOfIfcBase, IEnumerable<IfcSimpleValue>
    {
        private readonly List<IfcSimpleValue> liste = new List<IfcSimpleValue>();

        public void Add(IfcSimpleValue ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcSimpleValue> IEnumerable<IfcSimpleValue>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class SetOf_IfcVertexBasedTextureMap_1_n : SetOf_IfcIds
    {
    }

    /// <summary>
    /// Enumeration yields exactly as many IfcParameterValue entries as were added, whether that is
    /// zero, two or more.
    /// </summary>
    public class ListOf_IfcParameterValue_2_2 : ListOfIfcBase, IEnumerable<IfcParameterValue>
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

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    /// <summary>
    /// Same list-backed pattern as the other Set classes with storage: IfcDocumentSelect entries
    /// keep insertion order and repeats.
    /// </summary>
    public class SetOf_IfcDocumentSelect_1_n : SetOfIfcBase, IEnumerable<IfcDocumentSelect>
    {
        private readonly List<IfcDocumentSelect> liste = new List<IfcDocumentSelect>();

        public void Add(IfcDocumentSelect ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcDocumentSelect> IEnumerable<IfcDocumentSelect>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class ListOf_IfcDateTimeSelect_1_n : ListOfIfcBase, IEnumerable<IfcDateTimeSelect>
    {
        private readonly List<IfcDateTimeSelect> liste = new List<IfcDateTimeSelect>();

        public void Add(IfcDateTimeSelect ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcDateTimeSelect> IEnumerable<IfcDateTimeSelect>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    /// <summary>
    /// For example, two Add calls followed by a foreach yield those two IfcTrimmingSelect entries
    /// in call order.
    /// </summary>
    public class SetOf_IfcTrimmingSelect_1_2 : SetOfIfcBase, IEnumerable<IfcTrimmingSelect>
    {
        private readonly List<IfcTrimmingSelect> liste = new List<IfcTrimmingSelect>();

        public void Add(IfcTrimmingSelect ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcTrimmingSelect> IEnumerable<IfcTrimmingSelect>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class SetOf_IfcPropertySetDefinition_1_n : SetOf_IfcIds
    {
    }

    public class ListOf_IfcRepresentationMap_1_n : ListOf_IfcIds
    {
    }

    /// <summary>
    /// IfcUnit entries are appended with no lookup, so a unit added twice appears twice when
    /// enumerated.
    /// </summary>
    public class SetOf_IfcUnit_1_n : SetOfIfcBase, IEnumerable<IfcUnit>
    {
        private readonly List<IfcUnit> liste = new List<IfcUnit>();

        public void Add(IfcUnit ifctype)
        {
            liste.Add(ifctype);
        }

        IEnumerator<IfcUnit> IEnumerable<IfcUnit>.GetEnumerator()
        {
            return liste.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }

    public class ListOf_IfcTextureVertex_3_n : ListOf_IfcIds
    {
    }

    public class ListOf_IfcGridAxis_2_2 : ListOf_IfcIds
    {
    }

    /// <summary>
    /// Stores IfcLengthMeasure values in Add order. A foreach that starts after three Add calls
    /// yields those three values, first added first.
    /// </summary>
    public class ListOf_IfcLengthMeasure_2_3 : ListOfIfcBase, IEnumerable<IfcLengthMeasure>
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

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return liste.GetEnumerator();
        }
    }
}
