/*
 * Computes an area by the trapezoid rule with a constant spacing a over n ordinates b, and a prism
 * variant that multiplies it by H. DoMb collects the inputs line by line through the visitor and
 * registers them as mandatory. IsValid and Validate add the rule that n must be set and at least
 * 3, and Calculate returns zero whenever that check fails. Formel161 inherits this validation
 * unchanged.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.Logics;
using System;
using System.Linq;

namespace LanbeVio.DataTypes.Mb
{
    [Serializable]
    public class Formel160 : Formel
    {
        public override int Nummer => 160;
        public override string DisplayName => "Fläche nach Trapezregel mit konstanten Abständen";

        public DecimalMb a = new DecimalMb();
        public IntMb n = new IntMb();
        public DecimalMb[] b;

        public Formel160() : base()
        {

        }

        public Formel160(Formel160 f) : base(f)
        {
            this.a = new(f.a);
            this.b = f.b != null ? f.b.Select(bi => new DecimalMb(bi)).ToArray() : Array.Empty<DecimalMb>();
            this.n = new (f.n);
        }

        public override Formel Copy()
        {
            return new Formel160(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(2, nameof(a), a);
            mb.SetValue(3, nameof(n), n);

            mb.DoArray(ref b, n);
            for (int i = 0; i < n.Value; i++)
            {
                mb.DoLine();
                mb.SetValue(2, nameof(b) + ConvertUtils.SubScriptStringFromNumber(i + 1), b[i]);
                AddMandatoryParam(nameof(b) + ConvertUtils.SubScriptStringFromNumber(i+1), b[i]);
            }

            AddMandatoryParam(nameof(a), a);
            AddMandatoryParam(nameof(n), n);
        }

        /// <summary>
        /// An unset n counts as invalid here, so Validate reports the message and Calculate returns
        /// zero until n is entered. A set n needs an AbsValue of 3 or more.
        /// </summary>
        bool IsLocalValidn()
        {
            if (!n.IsSet) return false;
            return n.AbsValue >= 3;
        }

        protected override bool IsValid()
        {
            return base.IsValid() && IsLocalValidn();
        }

        public override void Validate(ValidationError ve)
        {
            base.Validate(ve);

            if (!IsLocalValidn()) ve.AppendErrorMessage("n muß größer 2 sein!");
        }

        public override decimal Calculate()
        {
            if (!IsValid()) return decimal.Zero;

            decimal erg;
            erg = decimal.Zero;
            // The two end ordinates are halved and the inner ones, b[1] to b[n - 2], count fully.
            // Example: a = 2, n = 4 and b = 1, 2, 3, 4 give an inner sum of 5 and ends of (1 + 4)
            // / 2 = 2.5, for a result of 2 × 7.5 = 15.
            for (int i = 1; i < n.AbsValue - 1; i++) erg += b[i].CValue;

            return a.CValue * ((b[0].CValue + b[n.AbsValue - 1].CValue) / 2 + erg);
        }
    }

    [Serializable]
    public class Formel161 : Formel160
    {
        public override int Nummer => 161;
        public override string DisplayName => "Prisma, Grundfläche nach Rechtecksregel";

        public DecimalMb H = new DecimalMb();

        public Formel161() : base()
        {

        }

        public Formel161(Formel161 f) : base(f)
        {
            this.H = new(f.H);
        }

        public override Formel Copy()
        {
            return new Formel161(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, nameof(H), H);

            AddMandatoryParam(nameof(H), H);

            base.DoMb(mb);
        }

        public override decimal Calculate()
        {
            if (!IsValid()) return decimal.Zero;

            return H.CValue * base.Calculate();
        }
    }
}
