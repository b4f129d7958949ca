/*
 * Computes areas by the trapezoid rule from station readings, where each of n points has a width b
 * and a station s, together with two prism variants. Formel173 scales the area by one height H,
 * while Formel174 carries its own height per station. DoMb sizes the arrays to n through the
 * visitor and shows one point per line. Calculate walks consecutive point pairs, so IsValid and
 * Validate reject a set n below two. Formel172 also overrides IsEqual to compare n and the
 * contents of b and s before the base comparison.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.Logics;
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace LanbeVio.DataTypes.Mb
{
    [Serializable]
    public class Formel172 : Formel
    {
        public override int Nummer => 172;
        public override string DisplayName => "Fläche nach Trapezregel aus Stationsaufnahme";


        public IntMb n = new IntMb();
        public DecimalMb[] b;
        public DecimalMb[] s;

        public Formel172() : base()
        {

        }

        public Formel172(Formel172 f) : base(f)
        {
            // Each array is copied element by element into new DecimalMb objects, and a null
            // source array becomes empty rather than null.
            this.b = f.b != null ? f.b.Select(bi => new DecimalMb(bi)).ToArray() : Array.Empty<DecimalMb>();
            this.n = new(f.n);
            this.s = f.s != null ? f.s.Select(si => new DecimalMb(si)).ToArray() : Array.Empty<DecimalMb>();
        }

        public override Formel Copy()
        {
            return new Formel172(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(3, nameof(n), n);
            // b and s are both sized from the same n, and the loop reads index i from each, so the
            // two arrays have to stay the same length.
            mb.DoArray(ref b, n);
            mb.DoArray(ref s, n);
            for (int i = 0; i < n.Value; i++)
            {
                mb.DoLine();
                mb.SetValue(2, nameof(b) + ConvertUtils.SubScriptStringFromNumber(i + 1), b[i]);
                mb.SetValue(3, nameof(s) + ConvertUtils.SubScriptStringFromNumber(i + 1), s[i]);
                AddMandatoryParam(nameof(b) + ConvertUtils.SubScriptStringFromNumber(i + 1), b[i]);
                AddMandatoryParam(nameof(s) + ConvertUtils.SubScriptStringFromNumber(i + 1), s[i]);
            }

            AddMandatoryParam(nameof(n), n);
        }

        bool IsLocalValidn()
        {
            // An unset n is accepted here. IsValid and Validate only reject a set n whose AbsValue
            // is below 2, since a single point has no interval.
            if (!n.IsSet) return true;
            return n.AbsValue >= 2;
        }

        protected override bool IsValid()
        {
            return base.IsValid() && IsLocalValidn();
        }

        public override void Validate(ValidationError ve)
        {
            base.Validate(ve);

            if (!IsLocalValidn()) ve.AppendErrorMessage("n muß größer 1 sein!");
        }

        public override decimal Calculate()
        {
            if (!IsValid()) return decimal.Zero;

            decimal erg;
            erg = decimal.Zero;
            // Each interval adds its station difference times the sum of its two widths. Example:
            // s = 0, 10, 20 and b = 2, 4, 6 give 10 × 6 + 10 × 10 = 160, which is halved to 80.
            for (int i = 1; i < n.AbsValue; i++) erg += (s[i].CValue - s[i - 1].CValue) * (b[i].CValue + b[i - 1].CValue);

            return erg / 2;
        }

        public override bool IsEqual(Formel f)
        {
            if (f is not Formel172 f2) return false;

            if (this.n.Value != f2.n.Value) return false;
            // The arrays must agree on being null before their contents are compared, so an empty
            // array and a null one count as different.
            if ((this.b == null && f2.b != null) || (this.b != null && f2.b == null)) return false;
            if ((this.s == null && f2.s != null) || (this.s != null && f2.s == null)) return false;
            if (this.b != null && f2.b != null)
            {
                if (this.b.Length != f2.b.Length) return false;
                for(int i=0;i<this.b.Length;i++)
                {
                    // Elements match only when both Value and IsSet agree, so an unset entry
                    // differs from a set one with the same Value.
                    if (this.b[i].Value != f2.b[i].Value || this.b[i].IsSet != f2.b[i].IsSet) return false;
                }
            }
            if (this.s != null && f2.s != null)
            {
                if (this.s.Length != f2.s.Length) return false;
                for (int i = 0; i < this.s.Length; i++)
                {
                    if (this.s[i].Value != f2.s[i].Value || this.s[i].IsSet != f2.s[i].IsSet) return false;
                }
            }

            // The result rests on the base comparison only after n, b and s all match.
            return base.IsEqual(f);
        }
    }

    [Serializable]
    public class Formel173 : Formel172
    {
        public override int Nummer => 173;
        public override string DisplayName => "Prisma, Grundfläche nach Trapezregel aus Stationsaufnahme";

        public DecimalMb H = new DecimalMb();

        public Formel173() : base()
        {

        }

        public Formel173(Formel173 f) : base(f)
        {
            this.H = new(f.H);
        }

        public override Formel Copy()
        {
            return new Formel173(this);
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

            // base.Calculate runs the same IsValid check again. The early return here makes an
            // invalid formula yield zero without multiplying by H.
            return H.CValue * base.Calculate();
        }
    }

    [Serializable]
    public class Formel174 : Formel
    {
        public override int Nummer => 174;
        public override string DisplayName => "Prisma mit variabler Höhe, Grundfläche nach Trapezregel aus Stationsaufnahme";


        public IntMb n = new IntMb();
        public DecimalMb[] b;
        public DecimalMb[] H;
        public DecimalMb[] s;

        public Formel174() : base()
        {

        }

        public Formel174(Formel174 f) : base(f)
        {
            this.b = f.b != null ? f.b.Select(bi => new DecimalMb(bi)).ToArray() : Array.Empty<DecimalMb>();
            this.H = f.H != null ? f.H.Select(hi => new DecimalMb(hi)).ToArray() : Array.Empty<DecimalMb>();
            this.n = new(f.n);
            this.s = f.s != null ? f.s.Select(si => new DecimalMb(si)).ToArray() : Array.Empty<DecimalMb>();
        }

        public override Formel Copy()
        {
            return new Formel174(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(3, nameof(n), n);
            mb.DoArray(ref b, n);
            mb.DoArray(ref s, n);
            // H is sized from n like b and s, which gives one height per station.
            mb.DoArray(ref H, n);
            for (int i = 0; i < n.Value; i++)
            {
                mb.DoLine();
                mb.SetValue(2, nameof(b) + ConvertUtils.SubScriptStringFromNumber(i + 1), b[i]);
                mb.SetValue(3, nameof(s) + ConvertUtils.SubScriptStringFromNumber(i + 1), s[i]);
                mb.SetValue(4, nameof(H) + ConvertUtils.SubScriptStringFromNumber(i + 1), H[i]);
                AddMandatoryParam(nameof(b) + ConvertUtils.SubScriptStringFromNumber(i + 1), b[i]);
                AddMandatoryParam(nameof(s) + ConvertUtils.SubScriptStringFromNumber(i + 1), s[i]);
                AddMandatoryParam(nameof(H) + ConvertUtils.SubScriptStringFromNumber(i + 1), H[i]);
            }

            AddMandatoryParam(nameof(n), n);
        }

        bool IsLocalValidn()
        {
            if (!n.IsSet) return true;
            return n.AbsValue >= 2;
        }

        protected override bool IsValid()
        {
            return base.IsValid() && IsLocalValidn();
        }

        public override void Validate(ValidationError ve)
        {
            base.Validate(ve);

            if (!IsLocalValidn()) ve.AppendErrorMessage("n muß größer 1 sein!");
        }

        public override decimal Calculate()
        {
            if (!IsValid()) return decimal.Zero;

            decimal erg;
            erg = decimal.Zero;
            // Each interval multiplies its station difference, its summed widths and its summed
            // heights, and the total is divided by 4 to average both widths and heights. Example:
            // s = 0, 10, b = 2, 4 and H = 1, 3 give 10 × 6 × 4 = 240, which divided by 4 is 60.
            for (int i = 1; i < n.AbsValue; i++) erg +=((s[i].CValue - s[i - 1].CValue) * (b[i].CValue + b[i - 1].CValue) * (H[i].CValue + H[i - 1].CValue));

            return erg / 4;
        }
    }
}
