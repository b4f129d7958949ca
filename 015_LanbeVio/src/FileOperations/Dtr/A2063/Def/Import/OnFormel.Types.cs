namespace LanbeVio.FileOperations.Dtr.A2063.Def.Import;

using System;
using System.Reflection;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;

/// <summary>
/// Reading side of Export.OnFormel: the reader, the schema version, and the value types that the
/// quantity formulas and the reading classes derived from OnFormel share.
/// </summary>
public partial class OnFormel
{
    /// <summary>Passed as required: the element may be missing.</summary>
    protected const bool OPTIONAL = false;

    public A2063Reader Xsd;
    public Schema.Version Schemaversion;

    /// <summary>
    /// An array of n new values, so that every slot can be read into or left empty.
    /// </summary>
    protected static T[] InitArray<T>(IntMb n) where T : new()
    {
        var array = new T[Math.Max(n.CValue, 0)];
        for (int i = 0; i < array.Length; i++)
            array[i] = new T();
        return array;
    }

    /// <summary>
    /// Names may have up to 30 characters from schema E20150715 on, and up to 10 before it; a
    /// longer name is reported and kept.
    /// </summary>
    protected string variablenbezeichner_type()
    {
        string varBez = Xsd.String();
        if (varBez != null && varBez.Length > (Schemaversion >= Schema.Version.E20150715 ? 30 : 10))
            Xsd.SendError("Variablenname", MsgTypeId.Error, "Variablenbezeichner {0} zu lang!", varBez);
        return varBez;
    }

    protected DecimalMb formelwert_type()
    {
        var wert = new DecimalMb();
        Xsd.Attrib(A2063.varref, variablenbezeichner_type, out string varref, false);
        wert.VariableId = varref ?? "";
        wert.Value = Xsd.Decimal(18, 3);
        wert.IsSet = true;
        return wert;
    }

    protected IntMb formelwert_type_int()
    {
        var wert = new IntMb();
        Xsd.Attrib(A2063.varref, variablenbezeichner_type, out string varref, false);
        wert.VariableId = varref ?? "";
        wert.Value = Xsd.Integer();
        return wert;
    }

    /// <summary>
    /// The unit comes from the attribute winkeleh: NG is Neugrad, anything else Altgrad.
    /// </summary>
    protected WinkelMb winkelwert_type()
    {
        var wert = new WinkelMb();
        Xsd.Attrib(A2063.varref, variablenbezeichner_type, out string varref, false);
        wert.VariableId = varref ?? "";
        string einheit = Xsd.Attrib_Find(A2063.winkeleh, false);
        wert.Einheit = einheit == "NG" ? WinkelMb.WinkelEinheit.Neugrad : WinkelMb.WinkelEinheit.Altgrad;
        wert.Value = Xsd.Decimal(18, 3);
        wert.IsSet = true;
        return wert;
    }

    /// <summary>
    /// Reads the content of a formel element: its one child names the formula (Formel1 …), and
    /// the reading method of the same name reads it. An unknown formula is reported and gives null.
    /// </summary>
    protected Formel formel_type()
    {
        Formel formel = null;
        Xsd.ComplexType_Begin(false);
        string name = Xsd.ElementName();
        MethodInfo read = name == null ? null
            : GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
        if (read == null || !typeof(Formel).IsAssignableFrom(read.ReturnType))
            Xsd.SendError("Formel", MsgTypeId.Error, "Formel {0} unbekannt!", name ?? "(null)");
        else
            formel = (Formel)read.Invoke(this, null);
        Xsd.Element_End(A2063.unknown);
        Xsd.ComplexType_End();
        return formel;
    }

    /// <summary>The sub-formulas shared by several formula types, read as Export.OnFormel writes them.</summary>
    protected SubFormelx6 SubFormelx6()
    {
        var s = new SubFormelx6();
        Xsd.Element(A2063.H1, formelwert_type, out s.H1, true);
        Xsd.Element(A2063.H2, formelwert_type, out s.H2, true);
        Xsd.Element(A2063.H3, formelwert_type, out s.H3, true);
        return s;
    }

    protected SubFormelx7 SubFormelx7()
    {
        var s = new SubFormelx7();
        Xsd.Element(A2063.Hs, formelwert_type, out s.Hs, true);
        return s;
    }

    protected SubFormelx8 SubFormelx8()
    {
        var s = new SubFormelx8();
        Xsd.Element(A2063.z1, formelwert_type, out s.z1, true);
        Xsd.Element(A2063.z2, formelwert_type, out s.z2, true);
        Xsd.Element(A2063.z3, formelwert_type, out s.z3, true);
        Xsd.Element(A2063.z_1, formelwert_type, out s.z_1, true);
        Xsd.Element(A2063.z_2, formelwert_type, out s.z_2, true);
        Xsd.Element(A2063.z_3, formelwert_type, out s.z_3, true);
        return s;
    }

    protected SubFormelx9 SubFormelx9()
    {
        var s = new SubFormelx9();
        Xsd.Element(A2063.zs, formelwert_type, out s.zs, true);
        Xsd.Element(A2063.z_s, formelwert_type, out s.z_s, true);
        return s;
    }

    /// <summary>
    /// The formulas 1 to 6 and 10, read as Export.OnFormel writes them; a value left out, the
    /// multiplier too, is read as an empty value.
    /// </summary>
    private DecimalMb OptionalValue(A2063 tag)
    {
        Xsd.Element(tag, formelwert_type, out DecimalMb wert, false);
        return wert ?? new DecimalMb();
    }

    protected Formel Formel1()
    {
        var formel = new Formel1();
        Xsd.ComplexType_Begin(false);
        Xsd.Element(A2063.X1, formelwert_type, out formel.X1, true);
        formel.X2 = OptionalValue(A2063.X2);
        formel.X3 = OptionalValue(A2063.X3);
        formel.X4 = OptionalValue(A2063.X4);
        formel.Multiplikator = OptionalValue(A2063.Multi);
        Xsd.ComplexType_End();
        return formel;
    }

    protected Formel Formel2()
    {
        var formel = new Formel2();
        Xsd.ComplexType_Begin(false);
        Xsd.Element(A2063.X1, formelwert_type, out formel.X1, true);
        Xsd.Element(A2063.X2, formelwert_type, out formel.X2, true);
        formel.X3 = OptionalValue(A2063.X3);
        formel.X4 = OptionalValue(A2063.X4);
        formel.Multiplikator = OptionalValue(A2063.Multi);
        Xsd.ComplexType_End();
        return formel;
    }

    protected Formel Formel3()
    {
        var formel = new Formel3();
        Xsd.ComplexType_Begin(false);
        Xsd.Element(A2063.X1, formelwert_type, out formel.X1, true);
        formel.X2 = OptionalValue(A2063.X2);
        Xsd.Element(A2063.X3, formelwert_type, out formel.X3, true);
        formel.X4 = OptionalValue(A2063.X4);
        formel.Multiplikator = OptionalValue(A2063.Multi);
        Xsd.ComplexType_End();
        return formel;
    }

    protected Formel Formel4()
    {
        var formel = new Formel4();
        Xsd.ComplexType_Begin(false);
        Xsd.Element(A2063.X1, formelwert_type, out formel.X1, true);
        formel.X2 = OptionalValue(A2063.X2);
        Xsd.Element(A2063.X3, formelwert_type, out formel.X3, true);
        formel.X4 = OptionalValue(A2063.X4);
        formel.Multiplikator = OptionalValue(A2063.Multi);
        Xsd.ComplexType_End();
        return formel;
    }

    protected Formel Formel5()
    {
        var formel = new Formel5();
        Xsd.ComplexType_Begin(false);
        Xsd.Element(A2063.a, formelwert_type, out formel.a, true);
        Xsd.Element(A2063.b, formelwert_type, out formel.b, true);
        formel.Multiplikator = OptionalValue(A2063.Multi);
        Xsd.ComplexType_End();
        return formel;
    }

    /// <summary>Either a or b is written, then c.</summary>
    protected Formel Formel6()
    {
        var formel = new Formel6();
        Xsd.ComplexType_Begin(false);
        formel.a = OptionalValue(A2063.a);
        if (!formel.a.IsSet)
            Xsd.Element(A2063.b, formelwert_type, out formel.b, true);
        formel.b ??= new DecimalMb();
        Xsd.Element(A2063.c, formelwert_type, out formel.c, true);
        formel.Multiplikator = OptionalValue(A2063.Multi);
        Xsd.ComplexType_End();
        return formel;
    }

    protected Formel Formel10()
    {
        var formel = new Formel10();
        Xsd.ComplexType_Begin(false);
        Xsd.Element(A2063.a, formelwert_type, out formel.a, true);
        Xsd.Element(A2063.b, formelwert_type, out formel.b, true);
        formel.Multiplikator = OptionalValue(A2063.Multi);
        Xsd.ComplexType_End();
        return formel;
    }
}
