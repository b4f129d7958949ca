/*
 * Declares the Ifc4 value wrappers and list containers. The scalar wrappers only forward raw text,
 * or for IfcSelect an entity, to the Core classes, so all parsing happens there. The list classes
 * wrap a private List and expose just Add and enumeration. Entries therefore keep insertion order,
 * duplicates and nulls are kept, and nothing can be removed. Nested lists store one inner list
 * object per row. Classes whose names carry bounds add no members, so they enforce no entry count.
 */
using System.Collections;
using System.Collections.Generic;

namespace DalneTra.Ifc4
{
    public class IfcStringType : Core.IfcStringType { public IfcStringType(string s) : base(s) {} }
    public class IfcIntType : Core.IfcIntType { public IfcIntType(string s) : base(s) {} }
    public class IfcRealType : Core.IfcRealType { public IfcRealType(string s) : base(s) {} }
    /// <summary>
    /// IfcNumberType builds on Core.IfcRealType, so a number is parsed and stored as a real.
    /// </summary>
    public class IfcNumberType : Core.IfcRealType { public IfcNumberType(string s) : base(s) {} }
    public class IfcLogicalType : Core.IfcLogicalType { public IfcLogicalType(string s) : base(s) {} }
    public class IfcBooleanType : Core.IfcBooleanType { public IfcBooleanType(string s) : base(s) {} }
    public class IfcBinaryType : Core.IfcBinaryType { public IfcBinaryType(string s) : base(s) {} }

    /// <summary>
    /// Unlike the scalar wrappers, it is built from an existing Core.IfcBase rather than raw text.
    /// </summary>
    public class IfcSelect : Core.IfcSelect { public IfcSelect(Core.IfcBase ifcb) : base(ifcb) {}  }

    public class ListOfIfcBase : Core.ListOfIfcBase { }
    public class SetOfIfcBase : Core.SetOfIfcBase { }

    public class IfcListType : Core.IfcType { }
    
    /// <summary>
    /// Entity references in read order; Add checks neither duplicates nor null.
    /// </summary>
    public class ListOf_IfcIds : ListOfIfcBase, IEnumerable<IfcId>
    {
        readonly List<IfcId> liste = new();
        public void Add(IfcId ifcid) { liste.Add(ifcid); }

        IEnumerator<IfcId> IEnumerable<IfcId>.GetEnumerator() { return liste.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return liste.GetEnumerator(); }
    }

    /// <summary>
    /// A set in name only: it inherits the list storage unchanged, duplicates included.
    /// </summary>
    public class SetOf_IfcIds : ListOf_IfcIds { }

    /// <summary>
    /// Unlike the id lists it does not derive from ListOfIfcBase; it serves as a row inside
    /// ListOf_ListOf_IfcRealType.
    /// </summary>
    public class ListOf_IfcRealType : IEnumerable<IfcRealType>
    {
        readonly List<IfcRealType> liste = new();
        public void Add(IfcRealType ifctype) { liste.Add(ifctype); }

        IEnumerator<IfcRealType> IEnumerable<IfcRealType>.GetEnumerator() { return liste.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return liste.GetEnumerator(); }
    }

    /// <summary>
    /// Each entry is a whole row of reals, so a two-level value is read row by row and enumerated
    /// in that order.
    /// </summary>
    public class ListOf_ListOf_IfcRealType : ListOfIfcBase, IEnumerable<ListOf_IfcRealType>
    {
        readonly List<ListOf_IfcRealType> liste = new();
        public void Add(ListOf_IfcRealType list1) { liste.Add(list1); }

        IEnumerator<ListOf_IfcRealType> IEnumerable<ListOf_IfcRealType>.GetEnumerator() { return liste.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return liste.GetEnumerator(); }
    }

    /// <summary>
    /// Rows are stored as ListOf_IfcCartesianPoint_2_n but enumerated as ListOf_IfcIds. The List
    /// enumerator qualifies only because each row is a ListOf_IfcIds, which IEnumerator&lt;T&gt;
    /// covariance allows.
    /// </summary>
    public class ListOf_ListOf_IfcCartesianPoint_2_n_2_n : ListOfIfcBase, IEnumerable<ListOf_IfcIds>
    {
        readonly List<ListOf_IfcCartesianPoint_2_n> liste = new();
        public void Add(ListOf_IfcCartesianPoint_2_n ifctype) { liste.Add(ifctype); }

        IEnumerator<ListOf_IfcIds> IEnumerable<ListOf_IfcIds>.GetEnumerator() { return liste.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return liste.GetEnumerator(); }
    }

    /// <summary>
    /// These subclasses add nothing, so Add accepts any number of values despite the bounds in
    /// their names.
    /// </summary>
    public class ListOf_IfcLengthMeasure_1_2 : ListOf_IfcRealType { }
    public class ListOf_ListOf_IfcLengthMeasure_1_n_1_2 : ListOf_ListOf_IfcRealType { }

    public class ListOf_IfcLengthMeasure_2_2 : ListOf_IfcRealType { }
    public class ListOf_ListOf_IfcLengthMeasure_1_n_2_2 : ListOf_ListOf_IfcRealType { }

    public class ListOf_IfcLengthMeasure_3_3 : ListOf_IfcRealType { }
    public class ListOf_ListOf_IfcLengthMeasure_1_n_3_3 : ListOf_ListOf_IfcRealType { }

    public class ListOf_IfcNormalisedRatioMeasure_3_3 : ListOf_IfcRealType { }
    public class ListOf_ListOf_IfcNormalisedRatioMeasure_1_n_3_3 : ListOf_ListOf_IfcRealType { }

    /// <summary>
    /// Rows are separate ListOf_IfcPositiveInteger_3_n objects, kept in insertion order.
    /// </summary>
    public class ListOf_ListOf_IfcPositiveInteger_1_n_3_n : ListOfIfcBase, IEnumerable<ListOf_IfcPositiveInteger_3_n>
    {
        readonly List<ListOf_IfcPositiveInteger_3_n> liste = new();
        public void Add(ListOf_IfcPositiveInteger_3_n ifctype) { liste.Add(ifctype); }

        IEnumerator<ListOf_IfcPositiveInteger_3_n> IEnumerable<ListOf_IfcPositiveInteger_3_n>.GetEnumerator() { return liste.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return liste.GetEnumerator(); }
    }
    
    /// <summary>
    /// Same shape as the class above, but its rows are ListOf_IfcPositiveInteger_3_3.
    /// </summary>
    public class ListOf_ListOf_IfcPositiveInteger_1_n_3_3 : ListOfIfcBase, IEnumerable<ListOf_IfcPositiveInteger_3_3>
    {
        readonly List<ListOf_IfcPositiveInteger_3_3> liste = new();
        public void Add(ListOf_IfcPositiveInteger_3_3 ifctype) { liste.Add(ifctype); }

        IEnumerator<ListOf_IfcPositiveInteger_3_3> IEnumerable<ListOf_IfcPositiveInteger_3_3>.GetEnumerator() { return liste.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return liste.GetEnumerator(); }
    }

    /// <summary>
    /// Each row holds reals typed as ListOf_IfcReal_2_n; no row length is checked.
    /// </summary>
    public class ListOf_ListOf_IfcReal_2_n_2_n : ListOfIfcBase, IEnumerable<ListOf_IfcReal_2_n>
    {
        readonly List<ListOf_IfcReal_2_n> liste = new();
        public void Add(ListOf_IfcReal_2_n ifctype) { liste.Add(ifctype); }

        IEnumerator<ListOf_IfcReal_2_n> IEnumerable<ListOf_IfcReal_2_n>.GetEnumerator() { return liste.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return liste.GetEnumerator(); }
    }
    
    /// <summary>
    /// Rows of parameter values stored and enumerated in insertion order.
    /// </summary>
    public class ListOf_ListOf_IfcParameterValue_1_n_2_2 : ListOfIfcBase, IEnumerable<ListOf_IfcParameterValue_2_2>
    {
        readonly List<ListOf_IfcParameterValue_2_2> liste = new();
        public void Add(ListOf_IfcParameterValue_2_2 ifctype) { liste.Add(ifctype); }

        IEnumerator<ListOf_IfcParameterValue_2_2> IEnumerable<ListOf_IfcParameterValue_2_2>.GetEnumerator() { return liste.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return liste.GetEnumerator(); }
    }
    
    /// <summary>
    /// Parameter values reuse the real-number list, so they are held as IfcRealType.
    /// </summary>
    public class ListOf_IfcParameterValue_3_3 : ListOf_IfcRealType { }
    public class ListOf_ListOf_IfcParameterValue_1_n_3_3 : ListOf_ListOf_IfcRealType { }

}
