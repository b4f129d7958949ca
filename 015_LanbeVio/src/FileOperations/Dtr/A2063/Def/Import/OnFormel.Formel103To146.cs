/*
 * Reads formula definitions 103 through 146 from schema-shaped input into typed Formel objects.
 * Each FormelNNN method creates its result object and opens a complex type. It then pulls child
 * elements through Xsd.Element into the object's fields, closes the type and returns the object.
 * The sequence of calls mirrors the element order, and every ComplexType_Begin or Element_Begin is
 * paired with its End in reverse order. GroupFormel110 and GroupFormel120 read element runs shared
 * by several formulas, and each optional element read with false is replaced by a new DecimalMb
 * when it comes back null.
 */
using LanbeVio.DataTypes.Mb;

namespace LanbeVio.FileOperations.Dtr.A2063.Def.Import;

public partial class OnFormel
{
    /// <summary>
    /// Formel103 reads H, then the elements read by GroupFormel100, then a required r2 and an
    /// optional Multi.
    /// </summary>
    protected Formel Formel103()
    {
        Formel103 formel = new Formel103();

        Xsd.ComplexType_Begin();
        // H is read before the group's elements, so it must also come first in the input.
        Xsd.Element(A2063.H,           formelwert_type, out formel.H, true);
        GroupFormel100(formel);
        Xsd.Element(A2063.r2,          formelwert_type, out formel.r2, true);
        Xsd.Element(A2063.Multi,       formelwert_type, out formel.Multiplikator, false);
        // A missing Multi leaves the out value null, and this replacement gives callers a non-null
        // Multiplikator. Every formula here that reads Multi repeats the same step.
        if (formel.Multiplikator == null)
        {   formel.Multiplikator = new DecimalMb();         }
        Xsd.ComplexType_End();

        return formel;
    }

    /// <summary>
    /// Reads r and then n into the given object. It opens no complex type of its own, so callers
    /// invoke it between their ComplexType_Begin and ComplexType_End.
    /// </summary>
    protected void GroupFormel110(Formel110 formel)
    {
        Xsd.Element(A2063.r,           formelwert_type, out formel.r, true);
        Xsd.Element(A2063.n,           formelwert_type, out formel.n, true);
    }

    /// <summary>
    /// Formel110 reads only the shared r and n, followed by an optional Multi.
    /// </summary>
    protected Formel Formel110()
    {
        Formel110 formel = new Formel110();

        Xsd.ComplexType_Begin();
        GroupFormel110(formel);
        Xsd.Element(A2063.Multi,       formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null)
        {   formel.Multiplikator = new DecimalMb();         }
        Xsd.ComplexType_End();

        return formel;
    }

    /// <summary>
    /// Formel111 and Formel112 read the same sequence, H, r, n and optional Multi, and differ only
    /// in the result type they create.
    /// </summary>
    protected Formel Formel111()
    {
        Formel111 formel = new Formel111();

        Xsd.ComplexType_Begin();
        Xsd.Element(A2063.H,           formelwert_type, out formel.H, true);
        GroupFormel110(formel);
        Xsd.Element(A2063.Multi,       formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null)
        {   formel.Multiplikator = new DecimalMb();         }
        Xsd.ComplexType_End();

        return formel;
    }

    protected Formel Formel112()
    {
        Formel112 formel = new Formel112();

        Xsd.ComplexType_Begin();
        Xsd.Element(A2063.H,           formelwert_type, out formel.H, true);
        GroupFormel110(formel);
        Xsd.Element(A2063.Multi,       formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null)
        {   formel.Multiplikator = new DecimalMb();         }
        Xsd.ComplexType_End();

        return formel;
    }

    /// <summary>
    /// Formel113 follows Formel111's sequence with a required r2 inserted after n and before Multi.
    /// </summary>
    protected Formel Formel113()
    {
        Formel113 formel = new Formel113();

        Xsd.ComplexType_Begin();
        Xsd.Element(A2063.H,           formelwert_type, out formel.H, true);
        GroupFormel110(formel);
        Xsd.Element(A2063.r2,          formelwert_type, out formel.r2, true);
        Xsd.Element(A2063.Multi,       formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null)
        {   formel.Multiplikator = new DecimalMb();         }
        Xsd.ComplexType_End();

        return formel;
    }

    /// <summary>
    /// Reads a nested Punkte element holding an integer count n followed by n x/y pairs. For
    /// example, n = 3 reads x[0], y[0], x[1], y[1], x[2], y[2], so the input must interleave
    /// coordinates point by point. With n = 0 the loop reads nothing.
    /// </summary>
    protected void GroupFormel120(Formel120 formel)
    {
        // Element_Begin and ComplexType_Begin open the Punkte wrapper, and the two End calls at
        // the bottom close it in reverse order.
        Xsd.Element_Begin(A2063.Punkte);
        Xsd.ComplexType_Begin();
        Xsd.Element(A2063.n,           formelwert_type_int, out formel.n, true);
            // The x and y arrays are sized from n before the loop, so each out argument can target
            // an existing array slot.
            formel.x = InitArray<DecimalMb>(formel.n);
            formel.y = InitArray<DecimalMb>(formel.n);
        for (int i = 0; i < formel.n.Value; i++)
        {
        Xsd.Element(A2063.x,           formelwert_type, out formel.x[i], true);
        Xsd.Element(A2063.y,           formelwert_type, out formel.y[i], true);
        }
        Xsd.ComplexType_End();
        Xsd.Element_End();
    }

    /// <summary>
    /// Formel120 reads the Punkte block followed by an optional Multi.
    /// </summary>
    protected Formel Formel120()
    {
        Formel120 formel = new Formel120();

        Xsd.ComplexType_Begin();
        GroupFormel120(formel);
        Xsd.Element(A2063.Multi,       formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null)
        {   formel.Multiplikator = new DecimalMb();         }
        Xsd.ComplexType_End();

        return formel;
    }

    /// <summary>
    /// Formel121 and Formel122 both read H before the points and then an optional Multi. They
    /// differ only in the result type.
    /// </summary>
    protected Formel Formel121()
    {
        Formel121 formel = new Formel121();

        Xsd.ComplexType_Begin();
        Xsd.Element(A2063.H,           formelwert_type, out formel.H, true);
        GroupFormel120(formel);
        Xsd.Element(A2063.Multi,       formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null)
        {   formel.Multiplikator = new DecimalMb();         }
        Xsd.ComplexType_End();

        return formel;
    }

    protected Formel Formel122()
    {
        Formel122 formel = new Formel122();

        Xsd.ComplexType_Begin();
        Xsd.Element(A2063.H,           formelwert_type, out formel.H, true);
        GroupFormel120(formel);
        Xsd.Element(A2063.Multi,       formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null)
        {   formel.Multiplikator = new DecimalMb();         }
        Xsd.ComplexType_End();

        return formel;
    }

    /// <summary>
    /// Formel126 reads three integers k, l and m, then a Punkte block with the same layout as
    /// GroupFormel120 written inline, then Hk, Hl and Hm. It reads no Multi element, so
    /// Multiplikator is not set here.
    /// </summary>
    protected Formel Formel126()
    {
        Formel126 formel = new Formel126();

        Xsd.ComplexType_Begin();
        Xsd.Element(A2063.k,           formelwert_type_int, out formel.k, true);
        Xsd.Element(A2063.l,           formelwert_type_int, out formel.l, true);
        Xsd.Element(A2063.m,           formelwert_type_int, out formel.m, true);
        Xsd.Element_Begin(A2063.Punkte);
        Xsd.ComplexType_Begin();
        Xsd.Element(A2063.n,           formelwert_type_int, out formel.n, true);
            formel.x = InitArray<DecimalMb>(formel.n);
            formel.y = InitArray<DecimalMb>(formel.n);
        // The loop bound uses n.Value, so the count element must be read before any point, exactly
        // as the input orders them.
        for (int i = 0; i < formel.n.Value; i++)
        {
        Xsd.Element(A2063.x,           formelwert_type, out formel.x[i], true);
        Xsd.Element(A2063.y,           formelwert_type, out formel.y[i], true);
        }
        Xsd.ComplexType_End();
        Xsd.Element_End();
        // Hk, Hl and Hm come after the Punkte wrapper has been closed, at the level of the outer
        // complex type.
        Xsd.Element(A2063.Hk,          formelwert_type, out formel.Hk, true);
        Xsd.Element(A2063.Hl,          formelwert_type, out formel.Hl, true);
        Xsd.Element(A2063.Hm,          formelwert_type, out formel.Hm, true);
        Xsd.ComplexType_End();

        return formel;
    }

    /// <summary>
    /// Formel127 reads H, then three nested blocks that each carry their own count, then an
    /// optional Multi. Grundflaeche holds n x/y points, Deckflaeche holds m x_/y_ points and Kanten
    /// holds N integer K/K_ pairs.
    /// </summary>
    protected Formel Formel127()
    {
        Formel127 formel = new Formel127();

        Xsd.ComplexType_Begin();

        Xsd.Element(A2063.H,           formelwert_type, out formel.H, true);

        Xsd.Element_Begin(A2063.Grundflaeche);
        Xsd.ComplexType_Begin();
        Xsd.Element(A2063.n,           formelwert_type_int, out formel.n, true);
            formel.x = InitArray<DecimalMb>(formel.n);
            formel.y = InitArray<DecimalMb>(formel.n);
        for (int i = 0; i < formel.n.Value; i++)
        {
        Xsd.Element(A2063.x,           formelwert_type, out formel.x[i], true);
        Xsd.Element(A2063.y,           formelwert_type, out formel.y[i], true);
        }
        Xsd.ComplexType_End();
        Xsd.Element_End();

        Xsd.Element_Begin(A2063.Deckflaeche);
        Xsd.ComplexType_Begin();
        // m counts the Deckflaeche points separately from n, so x_ and y_ may differ in length
        // from x and y. For example, n = 4 and m = 3 give arrays of four and three entries.
        Xsd.Element(A2063.m,           formelwert_type_int, out formel.m, true);
            formel.x_ = InitArray<DecimalMb>(formel.m);
            formel.y_ = InitArray<DecimalMb>(formel.m);
        for (int i = 0; i < formel.m.Value; i++)
        {
        Xsd.Element(A2063.x_,          formelwert_type, out formel.x_[i], true);
        Xsd.Element(A2063.y_,          formelwert_type, out formel.y_[i], true);
        }
        Xsd.ComplexType_End();
        Xsd.Element_End();

        Xsd.Element_Begin(A2063.Kanten);
        Xsd.ComplexType_Begin();
        // N is read as an integer, and the K and K_ arrays hold IntMb values rather than the
        // decimal coordinates read above.
        Xsd.Element(A2063.N,           formelwert_type_int, out formel.N, true);
            formel.K  = InitArray<IntMb>(formel.N);
            formel.K_ = InitArray<IntMb>(formel.N);
        for (int i = 0; i < formel.N.Value; i++)
        {
        Xsd.Element(A2063.K,           formelwert_type_int, out formel.K[i], true);
        Xsd.Element(A2063.K_,          formelwert_type_int, out formel.K_[i], true);
        }
        Xsd.ComplexType_End();
        Xsd.Element_End();

        Xsd.Element(A2063.Multi,       formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null)
        {   formel.Multiplikator = new DecimalMb();         }

        Xsd.ComplexType_End();

        return formel;
    }

    /// <summary>
    /// Formel128 reads the Punkte block, a required ai and an optional Multi.
    /// </summary>
    protected Formel Formel128()
    {
        Formel128 formel = new Formel128();

        Xsd.ComplexType_Begin();
        GroupFormel120(formel);
        Xsd.Element(A2063.ai,          formelwert_type, out formel.ai, true);
        Xsd.Element(A2063.Multi,       formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null)
        {   formel.Multiplikator = new DecimalMb();         }
        Xsd.ComplexType_End();

        return formel;
    }

    /// <summary>
    /// Formel129 starts like Formel128, but after ai it reads Betai and Gammai with winkelwert_type
    /// instead of formelwert_type. It reads no Multi.
    /// </summary>
    protected Formel Formel129()
    {
        Formel129 formel = new Formel129();

        Xsd.ComplexType_Begin();
        GroupFormel120(formel);
        Xsd.Element(A2063.ai,          formelwert_type, out formel.ai, true);
        Xsd.Element(A2063.Betai,       winkelwert_type, out formel.Betai, true);
        Xsd.Element(A2063.Gammai,      winkelwert_type, out formel.Gammai, true);
        Xsd.ComplexType_End();

        return formel;
    }

    /// <summary>
    /// Formel136 reads a Punkte block of n x/y/z triples, then a Prismen block of m integer
    /// triples. The triples come from the Kj1, Kj2 and Kj3 elements and are stored in K1, K2 and
    /// K3. For example, n = 2 and m = 1 read x0, y0, z0, x1, y1, z1 and then Kj1, Kj2, Kj3 once.
    /// </summary>
    protected Formel Formel136()
    {
        Formel136 formel = new Formel136();

        Xsd.ComplexType_Begin();
        Xsd.Element_Begin(A2063.Punkte);
        Xsd.ComplexType_Begin();
        Xsd.Element(A2063.n,           formelwert_type_int, out formel.n, true);
            formel.x = InitArray<DecimalMb>(formel.n);
            formel.y = InitArray<DecimalMb>(formel.n);
            formel.z = InitArray<DecimalMb>(formel.n);
        for (int i = 0; i < formel.n.Value; i++)
        {
        Xsd.Element(A2063.x,           formelwert_type, out formel.x[i], true);
        Xsd.Element(A2063.y,           formelwert_type, out formel.y[i], true);
        Xsd.Element(A2063.z,           formelwert_type, out formel.z[i], true);
        }
        Xsd.ComplexType_End();
        Xsd.Element_End();

        Xsd.Element_Begin(A2063.Prismen);
        Xsd.ComplexType_Begin();
        Xsd.Element(A2063.m,           formelwert_type_int, out formel.m, true);
            formel.K1 = InitArray<IntMb>(formel.m);
            formel.K2 = InitArray<IntMb>(formel.m);
            formel.K3 = InitArray<IntMb>(formel.m);
        // The three K arrays are sized from m and each receives one value per index, so Kj1, Kj2
        // and Kj3 must repeat as a group m times.
        for (int i = 0; i < formel.m.Value; i++)
        {
        Xsd.Element(A2063.Kj1,         formelwert_type_int, out formel.K1[i], true);
        Xsd.Element(A2063.Kj2,         formelwert_type_int, out formel.K2[i], true);
        Xsd.Element(A2063.Kj3,         formelwert_type_int, out formel.K3[i], true);
        }
        Xsd.ComplexType_End();
        Xsd.Element_End();

        Xsd.Element(A2063.Multi,       formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null)
        {   formel.Multiplikator = new DecimalMb();         }

        Xsd.ComplexType_End();

        return formel;
    }

    /// <summary>
    /// Formel141 reads b, m, n1 and n in that order, then either H or l, then an optional Multi.
    /// Here m and n use formelwert_type, not the integer type used for counts in the point-list
    /// formulas.
    /// </summary>
    protected Formel Formel141()
    {
        Formel141 formel = new Formel141();

        Xsd.ComplexType_Begin();
        Xsd.Element(A2063.b,           formelwert_type, out formel.b, true);
        Xsd.Element(A2063.m,           formelwert_type, out formel.m, true);
        Xsd.Element(A2063.n1,          formelwert_type, out formel.n1, true);
        Xsd.Element(A2063.n,           formelwert_type, out formel.n, true);
        // H is tested first, so l is read only when the H test fails. When both tests fail,
        // neither field is read and reading continues with Multi.
        if (Xsd.TestElement(A2063.H))
        {
        Xsd.Element(A2063.H,           formelwert_type, out formel.H, true);
        }
        else if (Xsd.TestElement(A2063.l))
        {
        Xsd.Element(A2063.l,           formelwert_type, out formel.l, true);
        }
        Xsd.Element(A2063.Multi,       formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null)
        {   formel.Multiplikator = new DecimalMb();         }
        Xsd.ComplexType_End();

        return formel;
    }

    /// <summary>
    /// Formel142 reads the same sequence as Formel141 without n.
    /// </summary>
    protected Formel Formel142()
    {
        Formel142 formel = new Formel142();

        Xsd.ComplexType_Begin();
        Xsd.Element(A2063.b,           formelwert_type, out formel.b, true);
        Xsd.Element(A2063.m,           formelwert_type, out formel.m, true);
        Xsd.Element(A2063.n1,          formelwert_type, out formel.n1, true);
        if (Xsd.TestElement(A2063.H))
        {
        Xsd.Element(A2063.H,           formelwert_type, out formel.H, true);
        }
        else if (Xsd.TestElement(A2063.l))
        {
        Xsd.Element(A2063.l,           formelwert_type, out formel.l, true);
        }
        Xsd.Element(A2063.Multi,       formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null)
        {   formel.Multiplikator = new DecimalMb();         }
        Xsd.ComplexType_End();

        return formel;
    }

    /// <summary>
    /// Formel143 reads the same sequence as Formel141 without n1.
    /// </summary>
    protected Formel Formel143()
    {
        Formel143 formel = new Formel143();

        Xsd.ComplexType_Begin();
        Xsd.Element(A2063.b,           formelwert_type, out formel.b, true);
        Xsd.Element(A2063.m,           formelwert_type, out formel.m, true);
        Xsd.Element(A2063.n,           formelwert_type, out formel.n, true);
        if (Xsd.TestElement(A2063.H))
        {
        Xsd.Element(A2063.H,           formelwert_type, out formel.H, true);
        }
        else if (Xsd.TestElement(A2063.l))
        {
        Xsd.Element(A2063.l,           formelwert_type, out formel.l, true);
        }
        Xsd.Element(A2063.Multi,       formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null)
        {   formel.Multiplikator = new DecimalMb();         }
        Xsd.ComplexType_End();

        return formel;
    }

    /// <summary>
    /// Formel144 reads only b and m before the choice between H and l.
    /// </summary>
    protected Formel Formel144()
    {
        Formel144 formel = new Formel144();

        Xsd.ComplexType_Begin();
        Xsd.Element(A2063.b,           formelwert_type, out formel.b, true);
        Xsd.Element(A2063.m,           formelwert_type, out formel.m, true);
        if (Xsd.TestElement(A2063.H))
        {
        Xsd.Element(A2063.H,           formelwert_type, out formel.H, true);
        }
        else if (Xsd.TestElement(A2063.l))
        {
        Xsd.Element(A2063.l,           formelwert_type, out formel.l, true);
        }
        Xsd.Element(A2063.Multi,       formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null)
        {   formel.Multiplikator = new DecimalMb();         }
        Xsd.ComplexType_End();

        return formel;
    }

    /// <summary>
    /// Formel145 reads b, m, n and a required H with no choice between H and l, followed by an
    /// optional Multi.
    /// </summary>
    protected Formel Formel145()
    {
        Formel145 formel = new Formel145();

        Xsd.ComplexType_Begin();
        Xsd.Element(A2063.b,           formelwert_type, out formel.b, true);
        Xsd.Element(A2063.m,           formelwert_type, out formel.m, true);
        Xsd.Element(A2063.n,           formelwert_type, out formel.n, true);
        Xsd.Element(A2063.H,           formelwert_type, out formel.H, true);
        Xsd.Element(A2063.Multi,       formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null)
        {   formel.Multiplikator = new DecimalMb();         }
        Xsd.ComplexType_End();

        return formel;
    }

    /// <summary>
    /// Formel146 reads Formel145's sequence and adds an optional l. Like Multi, l becomes a new
    /// DecimalMb when absent, so both fields are non-null after the read.
    /// </summary>
    protected Formel Formel146()
    {
        Formel146 formel = new Formel146();

        Xsd.ComplexType_Begin();
        Xsd.Element(A2063.b,           formelwert_type, out formel.b, true);
        Xsd.Element(A2063.m,           formelwert_type, out formel.m, true);
        Xsd.Element(A2063.n,           formelwert_type, out formel.n, true);
        Xsd.Element(A2063.H,           formelwert_type, out formel.H, true);
        Xsd.Element(A2063.l,           formelwert_type, out formel.l, false);
        if (formel.l == null)
        {   formel.l = new DecimalMb();                     }
        Xsd.Element(A2063.Multi,       formelwert_type, out formel.Multiplikator, false);
        if (formel.Multiplikator == null)
        {   formel.Multiplikator = new DecimalMb();         }
        Xsd.ComplexType_End();

        return formel;
    }
}
