/*
 * Geometry and duct-area formulas, each a Formel subclass with a fixed Nummer and DisplayName and
 * public DecimalMb or WinkelMb inputs. DoMb hands each input to the IActionMbFormel with a slot
 * number and a label, and registers it as mandatory or redundant. Calculate returns 0 when IsValid
 * fails and otherwise evaluates its formula, mostly on absolute input values. Copy clones through
 * copy constructors that chain to the base, so inherited inputs are duplicated too. Several
 * classes derive from another formula here and reuse its inputs, its DoMb registration or its
 * Calculate result.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
   #region "5.6 Bogenmantel"
   
    /// <summary>
    /// Arc length of a quadratic parabola with rise a over chord b, from the closed form (sqrt(b² +
    /// 16a²) + b²/(4a) · ln((4a + sqrt(b² + 16a²))/b)) / 2.
    /// </summary>
    [Serializable]
    public class Formel560 : Formel
    {
        public override int Nummer
        {
            get { return 560; }
        }
        public override string DisplayName
        {
            get { return "Quadratische Parabel: Bogenlänge"; }
        }
            
        public DecimalMb a = new DecimalMb();
        public DecimalMb b = new DecimalMb();
            
        public Formel560() 
        {
        }
        /// <summary>
        /// The base copies its own state first, then each input gets a new DecimalMb, so the copy
        /// and the source can be edited independently.
        /// </summary>
        public Formel560(Formel560 f) : base(f)
        {
            a = new DecimalMb(f.a);
            b = new DecimalMb(f.b);
        }
        public override Formel Copy()
        {
            return new Formel560(this);
        }
        /// <summary>
        /// Slots 2 and 3 carry a and b, leaving slot 1 free for H in Formel561; both inputs are
        /// mandatory.
        /// </summary>
        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(2, "a", a);
            mb.SetValue(3, "b", b);
            AddMandatoryParam("a", a);
            AddMandatoryParam("b", b);
        }
        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return 0;
            }
            // First logarithm argument b/2 + sqrt(b⁴/(64a²) + b²/4), which equals (4a + sqrt(16a²
            // + b²)) · b/(8a).
            decimal res = b.AbsValue / (decimal)(2.0) + Formel.Sqrt(Formel.Exp(b.AbsValue, 4) / (64 * Formel.Exp(a.AbsValue, 2)) + Formel.Exp(b.AbsValue, 2) / 4);

            res = (decimal)System.Math.Log((double)res);

            // k = b²/(8a) is the factor carried by the argument above, so ln res − ln k leaves
            // ln((4a + sqrt(16a² + b²))/b).
            decimal k = Formel.Exp(b.AbsValue, 2) / (8 * a.AbsValue);
        
            k = (decimal)System.Math.Log((double)k);
            // Example a = 1, b = 4: sqrt(32) ≈ 5.657, b²/(4a) = 4, ln(4.828) − ln(2) ≈ 0.881, so
            // the sum is ≈ 9.182 and the half returned is ≈ 4.591.
            res = Formel.Sqrt((16 * Formel.Exp(a.AbsValue, 2) + Formel.Exp(b.AbsValue, 2))) + Formel.Exp(b.AbsValue, 2) / (4 * a.AbsValue) * res - Formel.Exp(b.AbsValue, 2) / (4 * a.AbsValue) * k;
            return res / 2;
        }
    }
    /// <summary>
    /// Parabolic arc surface: the Formel560 arc length multiplied by the height H, reusing the
    /// inherited inputs a and b.
    /// </summary>
    [Serializable]
    public class Formel561 : Formel560
    {
        public override int Nummer
        {
            get { return 561; }
        }
        public override string DisplayName
        {
            get { return "Quadratischer Parabelbogenmantel"; }
        }

        public DecimalMb H = new DecimalMb();
            
        public Formel561() 
        {
        }
        public Formel561(Formel561 f) : base(f)
        {
            H = new DecimalMb(f.H);
        }
        public override Formel Copy()
        {
            return new Formel561(this);
        }
        public override void DoMb(IActionMbFormel mb)
        {
            // The base call registers a and b first; H then takes slot 1 and is mandatory as well.
            base.DoMb(mb);
            mb.SetValue(1, "H", H);
            AddMandatoryParam("H", H);
        }
        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return 0;
            }
            // Uses the signed H.CValue, unlike the absolute values inside the arc length; the base
            // Calculate runs its own IsValid check again.
            return H.CValue * base.Calculate();
        }
    }
    #endregion
   
   #region "5.7 Kugelmantel"
   
   /// <summary>
   /// Sphere surface 4πr² with the nine-decimal A2063PI; for r = 2 it gives 16 · 3.141592654 ≈
   /// 50.27.
   /// </summary>
   [Serializable]
    public class Formel571 : Formel
    {
        public override int Nummer
        {
            get { return 571; }
        }
        public override string DisplayName
        {
            get { return "Kugeloberfläche"; }
        }
        public DecimalMb r = new DecimalMb();

        public Formel571() 
        {
        }
        public Formel571(Formel571 f) : base(f)
        {
            r = new DecimalMb(f.r);
        }
        public override Formel Copy()
        {
            return new Formel571(this);
        }
        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(2, "r", r);
            AddMandatoryParam("r", r);
        }
        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return 0;
            }
            return 4 * Formel.Exp(r.AbsValue, 2) * FormulaVariable.A2063PI;
        }
    }

    /// <summary>
    /// Lateral area of a spherical zone, 2π · R · H, where R is either given directly as r or
    /// derived from the two circle radii r₁, r₂ and the zone height H.
    /// </summary>
    [Serializable]
    public class Formel572 : Formel
    {
        public override int Nummer
        {
            get { return 572; }
        }
        public override string DisplayName
        {
            get { return "Kugelschichtmantel"; }
        }
        public DecimalMb H = new DecimalMb();
        public DecimalMb r = new DecimalMb();
        public DecimalMb r1 = new DecimalMb();
        public DecimalMb r2 = new DecimalMb();

        public Formel572() 
        {
        }
        public Formel572(Formel572 f) : base(f)
        {
            H = new DecimalMb(f.H);
            r = new DecimalMb(f.r);
            r1 = new DecimalMb(f.r1);
            r2 = new DecimalMb(f.r2);
        }
        public override Formel Copy()
        {
            return new Formel572(this);
        }
        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, "H", H);
            mb.SetValue(2, "r", r);
            mb.SetValue(3, "r₁", r1);
            mb.SetValue(4, "r₂ ", r2);
            AddMandatoryParam("H", H);
            AddMandatoryParam("r", H);
            AddRedundantParam("r", r, 0);
            AddRedundantParam("r₁", r1, 0);
        }
        /// <summary>
        /// Accepts exactly two input shapes: r set with neither r₁ nor r₂, or r unset with both r₁
        /// and r₂ set; any mix, such as r together with r₁, or r₁ alone, fails.
        /// </summary>
        bool IsLocalValidr12()
        {
            if (r.IsSet)
            {
                if (r1.IsSet || r2.IsSet)
                {
                    return false;
                }
            }
            if (!r.IsSet)
            {
                if (!r1.IsSet || !r2.IsSet)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Adds the radius rule to the base check, so Calculate returns 0 for a rejected
        /// combination.
        /// </summary>
        protected override bool IsValid()
        {
            return base.IsValid() && IsLocalValidr12();
        }
        /// <summary>
        /// Reports the same rule as a message after the base validation messages, keeping Validate
        /// in line with IsValid.
        /// </summary>
        public override void Validate(ValidationError ve)
        {
            base.Validate(ve);
            if (!IsLocalValidr12())
            {
                ve.AppendErrorMessage("Entweder r muß gesetzt sein oder r₁ und r₂ müssen gesetzt sein!");
            }
        }
        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return 0;
            }
            decimal sphereRadius = 0;
            if (r.IsSet)
            {
                sphereRadius = r.AbsValue;
            }
            else
            {
                // Without r, x = (r₁² − r₂² − H²)/(2H) is found first, then R = sqrt(r₁² + x²);
                // example r₁ = 4, r₂ = 3, H = 1 gives x = 3, R = 5 and a result of 2 · 1 · 5 · π ≈
                // 31.42.
                sphereRadius = Formel.Exp(r1.AbsValue, 2) - Formel.Exp(r2.AbsValue, 2) - Formel.Exp(H.CValue, 2);
                sphereRadius = sphereRadius / (2 * H.CValue);
                sphereRadius = Formel.Sqrt(Formel.Exp(r1.AbsValue, 2) + Formel.Exp(sphereRadius, 2));
            }
            return 2 * H.CValue * sphereRadius * FormulaVariable.A2063PI;
        }
    }
    #endregion
   #region "5.8 Schraubenfläche"
   
    /// <summary>
    /// Helix length: sqrt((H/2π)² + r²) per radian of turning, times the total angle 2π·n + φ in
    /// radians.
    /// </summary>
    [Serializable]
    public class Formel580 : Formel
    {
        public override int Nummer
        {
            get { return 580; }
        }
        public override string DisplayName
        {
            get { return "Schraubenlinie"; }
        }
        /// <summary>
        /// 2π as a compile-time constant from the nine-decimal π, also used by Formel581.
        /// </summary>
        protected const decimal twoPI = 2 * FormulaVariable.A2063PI;
        public DecimalMb H = new DecimalMb();
        public DecimalMb n = new DecimalMb();
        public WinkelMb Phi = new WinkelMb();
        public DecimalMb r = new DecimalMb();

        public Formel580() 
        {
        }
        public Formel580(Formel580 f) : base(f)
        {
            H = new DecimalMb(f.H);
            n = new DecimalMb(f.n);
            Phi = new WinkelMb(f.Phi);
            r = new DecimalMb(f.r);
        }
        public override Formel Copy()
        {
            return new Formel580(this);
        }
        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, "H", H);
            mb.SetValue(2, "r", r);
            mb.SetValue(3, "n", n);
            mb.SetValue(4, "𝜑", Phi);
            AddMandatoryParam("H", H);
            AddMandatoryParam("r", r);
            AddMandatoryParam("n", n);
            AddMandatoryParam("𝜑", Phi);
        }
        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return 0;
            }
            // Example H/2π = 3, r = 4: the factor is 5, and one full turn with n = 1, φ = 0 gives
            // 5 · 2π ≈ 31.42; Phi.Radians converts according to the angle's unit.
            return Formel.Sqrt(Formel.Exp(H.AbsValue / twoPI, 2) + Formel.Exp(r.AbsValue, 2)) * (twoPI * n.AbsValue + Phi.Radians);
        }
    }
            
    /// <summary>
    /// Helicoid area over the same inputs and slots as Formel580, inheriting its fields, DoMb and
    /// twoPI; only the formula differs.
    /// </summary>
    [Serializable]
    public class Formel581 : Formel580
    {
        public override int Nummer
        {
            get { return 581; }
        }
        public override string DisplayName
        {
            get { return "Schraubenfläche"; }
        }
        public Formel581() 
        {
        }
        public Formel581(Formel581 f) : base(f)
        {
        }
        public override Formel Copy()
        {
            return new Formel581(this);
        }
        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return 0;
            }
            decimal ret;
            // With c = H/2π, k = sqrt(c² + r²), and the area is (r·k + c² · ln((r + k)/c)) / 2
            // times the total angle.
            decimal k = H.AbsValue / twoPI;
            k = Formel.Sqrt(Formel.Exp(k, 2) + Formel.Exp(r.AbsValue, 2));
            ret = (r.AbsValue + k) / (H.AbsValue/twoPI);
            ret = (decimal)System.Math.Log((double)ret);

            // Example c = 3, r = 4: k = 5, ln(9/3) ≈ 1.099, (20 + 9.89)/2 ≈ 14.94, and one full
            // turn gives ≈ 93.9.
            ret = ( ( r.AbsValue * k + Formel.Exp(H.AbsValue /twoPI , 2) * ret) / 2 
			* (twoPI * n.AbsValue + Phi.Radians));
            return ret;
        }
    }
   #endregion
   #region "6 Luftungsbau"
   /// <summary>
   /// Sheet area of a straight rectangular duct: perimeter 2(a + b) times length l, divided by 1
   /// 000 000, with a factor for short pieces; Formel604 to 606 build on its a, b, l and DoMb.
   /// </summary>
   [Serializable]
   public class Formel601 : Formel
   {
      public override int Nummer { get { return 601; } }
      public override string DisplayName { get { return "Gerader Lüftungskanal"; } }

        public DecimalMb a = new DecimalMb();
        public DecimalMb b = new DecimalMb();
        public DecimalMb l = new DecimalMb();

        public Formel601() 
        {
        }
        public Formel601(Formel601 f) : base(f)
        {
            a = new DecimalMb(f.a);
            b = new DecimalMb(f.b);
            l = new DecimalMb(f.l);
        }
        public override Formel Copy()
        {
            return new Formel601(this);
        }
        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, "a", a);
            mb.SetValue(2, "b", b);
            mb.SetValue(3, "l", l);
            AddMandatoryParam("a", a);
            AddMandatoryParam("b", b);
            AddMandatoryParam("l", l);
        }
        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return 0;
            }
            decimal k = 0;
            // k is 1 only when l is strictly above 900, so l = 900 or shorter gets 1.5; with a =
            // 200, b = 100, l = 1000 gives 0.6, while l = 900 gives 0.54 · 1.5 = 0.81.
            if (l.AbsValue > 900)
            {
                k = 1;
            }
            else
            {
                k = 1.5M;
            }
            return k * (2 * (a.AbsValue + b.AbsValue) * l.AbsValue) / 1000000; 
        }
    }
    /// <summary>
    /// Duct bend: perimeter 2(a + b) times the developed length a·β + 2r + l₁ + l₂, divided by 1
    /// 000 000, with β turned into radians by its unit.
    /// </summary>
    [Serializable]
    public class Formel602 : Formel
    {
        public override int Nummer { get { return 602; } }
        public override string DisplayName { get { return "Lüftungskanäle: Bogen"; } }

        public DecimalMb a = new DecimalMb();
        public DecimalMb b = new DecimalMb();
        public WinkelMb Beta = new WinkelMb();
        public DecimalMb l1 = new DecimalMb();
        public DecimalMb l2 = new DecimalMb();
        public DecimalMb r = new DecimalMb();

        public Formel602() 
        {
        }
        public Formel602(Formel602 f) : base(f)
        {
            a = new DecimalMb(f.a);
            b = new DecimalMb(f.b);
            Beta = new WinkelMb(f.Beta);
            l1 = new DecimalMb(f.l1);
            l2 = new DecimalMb(f.l2);
            r = new DecimalMb(f.r);
        }
        public override Formel Copy()
        {
            return new Formel602(this);
        }
        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, "a", a);
            mb.SetValue(2, "b", b);
            mb.SetValue(3, "𝛽", Beta);
            // DoLine separates the first group in slots 1–3 from a second group that reuses slots
            // 2–4.
            mb.DoLine();
            mb.SetValue(2, "l₁", l1);
            mb.SetValue(3, "l₂", l2);
            mb.SetValue(4, "r", r);
            AddMandatoryParam("a", a);
            AddMandatoryParam("b", b);
            AddMandatoryParam("𝛽", Beta);
            AddMandatoryParam("l₁", l1);
            AddMandatoryParam("l₂", l2);
            AddMandatoryParam("r", r);
        }
        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return 0;
            }
            // Example a = 200, b = 100, β = 90 in Altgrad, r = 100, l₁ = l₂ = 50: 600 · (314.16 +
            // 200 + 100) / 1 000 000 ≈ 0.368.
            return 2 * (a.AbsValue + b.AbsValue) * (a.AbsValue * Beta.Radians + 2 * r.AbsValue + l1.AbsValue + l2.AbsValue) / 1000000; 
        }
    }
        
    /// <summary>
    /// Duct elbow: perimeter 2(a + b) times a + a₁ + l₁ + l₂, divided by 1 000 000, with no length
    /// factor.
    /// </summary>
    [Serializable]
    public class Formel603 : Formel
    {
        public override int Nummer { get { return 603; } }
        public override string DisplayName { get { return "Lüftungskanäle: Kniestück"; } }

        public DecimalMb a = new DecimalMb();
        public DecimalMb b = new DecimalMb();
        public DecimalMb a1 = new DecimalMb();
        public DecimalMb l1 = new DecimalMb();
        public DecimalMb l2 = new DecimalMb();

        public Formel603() 
        {
        }
        public Formel603(Formel603 f) : base(f)
        {
            a = new DecimalMb(f.a);
            b = new DecimalMb(f.b);
            a1 = new DecimalMb(f.a1);
            l1 = new DecimalMb(f.l1);
            l2 = new DecimalMb(f.l2);
        }
        public override Formel Copy()
        {
            return new Formel603(this);
        }
        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, "a", a);
            mb.SetValue(2, "b", b);
            mb.SetValue(3, "a₁", a1);
            mb.DoLine();
            mb.SetValue(2, "l₁", l1);
            mb.SetValue(3, "l₂", l2);
            AddMandatoryParam("a", a);
            AddMandatoryParam("b", b);
            AddMandatoryParam("a₁", a1);
            AddMandatoryParam("l₁", l1);
            AddMandatoryParam("l₂", l2);
        }
        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return 0;
            }
            return 2 * (a.AbsValue + b.AbsValue) * (a.AbsValue + a1.AbsValue + l1.AbsValue + l2.AbsValue) / 1000000; 
        }
    }
    /// <summary>
    /// Offset piece on top of Formel601's a, b and l, adding e; its formula 2(a + b)(l + e)/1 000
    /// 000 leaves out the factor k.
    /// </summary>
    [Serializable]
    public class Formel604 : Formel601
    {
        public override int Nummer { get { return 604; } }
        public override string DisplayName { get { return "Lüftungskanäle: Etage"; } }

        public DecimalMb e = new DecimalMb();

        public Formel604() 
        {
        }
        public Formel604(Formel604 f) : base(f)
        {
            e = new DecimalMb(f.e);
        }
        public override Formel Copy()
        {
            return new Formel604(this);
        }
        public override void DoMb(IActionMbFormel mb)
        {
            // e is handed over in slot 4 before the base registers a, b and l in slots 1–3.
            mb.SetValue(4, "e", e);
            base.DoMb(mb);
            AddMandatoryParam("e", e);
        }
        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return 0;
            }
            return 2 * (a.AbsValue + b.AbsValue) * (l.AbsValue + e.AbsValue) / 1000000; 
        }
    }
    /// <summary>
    /// Rectangular transition: 2(a + b)(l + e + f)/1 000 000 with a floor of 1.
    /// </summary>
    [Serializable]
    public class Formel605 : Formel601
    {
        public override int Nummer { get { return 605; } }
        public override string DisplayName { get { return "Lüftungskanäle: Übergang eckig-eckig"; } }

        public DecimalMb e = new DecimalMb();
        public DecimalMb f = new DecimalMb();

        public Formel605() 
        {
        }
        /// <summary>
        /// The parameter is named fo because f is an input field of this class.
        /// </summary>
        public Formel605(Formel605 fo) : base(fo)
        {
            e = new DecimalMb(fo.e);
            f = new DecimalMb(fo.f);
        }
        public override Formel Copy()
        {
            return new Formel605(this);
        }
        public override void DoMb(IActionMbFormel mb)
        {
            base.DoMb(mb);
            mb.DoLine();
            mb.SetValue(2, "e", e);
            mb.SetValue(3, "f", f);
            AddMandatoryParam("e", e);
            AddMandatoryParam("f", f);
        }
        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return 0;
            }
            decimal ret = 2 * (a.AbsValue + b.AbsValue) * (l.AbsValue + e.AbsValue + f.AbsValue ) / 1000000; 
            // Results of 1 or less come back as 1; a = 200, b = 100, l = 500, e = f = 100 gives
            // 0.42, so 1 is returned.
            if (ret > 1)
            {
                return ret;
            }
            else
            {
                return 1;
            }
        }
    }
    /// <summary>
    /// Rectangular-to-round transition: takes the larger of the rectangular perimeter and the
    /// circumference π·d₁, times 1.5 and l + e + f, divided by 1 000 000, with a floor of 1.
    /// </summary>
    [Serializable]
    public class Formel606 : Formel601
    {
        public override int Nummer { get { return 606; } }
        public override string DisplayName { get { return "Lüftungskanäle: Übergang eckig-rund"; } }

        public DecimalMb e = new DecimalMb();
        public DecimalMb f = new DecimalMb();
        public DecimalMb d1 = new DecimalMb();

        public Formel606() 
        {
        }
        public Formel606(Formel606 fo) : base(fo)
        {
            e = new DecimalMb(fo.e);
            f = new DecimalMb(fo.f);
            d1 = new DecimalMb(fo.d1);
        }
        public override Formel Copy()
        {
            return new Formel606(this);
        }
        public override void DoMb(IActionMbFormel mb)
        {
            base.DoMb(mb);
            mb.DoLine();
            mb.SetValue(2, "e", e);
            mb.SetValue(3, "f", f);
            mb.SetValue(4, "d₁", d1);
            AddMandatoryParam("e", e);
            AddMandatoryParam("f", f);
            AddMandatoryParam("d₁", d1);
        }
        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return 0;
            }
            decimal perimeter = 2 * (a.AbsValue + b.AbsValue);
            decimal d1Abs = d1.AbsValue * FormulaVariable.A2063PI;
            // Example a = b = 100, d₁ = 200: the rectangle gives 400 and the circle ≈ 628.3, so
            // the circumference is used.
            if (perimeter < d1Abs)
            {
                perimeter = d1Abs;
            }
            decimal ret = 1.5M * perimeter * (l.AbsValue + e.AbsValue + f.AbsValue) / 1000000; 
            if (ret > 1)
            {
                return ret;
            }
            else
            {
                return 1;
            }
        }
    }
    /// <summary>
    /// T-piece: main run (a + b)·l plus branch (a₂ + b)·h, doubled and divided by 1 000 000; the
    /// branch shares b with the main run.
    /// </summary>
    [Serializable]
    public class Formel607 : Formel
    {
        public override int Nummer { get { return 607; } }
        public override string DisplayName { get { return "Lüftungskanäle: T-Stück"; } }

        public DecimalMb a = new DecimalMb();
        public DecimalMb b = new DecimalMb();
        public DecimalMb a2 = new DecimalMb();
        public DecimalMb l = new DecimalMb();
        public DecimalMb h = new DecimalMb();
      
        public Formel607() 
        {
        }
        public Formel607(Formel607 f) : base(f)
        {
            a = new DecimalMb(f.a);
            b = new DecimalMb(f.b);
            a2 = new DecimalMb(f.a2);
            l = new DecimalMb(f.l);
            h = new DecimalMb(f.h);
        }
        public override Formel Copy()
        {
            return new Formel607(this);
        }
        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(1, "a", a);
            mb.SetValue(2, "b", b);
            mb.SetValue(3, "a₂", a2);
            mb.DoLine();
            mb.SetValue(2, "l", l);
            mb.SetValue(3, "h", h);
            AddMandatoryParam("a", a);
            AddMandatoryParam("b", b);
            AddMandatoryParam("a₂", a2);
            AddMandatoryParam("l", l);
            AddMandatoryParam("h", h);
        }
        public override decimal Calculate()
        {
            if (!IsValid())
            {
                return 0;
            }
            return 2 * ((a.AbsValue + b.AbsValue) * l.AbsValue + (a2.AbsValue + b.AbsValue) * h.AbsValue) / 1000000; 
        }
    }
   #endregion
}
