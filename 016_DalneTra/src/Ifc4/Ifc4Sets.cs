/*
 * Holds the typed collections used for IFC4 aggregate attributes, in two forms. Most classes
 * declare no members and take all storage and behaviour from SetOf_IfcIds or ListOf_IfcIds, so
 * they only give that base a separate type name. The rest derive from SetOfIfcBase or
 * ListOfIfcBase and keep their own private List of values. In those, items go in only through Add,
 * which appends, and come out only through enumeration, which walks the list in insertion order.
 * No class here checks item counts or uniqueness, so any of them can hold zero items or the same
 * item twice.
 */
namespace DalneTra.Ifc4 {
    /// <summary>
    /// Keeps IfcDefinitionSelect values in the order they were added. Deriving from SetOfIfcBase
    /// does not make it reject repeated values, because Add passes straight to List.Add.
    /// </summary>
    public class SetOf_IfcDefinitionSelect_1_n : SetOfIfcBase, System.Collections.Generic.IEnumerable<IfcDefinitionSelect> {
        /// <summary>
        /// This is the only storage for the items. It is readonly, so the list object is never
        /// replaced, while its contents grow through Add. It is created with the instance, so a new
        /// set enumerates as empty rather than failing.
        /// </summary>
        private readonly System.Collections.Generic.List<IfcDefinitionSelect> liste = new System.Collections.Generic.List<IfcDefinitionSelect>();

        /// <summary>
        /// Appends at the end with no count or duplicate check, so adding the same value twice
        /// gives two entries when the set is enumerated.
        /// </summary>
        public void Add(IfcDefinitionSelect ifctype) {
            liste.Add(ifctype);
        }

        /// <summary>
        /// This is an explicit implementation, so GetEnumerator cannot be called on the class type
        /// itself. A foreach still works, because the compiler falls back to this single
        /// IEnumerable&lt;T&gt; implementation.
        /// </summary>
        System.Collections.Generic.IEnumerator<IfcDefinitionSelect> System.Collections.Generic.IEnumerable<IfcDefinitionSelect>.GetEnumerator() {
            // Returns the List enumerator directly, so calling Add while a foreach is running
            // makes the next MoveNext throw InvalidOperationException.
            return liste.GetEnumerator();
        }

        /// <summary>
        /// This is the non-generic path for code that sees only IEnumerable. It yields the same
        /// items in the same order as the generic one.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return liste.GetEnumerator();
        }
    }

    /// <summary>
    /// Uses the same wrapper pattern over IfcInteger, but under ListOfIfcBase. The order of Add
    /// calls is the order of enumeration, and an empty instance is allowed.
    /// </summary>
    public class ListOf_IfcInteger_0_n : ListOfIfcBase, System.Collections.Generic.IEnumerable<IfcInteger> {
        private readonly System.Collections.Generic.List<IfcInteger> liste = new System.Collections.Generic.List<IfcInteger>();

        public void Add(IfcInteger ifctype) {
            liste.Add(ifctype);
        }

        System.Collections.Generic.IEnumerator<IfcInteger> System.Collections.Generic.IEnumerable<IfcInteger>.GetEnumerator() {
            return liste.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return liste.GetEnumerator();
        }
    }

    /// <summary>
    /// Declares nothing itself, so adding, storing and reading items all come from SetOf_IfcIds.
    /// </summary>
    public class SetOf_IfcElement_1_n : SetOf_IfcIds {
    }

    public class SetOf_IfcProduct_1_n : SetOf_IfcIds {
    }

    public class SetOf_IfcCovering_1_n : SetOf_IfcIds {
    }

    public class SetOf_IfcObject_1_n : SetOf_IfcIds {
    }

    public class SetOf_IfcDistributionControlElement_1_n : SetOf_IfcIds {
    }

    /// <summary>
    /// Like the empty set classes above, but built on ListOf_IfcIds, and it adds no members of its
    /// own.
    /// </summary>
    public class ListOf_IfcObjectDefinition_1_n : ListOf_IfcIds {
    }

    public class SetOf_IfcSpatialElement_1_n : SetOf_IfcIds {
    }

    public class SetOf_IfcRepresentationItem_1_n : SetOf_IfcIds {
    }

    public class SetOf_IfcReinforcementBarProperties_1_n : SetOf_IfcIds {
    }

    public class ListOf_IfcProfileDef_2_n : ListOf_IfcIds {
    }

    public class ListOf_IfcAxis2Placement3D_2_n : ListOf_IfcIds {
    }

    public class ListOf_IfcShapeModel_1_n : ListOf_IfcIds {
    }

    /// <summary>
    /// Wraps IfcShell values like the IfcDefinitionSelect set. Items are added only through Add and
    /// read only by enumeration, with no removal or indexing.
    /// </summary>
    public class SetOf_IfcShell_1_n : SetOfIfcBase, System.Collections.Generic.IEnumerable<IfcShell> {
        private readonly System.Collections.Generic.List<IfcShell> liste = new System.Collections.Generic.List<IfcShell>();

        public void Add(IfcShell ifctype) {
            liste.Add(ifctype);
        }

        System.Collections.Generic.IEnumerator<IfcShell> System.Collections.Generic.IEnumerable<IfcShell>.GetEnumerator() {
            return liste.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return liste.GetEnumerator();
        }
    }

    public class SetOf_IfcStructuralLoadGroup_1_n : SetOf_IfcIds {
    }

    public class SetOf_IfcStructuralResultGroup_1_n : SetOf_IfcIds {
    }

    /// <summary>
    /// Nothing here fixes the number of IfcRatioMeasure values. The count is however many times Add
    /// was called, and extra calls are neither counted nor refused.
    /// </summary>
    public class ListOf_IfcRatioMeasure_3_3 : ListOfIfcBase, System.Collections.Generic.IEnumerable<IfcRatioMeasure> {
        private readonly System.Collections.Generic.List<IfcRatioMeasure> liste = new System.Collections.Generic.List<IfcRatioMeasure>();

        public void Add(IfcRatioMeasure ifctype) {
            liste.Add(ifctype);
        }

        System.Collections.Generic.IEnumerator<IfcRatioMeasure> System.Collections.Generic.IEnumerable<IfcRatioMeasure>.GetEnumerator() {
            return liste.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return liste.GetEnumerator();
        }
    }

    public class ListOf_IfcStructuralLoadOrResult_1_n : ListOf_IfcIds {
    }

    public class ListOf_IfcPcurve_1_2 : ListOf_IfcIds {
    }

    /// <summary>
    /// Holds IfcLengthMeasure values in the order given, and its length is whatever the caller
    /// adds.
    /// </summary>
    public class ListOf_IfcLengthMeasure_2_3 : ListOfIfcBase, System.Collections.Generic.IEnumerable<IfcLengthMeasure> {
        private readonly System.Collections.Generic.List<IfcLengthMeasure> liste = new System.Collections.Generic.List<IfcLengthMeasure>();

        public void Add(IfcLengthMeasure ifctype) {
            liste.Add(ifctype);
        }

        System.Collections.Generic.IEnumerator<IfcLengthMeasure> System.Collections.Generic.IEnumerable<IfcLengthMeasure>.GetEnumerator() {
            return liste.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return liste.GetEnumerator();
        }
    }

    /// <summary>
    /// Because only Add and enumeration exist, an IfcSurfaceStyleElementSelect value stays in the
    /// set for the life of the instance once it has been added.
    /// </summary>
    public class SetOf_IfcSurfaceStyleElementSelect_1_5 : SetOfIfcBase, System.Collections.Generic.IEnumerable<IfcSurfaceStyleElementSelect> {
        private readonly System.Collections.Generic.List<IfcSurfaceStyleElementSelect> liste = new System.Collections.Generic.List<IfcSurfaceStyleElementSelect>();

        public void Add(IfcSurfaceStyleElementSelect ifctype) {
            liste.Add(ifctype);
        }

        System.Collections.Generic.IEnumerator<IfcSurfaceStyleElementSelect> System.Collections.Generic.IEnumerable<IfcSurfaceStyleElementSelect>.GetEnumerator() {
            return liste.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return liste.GetEnumerator();
        }
    }

    public class ListOf_IfcSurfaceTexture_1_n : ListOf_IfcIds {
    }

    public class ListOf_IfcTableRow_1_n : ListOf_IfcIds {
    }

    public class ListOf_IfcTableColumn_1_n : ListOf_IfcIds {
    }

    /// <summary>
    /// Keeps IfcURIReference values in a private list. Enumeration returns them in the order they
    /// were appended.
    /// </summary>
    public class ListOf_IfcURIReference_1_n : ListOfIfcBase, System.Collections.Generic.IEnumerable<IfcURIReference> {
        private readonly System.Collections.Generic.List<IfcURIReference> liste = new System.Collections.Generic.List<IfcURIReference>();

        public void Add(IfcURIReference ifctype) {
            liste.Add(ifctype);
        }

        System.Collections.Generic.IEnumerator<IfcURIReference> System.Collections.Generic.IEnumerable<IfcURIReference>.GetEnumerator() {
            return liste.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return liste.GetEnumerator();
        }
    }

    /// <summary>
    /// Keeps IfcTextFontName values in the order they were added. An instance with no Add calls
    /// enumerates as empty.
    /// </summary>
    public class ListOf_IfcTextFontName_1_n : ListOfIfcBase, System.Collections.Generic.IEnumerable<IfcTextFontName> {
        private readonly System.Collections.Generic.List<IfcTextFontName> liste = new System.Collections.Generic.List<IfcTextFontName>();

        public void Add(IfcTextFontName ifctype) {
            liste.Add(ifctype);
        }

        System.Collections.Generic.IEnumerator<IfcTextFontName> System.Collections.Generic.IEnumerable<IfcTextFontName>.GetEnumerator() {
            return liste.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return liste.GetEnumerator();
        }
    }

    /// <summary>
    /// Wraps IfcReal values with the same append-then-enumerate pattern. Items cannot be replaced
    /// or removed.
    /// </summary>
    public class ListOf_IfcReal_1_n : ListOfIfcBase, System.Collections.Generic.IEnumerable<IfcReal> {
        private readonly System.Collections.Generic.List<IfcReal> liste = new System.Collections.Generic.List<IfcReal>();

        public void Add(IfcReal ifctype) {
            liste.Add(ifctype);
        }

        System.Collections.Generic.IEnumerator<IfcReal> System.Collections.Generic.IEnumerable<IfcReal>.GetEnumerator() {
            return liste.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return liste.GetEnumerator();
        }
    }

    /// <summary>
    /// Adds no members, so everything it does comes from ListOf_IfcIds.
    /// </summary>
    public class ListOf_IfcTextureVertex_3_n : ListOf_IfcIds {
    }

    /// <summary>
    /// The number of IfcParameterValue entries depends only on how many times Add is called. No
    /// length is enforced here.
    /// </summary>
    public class ListOf_IfcParameterValue_2_2 : ListOfIfcBase, System.Collections.Generic.IEnumerable<IfcParameterValue> {
        private readonly System.Collections.Generic.List<IfcParameterValue> liste = new System.Collections.Generic.List<IfcParameterValue>();

        public void Add(IfcParameterValue ifctype) {
            liste.Add(ifctype);
        }

        System.Collections.Generic.IEnumerator<IfcParameterValue> System.Collections.Generic.IEnumerable<IfcParameterValue>.GetEnumerator() {
            return liste.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return liste.GetEnumerator();
        }
    }

    /// <summary>
    /// Holds IfcTrimmingSelect values in insertion order, and repeats are kept as separate entries.
    /// </summary>
    public class SetOf_IfcTrimmingSelect_1_2 : SetOfIfcBase, System.Collections.Generic.IEnumerable<IfcTrimmingSelect> {
        private readonly System.Collections.Generic.List<IfcTrimmingSelect> liste = new System.Collections.Generic.List<IfcTrimmingSelect>();

        public void Add(IfcTrimmingSelect ifctype) {
            liste.Add(ifctype);
        }

        System.Collections.Generic.IEnumerator<IfcTrimmingSelect> System.Collections.Generic.IEnumerable<IfcTrimmingSelect>.GetEnumerator() {
            return liste.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return liste.GetEnumerator();
        }
    }

    /// <summary>
    /// An empty subclass of ListOf_IfcIds that only supplies a distinct type name.
    /// </summary>
    public class ListOf_IfcRepresentationMap_1_n : ListOf_IfcIds {
    }

    /// <summary>
    /// Collects IfcUnit values in a private list. Add appends, and both GetEnumerator paths return
    /// that list's enumerator.
    /// </summary>
    public class SetOf_IfcUnit_1_n : SetOfIfcBase, System.Collections.Generic.IEnumerable<IfcUnit> {
        private readonly System.Collections.Generic.List<IfcUnit> liste = new System.Collections.Generic.List<IfcUnit>();

        public void Add(IfcUnit ifctype) {
            liste.Add(ifctype);
        }

        System.Collections.Generic.IEnumerator<IfcUnit> System.Collections.Generic.IEnumerable<IfcUnit>.GetEnumerator() {
            return liste.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return liste.GetEnumerator();
        }
    }

    /// <summary>
    /// Declares no members, so how many items it holds is governed only by ListOf_IfcIds.
    /// </summary>
    public class ListOf_IfcGridAxis_2_2 : ListOf_IfcIds {
    }

    /// <summary>
    /// An empty subclass of SetOf_IfcIds, so all of its behaviour is inherited.
    /// </summary>
    public class SetOf_IfcWorkTime_1_n : SetOf_IfcIds {
    }
}
