/*
 * Formel30 computes the area of a trapezoid from its four sides a, b, c and d. Its subclasses
 * compute the volumes of a prism, a pyramid and a frustum built on it. The area comes from a
 * Heron-type term for a triangle with sides a−c, b and d; a height derived from that term is then
 * fed into the trapezoid area formula. IsValid and Validate share private checks: IsValid makes
 * Calculate return zero, while Validate appends a German message to the ValidationError for each
 * failing check. Subclasses write H at index 1, call base.DoMb, and scale base.Calculate() by H
 * and, for the frustum, a ratio term.
 */
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
    [Serializable]
    public class Formel30 : Formel
    {
        public override int Nummer
        {
            get
            {
                return 30;
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Trapez, aus a, b, c, d";
            }
        }

        public DecimalMb a = new();

        public DecimalMb b = new();

        public DecimalMb c = new();

        public DecimalMb d = new();

        public Formel30() { }

        public Formel30(Formel30 f) : base(f)
        {
            a = new DecimalMb(f.a);
            b = new DecimalMb(f.b);
            c = new DecimalMb(f.c);
            d = new DecimalMb(f.d);
        }

        public override Formel Copy()
        {
            return new Formel30(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(2, "a", a);
            mb.SetValue(3, "b", b);
            mb.SetValue(4, "c", c);
            mb.SetValue(5, "d", d);

            AddMandatoryParam("a", a);
            AddMandatoryParam("b", b);
            AddMandatoryParam("c", c);
            AddMandatoryParam("d", d);
        }

        /// <summary>
        /// s is the half-perimeter of a triangle with sides a−c, b and d, and the product is the
        /// term under Heron's root for that triangle. Example: a = 10, c = 4, b = d = 5 gives s = 8
        /// and 8·2·3·3 = 144, whose root is 12.
        /// </summary>
        private decimal LocalTerm1()
        {
            decimal s = (a.AbsValue - c.AbsValue + b.AbsValue + d.AbsValue) / 2;
            return s * (s - a.AbsValue + c.AbsValue) * (s - b.AbsValue) * (s - d.AbsValue);
        }

        /// <summary>
        /// If a or c is unset, this check passes. Only two set, equal values fail, because they
        /// would make the divisor |a−c| in Calculate zero, and decimal division by zero throws.
        /// </summary>
        private bool IsLocalValid1()
        {
            if (c.IsSet == false || a.IsSet == false)
            {
                return true;
            }

            if (c.AbsValue == a.AbsValue)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// This check runs only once all four sides are set. A negative term means the lengths a−c,
        /// b and d cannot form a triangle, and rejecting it keeps Calculate from taking the root of
        /// a negative number.
        /// </summary>
        private bool IsLocalValid2()
        {
            if (a.IsSet == false || b.IsSet == false || c.IsSet == false || d.IsSet == false)
            {
                return true;
            }

            if (LocalTerm1() < decimal.Zero)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Any failing check makes Calculate return zero. Because IsValid is virtual, a subclass
        /// override replaces this combination whenever Calculate is reached through that subclass.
        /// </summary>
        protected override bool IsValid()
        {
            return base.IsValid() && IsLocalValid1() && IsLocalValid2();
        }

        /// <summary>
        /// Each failing check adds its own message, so both messages can appear at once.
        /// </summary>
        public override void Validate(ValidationError ve)
        {
            base.Validate(ve);
            if (IsLocalValid1() == false)
            {
                ve.AppendErrorMessage("a darf nicht gleich c sein!");
            }
            if (IsLocalValid2() == false)
            {
                ve.AppendErrorMessage("Ungültige Werte für a, b, c, d!");
            }
        }

        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return decimal.Zero;
            }

            // h = 2·area/(a−c). From the example: 2·3/3 = 2, area 0.5·11·2 = 11. If c > a, the
            // divisor is taken as |a−c|, so h stays positive.
            decimal h = 2 * Formel.Sqrt(LocalTerm1()) / Math.Abs(a.AbsValue - c.AbsValue);

            // Continuing the LocalTerm1 example, h = 2·12/6 = 4 and the area is 0.5·14·4 = 28.
            return 0.5m * (a.AbsValue + c.AbsValue) * h;
        }
    }

    /// <summary>
    /// Formel31 adds only the height H and multiplies the trapezoid area by it.
    /// </summary>
    [Serializable]
    public class Formel31 : Formel30
    {
        public override int Nummer
        {
            get
            {
                return 31;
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

        public Formel31() { }

        public Formel31(Formel31 f) : base(f)
        {
            H = new DecimalMb(f.H);
        }

        public override Formel Copy()
        {
            return new Formel31(this);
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
            // With the 10, 5, 4, 5 trapezoid (area 28) and H = 3, the result is 84.
            return H.CValue * base.Calculate();
        }
    }

    [Serializable]
    public class Formel32 : Formel30
    {
        public override int Nummer
        {
            get
            {
                return 32;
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

        public Formel32() { }

        public Formel32(Formel32 f) : base(f)
        {
            H = new DecimalMb(f.H);
        }

        public override Formel Copy()
        {
            return new Formel32(this);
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
            // H/3 times the area. With area 28 and H = 3, the result is 28.
            return H.CValue / 3 * base.Calculate();
        }
    }

    /// <summary>
    /// Formel33 is a frustum on the four-sided trapezoid; it adds top sides a2 to d2 and repeats
    /// the a ≠ c check in its own IsValid and Validate.
    /// </summary>
    [Serializable]
    public class Formel33 : Formel30
    {
        public override int Nummer
        {
            get
            {
                return 33;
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

        public DecimalMb b2 = new();

        public DecimalMb c2 = new();

        public DecimalMb d2 = new();

        public DecimalMb H = new();

        public Formel33() { }

        public Formel33(Formel33 f) : base(f)
        {
            a2 = new DecimalMb(f.a2);
            b2 = new DecimalMb(f.b2);
            c2 = new DecimalMb(f.c2);
            d2 = new DecimalMb(f.d2);
            H = new DecimalMb(f.H);
        }

        public override Formel Copy()
        {
            return new Formel33(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, "H", H);

            base.DoMb(mb);

            mb.DoLine();

            mb.SetValue(2, "a₂", a2);
            mb.SetValue(3, "b₂", b2);
            mb.SetValue(4, "c₂", c2);
            mb.SetValue(5, "d₂", d2);

            AddMandatoryParam("H", H);
            AddMandatoryParam("a₂", a2);

            // All four top sides are registered as redundant with third argument 0, and only a₂ is
            // also mandatory.
            AddRedundantParam("a₂", a2, 0);
            AddRedundantParam("b₂", b2, 0);
            AddRedundantParam("c₂", c2, 0);
            AddRedundantParam("d₂", d2, 0);
        }

        private bool IsLocalValid()
        {
            if (c.IsSet == false || a.IsSet == false)
            {
                return true;
            }

            if (c.AbsValue == a.AbsValue)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// base.IsValid() runs Formel30's checks, which already include the a ≠ c condition that
        /// IsLocalValid tests again.
        /// </summary>
        protected override bool IsValid()
        {
            if (base.IsValid() == false)
            {
                return false;
            }

            if (IsLocalValid() == false)
            {
                return false;
            }

            return true;
        }

        public override void Validate(ValidationError ve)
        {
            base.Validate(ve);

            if (IsLocalValid() == false)
            {
                ve.AppendErrorMessage("a darf nicht gleich c sein!");
            }
        }

        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return decimal.Zero;
            }

            // The first set top side, in the order a2, b2, c2, d2, is paired with its base side
            // for Verh. If none is set, the result is zero rather than the plain pyramid value.
            // base.Calculate() calls the virtual IsValid, so this class's IsValid runs again
            // there.
            if (a2.IsSet == true)
            {
                decimal Verh = Formel.Sqr1_p_1x2_p_Sqr2_div_Sqr1(a.AbsValue, a2.AbsValue);
                return H.CValue / 3 * base.Calculate() * Verh;
            }
            else if (b2.IsSet == true)
            {
                decimal Verh = Formel.Sqr1_p_1x2_p_Sqr2_div_Sqr1(b.AbsValue, b2.AbsValue);
                return H.CValue / 3 * base.Calculate() * Verh;
            }
            else if (c2.IsSet == true)
            {
                decimal Verh = Formel.Sqr1_p_1x2_p_Sqr2_div_Sqr1(c.AbsValue, c2.AbsValue);
                return H.CValue / 3 * base.Calculate() * Verh;
            }
            else if (d2.IsSet == true)
            {
                decimal Verh = Formel.Sqr1_p_1x2_p_Sqr2_div_Sqr1(d.AbsValue, d2.AbsValue);
                return H.CValue / 3 * base.Calculate() * Verh;
            }

            return decimal.Zero;
        }
    }
}
