/*
 * Builds formula objects from a structured reader. Each method creates one Formel subtype, opens a
 * complex type on Xsd, reads that formula's value elements in a fixed order into the object's
 * fields, closes the complex type and returns the object. Several formulas share a leading or
 * trailing sequence through GroupFormel helpers. These helpers read into an object the caller has
 * already created and opened, so they have to be called between ComplexType_Begin and
 * ComplexType_End. Elements read with a final false argument can come back null, and the code
 * replaces a null Multiplikator, and a few other optional values, with a new DecimalMb.
 */
using LanbeVio.DataTypes.Mb;
using static LanbeVio.FileOperations.Dtr.A2063.Def.A2063Reader;
namespace LanbeVio.FileOperations.Dtr.A2063.Def.Import
{
    public partial class OnFormel
    {
        //412 Trapez

        protected Formel Formel412()
        {
            // ComplexType_Begin and ComplexType_End bracket every read of this formula, and the
            // order of the Element calls is the order in which the elements are consumed.
            Formel412 formel = new Formel412();
            Xsd.ComplexType_Begin();
            // H and r1 are alternatives: TestElement checks which one comes next and only that one
            // is read. If neither is present, both fields stay unset and reading goes straight on
            // to the required r.
            if (Xsd.TestElement(A2063.H))
                Xsd.Element(A2063.H, formelwert_type, out formel.H);
            else if (Xsd.TestElement(A2063.r1))
                Xsd.Element(A2063.r1, formelwert_type, out formel.r1);
            Xsd.Element(A2063.r, formelwert_type, out formel.r);
            // Multi is read as optional (false). When it is absent the field comes back null and
            // is replaced by a new DecimalMb, a pattern repeated in every method here except
            // Formel511.
            Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, false);
            if (formel.Multiplikator == null)
                formel.Multiplikator = new DecimalMb();
            // Closes the scope opened at the start; the object is returned through the base type
            // Formel.
            Xsd.ComplexType_End();
            return formel;
        }

        //413 Trapez mit Innenverrohrung

        protected Formel Formel413()
        {
            Formel413 formel = new Formel413();
            Xsd.ComplexType_Begin();
            // Here the alternative is H or r, and r1 and r2 are read afterwards in either case;
            // for example, an input of r, r1, r2 leaves H unset.
            if (Xsd.TestElement(A2063.H))
                Xsd.Element(A2063.H, formelwert_type, out formel.H);
            else if (Xsd.TestElement(A2063.r))
                Xsd.Element(A2063.r, formelwert_type, out formel.r);
            Xsd.Element(A2063.r1, formelwert_type, out formel.r1);
            Xsd.Element(A2063.r2, formelwert_type, out formel.r2);
            Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, false);
            if (formel.Multiplikator == null)
                formel.Multiplikator = new DecimalMb();
            Xsd.ComplexType_End();
            return formel;
        }

        //421 Trapez ohne Seitenneigung
        protected Formel Formel421()
        {
            Formel421 formel = new Formel421();
            Xsd.ComplexType_Begin();
            // Reads a, b and c in that order, with no height element at all.
            Xsd.Element(A2063.a, formelwert_type, out formel.a);
            Xsd.Element(A2063.b, formelwert_type, out formel.b);
            Xsd.Element(A2063.c, formelwert_type, out formel.c);
            Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, false);
            if (formel.Multiplikator == null)
                formel.Multiplikator = new DecimalMb();
            Xsd.ComplexType_End();
            return formel;
        }

        //431 Trapez
        protected Formel Formel431()
        {
            Formel431 formel = new Formel431();
            Xsd.ComplexType_Begin();
            // Unlike Formel412, H is mandatory here and no r1 alternative is accepted; the
            // sequence is always H, r, then the optional Multi.
            Xsd.Element(A2063.H, formelwert_type, out formel.H);
            Xsd.Element(A2063.r, formelwert_type, out formel.r);
            Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, false);
            if (formel.Multiplikator == null)
                formel.Multiplikator = new DecimalMb();
            Xsd.ComplexType_End();
            return formel;
        }

        //432 Trapez mit Innenverrohrung
        protected Formel Formel432()
        {
            Formel432 formel = new Formel432();
            Xsd.ComplexType_Begin();
            Xsd.Element(A2063.H, formelwert_type, out formel.H);
            // D1 and D2 take the place of the r1/r2 pair read by Formel413, after a required H.
            Xsd.Element(A2063.D1, formelwert_type, out formel.D1);
            Xsd.Element(A2063.D2, formelwert_type, out formel.D2);
            Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, false);
            if (formel.Multiplikator == null)
                formel.Multiplikator = new DecimalMb();
            Xsd.ComplexType_End();
            return formel;
        }


        //500 a) Dreieck
        protected void GroupFormel500(Formel500 formel)
        {
            // Reads a then b into the object passed in, so the caller must already have opened the
            // complex type. Formel501 reuses this to read the same pair after its own H.
            Xsd.Element(A2063.a, formelwert_type, out formel.a);
            Xsd.Element(A2063.b, formelwert_type, out formel.b);
        }

        protected Formel Formel500()
        {
            Formel500 formel = new Formel500();
            Xsd.ComplexType_Begin();
            GroupFormel500(formel);
            Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, false);
            if (formel.Multiplikator == null)
                formel.Multiplikator = new DecimalMb();
            Xsd.ComplexType_End();
            return formel;
        }


        //501 Trapez
        protected Formel Formel501()
        {
            Formel501 formel = new Formel501();
            Xsd.ComplexType_Begin();
            Xsd.Element(A2063.H, formelwert_type, out formel.H);
            // H is read before the shared a/b group, so in the input H must come before a and b.
            GroupFormel500(formel);
            Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, false);
            if (formel.Multiplikator == null)
                formel.Multiplikator = new DecimalMb();
            Xsd.ComplexType_End();
            return formel;
        }

        // Trapez mit asymetrischem Innenrohr
        protected void GroupFormel502(Formel502 formel)
        {
            // Reads a, c and h in that order, where h is a separate element from H. Formel502 uses
            // this group alone and Formel503 puts H in front of it.
            Xsd.Element(A2063.a, formelwert_type, out formel.a);
            Xsd.Element(A2063.c, formelwert_type, out formel.c);
            Xsd.Element(A2063.h, formelwert_type, out formel.h);
        }


        protected Formel Formel502()
        {
            Formel502 formel = new Formel502();
            Xsd.ComplexType_Begin();
            GroupFormel502(formel);

            Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, false);
            if (formel.Multiplikator == null)
                formel.Multiplikator = new DecimalMb();
            Xsd.ComplexType_End();           
            return formel;
        }

        protected Formel Formel503()
        {
            Formel503 formel = new Formel503();
            Xsd.ComplexType_Begin();
            Xsd.Element(A2063.H, formelwert_type, out formel.H);
            GroupFormel502(formel);
            Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, false);
            if (formel.Multiplikator == null)
                formel.Multiplikator = new DecimalMb();
            Xsd.ComplexType_End();
            return formel;
        }


        //511 Mehrflügelige Einläufe      
        protected Formel Formel511()
        {
            Formel511 formel = new Formel511();
            Xsd.ComplexType_Begin();
            Xsd.Element(A2063.H, formelwert_type, out formel.H);
            // a1 is required, while a2 to a4 are optional and each one is defaulted to a new
            // DecimalMb when missing, so all four fields are non-null afterwards. This formula
            // reads no Multi element.
            Xsd.Element(A2063.a1, formelwert_type, out formel.a1);
            Xsd.Element(A2063.a2, formelwert_type, out formel.a2, false);
            if (formel.a2 == null)
                formel.a2 = new DecimalMb();
            Xsd.Element(A2063.a3, formelwert_type, out formel.a3, false);
            if (formel.a3 == null)
                formel.a3 = new DecimalMb();
            Xsd.Element(A2063.a4, formelwert_type, out formel.a4, false);
            if (formel.a4 == null)
                formel.a4 = new DecimalMb();
            Xsd.ComplexType_End();
            return formel;
        }



        protected Formel Formel520()
        {
            Formel520 formel = new Formel520();
            Xsd.ComplexType_Begin();
            // The points sit in a nested Punkte element with its own complex type. The element and
            // the inner type must both be closed, in reverse order, before Multi is read at the
            // outer level.
            Xsd.Element_Begin(A2063.Punkte);
            Xsd.ComplexType_Begin();
            // n is read with the integer type and sizes both coordinate arrays; formel.n itself is
            // passed to InitArray, while the loop uses n.Value as its count.
            Xsd.Element(A2063.n, formelwert_type_int, out formel.n);
            formel.x = InitArray<DecimalMb>(formel.n);
            formel.y = InitArray<DecimalMb>(formel.n);

            // Coordinates are interleaved per point: for n = 3 the reads go x, y, x, y, x, y,
            // filling x[0], y[0], x[1], and so on. With n = 0 no coordinates are read.
            for (int i = 0; i < formel.n.Value; i++)
            {
                Xsd.Element(A2063.x, formelwert_type, out formel.x[i]);
                Xsd.Element(A2063.y, formelwert_type, out formel.y[i]);
            }

            // The inner complex type and then the Punkte element are closed before Multi; reading
            // Multi earlier would look for it inside Punkte.
            Xsd.ComplexType_End();
            Xsd.Element_End();

            Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator,false);
            if (formel.Multiplikator == null)
                formel.Multiplikator = new DecimalMb();

            Xsd.ComplexType_End();
            return formel;
        }

        //530 Kreisring
        protected void GroupFormel530(Formel530 formel)
        {            
            // Phi uses the angle type and is optional, but unlike Multiplikator no default is
            // substituted, so formel.Phi can still be null afterwards. The r element is required.
            Xsd.Element(A2063.Phi, winkelwert_type, out formel.Phi, false);            
            Xsd.Element(A2063.r, formelwert_type, out formel.r);
        }


        protected Formel Formel530()
        {
            Formel530 formel = new Formel530();
            Xsd.ComplexType_Begin();
            GroupFormel530(formel);

            Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, false);
            if (formel.Multiplikator == null)
                formel.Multiplikator = new DecimalMb();
            Xsd.ComplexType_End();
            return formel;
        }

        protected Formel Formel531()
        {
            Formel531 formel = new Formel531();
            Xsd.ComplexType_Begin();
            // Formel531, Formel532 and Formel536 read exactly the same sequence (H, Phi, r,
            // Multi); only the type of the created object differs.
            Xsd.Element(A2063.H, formelwert_type, out formel.H);
            GroupFormel530(formel);
            Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, false);
            if (formel.Multiplikator == null)
                formel.Multiplikator = new DecimalMb();
            Xsd.ComplexType_End();
            return formel;
        }

        protected Formel Formel532()
        {
            Formel532 formel = new Formel532();
            Xsd.ComplexType_Begin();
            Xsd.Element(A2063.H, formelwert_type, out formel.H);
            GroupFormel530(formel);
            Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, false);
            if (formel.Multiplikator == null)
                formel.Multiplikator = new DecimalMb();
            Xsd.ComplexType_End();
            return formel;
        }

        protected Formel Formel533()
        {
            Formel533 formel = new Formel533();
            Xsd.ComplexType_Begin();
            Xsd.Element(A2063.H, formelwert_type, out formel.H);
            GroupFormel530(formel);
            // r2 follows the shared Phi/r group, giving the sequence H, Phi, r, r2, then the
            // optional Multi.
            Xsd.Element(A2063.r2, formelwert_type, out formel.r2);
            Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, false);
            if (formel.Multiplikator == null)
                formel.Multiplikator = new DecimalMb();
            Xsd.ComplexType_End();
            return formel;
        }

        protected Formel Formel536()
        {
            Formel536 formel = new Formel536();
            Xsd.ComplexType_Begin();
            Xsd.Element(A2063.H, formelwert_type, out formel.H);
            GroupFormel530(formel);
            Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, false);
            if (formel.Multiplikator == null)
                formel.Multiplikator = new DecimalMb();
            Xsd.ComplexType_End();
            return formel;
        }

        //550 Gleichschenklig
        protected void GroupFormel550(Formel550 formel)
        {
            // Same a/b sequence as GroupFormel500 and GroupFormel560, but typed to Formel550 so
            // that Formel551 can put H in front of it.
            Xsd.Element(A2063.a, formelwert_type, out formel.a);
            Xsd.Element(A2063.b, formelwert_type, out formel.b);
        }

        protected Formel Formel550()
        {
            Formel550 formel = new Formel550();
            Xsd.ComplexType_Begin();
            GroupFormel550(formel);
            Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, false);
            if (formel.Multiplikator == null)
                formel.Multiplikator = new DecimalMb();
            Xsd.ComplexType_End();
            return formel;
        }

        protected Formel Formel551()
        {
            Formel551 formel = new Formel551();
            Xsd.ComplexType_Begin();
            // As with the other paired formulas, the only difference from Formel550 is the leading
            // required H.
            Xsd.Element(A2063.H, formelwert_type, out formel.H);
            GroupFormel550(formel);
            Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, false);
            if (formel.Multiplikator == null)
                formel.Multiplikator = new DecimalMb();
            Xsd.ComplexType_End();
            return formel;
        }

        //560 Rechtwinklig
        protected void GroupFormel560(Formel560 formel)
        {
            // Reads the same a/b pair as GroupFormel550, typed to Formel560 for use by Formel560
            // and Formel561.
            Xsd.Element(A2063.a, formelwert_type, out formel.a);
            Xsd.Element(A2063.b, formelwert_type, out formel.b);
        }

        protected Formel Formel560()
        {
            Formel560 formel = new Formel560();
            Xsd.ComplexType_Begin();
            GroupFormel560(formel);
            Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, false);
            if (formel.Multiplikator == null)
                formel.Multiplikator = new DecimalMb();
            Xsd.ComplexType_End();
            return formel;
        }

        protected Formel Formel561()
        {
            Formel561 formel = new Formel561();
            Xsd.ComplexType_Begin();
            Xsd.Element(A2063.H, formelwert_type, out formel.H);
            GroupFormel560(formel);
            Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, false);
            if (formel.Multiplikator == null)
                formel.Multiplikator = new DecimalMb();
            Xsd.ComplexType_End();
            return formel;
        }

        //570 Halbkreis
        protected Formel Formel571()
        {
            Formel571 formel = new Formel571();
            Xsd.ComplexType_Begin();
            // Only the required r and the optional Multi are read; this formula has no height
            // element.
            Xsd.Element(A2063.r, formelwert_type, out formel.r);
            Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, false);
            if (formel.Multiplikator == null)
                formel.Multiplikator = new DecimalMb();
            Xsd.ComplexType_End();
            return formel;
        }

        protected Formel Formel572()
        {
            Formel572 formel = new Formel572();
            Xsd.ComplexType_Begin();
            Xsd.Element(A2063.H, formelwert_type, out formel.H);
            // After the required H, either r alone or the pair r1, r2 is read. If the next element
            // is neither, all three stay unset and reading continues with Multi.
            if (Xsd.TestElement(A2063.r))
                Xsd.Element(A2063.r, formelwert_type, out formel.r);
            else if (Xsd.TestElement(A2063.r1))
            {
                Xsd.Element(A2063.r1, formelwert_type, out formel.r1);
                Xsd.Element(A2063.r2, formelwert_type, out formel.r2);
            }
            Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, false);
            if (formel.Multiplikator == null)
                formel.Multiplikator = new DecimalMb();
            Xsd.ComplexType_End();
            return formel;
        }

        //580 Kreisflächenschieber
        protected void GroupFormel580(Formel580 formel)
        {
            // All four elements are required. n is read with formelwert_type here, not the integer
            // type Formel520 uses, and Phi uses the angle type.
            Xsd.Element(A2063.H, formelwert_type, out formel.H);
            Xsd.Element(A2063.r, formelwert_type, out formel.r);
            Xsd.Element(A2063.n, formelwert_type, out formel.n);
            Xsd.Element(A2063.Phi, winkelwert_type, out formel.Phi);
        }

        protected Formel Formel580()
        {
            Formel580 formel = new Formel580();
            Xsd.ComplexType_Begin();
            GroupFormel580(formel);
            Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, false);
            if (formel.Multiplikator == null)
                formel.Multiplikator = new DecimalMb();
            Xsd.ComplexType_End();
            return formel;
        }

        protected Formel Formel581()
        {
            Formel581 formel = new Formel581();
            Xsd.ComplexType_Begin();
            // Formel580 and Formel581 read an identical sequence through this group; only the type
            // of the returned object differs.
            GroupFormel580(formel);
            Xsd.Element(A2063.Multi, formelwert_type, out formel.Multiplikator, false);
            if (formel.Multiplikator == null)
                formel.Multiplikator = new DecimalMb();
            Xsd.ComplexType_End();
            return formel;
        }



    }
}
