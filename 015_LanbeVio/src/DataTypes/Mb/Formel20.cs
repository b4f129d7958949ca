
/*
 * Formel20 computes the area of a trapezoid from the parallel sides a and c and the height h. Its
 * subclasses compute the volumes of a prism, a pyramid, a frustum and an obelisk built on that
 * trapezoid. Each subclass writes H at index 1, calls base.DoMb so that entries 2 to 4 follow, and
 * then registers its own inputs. Calculate returns zero if IsValid fails. Otherwise the prism,
 * pyramid and frustum scale base.Calculate(), which runs the IsValid check a second time, while
 * the obelisk reads the fields directly.
 */
namespace LanbeVio.DataTypes.Mb
{
    [Serializable]
    public class Formel20 : Formel
    {
        public override int Nummer
        {
            get
            {
                return 20;
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Trapez aus a, c, h";
            }
        }

        public DecimalMb a = new();

        public DecimalMb c = new();

        public DecimalMb h = new();

        public Formel20() { }

        public Formel20(Formel20 f) : base(f)
        {
            a = new DecimalMb(f.a);
            c = new DecimalMb(f.c);
            h = new DecimalMb(f.h);
        }

        public override Formel Copy()
        {
            return new Formel20(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(2, "a", a);
            mb.SetValue(3, "c", c);
            mb.SetValue(4, "h", h);

            AddMandatoryParam("a", a);
            AddMandatoryParam("c", c);
            AddMandatoryParam("h", h);
        }

        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return decimal.Zero;
            }

            // a and c are read through AbsValue and h through CValue. Example: a = 5, c = 3, h = 2
            // gives 0.5·8·2 = 8.
            return 0.5m * (a.AbsValue + c.AbsValue) * h.CValue;
        }
    }

    /// <summary>
    /// Formel21 adds only the height H and multiplies the trapezoid area by it.
    /// </summary>
    [Serializable]
    public class Formel21 : Formel20
    {
        public override int Nummer
        {
            get
            {
                return 21;
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Prisma, Trapez als Grundfläche";
            }
        }

        public DecimalMb H = new();

        public Formel21() { }

        public Formel21(Formel21 f) : base(f)
        {
            H = new DecimalMb(f.H);
        }

        public override Formel Copy()
        {
            return new Formel21(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            // H goes to index 1 ahead of base.DoMb. The AddMandatoryParam call for H therefore
            // comes after those for a, c and h.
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
            // With the trapezoid example (area 8) and H = 10, the volume is 80.
            return H.CValue * base.Calculate();
        }
    }

    [Serializable]
    public class Formel22 : Formel20
    {
        public override int Nummer
        {
            get
            {
                return 22;
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Pyramide, Trapez als Grundfläche";
            }
        }

        public DecimalMb H = new();

        public Formel22() { }

        public Formel22(Formel22 f) : base(f)
        {
            H = new DecimalMb(f.H);
        }

        public override Formel Copy()
        {
            return new Formel22(this);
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
            // The literal equals 1/3 to decimal precision and is applied as a multiplication
            // rather than a division by 3. With H = 10 and area 8, the result is about 26.67.
            return 0.33333333333333333333333333333m * H.CValue * base.Calculate();
        }
    }

    [Serializable]
    public class Formel23 : Formel20
    {
        public override int Nummer
        {
            get
            {
                return 23;
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Pyramidenstumpf, Trapez als Grundfläche";
            }
        }

        public DecimalMb a2 = new();

        public DecimalMb c2 = new();

        public DecimalMb H = new();

        public DecimalMb h2 = new();

        public Formel23() { }

        public Formel23(Formel23 f) : base(f)
        {
            a2 = new DecimalMb(f.a2);
            c2 = new DecimalMb(f.c2);
            H = new DecimalMb(f.H);
            h2 = new DecimalMb(f.h2);
        }

        public override Formel Copy()
        {
            return new Formel23(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, "H", H);

            base.DoMb(mb);

            // DoLine separates H and the trapezoid entries from the top entries a₂, c₂ and h₂,
            // which reuse indices 2 to 4.
            mb.DoLine();

            mb.SetValue(2, "a₂", a2);
            mb.SetValue(3, "c₂", c2);
            mb.SetValue(4, "h₂", h2);

            AddMandatoryParam("H", H);
            AddMandatoryParam("a₂", a2);

            // All three top inputs are registered as redundant with third argument 1, and only a₂
            // is also mandatory.
            AddRedundantParam("a₂", a2, 1);
            AddRedundantParam("c₂", c2, 1);
            AddRedundantParam("h₂", h2, 1);
        }

        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return decimal.Zero;
            }

            // Verh stays 1 when none of a2, c2 and h2 is set. Otherwise the first set one, in the
            // order a2, c2, h2, is paired with its base value a, c or h.
            decimal Verh = decimal.One;

            if (a2.IsSet == true)
            {
                Verh = Formel.Sqr1_p_1x2_p_Sqr2_div_Sqr1(a.AbsValue, a2.AbsValue);
            }
            else if (c2.IsSet == true)
            {
                Verh = Formel.Sqr1_p_1x2_p_Sqr2_div_Sqr1(c.AbsValue, c2.AbsValue);
            }
            else if (h2.IsSet == true)
            {
                Verh = Formel.Sqr1_p_1x2_p_Sqr2_div_Sqr1(h.AbsValue, h2.AbsValue);
            }

            // When Verh is 1, this equals the Formel22 pyramid result for the same inputs.
            return 0.33333333333333333333333333333m * H.CValue * base.Calculate() * Verh;
        }
    }

    /// <summary>
    /// Formel27 requires H and all three top inputs, and computes its result without calling
    /// base.Calculate().
    /// </summary>
    [Serializable]
    public class Formel27 : Formel20
    {
        public override int Nummer
        {
            get
            {
                return 27;
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Obelisk, Trapez als Grundfläche";
            }
        }

        public DecimalMb a2 = new();

        public DecimalMb c2 = new();

        public DecimalMb H = new();

        public DecimalMb h2 = new();

        public Formel27() { }

        public Formel27(Formel27 f) : base(f)
        {
            a2 = new DecimalMb(f.a2);
            c2 = new DecimalMb(f.c2);
            H = new DecimalMb(f.H);
            h2 = new DecimalMb(f.h2);
        }

        public override Formel Copy()
        {
            return new Formel27(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, "H", H);

            base.DoMb(mb);

            mb.DoLine();

            mb.SetValue(2, "a₂", a2);
            mb.SetValue(3, "c₂", c2);
            mb.SetValue(4, "h₂", h2);

            AddMandatoryParam("H", H);
            AddMandatoryParam("a₂", a2);
            AddMandatoryParam("c₂", c2);
            AddMandatoryParam("h₂", h2);
        }

        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return decimal.Zero;
            }

            // The literal equals 1/12 to decimal precision. Example: H = 6, a = 4, c = 2, h = 2,
            // a2 = 2, c2 = 2, h2 = 1 gives 6·5 + 4·4 = 46, and 46·6/12 = 23.
            return 0.0833333333333333333333333333m * H.CValue * ((a.AbsValue + c.AbsValue) * (h2.AbsValue + 2 * h.AbsValue) + (a2.AbsValue + c2.AbsValue) * (h.AbsValue + 2 * h2.AbsValue));
        }
    }

}
