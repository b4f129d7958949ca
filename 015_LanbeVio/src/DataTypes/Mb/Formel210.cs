/*
 * Computes a circle area from a radius r, plus two solids built on it: Formel211 multiplies the
 * area by H, and Formel212 multiplies it by H / 3. Each subclass sets H on the visitor ahead of
 * the base inputs in DoMb and registers it as mandatory. Each Calculate returns zero when IsValid
 * fails, before reusing the circle result.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.Logics;
using System;

namespace LanbeVio.DataTypes.Mb
{
    [Serializable]
    public class Formel210 : Formel
    {
        public override int Nummer => 210;
        public override string DisplayName => "Kreis";

        public DecimalMb r = new DecimalMb();

        public Formel210() : base()
        {

        }

        public Formel210(Formel210 f) : base(f)
        {
            this.r = new(f.r);
        }

        public override Formel Copy()
        {
            return new Formel210(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(3, nameof(r), r);

            AddMandatoryParam(nameof(r), r);
        }

        public override decimal Calculate()
        {
            if (!IsValid()) return decimal.Zero;
            // The radius enters by its AbsValue, so a negative r gives the same area as its
            // magnitude. Exp receives it together with 2, and that result is multiplied by the
            // A2063PI constant.
            return Exp(r.AbsValue, 2) * FormulaVariable.A2063PI;
        }
    }

    [Serializable]
    public class Formel211 : Formel210
    {
        public override int Nummer => 211;
        public override string DisplayName => "Zylinder";

        public DecimalMb H = new DecimalMb();

        public Formel211() : base()
        {

        }

        public Formel211(Formel211 f) : base(f)
        {
            this.H = new(f.H);
        }

        public override Formel Copy()
        {
            return new Formel211(this);
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, nameof(H), H);
            
            // H is set on the visitor before r, but it is registered as mandatory after r.
            base.DoMb(mb);

            AddMandatoryParam(nameof(H), H);
        }

        public override decimal Calculate()
        {
            if (!IsValid()) return decimal.Zero;
            
            return H.CValue * base.Calculate();
        }
    }

    [Serializable]
    public class Formel212 : Formel210
    {
        public override int Nummer => 212;
        public override string DisplayName => "Kegel";

        public DecimalMb H = new DecimalMb();

        public Formel212() : base()
        {

        }

        public Formel212(Formel212 f) : base(f)
        {
            this.H = new(f.H);
        }

        public override Formel Copy()
        {
            return new Formel212(this);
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

            // H is divided by 3 before the multiplication. Example: H = 6 and a base result of 10
            // give 2 × 10 = 20.
            return H.CValue / 3 * base.Calculate();
        }
    }
}
