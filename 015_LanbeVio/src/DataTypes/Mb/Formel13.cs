
/*
 * Computes the volumes of a frustum built on the base term from Formel10, of a wedge and of a
 * truncated wedge. Each class stores its inputs as DecimalMb fields. DoMb passes each field to the
 * IActionMbFormel with an index and a label, calls DoLine between groups of inputs, and registers
 * the inputs through AddMandatoryParam and AddRedundantParam. Calculate returns zero whenever
 * IsValid fails; otherwise it combines the CValue or AbsValue of the fields. Copy goes through the
 * copy constructors, which give the new instance its own DecimalMb objects.
 */
namespace LanbeVio.DataTypes.Mb
{
    /// <summary>
    /// Formel13 reuses Formel10's inputs and uses its Calculate result as the base term, then adds
    /// the top dimensions a2 and b2 and the height H.
    /// </summary>
    [Serializable]
    public class Formel13 : Formel10
    {
        public override int Nummer
        {
            get
            {
                return 13;
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Pyramidenstumpf";
            }
        }

        public DecimalMb a2 = new();

        public DecimalMb b2 = new();

        public DecimalMb H = new();

        public Formel13() { }

        /// <summary>
        /// Each DecimalMb is rebuilt with new DecimalMb(...), so changing the copy's fields leaves
        /// those of f untouched; base(f) handles the inherited fields.
        /// </summary>
        public Formel13(Formel13 f) : base(f)
        {
            a2 = new DecimalMb(f.a2);
            b2 = new DecimalMb(f.b2);
            H = new DecimalMb(f.H);
        }

        public override Formel Copy()
        {
            return new Formel13(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            // H is written at index 1 before base.DoMb writes Formel10's own entries; DoLine then
            // separates those entries from a₂ and b₂.
            mb.SetValue(1, "H", H);

            base.DoMb(mb);
            mb.DoLine();

            mb.SetValue(2, "a₂", a2);
            mb.SetValue(3, "b₂", b2);

            AddMandatoryParam("H", H);
            AddMandatoryParam("a₂", a2);

            // Both a₂ and b₂ are registered as redundant with third argument 0, and a₂ is also
            // mandatory.
            AddRedundantParam("a₂", a2, 0);
            AddRedundantParam("b₂", b2, 0);
        }

        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return decimal.Zero;
            }

            // Verh stays 1 when neither a2 nor b2 is set, which gives H·base/3. When both are set,
            // a2 wins. Both branches pass CValue, not AbsValue.
            decimal Verh = decimal.One;
            if (a2.IsSet == true)
            {
                Verh = Formel.Sqr1_p_1x2_p_Sqr2_div_Sqr1(a.CValue, a2.CValue);
            }
            else if (b2.IsSet == true)
            {
                Verh = Formel.Sqr1_p_1x2_p_Sqr2_div_Sqr1(b.CValue, b2.CValue);
            }

            // This is evaluated left to right: H times the base result, divided by 3, times Verh.
            // For example, H = 6, a base result of 10 and Verh = 1 give 20.
            return H.CValue * base.Calculate() / 3 * Verh;
        }
    }

    /// <summary>
    /// Formel14 derives directly from Formel, not from Formel10, so all four inputs are its own
    /// fields.
    /// </summary>
    [Serializable]
    public class Formel14 : Formel
    {
        public override int Nummer
        {
            get
            {
                return 14;
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Keil";
            }
        }

        public DecimalMb a = new();

        public DecimalMb a2 = new();

        public DecimalMb b = new();

        public DecimalMb H = new();

        public Formel14() { }

        public Formel14(Formel14 f) : base(f)
        {
            a = new DecimalMb(f.a);
            a2 = new DecimalMb(f.a2);
            b = new DecimalMb(f.b);
            H = new DecimalMb(f.H);
        }

        public override Formel Copy()
        {
            return new Formel14(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, "H", H);
            mb.SetValue(2, "a", a);
            mb.SetValue(3, "b", b);

            // DoLine separates H, a and b from a₂, which is written at index 2 again after the
            // line.
            mb.DoLine();

            mb.SetValue(2, "a₂", a2);

            AddMandatoryParam("H", H);
            AddMandatoryParam("a", a);
            AddMandatoryParam("b", b);
            AddMandatoryParam("a₂", a2);
        }

        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return decimal.Zero;
            }

            // a and a2 are read through AbsValue, while H and b use CValue. Example: H = 2, a = 3,
            // a2 = 1, b = 4 gives 2·(6 + 1)·4/6 = 56/6 ≈ 9.33.
            return H.CValue * (2 * a.AbsValue + a2.AbsValue) * b.CValue / 6;
        }
    }

    /// <summary>
    /// Formel15 adds a second width b2 to the wedge inputs, and all five inputs are registered
    /// through AddMandatoryParam.
    /// </summary>
    [Serializable]
    public class Formel15 : Formel
    {
        public override int Nummer
        {
            get
            {
                return 15;
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Keilstumpf";
            }
        }

        public DecimalMb a = new();

        public DecimalMb a2 = new();

        public DecimalMb b = new();

        public DecimalMb b2 = new();

        public DecimalMb H = new();

        public Formel15() { }

        public Formel15(Formel15 f) : base(f)
        {
            a = new DecimalMb(f.a);
            a2 = new DecimalMb(f.a2);
            b = new DecimalMb(f.b);
            b2 = new DecimalMb(f.b2);
            H = new DecimalMb(f.H);
        }

        public override Formel Copy()
        {
            return new Formel15(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, "H", H);
            mb.SetValue(2, "a", a);
            mb.SetValue(3, "b", b);

            mb.DoLine();

            mb.SetValue(2, "a₂", a2);
            mb.SetValue(3, "b₂", b2);

            AddMandatoryParam("H", H);
            AddMandatoryParam("a", a);
            AddMandatoryParam("b", b);
            AddMandatoryParam("a₂", a2);
            AddMandatoryParam("b₂", b2);
        }

        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return decimal.Zero;
            }

            // Example: H = 6, a = 4, a2 = 2, b = 3, b2 = 1 gives 6·((8 + 2)·3 + (4 + 4)·1)/6 =
            // 6·38/6 = 38.
            return H.CValue * ((2 * a.AbsValue + a2.AbsValue) * b.AbsValue + (2 * a2.AbsValue + a.AbsValue) * b2.AbsValue) / 6;
        }
    }

}
