/*
 * Volume formulas for fills described by a base width b, slope ratios m, n and n₁, and a height.
 * Each is a direct Formel subclass with the same cycle. DoMb places the inputs on display lines
 * and registers mandatory and redundant parameters. Validate and IsValid reject values that would
 * make a divisor zero or a square-root argument negative, and Calculate returns zero when that
 * check fails. In Formel141 to Formel144, a set l replaces H: the height becomes l/√(1 + m²).
 * Formel146 instead uses l as a length that multiplies its value F.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Mb
{
    [Serializable]
    public class Formel141 : Formel
    {
        ///<summary>
        ///Auffüllung mit geneigtem Ansatz und geneigten Seiten
        ///<para>Wenn n nicht gesetzt ist.kein Vorsprung am Untertritt: n = 0; </para>
        ///</summary>
        public override int Nummer => 141;

        public override string DisplayName => "Rampe, geneigter Ansatz und geneigte Seiten";

        public DecimalMb b = new DecimalMb();
        public DecimalMb H = new DecimalMb();

        public DecimalMb l = new DecimalMb();

        public DecimalMb m = new DecimalMb();

        public DecimalMb n = new DecimalMb();

        public DecimalMb n1 = new DecimalMb();

        public Formel141()
        { }

        public Formel141(Formel141 f)
            : base(f)
        {
            b = new DecimalMb(f.b);
            H = new DecimalMb(f.H);
            l = new DecimalMb(f.l);
            m = new DecimalMb(f.m);
            n = new DecimalMb(f.n);
            n1 = new DecimalMb(f.n1);
        }

        public override Formel Copy() => new Formel141(this);

        /// <summary>
        /// H is registered both as mandatory and as redundant, next to l as redundant; Calculate
        /// prefers l whenever it is set.
        /// </summary>
        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, "b", b);
            mb.SetValue(2, "m", m);
            mb.SetValue(3, "n₁", n1);
            mb.SetValue(4, "n", n);
            mb.DoLine();
            mb.SetValue(2, "H", H);
            mb.SetValue(3, "l", l);

            AddMandatoryParam("b", b);
            AddMandatoryParam("m", m);
            AddMandatoryParam("nᵢ", n1);
            AddMandatoryParam("n", n);
            AddMandatoryParam("H", H);

            AddRedundantParam("H", H);
            AddRedundantParam("l", l);
        }

        /// <summary>
        /// m is a divisor in Calculate. An unset m passes this check.
        /// </summary>
        private bool IsLocalValidm()
        {
            if (!m.IsSet)
                return true; // Skip validation if 'm' is not set
            return m.AbsValue != decimal.Zero; // Ensure 'm' is not 0
        }

        protected override bool IsValid() => base.IsValid() && IsLocalValidm();

        public override void Validate(ValidationError ve)
        {
            base.Validate(ve);

            if(!IsLocalValidm())
                ve.AppendErrorMessage("m darf nicht 0 sein!");
        }

        public override decimal Calculate()
        {
            if (!IsValid())
                return decimal.Zero;

            decimal hmax;

            // With l set, the height is l/√(1 + m²); for example, l = 5 and m = 0.75 give 5 / 1.25
            // = 4.
            if (l.IsSet)
                hmax = l.AbsValue / Sqrt(decimal.One + Exp(m.AbsValue, 2));
            else
                hmax = H.AbsValue;

            // Result is hmax²/6 · (3b + 2·hmax·n₁·(m − n)/m) · (m − n). IsLocalValidm keeps the
            // division by m away from zero.
            return (Exp(hmax, 2) / 6) * (3 * b.AbsValue + 2 * hmax * n1.AbsValue * (m.AbsValue - n.AbsValue) / m.AbsValue) * (m.AbsValue - n.AbsValue);
        }
    }

    [Serializable]
    public class Formel142 : Formel
    {
        ///<summary>
        ///Auffüllung mit lotrechtem Ansatz und geneigten Seiten
        ///</summary>
        public override int Nummer => 142;

        public override string DisplayName => "Rampe, lotrechter Ansatz und geneigte Seiten";

        public DecimalMb b = new DecimalMb();
        public DecimalMb H = new DecimalMb();

        public DecimalMb l = new DecimalMb();

        public DecimalMb m = new DecimalMb();

        public DecimalMb n1 = new DecimalMb();

        public Formel142()
        { }

        public Formel142(Formel142 f)
            : base(f)
        {
            b = new DecimalMb(f.b);
            H = new DecimalMb(f.H);
            l = new DecimalMb(f.l);
            m = new DecimalMb(f.m);
            n1 = new DecimalMb(f.n1);
        }

        public override Formel Copy() => new Formel142(this);

        /// <summary>
        /// Same layout as Formel141 without n. m needs no zero check here because it appears only
        /// as a factor and inside √(1 + m²).
        /// </summary>
        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, "b", b);
            mb.SetValue(2, "m", m);
            mb.SetValue(3, "n₁", n1);
            mb.DoLine();
            mb.SetValue(2, "H", H);
            mb.SetValue(3, "l", l);

            AddMandatoryParam("b", b);
            AddMandatoryParam("m", m);
            AddMandatoryParam("nᵢ", n1);
            AddMandatoryParam("H", H);

            AddRedundantParam("H", H);
            AddRedundantParam("l", l);
        }

        public override decimal Calculate()
        {
            if (!IsValid())
                return decimal.Zero;

            decimal hmax;

            if (l.IsSet)
                hmax = l.AbsValue / Sqrt(decimal.One + Exp(m.AbsValue, 2));
            else
                hmax = H.AbsValue;

            // This is Formel141's formula with n = 0: (m − n)/m becomes 1 and (m − n) becomes m,
            // except that m is read as CValue.
            return (Exp(hmax, 2) / 6) * (3 * b.AbsValue + 2 * hmax * n1.AbsValue) * m.CValue;
        }
    }

    [Serializable]
    public class Formel143 : Formel
    {
        ///<summary>
        ///Auffüllung mit geneigtem Ansatz und lotrechten Seiten
        ///</summary>
        public override int Nummer => 143;

        public override string DisplayName => "Rampe, geneigter Ansatz und lotrechte Seiten";

        public DecimalMb b = new DecimalMb();
        public DecimalMb H = new DecimalMb();
        public DecimalMb l = new DecimalMb();
        public DecimalMb m = new DecimalMb();

        public DecimalMb n = new DecimalMb();

        public Formel143()
        { }

        public Formel143(Formel143 f)
            : base(f)
        {
            b = new DecimalMb(f.b);
            H = new DecimalMb(f.H);
            l = new DecimalMb(f.l);
            m = new DecimalMb(f.m);
            n = new DecimalMb(f.n);
        }

        public override Formel Copy() => new Formel143(this);

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, "b", b);
            mb.SetValue(2, "m", m);
            mb.SetValue(4, "n", n);
            mb.DoLine();
            mb.SetValue(2, "H", H);
            mb.SetValue(3, "l", l);

            AddMandatoryParam("b", b);
            AddMandatoryParam("m", m);
            AddMandatoryParam("n", n);
            AddMandatoryParam("H", H);

            AddRedundantParam("H", H);
            AddRedundantParam("l", l);
        }

        public override decimal Calculate()
        {
            if (!IsValid())
                return decimal.Zero;

            decimal hmax;

            if (l.IsSet)
                hmax = l.AbsValue / Sqrt(decimal.One + Exp(m.AbsValue, 2));
            else
                hmax = H.AbsValue;

            // hmax²/2 · b · (m−n). Example: hmax = 2, b = 3, m = 2, n = 1 gives 2·3·1 =
            // 6.
            return (Exp(hmax, 2) / 2) * b.CValue * (m.AbsValue - n.AbsValue);
        }
    }

    [Serializable]
    public class Formel144 : Formel
    {
        ///<summary>
        ///Auffüllung mit lotrechtem Ansatz und lotrechten Seiten
        ///</summary>
        public override int Nummer => 144;

        public override string DisplayName => "Rampe, lotrechter Ansatz und lotrechte Seiten";

        public DecimalMb b = new DecimalMb();
        public DecimalMb H = new DecimalMb();
        public DecimalMb l = new DecimalMb();

        public DecimalMb m = new DecimalMb();

        public Formel144()
        { }

        public Formel144(Formel144 f)
            : base(f)
        {
            b = new DecimalMb(f.b);
            H = new DecimalMb(f.H);
            l = new DecimalMb(f.l);
            m = new DecimalMb(f.m);
        }

        public override Formel Copy() => new Formel144(this);

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, "b", b);
            mb.SetValue(2, "m", m);
            mb.DoLine();
            mb.SetValue(2, "H", H);
            mb.SetValue(3, "l", l);

            AddMandatoryParam("b", b);
            AddMandatoryParam("m", m);
            AddMandatoryParam("H", H);

            AddRedundantParam("H", H);
            AddRedundantParam("l", l);
        }

        public override decimal Calculate()
        {
            if (!IsValid())
                return decimal.Zero;

            decimal hmax;

            if (l.IsSet)
                hmax = l.AbsValue / Sqrt(decimal.One + Exp(m.AbsValue, 2));
            else
                hmax = H.AbsValue;

            // This is Formel143's formula with n = 0, so (m − n) becomes m.
            return (Exp(hmax, 2) / 2) * b.CValue * m.CValue;
        }
    }

    [Serializable]
    public class Formel145 : Formel
    {
        ///<summary>
        ///Auffüllung, schräg angesetzt
        ///</summary>
        public DecimalMb b = new DecimalMb();
        public DecimalMb H = new DecimalMb();
        public DecimalMb m = new DecimalMb();

        public DecimalMb n = new DecimalMb();

        public Formel145()
        { }

        public Formel145(Formel145 f)
            : base(f)
        {
            b = new DecimalMb(f.b);
            H = new DecimalMb(f.H);
            m = new DecimalMb(f.m);
            n = new DecimalMb(f.n);
        }

        public override int Nummer => 145;

        public override string DisplayName => "Rampe, schräg angesetzt";

        /// <summary>
        /// There is no l here, so H is only mandatory and Calculate always uses H directly.
        /// </summary>
        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, "b", b);
            mb.SetValue(2, "m", m);
            mb.SetValue(3, "n", n);
            mb.DoLine();
            mb.SetValue(2, "H", H);

            AddMandatoryParam("b", b);
            AddMandatoryParam("m", m);
            AddMandatoryParam("n", n);
            AddMandatoryParam("H", H);
        }

        private bool IsLocalValidm()
        {
            if (!m.IsSet || !n.IsSet)
                return true; // Skip validation if not both are set
            // m ≥ n keeps the square root of m² − n² real; IsLocalValidn keeps n, and so m, from
            // zero for the divisions below.
            return m.AbsValue >= n.AbsValue;
        }

        private bool IsLocalValidn()
        {
            if (!n.IsSet)
                return true; // Skip validation if 'n' is not set
            return n.AbsValue != decimal.Zero; // Ensure 'n' is not 0
        }

        protected override bool IsValid() => base.IsValid() && IsLocalValidm() && IsLocalValidn();

        public override void Validate(ValidationError ve)
        {
            base.Validate(ve);

            if (!IsLocalValidm())
            {
                ve.AppendErrorMessage("m darf nicht kleiner als n sein!");
            }

            if (!IsLocalValidn())
                ve.AppendErrorMessage("n darf nicht 0 sein!");
        }

        public override decimal Calculate()
        {
            if (!IsValid())
                return decimal.Zero;

            // Result is b·H/2·(b/n·√(m² − n²) + H/m·(m² − n²)). When m equals n, both bracket
            // terms vanish and the result is zero.
            return b.CValue * H.AbsValue / 2 * (b.CValue / n.AbsValue * Sqrt(Exp(m.AbsValue, 2) - Exp(n.AbsValue, 2)) + H.AbsValue / m.AbsValue * (Exp(m.AbsValue, 2) - Exp(n.AbsValue, 2)));
        }

        public override Formel Copy() => new Formel145(this);
    }

    [Serializable]
    public class Formel146 : Formel
    {
        ///<summary>
        ///Damm
        ///</summary>
        public override int Nummer => 146;

        public override string DisplayName => "Damm";

        public DecimalMb b = new DecimalMb();
        public DecimalMb H = new DecimalMb();

        public DecimalMb l = new DecimalMb();

        public DecimalMb m = new DecimalMb();

        public DecimalMb n = new DecimalMb();

        public Formel146()
        { }

        public Formel146(Formel146 f)
            : base(f)
        {
            b = new DecimalMb(f.b);
            H = new DecimalMb(f.H);
            l = new DecimalMb(f.l);
            m = new DecimalMb(f.m);
            n = new DecimalMb(f.n);
        }

        public override Formel Copy() => new Formel146(this);

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, "b", b);
            mb.SetValue(2, "m", m);
            mb.SetValue(3, "n", n);
            mb.DoLine();
            mb.SetValue(2, "H", H);
            mb.SetValue(3, "l", l);

            AddMandatoryParam("b", b);
            AddMandatoryParam("m", m);
            AddMandatoryParam("n", n);
            AddMandatoryParam("H", H);

            AddRedundantParam("l", l);
        }

        /// <summary>
        /// Comparing m and n by absolute value keeps m² − n², a divisor in Calculate, from being
        /// zero.
        /// </summary>
        private bool IsLocalValidm()
        {
            if (!m.IsSet || !n.IsSet)
                return true; // Skip validation if not both are set
            return m.AbsValue != n.AbsValue;
        }

        protected override bool IsValid() => base.IsValid() && IsLocalValidm();

        public override void Validate(ValidationError ve)
        {
            base.Validate(ve);

            if (!IsLocalValidm())
                ve.AppendErrorMessage("m darf nicht gleich n sein!");
        }

        public override decimal Calculate()
        {
            if (!IsValid())
                return decimal.Zero;

            // F is H·(b + n·H) plus n/(m² − n²)·(b/2 + n·H)².
            decimal F = H.AbsValue * (b.CValue + n.AbsValue * H.AbsValue) + n.AbsValue / (Exp(m.AbsValue, 2) - Exp(n.AbsValue, 2)) * Exp((b.CValue / 2) + n.AbsValue * H.AbsValue, 2);

            // Without l, F itself is returned; with l, the result is F·l.
            if(l.IsSet)
                return F * l.AbsValue;

            return F;
        }
    }
}
