/*
 * Defines two serializable types: a property reference made of Entity, Set and Property strings,
 * and KpKategorie, an AvaEnumType with six fixed categories. The reference class has null-aware
 * static helpers to copy it, compare it and test it for emptiness, plus a dotted text form.
 */
using DevExpress.Spreadsheet;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace LanbeVio.DataTypes.Pos.Text.KennwertParameter
{
  #region IFC Referenz
  [Serializable]
  public class A2063IfcPropertyReference
  {
    // String Attribute für Entity, Set, Property
    public string Entity;
    public string Set;
    public string Property;


    #region Konstruktoren
    public A2063IfcPropertyReference()
    {
      // Konstruktor ohne Parameter
      Entity = "";
      Set = "";
      Property = "";
    }

    public A2063IfcPropertyReference(A2063IfcPropertyReference ifcRef)
    {
      // Copy-Konstruktor
      Entity = ifcRef.Entity;
      Set = ifcRef.Set;
      Property = ifcRef.Property;
    }
    public static A2063IfcPropertyReference Copy(A2063IfcPropertyReference ifcRef)
    {
      if (ifcRef == null)
      {
        return null;
      }
      return new A2063IfcPropertyReference(ifcRef);
    }

    /// <summary>
    /// Two nulls count as equal and one null as unequal; otherwise all three strings must match by
    /// ordinal value, so "" and null differ here.
    /// </summary>
    public static bool IsEqual(A2063IfcPropertyReference ifcRef1, A2063IfcPropertyReference ifcRef2)
    {
      if (ifcRef1 == null && ifcRef2 == null)
      {
        return true;
      }
      if (ifcRef1 == null || ifcRef2 == null)
      {
        return false;
      }
      return ifcRef1.Entity == ifcRef2.Entity &&
              ifcRef1.Set == ifcRef2.Set &&
              ifcRef1.Property == ifcRef2.Property;
    }
    #endregion
    #region Value Operationen


    // Ist die IFC Referenz leer?
    public static bool IsEmpty(A2063IfcPropertyReference ifcRef)
    {
      // Unlike IsEqual, null and "" count alike: a reference whose three strings are all null or
      // empty is empty.
      return ifcRef == null || (string.IsNullOrEmpty(ifcRef.Entity) && string.IsNullOrEmpty(ifcRef.Set) && string.IsNullOrEmpty(ifcRef.Property));
    }

    /// <summary>
    /// Adds each non-empty Entity and Set with a '.' after it, then Property. For example, Entity
    /// "W", an empty Set and Property "H" give "W.H".
    /// </summary>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();
      if (!string.IsNullOrEmpty(Entity))
      {
        sb.Append(Entity);
        sb.Append('.');
      }
      if (!string.IsNullOrEmpty(Set))
      {
        sb.Append(Set);
        sb.Append('.');
      }
      sb.Append(Property);
      return sb.ToString();
    }
    #endregion
  }
  #endregion

  #region KpKategorienTyp

  [Serializable]
  public class KpKategorie : AvaEnumType
  {
    /// <summary>
    /// Hands the texts to the base as name, full display, short display, which swaps the last two
    /// relative to this constructor's own order.
    /// </summary>
    protected KpKategorie(string name, string shortDisplay, string fullDisplay)
   : base(name, fullDisplay, shortDisplay)
    { }

    #region AllTypes

    public override List<AvaEnumType> AllTypes => [None, Einzeilig, Mehrzeilig, Janein, Zahl, Datum];

    #endregion

    #region IntClasses



    /// <summary>
    /// Each static property builds a new KpKategorie on every access, so two reads of None are
    /// different objects.
    /// </summary>
    public static KpKategorie None =>
      new KpKategorie("None", "-", "");

    public static KpKategorie Einzeilig =>
      new KpKategorie("Einzeilig", "EZ", "Einzeilig");

    public static KpKategorie Mehrzeilig =>
      new KpKategorie("Mehrzeilig", "MZ", "Mehrzeilig");
    public static KpKategorie Janein =>
new KpKategorie("Janein", "JN", "Ja/Nein");
    public static KpKategorie Zahl =>
new KpKategorie("Zahl", "Z", "Zahl");
    public static KpKategorie Datum =>
new KpKategorie("Datum", "D", "Datum");


    #endregion
  }
  #endregion
}
