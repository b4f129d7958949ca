/*
 * Formel50 computes the area of a triangle from its three sides a, b and c with Heron's formula.
 * Its subclasses compute the volumes of a prism, a pyramid and a frustum on that area. A private
 * check rejects side lengths whose Heron term is negative; IsValid uses it to make Calculate
 * return zero, and Validate uses it to append a German message. Subclasses write H at index 1,
 * call base.DoMb for indices 2 to 4, register H, and scale base.Calculate(), which calls the
 * virtual IsValid again.
 */
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
    [Serializable]
    public class Formel50 : Formel
    {
        public override int Nummer
        {
            get
            {
                return 50;
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Dreieck aus 3 Seiten";
            }
        }

        public DecimalMb a = new();

        public DecimalMb b = new();

        public DecimalMb c = new();

        public Formel50() { }

        public Formel50(Formel50 f) : base(f)
        {
            a = new DecimalMb(f.a);
            b = new DecimalMb(f.b);
            c = new DecimalMb(f.c);
        }

        public override Formel Copy()
        {
            return new Formel50(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(2, "a", a);
            mb.SetValue(3, "b", b);
            mb.SetValue(4, "c", c);

            AddMandatoryParam("a", a);
            AddMandatoryParam("b", b);
            AddMandatoryParam("c", c);
        }

        private decimal LocalTerm1()
        {
            // semiPerimeter is the semi-perimeter. Example: 3, 4, 5 gives 6·3·2·1 = 36, so the area is 6.
            decimal semiPerimeter = 0.5m * (a.AbsValue + b.AbsValue + c.AbsValue);
            return semiPerimeter * (semiPerimeter - a.AbsValue) * (semiPerimeter - b.AbsValue) * (semiPerimeter - c.AbsValue);
        }

        /// <summary>
        /// The term turns negative when one side exceeds the sum of the other two. For example, 2,
        /// 3, 10 gives 7.5·5.5·4.5·(−2.5) &lt; 0. A zero term, such as from 1, 2, 3, passes and
        /// yields an area of 0.
        /// </summary>
        private bool IsLocalValid()
        {
            if (LocalTerm1() < decimal.Zero)
            {
                return false;
            }

            return true;
        }

        protected override bool IsValid()
        {
            return base.IsValid() && IsLocalValid();
        }

        public override void Validate(ValidationError ve)
        {
            base.Validate(ve);
            if (IsLocalValid() == false)
            {
                ve.AppendErrorMessage("ungültige Seitenlängen a,b,c!");
            }
        }

        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return decimal.Zero;
            }
            // Only non-negative terms reach the root here. The 3, 4, 5 triangle returns 6.
            return Formel.Sqrt(LocalTerm1());
        }
    }

    [Serializable]
    public class Formel51 : Formel50
    {
        public override int Nummer
        {
            get
            {
                return 51;
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Prisma, Dreieck aus a, b, c als Grundfläche";
            }
        }

        public DecimalMb H = new();

        public Formel51() { }

        public Formel51(Formel51 f) : base(f)
        {
            H = new DecimalMb(f.H);
        }

        public override Formel Copy()
        {
            return new Formel51(this);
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

            // H times the area. With H = 2 and the 3, 4, 5 triangle, the result is 12.
            return H.CValue * base.Calculate();
        }
    }

    [Serializable]
    public class Formel52 : Formel50
    {
        public override int Nummer
        {
            get
            {
                return 52;
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Pyramide, Dreieck aus a, b, c als Grundfläche";
            }
        }

        public DecimalMb H = new();

        public Formel52() { }

        public Formel52(Formel52 f) : base(f)
        {
            H = new DecimalMb(f.H);
        }

        public override Formel Copy()
        {
            return new Formel52(this);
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

            // With H = 3 and the 3, 4, 5 triangle, the result is 3/3·6 = 6.
            return H.CValue / 3 * base.Calculate();
        }
    }

    /// <summary>
    /// Formel53 is a frustum on the three-sided triangle and adds the top sides a2, b2 and c2.
    /// </summary>
    [Serializable]
    public class Formel53 : Formel50
    {
        public override int Nummer
        {
            get
            {
                return 53;
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Pyramidenstumpf, Dreieck aus a, b, c als Grundfläche";
            }
        }

        public DecimalMb a2 = new();

        public DecimalMb b2 = new();

        public DecimalMb c2 = new();

        public DecimalMb H = new();

        public Formel53() { }

        public Formel53(Formel53 f) : base(f)
        {
            a2 = new DecimalMb(f.a2);
            b2 = new DecimalMb(f.b2);
            c2 = new DecimalMb(f.c2);
            H = new DecimalMb(f.H);
        }

        public override Formel Copy()
        {
            return new Formel53(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, "H", H);

            base.DoMb(mb);

            mb.DoLine();

            mb.SetValue(2, "a₂", a2);
            mb.SetValue(3, "b₂", b2);
            mb.SetValue(4, "c₂", c2);

            AddMandatoryParam("H", H);
            AddMandatoryParam("a₂", a2);

            // All three top sides are registered as redundant with third argument 0, and only a₂
            // is also mandatory.
            AddRedundantParam("a₂", a2, 0);
            AddRedundantParam("b₂", b2, 0);
            AddRedundantParam("c₂", c2, 0);
        }

        public override decimal Calculate()
        {
            decimal Verh;

            if (!IsValid())
            {
                return decimal.Zero;
            }

            // The first set top side, in the order a2, b2, c2, is paired with its base side for
            // Verh. If none is set, the result is zero.
            if (a2.IsSet == true)
            {
                Verh = Formel.Sqr1_p_1x2_p_Sqr2_div_Sqr1(a.AbsValue, a2.AbsValue);
                return H.CValue / 3 * base.Calculate() * Verh;
            }
            else if (b2.IsSet == true)
            {
                Verh = Formel.Sqr1_p_1x2_p_Sqr2_div_Sqr1(b.AbsValue, b2.AbsValue);
                return H.CValue / 3 * base.Calculate() * Verh;
            }
            else if (c2.IsSet == true)
            {
                Verh = Formel.Sqr1_p_1x2_p_Sqr2_div_Sqr1(c.AbsValue, c2.AbsValue);
                return H.CValue / 3 * base.Calculate() * Verh;
            }

            return decimal.Zero;
        }
    }
}
