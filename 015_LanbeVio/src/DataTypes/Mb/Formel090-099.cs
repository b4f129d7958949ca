/*
 * Computes the area of a triangle from side a and the angles Alpha and Gamma, and turns that area
 * into solid volumes in the subclasses. The products are H times the area, H/3 times the area, a
 * frustum term, and the area scaled by heights or z-values taken from helper sub-formulas. Every
 * subclass chains its constructor, DoMb and Calculate to Formel90, so the triangle inputs and
 * their three angle rules apply to all of them. DoMb hands each input to the mb callback and
 * records it as a mandatory parameter. Each Calculate returns zero when IsValid fails.
 */
using System;

namespace LanbeVio.DataTypes.Mb {
    [Serializable]
    public class Formel90 : Formel {
        public override int Nummer { get { return 90; } }
        public override string DisplayName { get { return "Dreieck aus a, Gamma, Alpha"; } }

        /// <summary>
        /// Side opposite Alpha: Calculate squares its AbsValue and treats it as the side lying
        /// between Gamma and the derived Beta.
        /// </summary>
        public DecimalMb a = new DecimalMb();
        public WinkelMb Alpha = new WinkelMb();
        public WinkelMb Gamma = new WinkelMb();

        public Formel90() : base() { }
        /// <summary>
        /// Builds new wrappers from the source's fields; Copy relies on this constructor, and every
        /// subclass chains to it through base(f) before copying its own fields.
        /// </summary>
        public Formel90(Formel90 f) : base(f) {
            a = new DecimalMb(f.a);
            Alpha = new WinkelMb(f.Alpha);
            Gamma = new WinkelMb(f.Gamma);
        }
        public override Formel Copy() { return new Formel90(this); }

        /// <summary>
        /// Slots 2 to 4 take the triangle inputs, leaving slot 1 for the H that the prism and
        /// pyramid subclasses set before calling here; all three are then marked mandatory.
        /// </summary>
        public override void DoMb(IActionMbFormel mb) {
            mb.SetValue(2, "a", a);
            mb.SetValue(3, "ɣ", Gamma);
            mb.SetValue(4, "𝛼", Alpha);

            AddMandatoryParam("a", a);
            AddMandatoryParam("ɣ", Gamma);
            AddMandatoryParam("𝛼", Alpha);
        }

        /// <summary>
        /// The two angles must together stay below π, so that the derived third angle is never
        /// negative or zero.
        /// </summary>
        private bool IsLocalValid1() { return Math.Abs(Alpha.Radians) + Math.Abs(Gamma.Radians) < FormulaVariable.A2063PI; }
        /// <summary>
        /// Zero is rejected for either angle; Gamma goes straight into CoTan, where an angle of
        /// zero has no finite value.
        /// </summary>
        private bool IsLocalValid2() { return Alpha.Radians != 0; }
        private bool IsLocalValid3() { return Gamma.Radians != 0; }

        /// <summary>
        /// Calculate in this class and in every subclass here checks this combination first and
        /// returns zero if it fails.
        /// </summary>
        protected override bool IsValid() { return base.IsValid() && IsLocalValid1() && IsLocalValid2() && IsLocalValid3(); }

        /// <summary>
        /// Unlike IsValid, this checks every local rule, so several messages can be appended in one
        /// pass.
        /// </summary>
        public override void Validate(DataTypes.Error.ValidationError ve) {
            base.Validate(ve);
            if(!IsLocalValid1()) { ve.AppendErrorMessage("Winkelsumme zu groß!"); }
            if(!IsLocalValid2()) { ve.AppendErrorMessage("𝛼 darf nicht 0 sein!"); }
            if(!IsLocalValid3()) { ve.AppendErrorMessage("ɣ darf nicht 0 sein!"); }
        }

        public override decimal Calculate() {
            if(!IsValid()) return decimal.Zero;
            // The third angle comes from the angle sum; the first local rule keeps it positive.
            decimal Beta = FormulaVariable.A2063PI - (Alpha.Radians + Gamma.Radians);
            // Area = a² / (2·(cot ɣ + cot β)). Example: a = 2 with Alpha = Gamma = π/3 gives Beta
            // = π/3, each cotangent ≈ 0.577, so 4 / (2·1.155) ≈ 1.732.
            return Exp(a.AbsValue, 2) / (2 * (CoTan(Gamma.Radians) + CoTan(Beta)));
        }
    }

    [Serializable]
    public class Formel91 : Formel90 {
        public override int Nummer { get { return 91; } }
        public override string DisplayName { get { return "Prisma, Dreieck als Grundfläche"; } }

        public DecimalMb H = new DecimalMb();

        public Formel91() : base() { }
        public Formel91(Formel91 f) : base(f) {
            H = new DecimalMb(f.H);
        }
        public override Formel Copy() { return new Formel91(this); }

        /// <summary>
        /// H is placed in slot 1 before the triangle fields, but it is added to the mandatory list
        /// after them.
        /// </summary>
        public override void DoMb(IActionMbFormel mb) {
            mb.SetValue(1, "H", H);
            base.DoMb(mb);
            AddMandatoryParam("H", H);
        }

        public override decimal Calculate() {
            if(!IsValid()) return decimal.Zero;
            // Height times the triangle area; H = 3 with the area 1.732 from the example above
            // gives ≈ 5.196.
            return H.CValue * base.Calculate();
        }
    }

    [Serializable]
    public class Formel92 : Formel90 {
        public override int Nummer { get { return 92; } }
        public override string DisplayName { get { return "Pyramide, Dreieck als Grundfläche"; } }

        public DecimalMb H = new DecimalMb();

        public Formel92() : base() { }
        public Formel92(Formel92 f) : base(f) {
            H = new DecimalMb(f.H);
        }
        public override Formel Copy() { return new Formel92(this); }

        public override void DoMb(IActionMbFormel mb) {
            mb.SetValue(1, "H", H);
            base.DoMb(mb);
            AddMandatoryParam("H", H);
        }

        public override decimal Calculate() {
            if(!IsValid()) return decimal.Zero;
            // One third of the height times the area; H = 3 with area 1.732 gives ≈ 1.732.
            return H.CValue / 3 * base.Calculate();
        }
    }

    [Serializable]
    public class Formel93 : Formel90 {
        public override int Nummer { get { return 93; } }
        public override string DisplayName { get { return "Pyramidenstumpf, Dreieck als Grundfläche"; } }

        public DecimalMb a2 = new DecimalMb();
        public DecimalMb H = new DecimalMb();

        public Formel93() : base() { }
        public Formel93(Formel93 f) : base(f) {
            a2 = new DecimalMb(f.a2);
            H = new DecimalMb(f.H);
        }
        public override Formel Copy() { return new Formel93(this); }

        /// <summary>
        /// H shares the first line with the triangle inputs; a₂ follows on the line opened by
        /// DoLine.
        /// </summary>
        public override void DoMb(IActionMbFormel mb) {
            mb.SetValue(1, "H", H);
            base.DoMb(mb);
            mb.DoLine();
            mb.SetValue(2, "a₂", a2);

            AddMandatoryParam("H", H);
            AddMandatoryParam("a₂", a2);
        }

        public override decimal Calculate() {
            if(!IsValid()) return decimal.Zero;
            // The pyramid term H/3 · area is multiplied by the factor that
            // Sqr1_p_1x2_p_Sqr2_div_Sqr1 returns for a and a₂; a₂ has no validation rule of its
            // own here.
            return H.CValue / 3 * base.Calculate() * Sqr1_p_1x2_p_Sqr2_div_Sqr1(a.AbsValue, a2.AbsValue);
        }
    }

    [Serializable]
    public class Formel96 : Formel90 {
        public override int Nummer { get { return 96; } }
        public override string DisplayName { get { return "Prisma, schief abgeschnitten, aus drei Höhen"; } }

        /// <summary>
        /// Supplies the heights H1 to H3 read by Calculate; its DoMb runs after the triangle inputs
        /// and a DoLine.
        /// </summary>
        public SubFormelx6 sx6 = new SubFormelx6();

        public Formel96() : base() { }
        public Formel96(Formel96 f) : base(f) {
            sx6 = new SubFormelx6(f.sx6);
        }
        public override Formel Copy() { return new Formel96(this); }

        public override void DoMb(IActionMbFormel mb) {
            base.DoMb(mb);
            mb.DoLine();
            sx6.DoMb(mb);
        }
        public override decimal Calculate() {
            if(!IsValid()) return decimal.Zero;
            // Mean of the three heights times the triangle area; heights 2, 3 and 4 average to 3,
            // giving 3·A. Only the triangle rules gate this result.
            return (sx6.H1.AbsValue + sx6.H2.AbsValue + sx6.H3.AbsValue) / 3 * base.Calculate();
        }
    }

    [Serializable]
    public class Formel97 : Formel90 {
        public override int Nummer { get { return 97; } }
        public override string DisplayName { get { return "Prisma, schief abgeschnitten, Höhe im Schwerpunkt"; } }

        public SubFormelx7 sx7 = new SubFormelx7();

        public Formel97() : base() { }
        public Formel97(Formel97 f) : base(f) {
            sx7 = new SubFormelx7(f.sx7);
        }
        public override Formel Copy() { return new Formel97(this); }

        public override void DoMb(IActionMbFormel mb) {
            // sx7 goes to mb before the triangle fields, the reverse of the order used in
            // Formel96, Formel98 and Formel99.
            sx7.DoMb(mb);
            base.DoMb(mb);
        }

        public override decimal Calculate() {
            if(!IsValid()) return decimal.Zero;
            // Hs from sx7 times the triangle area.
            return sx7.Hs.CValue * base.Calculate();
        }
    }

    [Serializable]
    public class Formel98 : Formel90 {
        public override int Nummer { get { return 98; } }
        public override string DisplayName { get { return "Prisma, schief abgeschnitten, aus 6 Knoten"; } }

        public SubFormelx8 sx8 = new SubFormelx8();

        public Formel98() : base() { }
        public Formel98(Formel98 f) : base(f) {
            sx8 = new SubFormelx8(f.sx8);
        }
        public override Formel Copy() { return new Formel98(this); }

        public override void DoMb(IActionMbFormel mb) {
            base.DoMb(mb);
            mb.DoLine();
            sx8.DoMb(mb);
        }
        public override decimal Calculate() {
            if(!IsValid()) return decimal.Zero;
            // The sum of the three z_ values minus the sum of the three z values, times the area,
            // over 3. Example: z_ = 5, 6, 7 and z = 1, 1, 1 give (18 − 3)·A / 3 = 5·A.
            return (sx8.z_1.AbsValue + sx8.z_2.AbsValue + sx8.z_3.AbsValue
                - (sx8.z1.AbsValue + sx8.z2.AbsValue + sx8.z3.AbsValue)) * base.Calculate() / 3;
        }
    }

    [Serializable]
    public class Formel99 : Formel90 {
        public override int Nummer { get { return 99; } }
        public override string DisplayName { get { return "Prisma, schief abgeschnitten, aus Schwerpunktkoten"; } }

        public SubFormelx9 sx9 = new SubFormelx9();

        public Formel99() : base() { }
        public Formel99(Formel99 f) : base(f) {
            sx9 = new SubFormelx9(f.sx9);
        }
        public override Formel Copy() { return new Formel99(this); }

        public override void DoMb(IActionMbFormel mb) {
            base.DoMb(mb);
            mb.DoLine();
            sx9.DoMb(mb);
        }
        public override decimal Calculate() {
            if(!IsValid()) return decimal.Zero;
            // The difference of the two values from sx9 times the area; z_s = 4 and zs = 1 give
            // 3·A.
            return (sx9.z_s.AbsValue - sx9.zs.AbsValue) * base.Calculate();
        }
    }
}
