/*
 * Computes an area by Simpson's rule over n equally spaced ordinates b with spacing a, and a prism
 * variant scaled by H. DoMb gathers a, n and one b per line through the visitor. IsValid and
 * Validate require n to be odd so that the ordinates form whole pairs of intervals. Calculate
 * weights the odd-indexed and even-indexed inner ordinates separately.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.Logics;
using System;
using System.Linq;

namespace LanbeVio.DataTypes.Mb
{
    [Serializable]
    public class Formel180 : Formel
    {
        public override int Nummer => 180;
        public override string DisplayName => "Fläche nach Simpson";

        public DecimalMb a = new DecimalMb();
        public IntMb n = new IntMb();
        public DecimalMb[] b;

        public Formel180() : base()
        {

        }

        public Formel180(Formel180 f) : base(f)
        {
            this.a = new(f.a);
            this.b = f.b != null ? f.b.Select(bi => new DecimalMb(bi)).ToArray() : Array.Empty<DecimalMb>();
            this.n = new(f.n);
        }

        public override Formel Copy()
        {
            return new Formel180(this);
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
                AddMandatoryParam(nameof(b) + ConvertUtils.SubScriptStringFromNumber(i + 1), b[i]);
            }

            AddMandatoryParam(nameof(a), a);
            AddMandatoryParam(nameof(n), n);
        }

        bool IsLocalValidn()
        {
            if (!n.IsSet) return true;
            // An unset n is accepted. A set n must have an odd AbsValue; otherwise Calculate
            // returns zero.
            return n.AbsValue % 2 != 0;
        }

        protected override bool IsValid()
        {
            return base.IsValid() && IsLocalValidn();
        }

        public override void Validate(ValidationError ve)
        {
            base.Validate(ve);

            if (!IsLocalValidn()) ve.AppendErrorMessage("n muß ungerade sein!");
        }

        public override decimal Calculate()
        {
            if (!IsValid()) return decimal.Zero;

            decimal ergilm;

            ergilm = decimal.Zero;
            // Indices 1, 3, …, n − 2 take weight 4. For n = 5 that is b[1] and b[3].
            for (int i = 1; i < n.AbsValue - 1; i+= 2) ergilm += b[i].CValue;

            decimal erggel;

            erggel = decimal.Zero;
            // Indices 2, 4, …, n − 3 take weight 2, and the last ordinate is excluded. For n = 3
            // this loop adds nothing.
            for (int i = 2; i < n.AbsValue - 2; i += 2) erggel += b[i].CValue;

            // Example: a = 1, n = 5 and b = 1, 2, 3, 4, 5 give 1 / 3 × (1 + 5 + 4 × 6 + 2 × 3) =
            // 12.
            return (a.CValue / 3 * (b[0].CValue + b[n.AbsValue - 1].CValue + 4 * ergilm + 2 * erggel));
        }
    }

    [Serializable]
    public class Formel181 : Formel180
    {
        public override int Nummer => 181;
        public override string DisplayName => "Prisma, Grundfläche nach Simpson";

        public DecimalMb H = new DecimalMb();

        public Formel181() : base()
        {

        }

        public Formel181(Formel181 f) : base(f)
        {
            this.H = new(f.H);
        }

        public override Formel Copy()
        {
            return new Formel181(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, nameof(H), H);

            base.DoMb(mb);

            AddMandatoryParam(nameof(H), H);
        }

        public override decimal Calculate()
        {
            if (!IsValid()) return decimal.Zero;

            return H.CValue * base.Calculate();
        }
    }
}
