using System;
using System.Collections;
using System.Collections.Generic;
using DalneTra.Ifc4;
namespace DalneTra.Ifc4 {
    /// <summary>
    /// Type ListOf_IfcRatioMeasure_3_3
    /// </summary>
    public class ListOf_IfcRatioMeasure_3_3: ListOfIfcBase, IEnumerable<IfcRatioMeasure> {
        /// <summary>
        /// The _3_3 in the name is not enforced. The list can hold fewer or more than three ratios,
        /// and callers must supply exactly three themselves.
        /// </summary>
        readonly List<IfcRatioMeasure> liste = new List<IfcRatioMeasure>();
        /// <summary>
        /// add an IfcRatioMeasure to the list
        /// </summary>
        ///<param name="ifctype">(IfcRatioMeasure) the IfcRatioMeasure to add</param> 
        public void Add(IfcRatioMeasure ifctype) {
               // Items are appended in call order, and that order is what enumeration returns. For
               // an ordered list, add the elements in their schema position.
               liste.Add(item: ifctype);
        }
        /// <summary>
        /// This is an explicit interface implementation. Use foreach, or cast to the interface, to
        /// enumerate.
        /// </summary>
        IEnumerator<IfcRatioMeasure> IEnumerable<IfcRatioMeasure>.GetEnumerator() {
            return liste.GetEnumerator();
        }
            /// <summary>
            /// The non-generic enumeration yields the same items as the generic one.
            /// </summary>
            IEnumerator IEnumerable.GetEnumerator() {
                return liste.GetEnumerator();
            }
      }
    /// <summary>
    /// Type ListOf_IfcStructuralLoadOrResult_1_n
    /// </summary>
    public class ListOf_IfcStructuralLoadOrResult_1_n: ListOf_IfcIds {
        }
    /// <summary>
    /// Type SetOf_IfcUnit_1_n
    /// </summary>
    public class SetOf_IfcUnit_1_n: SetOfIfcBase, IEnumerable<IfcUnit> {
        /// <summary>
        /// The backing store is a List, so this set keeps duplicates and insertion order. Adding
        /// the same unit twice enumerates it twice.
        /// </summary>
        readonly List<IfcUnit> liste = new List<IfcUnit>();
        /// <summary>
        /// add an IfcUnit to the list
        /// </summary>
        ///<param name="ifctype">(IfcUnit) the IfcUnit to add</param> 
        public void Add(IfcUnit ifctype) {
               // Add passes the value straight to the list without checks. No duplicate test, no
               // null test and no count limit from the _1_n bound, so an empty set stays valid
               // here.
               liste.Add(item: ifctype);
        }
        /// <summary>
        /// GetEnumerator is implemented explicitly, so foreach works but a direct call needs a cast
        /// to IEnumerable&lt;IfcUnit&gt;. Calling Add while enumerating makes the List enumerator
        /// throw InvalidOperationException on its next step.
        /// </summary>
        IEnumerator<IfcUnit> IEnumerable<IfcUnit>.GetEnumerator() {
            return liste.GetEnumerator();
        }
            /// <summary>
            /// The non-generic enumerator walks the same list as the generic one, so both views see
            /// the same items in the same order.
            /// </summary>
            IEnumerator IEnumerable.GetEnumerator() {
                return liste.GetEnumerator();
            }
      }
    /// <summary>
    /// Type ListOf_IfcURIReference_1_n
    /// </summary>
    public class ListOf_IfcURIReference_1_n: ListOfIfcBase, IEnumerable<IfcURIReference> {
        /// <summary>
        /// The items are kept in the order added. Count is not checked against the _1_n bound.
        /// </summary>
        readonly List<IfcURIReference> liste = new List<IfcURIReference>();
        /// <summary>
        /// add an IfcURIReference to the list
        /// </summary>
        ///<param name="ifctype">(IfcURIReference) the IfcURIReference to add</param> 
        public void Add(IfcURIReference ifctype) {
               liste.Add(item: ifctype);
        }
        IEnumerator<IfcURIReference> IEnumerable<IfcURIReference>.GetEnumerator() {
            return liste.GetEnumerator();
        }
            IEnumerator IEnumerable.GetEnumerator() {
                return liste.GetEnumerator();
            }
      }
    /// <summary>
    /// Type ListOf_IfcPcurve_1_2
    /// </summary>
    public class ListOf_IfcPcurve_1_2: ListOf_IfcIds {
        }
    /// <summary>
    /// Type SetOf_IfcDefinitionSelect_1_n
    /// </summary>
    public class SetOf_IfcDefinitionSelect_1_n: SetOfIfcBase, IEnumerable<IfcDefinitionSelect> {
        /// <summary>
        /// Set semantics are not enforced. The List backing keeps repeats and order, as in the
        /// other SetOf classes that keep their own items.
        /// </summary>
        readonly List<IfcDefinitionSelect> liste = new List<IfcDefinitionSelect>();
        /// <summary>
        /// add an IfcDefinitionSelect to the list
        /// </summary>
        ///<param name="ifctype">(IfcDefinitionSelect) the IfcDefinitionSelect to add</param> 
        public void Add(IfcDefinitionSelect ifctype) {
               liste.Add(item: ifctype);
        }
        IEnumerator<IfcDefinitionSelect> IEnumerable<IfcDefinitionSelect>.GetEnumerator() {
            return liste.GetEnumerator();
        }
            IEnumerator IEnumerable.GetEnumerator() {
                return liste.GetEnumerator();
            }
      }
    /// <summary>
    /// Type ListOf_IfcTextureVertex_3_n
    /// </summary>
    public class ListOf_IfcTextureVertex_3_n: ListOf_IfcIds {
        }
    /// <summary>
    /// Type SetOf_IfcSpatialReferenceSelect_1_n
    /// </summary>
    public class SetOf_IfcSpatialReferenceSelect_1_n: SetOfIfcBase, IEnumerable<IfcSpatialReferenceSelect> {
        /// <summary>
        /// This is a set by name but a List in storage. Duplicates survive and enumeration follows
        /// insertion order.
        /// </summary>
        readonly List<IfcSpatialReferenceSelect> liste = new List<IfcSpatialReferenceSelect>();
        /// <summary>
        /// add an IfcSpatialReferenceSelect to the list
        /// </summary>
        ///<param name="ifctype">(IfcSpatialReferenceSelect) the IfcSpatialReferenceSelect to add</param> 
        public void Add(IfcSpatialReferenceSelect ifctype) {
               liste.Add(item: ifctype);
        }
        IEnumerator<IfcSpatialReferenceSelect> IEnumerable<IfcSpatialReferenceSelect>.GetEnumerator() {
            return liste.GetEnumerator();
        }
            IEnumerator IEnumerable.GetEnumerator() {
                return liste.GetEnumerator();
            }
      }
    /// <summary>
    /// Type SetOf_IfcDayInMonthNumber_1_n
    /// </summary>
    public class SetOf_IfcDayInMonthNumber_1_n: ListOfIfcBase, IEnumerable<IfcDayInMonthNumber> {
        /// <summary>
        /// This class derives from ListOfIfcBase while its name says SetOf. Code that tells lists
        /// from sets by base type will treat it as a list.
        /// </summary>
        readonly List<IfcDayInMonthNumber> liste = new List<IfcDayInMonthNumber>();
        /// <summary>
        /// add an IfcDayInMonthNumber to the list
        /// </summary>
        ///<param name="ifctype">(IfcDayInMonthNumber) the IfcDayInMonthNumber to add</param> 
        public void Add(IfcDayInMonthNumber ifctype) {
               liste.Add(item: ifctype);
        }
        IEnumerator<IfcDayInMonthNumber> IEnumerable<IfcDayInMonthNumber>.GetEnumerator() {
            return liste.GetEnumerator();
        }
            IEnumerator IEnumerable.GetEnumerator() {
                return liste.GetEnumerator();
            }
      }
    /// <summary>
    /// Type SetOf_IfcDayInWeekNumber_1_n
    /// </summary>
    public class SetOf_IfcDayInWeekNumber_1_n: ListOfIfcBase, IEnumerable<IfcDayInWeekNumber> {
        /// <summary>
        /// This derives from ListOfIfcBase despite the SetOf name. Repeated weekday numbers are
        /// kept, and nothing here checks their range.
        /// </summary>
        readonly List<IfcDayInWeekNumber> liste = new List<IfcDayInWeekNumber>();
        /// <summary>
        /// add an IfcDayInWeekNumber to the list
        /// </summary>
        ///<param name="ifctype">(IfcDayInWeekNumber) the IfcDayInWeekNumber to add</param> 
        public void Add(IfcDayInWeekNumber ifctype) {
               liste.Add(item: ifctype);
        }
        IEnumerator<IfcDayInWeekNumber> IEnumerable<IfcDayInWeekNumber>.GetEnumerator() {
            return liste.GetEnumerator();
        }
            IEnumerator IEnumerable.GetEnumerator() {
                return liste.GetEnumerator();
            }
      }
    /// <summary>
    /// Type SetOf_IfcMonthInYearNumber_1_n
    /// </summary>
    public class SetOf_IfcMonthInYearNumber_1_n: ListOfIfcBase, IEnumerable<IfcMonthInYearNumber> {
        /// <summary>
        /// Month numbers are stored as given. Neither range nor uniqueness is checked here, and
        /// repeats are kept.
        /// </summary>
        readonly List<IfcMonthInYearNumber> liste = new List<IfcMonthInYearNumber>();
        /// <summary>
        /// add an IfcMonthInYearNumber to the list
        /// </summary>
        ///<param name="ifctype">(IfcMonthInYearNumber) the IfcMonthInYearNumber to add</param> 
        public void Add(IfcMonthInYearNumber ifctype) {
               liste.Add(item: ifctype);
        }
        IEnumerator<IfcMonthInYearNumber> IEnumerable<IfcMonthInYearNumber>.GetEnumerator() {
            return liste.GetEnumerator();
        }
            IEnumerator IEnumerable.GetEnumerator() {
                return liste.GetEnumerator();
            }
      }
    /// <summary>
    /// Type ListOf_IfcBendingParameterSelect_1_n
    /// </summary>
    public class ListOf_IfcBendingParameterSelect_1_n: ListOfIfcBase, IEnumerable<IfcBendingParameterSelect> {
        /// <summary>
        /// Bending parameters come back in the order they were added. No count check is made.
        /// </summary>
        readonly List<IfcBendingParameterSelect> liste = new List<IfcBendingParameterSelect>();
        /// <summary>
        /// add an IfcBendingParameterSelect to the list
        /// </summary>
        ///<param name="ifctype">(IfcBendingParameterSelect) the IfcBendingParameterSelect to add</param> 
        public void Add(IfcBendingParameterSelect ifctype) {
               liste.Add(item: ifctype);
        }
        IEnumerator<IfcBendingParameterSelect> IEnumerable<IfcBendingParameterSelect>.GetEnumerator() {
            return liste.GetEnumerator();
        }
            IEnumerator IEnumerable.GetEnumerator() {
                return liste.GetEnumerator();
            }
      }
    /// <summary>
    /// Type ListOf_IfcParameterValue_2_2
    /// </summary>
    public class ListOf_IfcParameterValue_2_2: ListOfIfcBase, IEnumerable<IfcParameterValue> {
        /// <summary>
        /// The _2_2 bound is not enforced. A caller must add exactly two parameter values, and the
        /// order of adding is the order read back.
        /// </summary>
        readonly List<IfcParameterValue> liste = new List<IfcParameterValue>();
        /// <summary>
        /// add an IfcParameterValue to the list
        /// </summary>
        ///<param name="ifctype">(IfcParameterValue) the IfcParameterValue to add</param> 
        public void Add(IfcParameterValue ifctype) {
               liste.Add(item: ifctype);
        }
        IEnumerator<IfcParameterValue> IEnumerable<IfcParameterValue>.GetEnumerator() {
            return liste.GetEnumerator();
        }
            IEnumerator IEnumerable.GetEnumerator() {
                return liste.GetEnumerator();
            }
      }
    /// <summary>
    /// Type ListOf_IfcInteger_0_n
    /// </summary>
    public class ListOf_IfcInteger_0_n: ListOfIfcBase, IEnumerable<IfcInteger> {
        /// <summary>
        /// The _0_n bound means an empty list is a legal value. The same element type with _1_n is
        /// a separate class below.
        /// </summary>
        readonly List<IfcInteger> liste = new List<IfcInteger>();
        /// <summary>
        /// add an IfcInteger to the list
        /// </summary>
        ///<param name="ifctype">(IfcInteger) the IfcInteger to add</param> 
        public void Add(IfcInteger ifctype) {
               liste.Add(item: ifctype);
        }
        IEnumerator<IfcInteger> IEnumerable<IfcInteger>.GetEnumerator() {
            return liste.GetEnumerator();
        }
            IEnumerator IEnumerable.GetEnumerator() {
                return liste.GetEnumerator();
            }
      }
    /// <summary>
    /// Type ListOf_IfcInteger_1_n
    /// </summary>
    public class ListOf_IfcInteger_1_n: ListOfIfcBase, IEnumerable<IfcInteger> {
        /// <summary>
        /// This has the same storage as ListOf_IfcInteger_0_n. The lower bound of one is not
        /// checked, so an empty instance can exist.
        /// </summary>
        readonly List<IfcInteger> liste = new List<IfcInteger>();
        /// <summary>
        /// add an IfcInteger to the list
        /// </summary>
        ///<param name="ifctype">(IfcInteger) the IfcInteger to add</param> 
        public void Add(IfcInteger ifctype) {
               liste.Add(item: ifctype);
        }
        IEnumerator<IfcInteger> IEnumerable<IfcInteger>.GetEnumerator() {
            return liste.GetEnumerator();
        }
            IEnumerator IEnumerable.GetEnumerator() {
                return liste.GetEnumerator();
            }
      }
    /// <summary>
    /// Type SetOf_IfcObjectDefinition_1_n
    /// </summary>
    public class SetOf_IfcObjectDefinition_1_n: SetOf_IfcIds {
        }
    /// <summary>
    /// Type ListOf_IfcObjectDefinition_1_n
    /// </summary>
    public class ListOf_IfcObjectDefinition_1_n: ListOf_IfcIds {
        }
    /// <summary>
    /// Type SetOf_IfcDistributionControlElement_1_n
    /// </summary>
    public class SetOf_IfcDistributionControlElement_1_n: SetOf_IfcIds {
        }
    /// <summary>
    /// Type ListOf_IfcReal_1_n
    /// </summary>
    public class ListOf_IfcReal_1_n: ListOfIfcBase, IEnumerable<IfcReal> {
        /// <summary>
        /// Real values are appended without checks. The _1_n lower bound is left to the caller.
        /// </summary>
        readonly List<IfcReal> liste = new List<IfcReal>();
        /// <summary>
        /// add an IfcReal to the list
        /// </summary>
        ///<param name="ifctype">(IfcReal) the IfcReal to add</param> 
        public void Add(IfcReal ifctype) {
               liste.Add(item: ifctype);
        }
        IEnumerator<IfcReal> IEnumerable<IfcReal>.GetEnumerator() {
            return liste.GetEnumerator();
        }
            IEnumerator IEnumerable.GetEnumerator() {
                return liste.GetEnumerator();
            }
      }
    /// <summary>
    /// Type ListOf_IfcTimePeriod_1_n
    /// </summary>
    public class ListOf_IfcTimePeriod_1_n: ListOf_IfcIds {
        }
    /// <summary>
    /// Type ListOf_IfcTimeSeriesValue_1_n
    /// </summary>
    public class ListOf_IfcTimeSeriesValue_1_n: ListOf_IfcIds {
        }
    /// <summary>
    /// Type ListOf_IfcTextFontName_1_n
    /// </summary>
    public class ListOf_IfcTextFontName_1_n: ListOfIfcBase, IEnumerable<IfcTextFontName> {
        /// <summary>
        /// Font names keep the order they were added, which a list of fallback names depends on.
        /// </summary>
        readonly List<IfcTextFontName> liste = new List<IfcTextFontName>();
        /// <summary>
        /// add an IfcTextFontName to the list
        /// </summary>
        ///<param name="ifctype">(IfcTextFontName) the IfcTextFontName to add</param> 
        public void Add(IfcTextFontName ifctype) {
               liste.Add(item: ifctype);
        }
        IEnumerator<IfcTextFontName> IEnumerable<IfcTextFontName>.GetEnumerator() {
            return liste.GetEnumerator();
        }
            IEnumerator IEnumerable.GetEnumerator() {
                return liste.GetEnumerator();
            }
      }
    /// <summary>
    /// Type ListOf_IfcSurfaceTexture_1_n
    /// </summary>
    public class ListOf_IfcSurfaceTexture_1_n: ListOf_IfcIds {
        }
    /// <summary>
    /// Type ListOf_IfcTableRow_1_n
    /// </summary>
    public class ListOf_IfcTableRow_1_n: ListOf_IfcIds {
        }
    /// <summary>
    /// Type ListOf_IfcTableColumn_1_n
    /// </summary>
    public class ListOf_IfcTableColumn_1_n: ListOf_IfcIds {
        }
    /// <summary>
    /// Type ListOf_IfcGridAxis_2_2
    /// </summary>
    public class ListOf_IfcGridAxis_2_2: ListOf_IfcIds {
        }
    /// <summary>
    /// Type SetOf_IfcCovering_1_n
    /// </summary>
    public class SetOf_IfcCovering_1_n: SetOf_IfcIds {
        }
    /// <summary>
    /// Type SetOf_IfcObject_1_n
    /// </summary>
    public class SetOf_IfcObject_1_n: SetOf_IfcIds {
        }
    /// <summary>
    /// Type SetOf_IfcProduct_1_n
    /// </summary>
    public class SetOf_IfcProduct_1_n: SetOf_IfcIds {
        }
    /// <summary>
    /// Type SetOf_IfcSurfaceFeature_1_n
    /// </summary>
    public class SetOf_IfcSurfaceFeature_1_n: SetOf_IfcIds {
        }
    /// <summary>
    /// Type SetOf_IfcElement_1_n
    /// </summary>
    public class SetOf_IfcElement_1_n: SetOf_IfcIds {
        }
    /// <summary>
    /// Type ListOf_IfcLengthMeasure_2_3
    /// </summary>
    public class ListOf_IfcLengthMeasure_2_3: ListOfIfcBase, IEnumerable<IfcLengthMeasure> {
        /// <summary>
        /// The _2_3 bound is not enforced. Two or three lengths must be added by the caller, in
        /// coordinate order.
        /// </summary>
        readonly List<IfcLengthMeasure> liste = new List<IfcLengthMeasure>();
        /// <summary>
        /// add an IfcLengthMeasure to the list
        /// </summary>
        ///<param name="ifctype">(IfcLengthMeasure) the IfcLengthMeasure to add</param> 
        public void Add(IfcLengthMeasure ifctype) {
               liste.Add(item: ifctype);
        }
        IEnumerator<IfcLengthMeasure> IEnumerable<IfcLengthMeasure>.GetEnumerator() {
            return liste.GetEnumerator();
        }
            IEnumerator IEnumerable.GetEnumerator() {
                return liste.GetEnumerator();
            }
      }
    /// <summary>
    /// Type SetOf_IfcReinforcementBarProperties_1_n
    /// </summary>
    public class SetOf_IfcReinforcementBarProperties_1_n: SetOf_IfcIds {
        }
    /// <summary>
    /// Type ListOf_IfcSectionReinforcementProperties_1_n
    /// </summary>
    public class ListOf_IfcSectionReinforcementProperties_1_n: ListOf_IfcIds {
        }
    /// <summary>
    /// Type SetOf_IfcSpatialElement_1_n
    /// </summary>
    public class SetOf_IfcSpatialElement_1_n: SetOf_IfcIds {
        }
    /// <summary>
    /// Type SetOf_IfcStructuralResultGroup_1_n
    /// </summary>
    public class SetOf_IfcStructuralResultGroup_1_n: SetOf_IfcIds {
        }
    /// <summary>
    /// Type ListOf_IfcProfileDef_2_n
    /// </summary>
    public class ListOf_IfcProfileDef_2_n: ListOf_IfcIds {
        }
    /// <summary>
    /// Type ListOf_IfcAxis2Placement3D_2_n
    /// </summary>
    public class ListOf_IfcAxis2Placement3D_2_n: ListOf_IfcIds {
        }
    /// <summary>
    /// Type ListOf_IfcAxis2PlacementLinear_2_n
    /// </summary>
    public class ListOf_IfcAxis2PlacementLinear_2_n: ListOf_IfcIds {
        }
    /// <summary>
    /// Type SetOf_IfcRepresentationItem_1_n
    /// </summary>
    public class SetOf_IfcRepresentationItem_1_n: SetOf_IfcIds {
        }
    /// <summary>
    /// Type ListOf_IfcRepresentationMap_1_n
    /// </summary>
    public class ListOf_IfcRepresentationMap_1_n: ListOf_IfcIds {
        }
    /// <summary>
    /// Type ListOf_IfcShapeModel_1_n
    /// </summary>
    public class ListOf_IfcShapeModel_1_n: ListOf_IfcIds {
        }
    /// <summary>
    /// Type SetOf_IfcShell_1_n
    /// </summary>
    public class SetOf_IfcShell_1_n: SetOfIfcBase, IEnumerable<IfcShell> {
        /// <summary>
        /// This is a set by name only. Adding the same shell twice leaves two entries.
        /// </summary>
        readonly List<IfcShell> liste = new List<IfcShell>();
        /// <summary>
        /// add an IfcShell to the list
        /// </summary>
        ///<param name="ifctype">(IfcShell) the IfcShell to add</param> 
        public void Add(IfcShell ifctype) {
               liste.Add(item: ifctype);
        }
        IEnumerator<IfcShell> IEnumerable<IfcShell>.GetEnumerator() {
            return liste.GetEnumerator();
        }
            IEnumerator IEnumerable.GetEnumerator() {
                return liste.GetEnumerator();
            }
      }
    /// <summary>
    /// Type SetOf_IfcTrimmingSelect_1_2
    /// </summary>
    public class SetOf_IfcTrimmingSelect_1_2: SetOfIfcBase, IEnumerable<IfcTrimmingSelect> {
        /// <summary>
        /// The _1_2 bound is not enforced. A third trimming value would be accepted, and order of
        /// adding is kept.
        /// </summary>
        readonly List<IfcTrimmingSelect> liste = new List<IfcTrimmingSelect>();
        /// <summary>
        /// add an IfcTrimmingSelect to the list
        /// </summary>
        ///<param name="ifctype">(IfcTrimmingSelect) the IfcTrimmingSelect to add</param> 
        public void Add(IfcTrimmingSelect ifctype) {
               liste.Add(item: ifctype);
        }
        IEnumerator<IfcTrimmingSelect> IEnumerable<IfcTrimmingSelect>.GetEnumerator() {
            return liste.GetEnumerator();
        }
            IEnumerator IEnumerable.GetEnumerator() {
                return liste.GetEnumerator();
            }
      }
    /// <summary>
    /// Type SetOf_IfcWorkTime_1_n
    /// </summary>
    public class SetOf_IfcWorkTime_1_n: SetOf_IfcIds {
        }
    /// <summary>
    /// Type SetOf_IfcStructuralLoadGroup_1_n
    /// </summary>
    public class SetOf_IfcStructuralLoadGroup_1_n: SetOf_IfcIds {
        }
    /// <summary>
    /// Type SetOf_IfcSurfaceStyleElementSelect_1_5
    /// </summary>
    public class SetOf_IfcSurfaceStyleElementSelect_1_5: SetOfIfcBase, IEnumerable<IfcSurfaceStyleElementSelect> {
        /// <summary>
        /// The _1_5 bound is not enforced. More than five style elements, or repeats, are accepted.
        /// </summary>
        readonly List<IfcSurfaceStyleElementSelect> liste = new List<IfcSurfaceStyleElementSelect>();
        /// <summary>
        /// add an IfcSurfaceStyleElementSelect to the list
        /// </summary>
        ///<param name="ifctype">(IfcSurfaceStyleElementSelect) the IfcSurfaceStyleElementSelect to add</param> 
        public void Add(IfcSurfaceStyleElementSelect ifctype) {
               liste.Add(item: ifctype);
        }
        IEnumerator<IfcSurfaceStyleElementSelect> IEnumerable<IfcSurfaceStyleElementSelect>.GetEnumerator() {
            return liste.GetEnumerator();
        }
            IEnumerator IEnumerable.GetEnumerator() {
                return liste.GetEnumerator();
            }
      }
    /// <summary>
    /// Type SetOf_IfcPresentationStyle_1_n
    /// </summary>
    public class SetOf_IfcPresentationStyle_1_n: SetOf_IfcIds {
        }

    public class SetOf_IfcStyleAssignmentSelect_1_n : SetOfIfcBase, System.Collections.Generic.IEnumerable<IfcStyleAssignmentSelect> {
        private readonly System.Collections.Generic.List<IfcStyleAssignmentSelect> liste = new System.Collections.Generic.List<IfcStyleAssignmentSelect>();

        public void Add(IfcStyleAssignmentSelect ifctype) {
            liste.Add(ifctype);
        }

        System.Collections.Generic.IEnumerator<IfcStyleAssignmentSelect> System.Collections.Generic.IEnumerable<IfcStyleAssignmentSelect>.GetEnumerator() {
            return liste.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return liste.GetEnumerator();
        }
    }
}
