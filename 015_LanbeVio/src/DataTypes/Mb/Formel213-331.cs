/*
 * Computes areas of circle, ring, ellipse and parabola parts, and the volumes of solids built on
 * them, one class per formula number. Each class keeps its measures as DecimalMb or WinkelMb
 * fields. DoMb hands each measure to an IActionMbFormel with a slot number and a label, and
 * registers the required ones through AddMandatoryParam. Calculate turns the measures into a
 * decimal once IsValid passes. Most solids derive from an area class, add a height H and multiply
 * it by the inherited Calculate, so changing an area formula also changes every solid built on it.
 * Copies walk down the chain of copy constructors, and each level gives the copy new measure
 * objects for the fields it declares.
 */
using System;

namespace LanbeVio.DataTypes.Mb
{
    /// <summary>
    /// Frustum of a cone built on Formel210: it reuses the inherited r and whatever the base binds
    /// in DoMb, and adds the height H and the second radius r₂. It computes its own volume and does
    /// not scale base.Calculate, so a change to Formel210's result does not reach this formula.
    /// </summary>
    [Serializable]
    public class Formel213 : Formel210
        {
            /// <summary>
            /// Nummer identifies the formula type, and DisplayName is the label shown for it.
            /// </summary>
            public override int Nummer { get { return 213; } }
            public override string DisplayName { get { return "Kegelstumpf"; } }

            public DecimalMb H = new DecimalMb();
            public DecimalMb r2 = new DecimalMb();

            public Formel213() : base() { }
            public Formel213(Formel213 f) : base(f)
            {
                // Each copy gets its own DecimalMb objects, so editing a copied formula does not
                // change the source measures.
                H = new DecimalMb(f.H);
                r2 = new DecimalMb(f.r2);
            }
            /// <summary>
            /// Each class overrides Copy, so a copy taken through a Formel reference keeps the
            /// concrete type. A subclass without its own override would be copied as its base class
            /// and lose its extra measures.
            /// </summary>
            public override Formel Copy()
            {
                return new Formel213(this);
            }
            public override void DoMb(IActionMbFormel mb)
            {
                mb.SetValue(1, "H", H);
                mb.SetValue(4, "r\u2082", r2);

                // The height goes into slot 1 and r₂ into slot 4 before the base fills its own
                // slots. H and r₂ are then added as mandatory after the base has added its own.
                base.DoMb(mb);
                AddMandatoryParam("H", H);
                AddMandatoryParam("r\u2082", r2);
            }

            public override decimal Calculate()
            {
                // An invalid formula contributes zero instead of throwing, so one incomplete
                // takeoff line does not block the total.
                if (!IsValid())
                    return decimal.Zero;

                // Volume of a frustum of a cone, H/3·π·(r² + r·r₂ + r₂²), with r coming from
                // Formel210. Example: H = 3, r = 1, r₂ = 2 gives 3/3·π·(1 + 2 + 4) = 7π ≈ 21.99.
                return H.CValue / 3m * FormulaVariable.A2063PI * (Formel.Exp(r.AbsValue, 2) + r.AbsValue * r2.AbsValue + Formel.Exp(r2.AbsValue, 2));
            }
        }

    /// <summary>
    /// Circular sector with the angle φ in slot 2 and the radius r in slot 3; slot 1 stays unused,
    /// so Formel221 can bind its height there.
    /// </summary>
    [Serializable]
    public class Formel220 : Formel
        {
            public override int Nummer { get { return 220; } }
            public override string DisplayName { get { return "Kreissektor"; } }

            public WinkelMb Phi = new WinkelMb();
            public DecimalMb r = new DecimalMb();

            public Formel220() : base() { }
            /// <summary>
            /// Subclasses such as Formel221 run this through base(f), so every field declared here
            /// must be copied here, or their copies lose it as well.
            /// </summary>
            public Formel220(Formel220 f) : base(f)
            {
                Phi = new WinkelMb(f.Phi);
                r = new DecimalMb(f.r);
            }
            public override Formel Copy()
            {
                return new Formel220(this);
            }
            /// <summary>
            /// Binds and registers only the two area measures. Formel221 reaches this method
            /// through base.DoMb and registers its H afterwards.
            /// </summary>
            public override void DoMb(IActionMbFormel mb)
            {
                mb.SetValue(2, "\U0001D711", Phi);
                mb.SetValue(3, "r", r);

                AddMandatoryParam("\U0001D711", Phi);
                AddMandatoryParam("r", r);
            }

            public override decimal Calculate()
            {
                if (!IsValid())
                    return decimal.Zero;

                // Sector area r²·φ/2 with φ in radians. Example: r = 2, φ = π/2 gives 4·1.5708/2 ≈
                // 3.1416.
                return Formel.Exp(r.AbsValue, 2) * Phi.Radians / 2m;
            }
        }

    /// <summary>
    /// Cylinder sector: the sector area of Formel220 times H. Example: r = 2, φ = π/2, H = 3 gives
    /// 3 · 3.1416 ≈ 9.42.
    /// </summary>
    [Serializable]
    public class Formel221 : Formel220
        {
            public override int Nummer { get { return 221; } }
            public override string DisplayName { get { return "Zylindersektor"; } }

            public DecimalMb H = new DecimalMb();

            public Formel221() : base() { }
            public Formel221(Formel221 f) : base(f)
            {
                H = new DecimalMb(f.H);
            }
            public override Formel Copy()
            {
                return new Formel221(this);
            }
            public override void DoMb(IActionMbFormel mb)
            {
                // Slot 1 is the height in every prism or cylinder variant. It is set before
                // base.DoMb so the base's angle and radius slots follow.
                mb.SetValue(1, "H", H);

                base.DoMb(mb);
                AddMandatoryParam("H", H);
            }

            public override decimal Calculate()
            {
                if (!IsValid())
                    return decimal.Zero;

                // Prism volume is height times the base area. Base.Calculate repeats the IsValid
                // check and returns zero on its own when invalid.
                return H.CValue * base.Calculate();
            }
        }

    /// <summary>
    /// Ring sector between the radii r₁ and r₂ over the angle φ, using slots 2 to 4, so slot 1 is
    /// free for the height that Formel231 adds.
    /// </summary>
    [Serializable]
    public class Formel230 : Formel
        {
            public override int Nummer { get { return 230; } }
            public override string DisplayName { get { return "Kreisringsektor"; } }

            public WinkelMb Phi = new WinkelMb();
            public DecimalMb r1 = new DecimalMb();
            public DecimalMb r2 = new DecimalMb();

            public Formel230() : base() { }
            public Formel230(Formel230 f) : base(f)
            {
                Phi = new WinkelMb(f.Phi);
                r1 = new DecimalMb(f.r1);
                r2 = new DecimalMb(f.r2);
            }
            public override Formel Copy()
            {
                return new Formel230(this);
            }
            /// <summary>
            /// All three measures are mandatory; φ is a WinkelMb and enters the formula through its
            /// Radians value, while the radii are DecimalMb.
            /// </summary>
            public override void DoMb(IActionMbFormel mb)
            {
                mb.SetValue(2, "\U0001D711", Phi);
                mb.SetValue(3, "r\u2081", r1);
                mb.SetValue(4, "r\u2082", r2);

                AddMandatoryParam("\U0001D711", Phi);
                AddMandatoryParam("r\u2081", r1);
                AddMandatoryParam("r\u2082", r2);
            }

            public override decimal Calculate()
            {
                if (!IsValid())
                    return decimal.Zero;

                // Ring sector area (r₁² − r₂²)·φ/2. If r₂ is the larger radius, the result is
                // negative. Example: r₁ = 3, r₂ = 2, φ = π gives 5π/2 ≈ 7.854.
                return (Formel.Exp(r1.AbsValue, 2) - Formel.Exp(r2.AbsValue, 2)) * Phi.Radians / 2m;
            }
        }

    /// <summary>
    /// Pipe sector: the ring sector area of Formel230 times H. Example: r₁ = 3, r₂ = 2, φ = π, H =
    /// 2 gives 5π ≈ 15.71. A negative ring area from a larger r₂ goes into the product unchanged.
    /// </summary>
    [Serializable]
    public class Formel231 : Formel230
        {
            public override int Nummer { get { return 231; } }
            public override string DisplayName { get { return "Röhrensektor"; } }

            public DecimalMb H = new DecimalMb();

            public Formel231() : base() { }
            public Formel231(Formel231 f) : base(f)
            {
                H = new DecimalMb(f.H);
            }
            public override Formel Copy()
            {
                return new Formel231(this);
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
                    return decimal.Zero;

                return H.CValue * base.Calculate();
            }
        }

    /// <summary>
    /// Circular segment cut off by a chord, from the central angle φ and the radius r. Example: r =
    /// 1, φ = π/2 gives 1/2 · (1.5708 − 1) ≈ 0.2854.
    /// </summary>
    [Serializable]
    public class Formel240 : Formel
        {
            public override int Nummer { get { return 240; } }
            public override string DisplayName { get { return "Kreissegment"; } }

            public WinkelMb Phi = new WinkelMb();
            public DecimalMb r = new DecimalMb();

            public Formel240() : base() { }
            public Formel240(Formel240 f) : base(f)
            {
                Phi = new WinkelMb(f.Phi);
                r = new DecimalMb(f.r);
            }
            public override Formel Copy()
            {
                return new Formel240(this);
            }
            public override void DoMb(IActionMbFormel mb)
            {
                mb.SetValue(2, "\U0001D711", Phi);
                mb.SetValue(3, "r", r);

                AddMandatoryParam("\U0001D711", Phi);
                AddMandatoryParam("r", r);
            }

            /// <summary>
            /// For φ ≥ 0 the term φ − sin φ is never negative, so narrow segments come out near
            /// zero. Angles above π give more than half the circle, and φ = 2π gives r²·π, the full
            /// circle.
            /// </summary>
            public override decimal Calculate()
            {
                if (!IsValid())
                    return decimal.Zero;

                // Segment area r²/2·(φ − sin φ). Example: φ = π gives r²·π/2, the half circle.
                return Formel.Exp(r.AbsValue, 2) / 2m * (Phi.Radians - Formel.Sin(Phi.Radians));
            }
        }

    /// <summary>
    /// Cylinder segment: the area of Formel240 times H, so r = 1, φ = π/2, H = 2 gives ≈ 0.5708.
    /// </summary>
    [Serializable]
    public class Formel241 : Formel240
        {
            public override int Nummer { get { return 241; } }
            public override string DisplayName { get { return "Zylindersegment"; } }

            public DecimalMb H = new DecimalMb();

            public Formel241() : base() { }
            public Formel241(Formel241 f) : base(f)
            {
                H = new DecimalMb(f.H);
            }
            public override Formel Copy()
            {
                return new Formel241(this);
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
                    return decimal.Zero;

                return H.CValue * base.Calculate();
            }
        }

    /// <summary>
    /// Takes the height H, the angle φ and the radius r, all three mandatory in slots 1 to 3.
    /// Unlike the other solids with H, it derives directly from Formel and computes its volume in
    /// one expression. It repeats the segment area of Formel240 in its own code and does not
    /// inherit it.
    /// </summary>
    [Serializable]
    public class Formel246 : Formel
        {
            public override int Nummer { get { return 246; } }
            public override string DisplayName { get { return "Zylinderhuf"; } }

            public DecimalMb H = new DecimalMb();
            public WinkelMb Phi = new WinkelMb();
            public DecimalMb r = new DecimalMb();

            public Formel246() : base() { }
            public Formel246(Formel246 f) : base(f)
            {
                H = new DecimalMb(f.H);
                Phi = new WinkelMb(f.Phi);
                r = new DecimalMb(f.r);
            }
            public override Formel Copy()
            {
                return new Formel246(this);
            }
            /// <summary>
            /// Binds and registers all three measures itself, in slot order, since no base formula
            /// supplies any of them.
            /// </summary>
            public override void DoMb(IActionMbFormel mb)
            {
                mb.SetValue(1, "H", H);
                mb.SetValue(2, "\U0001D711", Phi);
                mb.SetValue(3, "r", r);

                AddMandatoryParam("H", H);
                AddMandatoryParam("\U0001D711", Phi);
                AddMandatoryParam("r", r);
            }

            public override decimal Calculate()
            {
                // Invalid input gives zero. Otherwise, when Phi is not set, the else branch below
                // returns H/2·r²·π, half of a cylinder with radius r. Example: r = 1, H = 2 gives
                // π ≈ 3.1416.
                if (!IsValid())
                    return decimal.Zero;

                // Phi is registered as mandatory below, yet Calculate still branches on whether it
                // is set.
                if (Phi.IsSet)
                {
                    // rq2div2sigma is the segment area r²/2·(φ − sin φ). It and 1 − cos(φ/2) are
                    // both divisors below, so this branch needs an angle greater than zero.
                    decimal rq2div2sigma = Formel.Exp(r.AbsValue, 2) / 2m * (Phi.Radians - Formel.Sin(Phi.Radians));
                    // Example: r = 1, φ = π, H = 1 gives rq2div2sigma ≈ 1.5708 and fac = 2. Since
                    // cos(π/2) = 0, the result is 1.5708 · 2/4.7124 ≈ 0.6667, which is two thirds
                    // of r²·H.
                    decimal fac = 2 * Formel.Exp(r.AbsValue, 2) * Formel.Exp(Formel.Sin(Phi.Radians / 2), 3);
                    // This branch runs only when the angle is set. It combines the segment area
                    // (rq2div2sigma) with fac = 2·r²·sin³(φ/2) and scales the result by H.
                    return H.CValue * rq2div2sigma * (fac / (3 * rq2div2sigma) - Formel.Cos(Phi.Radians / 2)) / (1 - Formel.Cos(Phi.Radians / 2));
                }
                else
                    return H.CValue/2*Formel.Exp(r.AbsValue,2)*FormulaVariable.A2063PI;
            }
        }


    #region Formel 250
    /// <summary>
    /// Circular segment given by the chord a and the rise f instead of angle and radius. Calculate
    /// first derives the radius, then picks one of three cases by comparing f with a/2. Examples: a
    /// = 4, f = 2 gives r = 2 and the half circle 2π ≈ 6.283. a = 4, f = 3 gives r ≈ 2.1667 and
    /// 4.6944 · 1.9656 + 2 · 0.8333 ≈ 10.89.
    /// </summary>
    [Serializable]
    public class Formel250 : Formel
        {
            public override int Nummer { get { return 250; } }
            public override string DisplayName { get { return "Kreissegment aus Stichhöhe"; } }

            public DecimalMb a = new DecimalMb();
            public DecimalMb f = new DecimalMb();

            public Formel250() : base() { }
            public Formel250(Formel250 f) : base(f)
            {
                a = new DecimalMb(f.a);
                // The parameter f hides the field f, so this.f names the field. Without it, the
                // parameter would be assigned to itself, and the copy would keep the fresh measure
                // from the field initializer.
                this.f = new DecimalMb(f.f);
            }
            public override Formel Copy()
            {
                return new Formel250(this);
            }
            public override void DoMb(IActionMbFormel mb)
            {
                mb.SetValue(2, "a", a);
                mb.SetValue(3, "f", f);

                AddMandatoryParam("a", a);
                AddMandatoryParam("f", f);
            }

            /// <summary>
            /// When f is above a/2, f is also greater than r, the segment is more than half the
            /// circle, and the arc part uses π − asin(a/2r) with the triangle term added. When f is
            /// below a/2, the triangle term is subtracted. Example: a = 4, f = 1, r = 2.5 gives
            /// 6.25 · asin(0.8) ≈ 5.7956, minus 2 · 1.5 = 3, so ≈ 2.796. Asin runs in double and is
            /// cast back to decimal, so that factor has double precision.
            /// </summary>
            public override decimal Calculate()
            {
                if (!IsValid())
                    return decimal.Zero;

                // Radius from chord a and rise f: r = (a² + 4f²)/(8f). Example: a = 4, f = 1 gives
                // 20/8 = 2.5. f divides here, so f must not be zero once IsValid has passed.
                decimal r = (Formel.Exp(a.AbsValue, 2) + 4 * Formel.Exp(f.AbsValue, 2)) / (8 * f.AbsValue);


                // When the rise equals half the chord, the segment is exactly a half circle,
                // r²·π/2.
                if (f.AbsValue == a.AbsValue / 2)
                    return (Formel.Exp(r, 2) * FormulaVariable.A2063PI) / 2;

                else if (f.AbsValue > a.AbsValue / 2)
                    return (Formel.Exp(r, 2) * (decimal)(Math.PI - Math.Asin((double)(a.AbsValue / (2 * r)))))
                        + (a.AbsValue / 2 * (f.AbsValue - r));

                else
                    return (Formel.Exp(r, 2) * (decimal)Math.Asin((double)(a.AbsValue / (2 * r))))
                        - (a.AbsValue / 2 * (r - f.AbsValue));
            }
        }

    /// <summary>
    /// Cylinder segment from chord and rise: the area of Formel250 times H. Example: a = 4, f = 1,
    /// H = 2 gives ≈ 5.59.
    /// </summary>
    [Serializable]
    public class Formel251 : Formel250
        {
            public override int Nummer { get { return 251; } }
            public override string DisplayName { get { return "Zylindersegment"; } }

            public DecimalMb H = new DecimalMb();

            public Formel251() : base() { }
            public Formel251(Formel251 f) : base(f)
            {
                H = new DecimalMb(f.H);
            }
            public override Formel Copy()
            {
                return new Formel251(this);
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
                    return decimal.Zero;

                return H.CValue * base.Calculate();
            }
        }
    #endregion

    #region Formel 260
    /// <summary>
    /// Area from the angle φ and the radius r, evaluated piecewise: the angle is reduced into one
    /// quarter turn, and each full quarter adds a fixed share. Example: r = 2, φ = π/4 gives n = 0
    /// and 2 · ((2 − 0.7071) · 0.7071 − 0.7854) ≈ 0.2576.
    /// </summary>
    [Serializable]
    public class Formel260 : Formel
        {
            public override int Nummer { get { return 260; } }
            public override string DisplayName { get { return "Kreiszwickel, rechtwinkelig"; } }

            public WinkelMb Phi = new WinkelMb();
            public DecimalMb r = new DecimalMb();

            public Formel260() : base() { }
            public Formel260(Formel260 f) : base(f)
            {
                Phi = new WinkelMb(f.Phi);
                r = new DecimalMb(f.r);
            }
            public override Formel Copy()
            {
                return new Formel260(this);
            }
            public override void DoMb(IActionMbFormel mb)
            {
                mb.SetValue(2, "\U0001D711", Phi);
                mb.SetValue(3, "r", r);

                AddMandatoryParam("\U0001D711", Phi);
                AddMandatoryParam("r", r);
            }

            /// <summary>
            /// Example across a quarter: r = 2, φ = 3π/4 gives n = 1 and phi2 = π/4, so 2 · (0.1288
            /// + 0.4292) ≈ 1.116.
            /// </summary>
            public override decimal Calculate()
            {
                if (!IsValid())
                    return decimal.Zero;

                // n counts the full quarter turns in Phi. Angles of 2π or more match no case and
                // keep n = 0.
                decimal n = 0.0m;
                // The bounds are π/2, π, 3π/2 and 2π. Each test runs only when the ones before it
                // failed, so only its upper bound matters, and any value below π/2, negative ones
                // included, gives n = 0.
                if (Phi.Radians < 1.570796327m)
                    n = 0;
                else if (Phi.Radians < FormulaVariable.A2063PI)
                    n = 1;
                else if (Phi.Radians < 4.712388981m)
                    n = 2;
                else if (Phi.Radians < 6.283185308m)
                    n = 3;

                // Reduces the angle into the current quarter, 0 ≤ phi2 < π/2, before the formula
                // is applied.
                decimal phi2 = Phi.Radians - n * FormulaVariable.A2063PI / 2;

                // Each completed quarter adds n·0.429203673, which equals 2 − π/2 to the digits
                // used. Example: phi2 = 0, n = 1 gives r²/2·(2 − π/2).
                return Formel.Exp(r.AbsValue, 2) / 2m * ((2 - Formel.Cos(phi2)) * Formel.Sin(phi2) - phi2 + n * 0.429203673m);
            }
        }

    /// <summary>
    /// Cylinder variant of Formel260: its area times H. Example: r = 2, φ = π/4, H = 5 gives ≈
    /// 1.288.
    /// </summary>
    [Serializable]
    public class Formel261 : Formel260
        {
            public override int Nummer { get { return 261; } }
            public override string DisplayName { get { return "Zylinderzwickel"; } }

            public DecimalMb H = new DecimalMb();

            public Formel261() : base() { }
            public Formel261(Formel261 f) : base(f)
            {
                H = new DecimalMb(f.H);
            }
            public override Formel Copy()
            {
                return new Formel261(this);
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
                    return decimal.Zero;

                return H.CValue * base.Calculate();
            }
        }
    #endregion

    #region Formel 270
    /// <summary>
    /// Computes the same kind of area as Formel260, but from the two lengths a and b, both
    /// mandatory in slots 2 and 3; Calculate derives the angle and the radius from them.
    /// </summary>
    [Serializable]
    public class Formel270 : Formel
        {
            public override int Nummer { get { return 270; } }
            public override string DisplayName { get { return "Kreiszwickel, rechtwinkelig"; } }

            public DecimalMb a = new DecimalMb();
            public DecimalMb b = new DecimalMb();

            public Formel270() : base() { }
            public Formel270(Formel270 f) : base(f)
            {
                a = new DecimalMb(f.a);
                b = new DecimalMb(f.b);
            }
            public override Formel Copy()
            {
                return new Formel270(this);
            }
            public override void DoMb(IActionMbFormel mb)
            {
                mb.SetValue(2, "a", a);
                mb.SetValue(3, "b", b);

                AddMandatoryParam("a", a);
                AddMandatoryParam("b", b);
            }

            /// <summary>
            /// Example: a = b = 1 gives phi2 = π/2, sin = 1, cos = 0 and radius 1, so 1/2 · (2 −
            /// 1.5708) ≈ 0.2146, the value Formel260 gives at φ = π/2.
            /// </summary>
            public override decimal Calculate()
            {
                if (!IsValid())
                    return decimal.Zero;

                // The angle is derived from the two legs as phi2 = 2·atan(a/b), computed in
                // double. b divides here. Example: a = b gives phi2 = π/2.
                decimal phi2 = 2 * (decimal)Math.Atan((double)(a.AbsValue / b.AbsValue));
                // b/sin(phi2) is the radius that belongs to that angle. The rest is the same
                // expression as Formel260 without the quarter-turn term.
                return Formel.Exp(b.AbsValue / Formel.Sin(phi2), 2) / 2m * ((2 - Formel.Cos(phi2)) * Formel.Sin(phi2) - phi2);
            }
        }

    /// <summary>
    /// The area of Formel270 times H. Example: a = b = 1, H = 4 gives ≈ 0.858.
    /// </summary>
    [Serializable]
    public class Formel271 : Formel270
        {
            public override int Nummer { get { return 271; } }
            public override string DisplayName { get { return "Zylinderzwickel"; } }

            public DecimalMb H = new DecimalMb();

            public Formel271() : base() { }
            public Formel271(Formel271 f) : base(f)
            {
                H = new DecimalMb(f.H);
            }
            public override Formel Copy()
            {
                return new Formel271(this);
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
                    return decimal.Zero;

                return H.CValue * base.Calculate();
            }
        }
    #endregion

    #region Formel 280
    /// <summary>
    /// Area from the angle φ and the radius r in one closed expression, without the quarter-turn
    /// split of Formel260. Example: r = 1, φ = π/3 gives 0.5774 − 0.5236 ≈ 0.0538.
    /// </summary>
    [Serializable]
    public class Formel280 : Formel
        {
            public override int Nummer { get { return 280; } }
            public override string DisplayName { get { return "Kreiszwickel, gleichschenkelig"; } }

            public WinkelMb Phi = new WinkelMb();
            public DecimalMb r = new DecimalMb();

            public Formel280() : base() { }
            public Formel280(Formel280 f) : base(f)
            {
                Phi = new WinkelMb(f.Phi);
                r = new DecimalMb(f.r);
            }
            public override Formel Copy()
            {
                return new Formel280(this);
            }
            public override void DoMb(IActionMbFormel mb)
            {
                mb.SetValue(2, "\U0001D711", Phi);
                mb.SetValue(3, "r", r);

                AddMandatoryParam("\U0001D711", Phi);
                AddMandatoryParam("r", r);
            }

            public override decimal Calculate()
            {
                if (!IsValid())
                    return decimal.Zero;

                // Area between two tangents and the arc: r²·(tan(φ/2) − φ/2). Example: φ = π/2
                // gives r²·(1 − 0.7854) ≈ 0.2146·r².
                return Formel.Exp(r.AbsValue, 2) * (Formel.Tan(Phi.Radians / 2) - Phi.Radians / 2);
            }
        }

    /// <summary>
    /// The area of Formel280 times H. Example: r = 1, φ = π/3, H = 10 gives ≈ 0.538.
    /// </summary>
    [Serializable]
    public class Formel281 : Formel280
        {
            public override int Nummer { get { return 281; } }
            public override string DisplayName { get { return "Zylinderzwickel"; } }

            public DecimalMb H = new DecimalMb();

            public Formel281() : base() { }
            public Formel281(Formel281 f) : base(f)
            {
                H = new DecimalMb(f.H);
            }
            public override Formel Copy()
            {
                return new Formel281(this);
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
                    return decimal.Zero;

                return H.CValue * base.Calculate();
            }
        }
    #endregion

    #region Formel 290
    /// <summary>
    /// Ellipse from the half-axes a and b, both mandatory in slots 2 and 3; slot 1 stays free for
    /// the height of Formel291.
    /// </summary>
    [Serializable]
    public class Formel290 : Formel
        {
            public override int Nummer { get { return 290; } }
            public override string DisplayName { get { return "Ellipse"; } }

            public DecimalMb a = new DecimalMb();
            public DecimalMb b = new DecimalMb();

            public Formel290() : base() { }
            public Formel290(Formel290 f) : base(f)
            {
                a = new DecimalMb(f.a);
                b = new DecimalMb(f.b);
            }
            public override Formel Copy()
            {
                return new Formel290(this);
            }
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
                    return decimal.Zero;

                // Ellipse area π·a·b, built from CValue and not AbsValue, so signs of a and b
                // carry through. Example: a = 2, b = 1 gives 2π.
                return a.CValue * b.CValue * FormulaVariable.A2063PI;
            }
        }

    /// <summary>
    /// Elliptic cylinder: the area of Formel290 times H. Example: a = 2, b = 1, H = 3 gives 6π ≈
    /// 18.85. The area and H both use CValue, so signed inputs carry their sign into the volume.
    /// </summary>
    [Serializable]
    public class Formel291 : Formel290
        {
            public override int Nummer { get { return 291; } }
            public override string DisplayName { get { return "Zylinder, Grundfläche Ellipse"; } }

            public DecimalMb H = new DecimalMb();

            public Formel291() : base() { }
            public Formel291(Formel291 f) : base(f)
            {
                H = new DecimalMb(f.H);
            }
            public override Formel Copy()
            {
                return new Formel291(this);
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
                    return decimal.Zero;

                return H.CValue * base.Calculate();
            }
        }
    #endregion

    #region Formel 293
    /// <summary>
    /// Tub with five mandatory measures bound to slots 1 to 5. H is in slot 1, as in the other
    /// solids, and the top half-axes a₂ and b₂ come after a and b.
    /// </summary>
    [Serializable]
    public class Formel293 : Formel
        {
            public override int Nummer { get { return 293; } }
            public override string DisplayName { get { return "Kübel (Bottich)"; } }

            public DecimalMb a = new DecimalMb();
            public DecimalMb a2 = new DecimalMb();
            public DecimalMb b = new DecimalMb();
            public DecimalMb b2 = new DecimalMb();
            public DecimalMb H = new DecimalMb();

            public Formel293() : base() { }
            public Formel293(Formel293 f) : base(f)
            {
                a = new DecimalMb(f.a);
                a2 = new DecimalMb(f.a2);
                b = new DecimalMb(f.b);
                b2 = new DecimalMb(f.b2);
                H = new DecimalMb(f.H);
            }
            public override Formel Copy()
            {
                return new Formel293(this);
            }
            public override void DoMb(IActionMbFormel mb)
            {
                mb.SetValue(1, "H", H);
                mb.SetValue(2, "a", a);
                mb.SetValue(3, "b", b);
                mb.SetValue(4, "a\u2082", a2);
                mb.SetValue(5, "b\u2082", b2);

                AddMandatoryParam("H", H);
                AddMandatoryParam("a", a);
                AddMandatoryParam("b", b); 
                AddMandatoryParam("a\u2082", a2);
                AddMandatoryParam("b\u2082", b2);
            }

            /// <summary>
            /// Example with different ends: a = b = 1, a₂ = b₂ = 2, H = 6 gives π · ((4 + 1) · 2 +
            /// (2 + 2) · 1) = 14π ≈ 43.98. This equals a cone frustum with radii 1 and 2.
            /// </summary>
            public override decimal Calculate()
            {
                if (!IsValid())
                    return decimal.Zero;

                // Tub volume from the bottom half-axes a, b and the top half-axes a₂, b₂. Example:
                // all four equal to 1 and H = 6 gives 6/6·π·(3 + 3) = 6π, the elliptic cylinder.
                return H.CValue / 6 * FormulaVariable.A2063PI * ((2 * a2.AbsValue + a.AbsValue) * b2.AbsValue + (2 * a.AbsValue + a2.AbsValue) * b.AbsValue);
            }
        }
    #endregion

    #region Formel 300
    /// <summary>
    /// Part of the a·b rectangle under a parabola of order N. Formel310 computes the rest, so for
    /// the same a, b and N the two results add up to a·b. N = 1 gives a·b/2, the straight-line
    /// case.
    /// </summary>
    [Serializable]
    public class Formel300 : Formel
        {
            public override int Nummer { get { return 300; } }
            public override string DisplayName { get { return "Parabel"; } }

            public DecimalMb a = new DecimalMb();
            public DecimalMb b = new DecimalMb();
            public DecimalMb N = new DecimalMb();

            public Formel300() : base() { }
            public Formel300(Formel300 f) : base(f)
            {
                a = new DecimalMb(f.a);
                b = new DecimalMb(f.b);
                N = new DecimalMb(f.N);
            }
            public override Formel Copy()
            {
                return new Formel300(this);
            }
            public override void DoMb(IActionMbFormel mb)
            {
                mb.SetValue(2, "a", a);
                mb.SetValue(3, "b", b);
                mb.SetValue(4, "N", N);

                AddMandatoryParam("a", a);
                AddMandatoryParam("b", b);
            }

            public override decimal Calculate()
            {
                if (!IsValid())
                    return decimal.Zero;

                // With N = 3 the factor is 3/4, and with N set to 0 it is 0, so the result is
                // zero.
                decimal n;
                // N is optional and is not registered as mandatory. When unset, the exponent
                // defaults to 2.
                if (N.IsSet)
                    n = N.AbsValue;
                else
                    n = 2;

                // Area under an nth-order parabola within the a·b rectangle: n/(n+1)·a·b. Example:
                // n = 2, a = 3, b = 3 gives 6.
                return n / (n + 1) * a.CValue * b.CValue;
            }
        }

    /// <summary>
    /// Prism on the area of Formel300: H times n/(n+1)·a·b. Example: a = 3, b = 3, H = 2 and no N
    /// gives 12.
    /// </summary>
    [Serializable]
    public class Formel301 : Formel300
        {
            public override int Nummer { get { return 301; } }
            public override string DisplayName { get { return "Prisma, Grundfläche konvexes Parabelsegment"; } }

            public DecimalMb H = new DecimalMb();

            public Formel301() : base() { }
            public Formel301(Formel301 f) : base(f)
            {
                H = new DecimalMb(f.H);
            }
            public override Formel Copy()
            {
                return new Formel301(this);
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
                    return decimal.Zero;

                return H.CValue * base.Calculate();
            }
        }
    #endregion

    #region Formel 310
    /// <summary>
    /// The complement of Formel300 inside the a·b rectangle, with the same measures, slots and
    /// default exponent. N = 1 gives a·b/2, the same as Formel300, since the two parts are then
    /// equal.
    /// </summary>
    [Serializable]
    public class Formel310 : Formel
        {
            public override int Nummer { get { return 310; } }
            public override string DisplayName { get { return "Parabelzwickel"; } }

            public DecimalMb a = new DecimalMb();
            public DecimalMb b = new DecimalMb();
            public DecimalMb N = new DecimalMb();

            public Formel310() : base() { }
            public Formel310(Formel310 f) : base(f)
            {
                a = new DecimalMb(f.a);
                b = new DecimalMb(f.b);
                N = new DecimalMb(f.N);
            }
            public override Formel Copy()
            {
                return new Formel310(this);
            }
            public override void DoMb(IActionMbFormel mb)
            {
                mb.SetValue(2, "a", a);
                mb.SetValue(3, "b", b);
                mb.SetValue(4, "N", N);

                AddMandatoryParam("a", a);
                AddMandatoryParam("b", b);
            }

            public override decimal Calculate()
            {
                if (!IsValid())
                    return decimal.Zero;

                decimal n;
                // With N set to 0 the factor 1/(n+1) is 1, so the result is the whole rectangle
                // a·b.
                if (N.IsSet)
                    n = N.AbsValue;
                else
                    n = 2;

                // n is decimal, so 1/(n+1) is decimal division and not integer zero. Example: n =
                // 2, a = 3, b = 3 gives 3, the remainder of the rectangle outside the parabola.
                return 1 / (n + 1) * a.CValue * b.CValue;
            }
        }

    /// <summary>
    /// Prism on the area of Formel310. Example: a = 3, b = 3, H = 2 and no N gives 6.
    /// </summary>
    [Serializable]
    public class Formel311 : Formel310
        {
            public override int Nummer { get { return 311; } }
            public override string DisplayName { get { return "Prisma, Grundfläche konkaves Parabelsegment"; } }

            public DecimalMb H = new DecimalMb();

            public Formel311() : base() { }
            public Formel311(Formel311 f) : base(f)
            {
                H = new DecimalMb(f.H);
            }
            public override Formel Copy()
            {
                return new Formel311(this);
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
                    return decimal.Zero;

                return H.CValue * base.Calculate();
            }
        }
    #endregion

    #region Formel 320
    /// <summary>
    /// Computes exactly what Formel300 computes, under its own number and label. Neither class
    /// derives from the other, so a change to one formula does not reach the other.
    /// </summary>
    [Serializable]
    public class Formel320 : Formel
        {
            public override int Nummer { get { return 320; } }
            public override string DisplayName { get { return "Parabelzwickel konvexes Segment"; } }

            public DecimalMb a = new DecimalMb();
            public DecimalMb b = new DecimalMb();
            public DecimalMb N = new DecimalMb();

            public Formel320() : base() { }
            public Formel320(Formel320 f) : base(f)
            {
                a = new DecimalMb(f.a);
                b = new DecimalMb(f.b);
                N = new DecimalMb(f.N);
            }
            public override Formel Copy()
            {
                return new Formel320(this);
            }
            public override void DoMb(IActionMbFormel mb)
            {
                mb.SetValue(2, "a", a);
                mb.SetValue(3, "b", b);
                mb.SetValue(4, "N", N);

                AddMandatoryParam("a", a);
                AddMandatoryParam("b", b);
            }

            public override decimal Calculate()
            {
                if (!IsValid())
                    return decimal.Zero;

                decimal n;
                if (N.IsSet)
                    n = N.AbsValue;
                else
                    n = 2.0m;

                // Same as Formel300: n/(n+1)·a·b, with n = 2 when N is unset.
                return n / (n + 1) * a.CValue * b.CValue;
            }
        }

    /// <summary>
    /// Prism on the area of Formel320; for the same a, b, N and H it gives the same result as
    /// Formel301.
    /// </summary>
    [Serializable]
    public class Formel321 : Formel320
        {
            public override int Nummer { get { return 321; } }
            public override string DisplayName { get { return "Prisma, Grundfläche konvexes Parabelsegment"; } }

            public DecimalMb H = new DecimalMb();

            public Formel321() : base() { }
            public Formel321(Formel321 f) : base(f)
            {
                H = new DecimalMb(f.H);
            }
            public override Formel Copy()
            {
                return new Formel321(this);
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
                    return decimal.Zero;

                return H.CValue * base.Calculate();
            }
        }
    #endregion

    #region Formel 330
    /// <summary>
    /// Computes exactly what Formel310 computes, under its own number and label. Neither class
    /// derives from the other, so a change to one does not reach the other.
    /// </summary>
    [Serializable]
    public class Formel330 : Formel
        {
            public override int Nummer { get { return 330; } }
            public override string DisplayName { get { return "Parabelzwickel konkaves Segment"; } }

            public DecimalMb a = new DecimalMb();
            public DecimalMb b = new DecimalMb();
            public DecimalMb N = new DecimalMb();

            public Formel330() : base() { }
            public Formel330(Formel330 f) : base(f)
            {
                a = new DecimalMb(f.a);
                b = new DecimalMb(f.b);
                N = new DecimalMb(f.N);
            }
            public override Formel Copy()
            {
                return new Formel330(this);
            }
            public override void DoMb(IActionMbFormel mb)
            {
                mb.SetValue(2, "a", a);
                mb.SetValue(3, "b", b);
                mb.SetValue(4, "N", N);

                AddMandatoryParam("a", a);
                AddMandatoryParam("b", b);
            }

            public override decimal Calculate()
            {
                if (!IsValid())
                    return decimal.Zero;

                decimal n;
                if (N.IsSet)
                    n = N.AbsValue;
                else
                    n = 2.0m;

                // Same as Formel310: 1/(n+1)·a·b, with n = 2 when N is unset.
                return 1 / (n + 1) * a.CValue * b.CValue;
            }
        }

    /// <summary>
    /// Prism on the area of Formel330. With no N set, a = 3, b = 3, H = 2 gives 6, as Formel311
    /// does.
    /// </summary>
    [Serializable]
    public class Formel331 : Formel330
        {
            public override int Nummer { get { return 331; } }
            public override string DisplayName { get { return "Prisma, Grundfläche konkaves Parabelsegment"; } }

            public DecimalMb H = new DecimalMb();

            public Formel331() : base() { }
            public Formel331(Formel331 f) : base(f)
            {
                H = new DecimalMb(f.H);
            }
            public override Formel Copy()
            {
                return new Formel331(this);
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
                    return decimal.Zero;

                return H.CValue * base.Calculate();
            }
        }
    #endregion
}
