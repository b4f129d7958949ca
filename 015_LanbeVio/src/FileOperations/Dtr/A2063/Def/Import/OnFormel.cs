/*
 * Reads formula elements from an XSD-driven import into typed formula objects, with one method per
 * formula number. Each FormelNN method creates its own object and opens a complex type with
 * Xsd.ComplexType_Begin(false). It then fills the fields through the out parameters of
 * Xsd.Element, every one typed with the shared formelwert_type, and closes with
 * Xsd.ComplexType_End before returning the object as the common Formel type. Runs of elements used
 * by several formulas are read by GroupFormel20, 30, 40 and 50. Optional elements are checked with
 * Xsd.TestElement before they are read, and most formulas end by reading Multi and putting a new
 * DecimalMb in place of a null result.
 */
using LanbeVio.DataTypes.Mb;

namespace LanbeVio.FileOperations.Dtr.A2063.Def.Import;

public partial class OnFormel
{
    /// <summary>
    /// Reads H, a and b with exc: true, then reads Multi with exc left at its default. The Multi
    /// read is the only one here without exc: true, and it is followed by a null check.
    /// </summary>
    protected Formel Formel11()
    {
        Formel11 formel = new Formel11();
        Xsd.ComplexType_Begin(false);
        Xsd.Element(A2063.H, formelwert_type, out formel.H, exc: true);
        Xsd.Element(A2063.a, formelwert_type, out formel.a, exc: true);
        Xsd.Element(A2063.b, formelwert_type, out formel.b, exc: true);
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        // When the Multi read leaves Multiplikator null, a new DecimalMb takes its place, so
        // callers never receive a formula whose Multiplikator is null. Every method below that
        // reads Multi repeats this guard.
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    /// <summary>
    /// Reads the same elements in the same order as Formel11, with the same Multi fallback. Only
    /// the type of the created object differs.
    /// </summary>
    protected Formel Formel12()
    {
        Formel12 formel = new Formel12();
        Xsd.ComplexType_Begin(false);
        Xsd.Element(A2063.H, formelwert_type, out formel.H, exc: true);
        Xsd.Element(A2063.a, formelwert_type, out formel.a, exc: true);
        Xsd.Element(A2063.b, formelwert_type, out formel.b, exc: true);
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    protected Formel Formel13()
    {
        Formel13 formel = new Formel13();
        Xsd.ComplexType_Begin(false);
        Xsd.Element(A2063.H, formelwert_type, out formel.H, exc: true);
        Xsd.Element(A2063.a, formelwert_type, out formel.a, exc: true);
        Xsd.Element(A2063.b, formelwert_type, out formel.b, exc: true);
        // At most one of a2 and b2 is read. a2 is tested first, and b2 is only tested when a2 is
        // not found. When neither element matches, both fields keep the values the new Formel13
        // gave them, and reading goes straight on to Multi.
        if (Xsd.TestElement(A2063.a2))
        {
            Xsd.Element(A2063.a2, formelwert_type, out formel.a2, exc: true);
        }
        else if (Xsd.TestElement(A2063.b2))
        {
            Xsd.Element(A2063.b2, formelwert_type, out formel.b2, exc: true);
        }
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    /// <summary>
    /// Unlike Formel13, this method reads a2 with no TestElement check and exc: true, and it has no
    /// b2 at all.
    /// </summary>
    protected Formel Formel14()
    {
        Formel14 formel = new Formel14();
        Xsd.ComplexType_Begin(false);
        Xsd.Element(A2063.H, formelwert_type, out formel.H, exc: true);
        Xsd.Element(A2063.a, formelwert_type, out formel.a, exc: true);
        Xsd.Element(A2063.b, formelwert_type, out formel.b, exc: true);
        Xsd.Element(A2063.a2, formelwert_type, out formel.a2, exc: true);
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    /// <summary>
    /// Reads a2 and then b2, both with no TestElement check, so both are handled like the H, a and
    /// b before them.
    /// </summary>
    protected Formel Formel15()
    {
        Formel15 formel = new Formel15();
        Xsd.ComplexType_Begin(false);
        Xsd.Element(A2063.H, formelwert_type, out formel.H, exc: true);
        Xsd.Element(A2063.a, formelwert_type, out formel.a, exc: true);
        Xsd.Element(A2063.b, formelwert_type, out formel.b, exc: true);
        Xsd.Element(A2063.a2, formelwert_type, out formel.a2, exc: true);
        Xsd.Element(A2063.b2, formelwert_type, out formel.b2, exc: true);
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    /// <summary>
    /// Reads a, c and lowercase h, which uses the A2063.h key and the h field, not H. It does not
    /// call ComplexType_Begin or ComplexType_End, so it must run between those calls in a caller.
    /// Formel21, 22, 23 and 27 pass their own objects here as Formel20.
    /// </summary>
    protected void GroupFormel20(Formel20 formel)
    {
        Xsd.Element(A2063.a, formelwert_type, out formel.a, exc: true);
        Xsd.Element(A2063.c, formelwert_type, out formel.c, exc: true);
        Xsd.Element(A2063.h, formelwert_type, out formel.h, exc: true);
    }

    /// <summary>
    /// Has no H element and starts directly with the a, c, h group before Multi.
    /// </summary>
    protected Formel Formel20()
    {
        Formel20 formel = new Formel20();
        Xsd.ComplexType_Begin(false);
        GroupFormel20(formel);
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    /// <summary>
    /// Reads H ahead of the a, c, h group. Apart from the created type, this is the same sequence
    /// as Formel22.
    /// </summary>
    protected Formel Formel21()
    {
        Formel21 formel = new Formel21();
        Xsd.ComplexType_Begin(false);
        Xsd.Element(A2063.H, formelwert_type, out formel.H, exc: true);
        GroupFormel20(formel);
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    /// <summary>
    /// Same element sequence and Multi fallback as Formel21.
    /// </summary>
    protected Formel Formel22()
    {
        Formel22 formel = new Formel22();
        Xsd.ComplexType_Begin(false);
        Xsd.Element(A2063.H, formelwert_type, out formel.H, exc: true);
        GroupFormel20(formel);
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    protected Formel Formel23()
    {
        Formel23 formel = new Formel23();
        Xsd.ComplexType_Begin(false);
        Xsd.Element(A2063.H, formelwert_type, out formel.H, exc: true);
        GroupFormel20(formel);
        // These three tests are independent ifs rather than an else-if chain, so any subset of a2,
        // c2 and h2 may be read, always in that order. For example, input holding a2 and h2 but no
        // c2 fills a2, skips c2, then fills h2.
        if (Xsd.TestElement(A2063.a2))
        {
            Xsd.Element(A2063.a2, formelwert_type, out formel.a2, exc: true);
        }
        if (Xsd.TestElement(A2063.c2))
        {
            Xsd.Element(A2063.c2, formelwert_type, out formel.c2, exc: true);
        }
        if (Xsd.TestElement(A2063.h2))
        {
            Xsd.Element(A2063.h2, formelwert_type, out formel.h2, exc: true);
        }
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    /// <summary>
    /// Reads a2, c2 and h2 with no TestElement checks and exc: true, where Formel23 only reads
    /// those that are present.
    /// </summary>
    protected Formel Formel27()
    {
        Formel27 formel = new Formel27();
        Xsd.ComplexType_Begin(false);
        Xsd.Element(A2063.H, formelwert_type, out formel.H, exc: true);
        GroupFormel20(formel);
        Xsd.Element(A2063.a2, formelwert_type, out formel.a2, exc: true);
        Xsd.Element(A2063.c2, formelwert_type, out formel.c2, exc: true);
        Xsd.Element(A2063.h2, formelwert_type, out formel.h2, exc: true);
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    /// <summary>
    /// Reads a, b, c and d. As with the other group methods, the caller owns the surrounding Begin
    /// and End.
    /// </summary>
    protected void GroupFormel30(Formel30 formel)
    {
        Xsd.Element(A2063.a, formelwert_type, out formel.a, exc: true);
        Xsd.Element(A2063.b, formelwert_type, out formel.b, exc: true);
        Xsd.Element(A2063.c, formelwert_type, out formel.c, exc: true);
        Xsd.Element(A2063.d, formelwert_type, out formel.d, exc: true);
    }

    /// <summary>
    /// Formel30 through Formel33 never read Multi and never assign Multiplikator in this class. Any
    /// value it holds comes from the constructor of the created object.
    /// </summary>
    protected Formel Formel30()
    {
        Formel30 formel = new Formel30();
        Xsd.ComplexType_Begin(false);
        GroupFormel30(formel);
        Xsd.ComplexType_End();
        return formel;
    }

    /// <summary>
    /// Reads H and then the a, b, c, d group, with no trailing Multi.
    /// </summary>
    protected Formel Formel31()
    {
        Formel31 formel = new Formel31();
        Xsd.ComplexType_Begin(false);
        Xsd.Element(A2063.H, formelwert_type, out formel.H, exc: true);
        GroupFormel30(formel);
        Xsd.ComplexType_End();
        return formel;
    }

    /// <summary>
    /// Same element sequence as Formel31; only the created type differs.
    /// </summary>
    protected Formel Formel32()
    {
        Formel32 formel = new Formel32();
        Xsd.ComplexType_Begin(false);
        Xsd.Element(A2063.H, formelwert_type, out formel.H, exc: true);
        GroupFormel30(formel);
        Xsd.ComplexType_End();
        return formel;
    }

    protected Formel Formel33()
    {
        Formel33 formel = new Formel33();
        Xsd.ComplexType_Begin(false);
        Xsd.Element(A2063.H, formelwert_type, out formel.H, exc: true);
        GroupFormel30(formel);
        // A four-way chain in which only the first of a2, b2, c2 and d2 that TestElement finds is
        // read. For example, when both b2 and d2 are present, b2 is read and d2 is never reached
        // here. The complex type is then closed.
        if (Xsd.TestElement(A2063.a2))
        {
            Xsd.Element(A2063.a2, formelwert_type, out formel.a2, exc: true);
        }
        else if (Xsd.TestElement(A2063.b2))
        {
            Xsd.Element(A2063.b2, formelwert_type, out formel.b2, exc: true);
        }
        else if (Xsd.TestElement(A2063.c2))
        {
            Xsd.Element(A2063.c2, formelwert_type, out formel.c2, exc: true);
        }
        else if (Xsd.TestElement(A2063.d2))
        {
            Xsd.Element(A2063.d2, formelwert_type, out formel.d2, exc: true);
        }
        Xsd.ComplexType_End();
        return formel;
    }

    /// <summary>
    /// Reads g and then lowercase h. Formel41, 42, 43 and 46 to 49 pass their objects here as
    /// Formel40.
    /// </summary>
    protected void GroupFormel40(Formel40 formel)
    {
        Xsd.Element(A2063.g, formelwert_type, out formel.g, exc: true);
        Xsd.Element(A2063.h, formelwert_type, out formel.h, exc: true);
    }

    /// <summary>
    /// Has no H and reads only the g, h group before Multi.
    /// </summary>
    protected Formel Formel40()
    {
        Formel40 formel = new Formel40();
        Xsd.ComplexType_Begin(false);
        GroupFormel40(formel);
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    /// <summary>
    /// Reads H before the g, h group. Apart from the created type, this is the same as Formel42.
    /// </summary>
    protected Formel Formel41()
    {
        Formel41 formel = new Formel41();
        Xsd.ComplexType_Begin(false);
        Xsd.Element(A2063.H, formelwert_type, out formel.H, exc: true);
        GroupFormel40(formel);
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    /// <summary>
    /// Same element sequence and Multi fallback as Formel41.
    /// </summary>
    protected Formel Formel42()
    {
        Formel42 formel = new Formel42();
        Xsd.ComplexType_Begin(false);
        Xsd.Element(A2063.H, formelwert_type, out formel.H, exc: true);
        GroupFormel40(formel);
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    protected Formel Formel43()
    {
        Formel43 formel = new Formel43();
        Xsd.ComplexType_Begin(false);
        Xsd.Element(A2063.H, formelwert_type, out formel.H, exc: true);
        GroupFormel40(formel);
        // Either g2 or h2 is read, never both, with g2 taking precedence. When neither is found,
        // reading continues with Multi.
        if (Xsd.TestElement(A2063.g2))
        {
            Xsd.Element(A2063.g2, formelwert_type, out formel.g2, exc: true);
        }
        else if (Xsd.TestElement(A2063.h2))
        {
            Xsd.Element(A2063.h2, formelwert_type, out formel.h2, exc: true);
        }
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    /// <summary>
    /// After g and h, the nested part is read by SubFormelx6 and its result is stored in sx6. That
    /// read runs inside this formula's complex type, between the group and Multi.
    /// </summary>
    protected Formel Formel46()
    {
        Formel46 formel = new Formel46();
        Xsd.ComplexType_Begin(false);
        GroupFormel40(formel);
        formel.sx6 = SubFormelx6();
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    protected Formel Formel47()
    {
        Formel47 formel = new Formel47();
        Xsd.ComplexType_Begin(false);
        // Here the sub-formula is read before the g, h group, where Formel46, 48 and 49 read it
        // after the group. Keep this order when changing the method.
        formel.sx7 = SubFormelx7();
        GroupFormel40(formel);
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    /// <summary>
    /// Same layout as Formel46, but SubFormelx8 fills sx8 between the group and Multi.
    /// </summary>
    protected Formel Formel48()
    {
        Formel48 formel = new Formel48();
        Xsd.ComplexType_Begin(false);
        GroupFormel40(formel);
        formel.sx8 = SubFormelx8();
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    /// <summary>
    /// Same layout as Formel46, with SubFormelx9 filling sx9 before Multi is read.
    /// </summary>
    protected Formel Formel49()
    {
        Formel49 formel = new Formel49();
        Xsd.ComplexType_Begin(false);
        GroupFormel40(formel);
        formel.sx9 = SubFormelx9();
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    /// <summary>
    /// Reads a, b and c. Formel51, 52, 53 and 56 to 59 pass their objects here as Formel50.
    /// </summary>
    protected void GroupFormel50(Formel50 formel)
    {
        Xsd.Element(A2063.a, formelwert_type, out formel.a, exc: true);
        Xsd.Element(A2063.b, formelwert_type, out formel.b, exc: true);
        Xsd.Element(A2063.c, formelwert_type, out formel.c, exc: true);
    }

    /// <summary>
    /// Has no H and reads the a, b, c group directly before Multi.
    /// </summary>
    protected Formel Formel50()
    {
        Formel50 formel = new Formel50();
        Xsd.ComplexType_Begin(false);
        GroupFormel50(formel);
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    /// <summary>
    /// Reads H before the a, b, c group. Apart from the created type, this is the same as Formel52.
    /// </summary>
    protected Formel Formel51()
    {
        Formel51 formel = new Formel51();
        Xsd.ComplexType_Begin(false);
        Xsd.Element(A2063.H, formelwert_type, out formel.H, exc: true);
        GroupFormel50(formel);
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    /// <summary>
    /// Same element sequence and Multi fallback as Formel51.
    /// </summary>
    protected Formel Formel52()
    {
        Formel52 formel = new Formel52();
        Xsd.ComplexType_Begin(false);
        Xsd.Element(A2063.H, formelwert_type, out formel.H, exc: true);
        GroupFormel50(formel);
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    protected Formel Formel53()
    {
        Formel53 formel = new Formel53();
        Xsd.ComplexType_Begin(false);
        Xsd.Element(A2063.H, formelwert_type, out formel.H, exc: true);
        GroupFormel50(formel);
        // Only the first of a2, b2 and c2 that TestElement finds is read. When none is found, the
        // method moves on to Multi with those fields unchanged.
        if (Xsd.TestElement(A2063.a2))
        {
            Xsd.Element(A2063.a2, formelwert_type, out formel.a2, exc: true);
        }
        else if (Xsd.TestElement(A2063.b2))
        {
            Xsd.Element(A2063.b2, formelwert_type, out formel.b2, exc: true);
        }
        else if (Xsd.TestElement(A2063.c2))
        {
            Xsd.Element(A2063.c2, formelwert_type, out formel.c2, exc: true);
        }
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    /// <summary>
    /// Counterpart of Formel46 built on the a, b, c group, with SubFormelx6 read between the group
    /// and Multi.
    /// </summary>
    protected Formel Formel56()
    {
        Formel56 formel = new Formel56();
        Xsd.ComplexType_Begin(false);
        GroupFormel50(formel);
        formel.sx6 = SubFormelx6();
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    protected Formel Formel57()
    {
        Formel57 formel = new Formel57();
        Xsd.ComplexType_Begin(false);
        // As in Formel47, the sub-formula is read before the group, unlike the other three
        // sub-formula methods based on Formel50.
        formel.sx7 = SubFormelx7();
        GroupFormel50(formel);
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    /// <summary>
    /// Counterpart of Formel48: SubFormelx8 fills sx8 after the a, b, c group.
    /// </summary>
    protected Formel Formel58()
    {
        Formel58 formel = new Formel58();
        Xsd.ComplexType_Begin(false);
        GroupFormel50(formel);
        formel.sx8 = SubFormelx8();
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }

    /// <summary>
    /// Counterpart of Formel49: SubFormelx9 fills sx9 after the a, b, c group, followed by Multi
    /// and its null fallback.
    /// </summary>
    protected Formel Formel59()
    {
        Formel59 formel = new Formel59();
        Xsd.ComplexType_Begin(false);
        GroupFormel50(formel);
        formel.sx9 = SubFormelx9();
        Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, exc: default);
        if (formel.Multiplikator == null)
        {
            formel.Multiplikator = new DecimalMb();
        }
        Xsd.ComplexType_End();
        return formel;
    }
}
