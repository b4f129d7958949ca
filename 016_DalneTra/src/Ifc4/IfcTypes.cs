/*
 * Gives the Ifc4 namespace its own scalar, select, id and collection types on top of
 * DalneTra.Core, plus the typed lists that hold aggregate attribute values. Scalar wrappers pass
 * their text straight to the Core base, and collections are filled one item at a time with Add and
 * read back in the same order through foreach. Nested lists hold inner list objects, so a list of
 * points is built inner-first and then added to the outer list. IfcEntity's helpers read a file id
 * from rs.reader, turn it into a database id through MapOrCreateDbId using rs.db and rs.idmapping,
 * and wrap both numbers in an IfcId.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

// file is generated (from ifcxml2cs.xslt)  // do not change it. Changes will be overwritten
namespace DalneTra.Ifc4
{

   /// <summary>
   /// Each scalar wrapper only forwards its string to the Core base constructor, so how the text is
   /// parsed and stored is decided entirely by the Core type.
   /// </summary>
   public class IfcStringType : Core.IfcStringType 
   {
      public IfcStringType(String s) : base(s) { }

      // make anything from base class visible
   }
   public class IfcIntType : Core.IfcIntType 
   {
      public IfcIntType(string s) : base(s) { }

      // make anything from base class visible
   }
   public class IfcRealType : Core.IfcRealType 
   {
      public IfcRealType(string s) : base(s) { }

      // make anything from base class visible
   }
   /// <summary>
   /// Derives from Core.IfcRealType rather than a number base, so a number value goes through
   /// exactly the same base constructor as a real value.
   /// </summary>
   public class IfcNumberType : Core.IfcRealType 
   {
      public IfcNumberType(string s) : base(s) { }

      // make anything from base class visible
   }
   public class IfcLogicalType : Core.IfcLogicalType 
   {
      public IfcLogicalType(string s) : base(s) { }

      // make anything from base class visible
   }
   public class IfcBooleanType : Core.IfcBooleanType 
   {
      public IfcBooleanType(string s) : base(s) { }

      // make anything from base class visible
   }
   public class IfcBinaryType : Core.IfcBinaryType 
   {
      public IfcBinaryType(string s) : base(s) { }

      // make anything from base class visible
   }
   /// <summary>
   /// Wraps a single Core.IfcBase value, handed unchanged to the Core select base.
   /// </summary>
   public class IfcSelect : DalneTra.Core.IfcSelect
   {
      public IfcSelect(DalneTra.Core.IfcBase ifcb) : base(ifcb) { }
   }
   /// <summary>
   /// These empty subclasses let the collections below name the Core list and set bases inside Ifc4
   /// while inheriting all of their members.
   /// </summary>
   public class ListOfIfcBase : Core.ListOfIfcBase
   {
   }
   public class SetOfIfcBase : Core.SetOfIfcBase
   {

   }


   public class IfcListType : Core.IfcType
   {
   }

   /// <summary>
   /// Collection of entity references; it is the element type that the nested point lists enumerate
   /// as.
   /// </summary>
   public class ListOf_IfcIds : ListOfIfcBase, System.Collections.Generic.IEnumerable<IfcId>
   {
      /// <summary>
      /// Keeps items in insertion order with duplicates and nulls, since Add appends without
      /// checks; there is no removal, indexer or count, so enumeration is the only way back out.
      /// </summary>
      private readonly System.Collections.Generic.List<IfcId> liste = new System.Collections.Generic.List<IfcId>();
      public void Add(IfcId ifcid)
      {
         liste.Add(ifcid);
      }
      /// <summary>
      /// Implemented explicitly, so foreach works but calling GetEnumerator directly needs a cast
      /// to IEnumerable&lt;IfcId&gt;; calling Add while a foreach is running makes the
      /// List&lt;T&gt; enumerator throw InvalidOperationException.
      /// </summary>
      System.Collections.Generic.IEnumerator<IfcId> System.Collections.Generic.IEnumerable<IfcId>.GetEnumerator()
      {
         return liste.GetEnumerator();
      }
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return liste.GetEnumerator();
      }

   }
   /// <summary>
   /// Inherits the list storage unchanged, so it also keeps insertion order and duplicate ids.
   /// </summary>
   public class SetOf_IfcIds : ListOf_IfcIds
   {
   }

   /// <summary>
   /// Base for all flat numeric lists here; unlike most collections in this namespace it has no
   /// ListOfIfcBase base, so it cannot be passed where that type is expected.
   /// </summary>
   public class ListOf_IfcRealType : System.Collections.Generic.IEnumerable<Ifc4.IfcRealType>
   {
      private readonly System.Collections.Generic.List<Ifc4.IfcRealType> liste = new System.Collections.Generic.List<Ifc4.IfcRealType>();
      public void Add(Ifc4.IfcRealType ifctype)
      {
         liste.Add(ifctype);
      }
      System.Collections.Generic.IEnumerator<Ifc4.IfcRealType> System.Collections.Generic.IEnumerable<Ifc4.IfcRealType>.GetEnumerator()
      {
         return liste.GetEnumerator();
      }
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return liste.GetEnumerator();
      }
      
   }

   /// <summary>
   /// Outer list of numeric lists; for two 2D points, fill two ListOf_IfcLengthMeasure_2_2 with two
   /// values each, add both here, and enumeration yields them in that order as ListOf_IfcRealType.
   /// </summary>
   public class ListOf_ListOf_IfcRealType : ListOfIfcBase, System.Collections.Generic.IEnumerable<ListOf_IfcRealType>
   {
      private readonly System.Collections.Generic.List<ListOf_IfcRealType> liste = new System.Collections.Generic.List<ListOf_IfcRealType>();
      public void Add(ListOf_IfcRealType list1)
      {
         liste.Add(list1);
      }
      System.Collections.Generic.IEnumerator<ListOf_IfcRealType> System.Collections.Generic.IEnumerable<ListOf_IfcRealType>.GetEnumerator()
      {
         return liste.GetEnumerator();
      }
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return liste.GetEnumerator();
      }
      
   }
   /// <summary>
   /// Stores ListOf_IfcCartesianPoint_2_n items but enumerates them as ListOf_IfcIds.
   /// </summary>
   public class ListOf_ListOf_IfcCartesianPoint_2_n_2_n : ListOfIfcBase, System.Collections.Generic.IEnumerable<ListOf_IfcIds>
   {
      private readonly System.Collections.Generic.List<ListOf_IfcCartesianPoint_2_n> liste = new System.Collections.Generic.List<ListOf_IfcCartesianPoint_2_n>();
      public void Add(ListOf_IfcCartesianPoint_2_n ifctype)
      {
         liste.Add(ifctype);
      }
      System.Collections.Generic.IEnumerator<ListOf_IfcIds> System.Collections.Generic.IEnumerable<ListOf_IfcIds>.GetEnumerator()
      {
         // List<T>.GetEnumerator returns a struct that cannot become IEnumerator<ListOf_IfcIds>;
         // going through the interface first gives IEnumerator<ListOf_IfcCartesianPoint_2_n>,
         // which the covariant IEnumerator<out T> then lets be returned as the declared type.
         System.Collections.Generic.IEnumerable<ListOf_IfcCartesianPoint_2_n> items = liste;
         return items.GetEnumerator();
      }
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         // The non-generic path needs no such step because the struct enumerator boxes straight to
         // IEnumerator and yields the same items as objects.
         return liste.GetEnumerator();
      }
      
   }



   /// <summary>
   /// Adds no members, so Add accepts any number of values; the element type stays
   /// Ifc4.IfcRealType, and length values are added as such.
   /// </summary>
   public class ListOf_IfcLengthMeasure_1_2 : ListOf_IfcRealType //    LIST [1:2] OF  : hier iterieren

   {
   }

   /// <summary>
   /// Because Add on the base takes ListOf_IfcRealType, any of the fixed-size measure lists
   /// deriving from it can be added here.
   /// </summary>
   public class ListOf_ListOf_IfcLengthMeasure_1_n_1_2 : ListOf_ListOf_IfcRealType

   {
   }


   public class ListOf_IfcLengthMeasure_2_2 : ListOf_IfcRealType //    LIST [2:2] OF  : hier iterieren

   {
   }

   public class ListOf_ListOf_IfcLengthMeasure_1_n_2_2 : ListOf_ListOf_IfcRealType

   {
   }


   public class ListOf_IfcLengthMeasure_3_3 : ListOf_IfcRealType //    LIST [3:3] OF  : hier iterieren

   {
   }

   public class ListOf_ListOf_IfcLengthMeasure_1_n_3_3 : ListOf_ListOf_IfcRealType

   {
   }


   public class ListOf_IfcNormalisedRatioMeasure_3_3 : ListOf_IfcRealType //    LIST [3:3] OF  : hier iterieren

   {
   }

   public class ListOf_ListOf_IfcNormalisedRatioMeasure_1_n_3_3 : ListOf_ListOf_IfcRealType

   {
   }




   /// <summary>
   /// Outer list whose items are whole ListOf_IfcPositiveInteger_3_n objects, enumerated in the
   /// order they were added.
   /// </summary>
   public class ListOf_ListOf_IfcPositiveInteger_1_n_3_n : ListOfIfcBase, System.Collections.Generic.IEnumerable<ListOf_IfcPositiveInteger_3_n>
   {
      private readonly System.Collections.Generic.List<ListOf_IfcPositiveInteger_3_n> liste = new System.Collections.Generic.List<ListOf_IfcPositiveInteger_3_n>();
      public void Add(ListOf_IfcPositiveInteger_3_n ifctype)
      {
         liste.Add(ifctype);
      }
      System.Collections.Generic.IEnumerator<ListOf_IfcPositiveInteger_3_n> System.Collections.Generic.IEnumerable<ListOf_IfcPositiveInteger_3_n>.GetEnumerator()
      {
         return liste.GetEnumerator();
      }
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return liste.GetEnumerator();
      }
      
   }
   public class ListOf_ListOf_IfcPositiveInteger_1_n_3_3 : ListOfIfcBase, System.Collections.Generic.IEnumerable<ListOf_IfcPositiveInteger_3_3>
   {
      private readonly System.Collections.Generic.List<ListOf_IfcPositiveInteger_3_3> liste = new System.Collections.Generic.List<ListOf_IfcPositiveInteger_3_3>();
      public void Add(ListOf_IfcPositiveInteger_3_3 ifctype)
      {
         liste.Add(ifctype);
      }
      System.Collections.Generic.IEnumerator<ListOf_IfcPositiveInteger_3_3> System.Collections.Generic.IEnumerable<ListOf_IfcPositiveInteger_3_3>.GetEnumerator()
      {
         return liste.GetEnumerator();
      }
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return liste.GetEnumerator();
      }
      
   }


   /// <summary>
   /// Each item is a complete ListOf_IfcReal_2_n, so rows are built first and then appended here
   /// one at a time.
   /// </summary>
   public class ListOf_ListOf_IfcReal_2_n_2_n : ListOfIfcBase, System.Collections.Generic.IEnumerable<ListOf_IfcReal_2_n>
   {
      private readonly System.Collections.Generic.List<ListOf_IfcReal_2_n> liste = new System.Collections.Generic.List<ListOf_IfcReal_2_n>();
      public void Add(ListOf_IfcReal_2_n ifctype)
      {
         liste.Add(ifctype);
      }
      System.Collections.Generic.IEnumerator<ListOf_IfcReal_2_n> System.Collections.Generic.IEnumerable<ListOf_IfcReal_2_n>.GetEnumerator()
      {
         return liste.GetEnumerator();
      }
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return liste.GetEnumerator();
      }
      
   }

   /// <summary>
   /// Holds ListOf_IfcParameterValue_2_2 objects in insertion order, with duplicates kept.
   /// </summary>
   public class ListOf_ListOf_IfcParameterValue_1_n_2_2 : ListOfIfcBase, System.Collections.Generic.IEnumerable<ListOf_IfcParameterValue_2_2>
   {
      private readonly System.Collections.Generic.List<ListOf_IfcParameterValue_2_2> liste = new System.Collections.Generic.List<ListOf_IfcParameterValue_2_2>();
      public void Add(ListOf_IfcParameterValue_2_2 ifctype)
      {
         liste.Add(ifctype);
      }
      System.Collections.Generic.IEnumerator<ListOf_IfcParameterValue_2_2> System.Collections.Generic.IEnumerable<ListOf_IfcParameterValue_2_2>.GetEnumerator()
      {
         return liste.GetEnumerator();
      }
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return liste.GetEnumerator();
      }
      
   }




   /// <summary>
   /// Parameter values share the real list, so they are stored and enumerated as Ifc4.IfcRealType.
   /// </summary>
   public class ListOf_IfcParameterValue_3_3 : ListOf_IfcRealType //    LIST [3:3] OF  : hier iterieren

   {
   }

   public class ListOf_ListOf_IfcParameterValue_1_n_3_3 : ListOf_ListOf_IfcRealType

   {
   }

   /// <summary>
   /// Pairs the file id read from the step text (Int64) with the database id (int) that the id
   /// mapping gave for it.
   /// </summary>
   public class IfcId : DalneTra.Core.IfcId
   {
      public IfcId(Int64 fileid, int dbid) : base(fileid, dbid) { }
   }

   public class IfcEntity : DalneTra.Core.IfcEntity
   {
      /// <summary>
      /// On success the caller's ifcid is replaced by a new IfcId; on failure it is left untouched
      /// because it is a ref parameter, so callers see their previous value and must check the
      /// returned bool.
      /// </summary>
      public static bool ReadNextIfcId(IfcReadStruct rs, RStepOccurrence occur, RStepDelimiter delim, ref IfcId ifcid)
      {
         Int64 myint;
         if (rs.reader.ReadNextFileId(occur, delim, out myint))
         {
            // The database id must be obtained before the IfcId is built, because the constructor
            // takes both numbers; e.g. file id 42 becomes IfcId(42, whatever MapOrCreateDbId
            // returns for 42).
            int dbid = MapOrCreateDbId(myint, rs.db, rs.idmapping);
            ifcid = new IfcId(myint, dbid);
            return true;
         }
         return false;
      }

      /// <summary>
      /// Same mapping as ReadNextIfcId, but with an out parameter, so ifcid is always assigned, and
      /// it uses the reader's ReadFileId, which also reports through bfoundend.
      /// </summary>
      public static bool ReadIfcId(IfcReadStruct rs, RStepOccurrence occur, RStepDelimiter delim, out IfcId ifcid, ref bool bfoundend)
      {
         Int64 myint;
         // bfoundend is passed by ref into the reader, so its value after the call comes from the
         // reader, whether or not an id was read.
         if (rs.reader.ReadFileId(occur, delim, out myint, ref bfoundend))
         {
            int dbid = MapOrCreateDbId(myint, rs.db, rs.idmapping);
            ifcid = new IfcId(myint, dbid);
            return true;
         }
         else
         {
            // An out parameter must be assigned on every path, so failure yields null and callers
            // must check the result before using ifcid.
            ifcid = null;
            return false;
         }
      }
   }




   public class ListOf_IfcPositiveInteger_3_3 : ListOfIfcBase, System.Collections.Generic.IEnumerable<Ifc4.IfcPositiveInteger>
   {
      private readonly System.Collections.Generic.List<Ifc4.IfcPositiveInteger> liste = new System.Collections.Generic.List<Ifc4.IfcPositiveInteger>();
      public void Add(Ifc4.IfcPositiveInteger ifctype)
      {
         liste.Add(ifctype);
      }
      System.Collections.Generic.IEnumerator<Ifc4.IfcPositiveInteger> System.Collections.Generic.IEnumerable<Ifc4.IfcPositiveInteger>.GetEnumerator()
      {
         return liste.GetEnumerator();
      }
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return liste.GetEnumerator();
      }
      
   }

   /// <summary>
   /// Backed by a List, not an array, so it has no index access and grows with each Add; items come
   /// back in insertion order.
   /// </summary>
   public class ArrayOf_IfcReal_1_2 : ListOfIfcBase, System.Collections.Generic.IEnumerable<Ifc4.IfcReal>    // ARRAY [1:2] OF  : hier iterieren

   {    
      private readonly System.Collections.Generic.List<Ifc4.IfcReal> liste = new System.Collections.Generic.List<Ifc4.IfcReal>();
      public void Add(Ifc4.IfcReal ifctype)
      {
         liste.Add(ifctype);
      }
      System.Collections.Generic.IEnumerator<Ifc4.IfcReal> System.Collections.Generic.IEnumerable<Ifc4.IfcReal>.GetEnumerator()
      {
         return liste.GetEnumerator();
      }
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return liste.GetEnumerator();
      }
      
   }


   /// <summary>
   /// Add appends without a size check; enumeration returns the integers in the order added.
   /// </summary>
   public class ListOf_IfcInteger_3_4 : ListOfIfcBase, System.Collections.Generic.IEnumerable<Ifc4.IfcInteger>
   {
      private readonly System.Collections.Generic.List<Ifc4.IfcInteger> liste = new System.Collections.Generic.List<Ifc4.IfcInteger>();
      public void Add(Ifc4.IfcInteger ifctype)
      {
         liste.Add(ifctype);
      }
      System.Collections.Generic.IEnumerator<Ifc4.IfcInteger> System.Collections.Generic.IEnumerable<Ifc4.IfcInteger>.GetEnumerator()
      {
         return liste.GetEnumerator();
      }
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return liste.GetEnumerator();
      }
      
   }


   /// <summary>
   /// Same append-and-enumerate behaviour as ListOf_IfcPositiveInteger_3_3, with the same element
   /// type and no limit on how many items it holds.
   /// </summary>
   public class ListOf_IfcPositiveInteger_2_n : ListOfIfcBase, System.Collections.Generic.IEnumerable<Ifc4.IfcPositiveInteger>
   {
      private readonly System.Collections.Generic.List<Ifc4.IfcPositiveInteger> liste = new System.Collections.Generic.List<Ifc4.IfcPositiveInteger>();
      public void Add(Ifc4.IfcPositiveInteger ifctype)
      {
         liste.Add(ifctype);
      }
      System.Collections.Generic.IEnumerator<Ifc4.IfcPositiveInteger> System.Collections.Generic.IEnumerable<Ifc4.IfcPositiveInteger>.GetEnumerator()
      {
         return liste.GetEnumerator();
      }
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return liste.GetEnumerator();
      }
      
   }
}
