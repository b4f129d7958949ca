
/*
 * Formel40 computes the area of a triangle from base g and height h. Its subclasses compute the
 * volumes of a prism, a pyramid, a frustum and four kinds of obliquely cut prism on that area. The
 * cut-prism classes take their extra values from an sx6 to sx9 field, call its DoMb next to the
 * base entries, and multiply the area by a height derived from its fields. Each Calculate returns
 * zero when IsValid fails and otherwise scales base.Calculate(), which checks IsValid again before
 * computing g·h/2. Copy constructors duplicate these sub-objects through their own copy
 * constructors.
 */
namespace LanbeVio.DataTypes.Mb
{
    [Serializable]
    public class Formel40 : Formel
    {
        public override int Nummer
        {
            get
            {
                return 40;
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Dreieck aus Grundlinie und Höhe";
            }
        }

        public DecimalMb g = new();

        public DecimalMb h = new();

        public Formel40() { }

        public Formel40(Formel40 f) : base(f)
        {
            g = new DecimalMb(f.g);
            h = new DecimalMb(f.h);
        }

        public override Formel Copy()
        {
            return new Formel40(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(2, "g", g);
            mb.SetValue(3, "h", h);

            AddMandatoryParam("g", g);
            AddMandatoryParam("h", h);
        }

        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return decimal.Zero;
            }

            // Both g and h are read through CValue. Example: g = 6, h = 4 gives 12.
            return g.CValue * h.CValue / 2;
        }
    }

    [Serializable]
    public class Formel41 : Formel40
    {
        public override int Nummer
        {
            get
            {
                return 41;
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Prisma, Dreieck aus g, h als Grundfläche";
            }
        }

        public DecimalMb H = new();

        public Formel41() { }

        public Formel41(Formel41 f) : base(f)
        {
            H = new DecimalMb(f.H);
        }

        public override Formel Copy()
        {
            return new Formel41(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, "H", H);

            base.DoMb(mb);

            AddMandatoryParam("H", H);
        }

        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return decimal.Zero;
            }

            // H times the area. For example, H = 5 with area 12 gives 60.
            return H.CValue * base.Calculate();
        }
    }

    [Serializable]
    public class Formel42 : Formel40
    {
        public override int Nummer
        {
            get
            {
                return 42;
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Pyramide, Dreieck aus g, h als Grundfläche";
            }
        }

        public DecimalMb H = new();

        public Formel42() { }

        public Formel42(Formel42 f) : base(f)
        {
            H = new DecimalMb(f.H);
        }

        public override Formel Copy()
        {
            return new Formel42(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, "H", H);

            base.DoMb(mb);

            AddMandatoryParam("H", H);
        }

        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return decimal.Zero;
            }
            // H/3 times the area. For example, H = 5 with area 12 gives 20.
            return H.CValue / 3 * base.Calculate();
        }
    }

    [Serializable]
    public class Formel43 : Formel40
    {
        public override int Nummer
        {
            get
            {
                return 43;
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Pyramidenstumpf, Dreieck aus g, h als Grundfläche";
            }
        }

        public DecimalMb g2 = new();

        public DecimalMb H = new();

        public DecimalMb h2 = new();

        public Formel43() { }

        public Formel43(Formel43 f) : base(f)
        {
            g2 = new DecimalMb(f.g2);
            H = new DecimalMb(f.H);
            h2 = new DecimalMb(f.h2);
        }

        public override Formel Copy()
        {
            return new Formel43(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, "H", H);

            base.DoMb(mb);

            mb.DoLine();

            mb.SetValue(2, "g₂", g2);
            mb.SetValue(3, "h₂", h2);

            AddMandatoryParam("H", H);
            AddMandatoryParam("g₂", g2);

            // g₂ and h₂ are registered as redundant with third argument 0, and g₂ is also
            // mandatory.
            AddRedundantParam("g₂", g2, 0);
            AddRedundantParam("h₂", h2, 0);
        }

        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return decimal.Zero;
            }

            // g2 takes precedence over h2 for Verh. If neither is set, the result is zero.
            if (g2.IsSet == true)
            {
                decimal Verh = Formel.Sqr1_p_1x2_p_Sqr2_div_Sqr1(g.AbsValue, g2.AbsValue);
                return H.CValue / 3 * base.Calculate() * Verh;
            }
            else if (h2.IsSet == true)
            {
                decimal Verh = Formel.Sqr1_p_1x2_p_Sqr2_div_Sqr1(h.AbsValue, h2.AbsValue);
                return H.CValue / 3 * base.Calculate() * Verh;
            }

            return decimal.Zero;
        }
    }

    [Serializable]
    public class Formel46 : Formel40
    {
        public override int Nummer
        {
            get
            {
                return 46;
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Prisma, schief abgeschnitten, aus drei Höhen, A:Dreieck aus g,h";
            }
        }

        /// <summary>
        /// sx6 supplies the three values H1, H2 and H3 read in Calculate.
        /// </summary>
        public SubFormelx6 sx6 = new();

        public Formel46() { }

        public Formel46(Formel46 f) : base(f)
        {
            sx6 = new SubFormelx6(f.sx6);
        }

        public override Formel Copy()
        {
            return new Formel46(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            // The base entries come first, then DoLine, then whatever sx6.DoMb writes.
            base.DoMb(mb);
            mb.DoLine();
            sx6.DoMb(mb);
        }

        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return decimal.Zero;
            }
            // The mean of the three heights times the area. Example: H1 = 2, H2 = 3, H3 = 4 with g
            // = 6, h = 4 gives 3·12 = 36.
            return (sx6.H1.AbsValue + sx6.H2.AbsValue + sx6.H3.AbsValue) / 3 * base.Calculate();
        }
    }

    [Serializable]
    public class Formel47 : Formel40
    {
        public override int Nummer
        {
            get
            {
                return 47;
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Prisma, schief abgeschnitten, Höhe im Schwerpunkt, A:Dreieck aus g,h";
            }
        }

        public SubFormelx7 sx7 = new();

        public Formel47() { }

        public Formel47(Formel47 f) : base(f)
        {
            sx7 = new SubFormelx7(f.sx7);
        }

        public override Formel Copy()
        {
            return new Formel47(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            // Unlike the other cut-prism classes, sx7.DoMb runs before base.DoMb, with no DoLine
            // in between.
            sx7.DoMb(mb);
            base.DoMb(mb);
        }

        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return decimal.Zero;
            }
            // Hs is read through CValue rather than AbsValue. Example: Hs = 2.5 with area 12 gives
            // 30.
            return sx7.Hs.CValue * base.Calculate();
        }
    }

    [Serializable]
    public class Formel48 : Formel40
    {
        public override int Nummer
        {
            get
            {
                return 48;
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Prisma, schief abgeschnitten, aus 6 Knoten, A:Dreieck aus g,h";
            }
        }

        public SubFormelx8 sx8 = new();

        public Formel48() { }

        public Formel48(Formel48 f) : base(f)
        {
            sx8 = new SubFormelx8(f.sx8);
        }

        public override Formel Copy()
        {
            return new Formel48(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            base.DoMb(mb);
            mb.DoLine();
            sx8.DoMb(mb);
        }

        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return decimal.Zero;
            }

            // Summe_1 adds z_1 to z_3 and Summe adds z1 to z3; the result is their difference
            // times the area, divided by 3. Example: 5, 6, 7 and 1, 1, 1 with area 12 give (18 −
            // 3)·12/3 = 60.
            decimal Summe_1 = sx8.z_1.AbsValue + sx8.z_2.AbsValue + sx8.z_3.AbsValue;
            decimal Summe = sx8.z1.AbsValue + sx8.z2.AbsValue + sx8.z3.AbsValue;

            return (Summe_1 - Summe) * base.Calculate() / 3;
        }
    }

    [Serializable]
    public class Formel49 : Formel40
    {
        public override int Nummer
        {
            get
            {
                return 49;
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Prisma, schief abgeschnitten, aus Schwerpunktkoten, A:Dreieck aus g,h";
            }
        }

        public SubFormelx9 sx9 = new();

        public Formel49() { }

        public Formel49(Formel49 f) : base(f)
        {
            sx9 = new SubFormelx9(f.sx9);
        }

        public override Formel Copy()
        {
            return new Formel49(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            base.DoMb(mb);
            mb.DoLine();
            sx9.DoMb(mb);
        }

        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return decimal.Zero;
            }
            // The difference z_s − zs times the area. Example: z_s = 7, zs = 2 with area 12 gives
            // 60.
            return (sx9.z_s.AbsValue - sx9.zs.AbsValue) * base.Calculate();
        }
    }
}
