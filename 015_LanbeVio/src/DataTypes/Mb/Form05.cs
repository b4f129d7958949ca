/*
 * Three volume formulas build on Formel120, whose inherited n, x and y describe a polygon and
 * whose base Calculate result each subclass feeds into its own formula. Formel127 adds a second
 * polygon of m points in x_ and y_. It pairs N points of the two polygons through the 1-based
 * indices K and K_, and averages each pair into a mid-section polygon. It then combines the three
 * areas with height H. Formel128 and Formel129 are chained through InitPreviousFormel, so each
 * section can read the preceding section's ai (and, for 129, its angles) and average it with its
 * own. Every class follows the same cycle: DoMb registers inputs, Validate and IsValid check them,
 * and Calculate returns zero when the check fails.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Mb
{
    [Serializable]
    public class Formel127 : Formel120
    {
        public override int Nummer => 127;

        public override string DisplayName => "Prismatoid, über unregelmäßigem n-Eck";

        /// <summary>
        /// Height, used as H/6 in Calculate.
        /// </summary>
        public DecimalMb H = new DecimalMb();

        /// <summary>
        /// 1-based point numbers into the inherited x/y polygon. Entry i pairs with K_[i] to form
        /// the i-th mid-section point, and each set value must lie within 1..n.
        /// </summary>
        public IntMb[]? K;

        /// <summary>
        /// 1-based point numbers into x_/y_, paired with K by position and kept within 1..m.
        /// </summary>
        public IntMb[]? K_;

        /// <summary>
        /// Coordinates of the second polygon, m entries each, read in order as a closed outline.
        /// </summary>
        public DecimalMb[]? x_;

        public DecimalMb[]? y_;

        /// <summary>
        /// m counts the points of the second polygon; N counts the index pairs, which is also the
        /// number of mid-section points.
        /// </summary>
        public IntMb m = new IntMb();
        public IntMb N = new IntMb();

        public Formel127()
        { }

        /// <summary>
        /// Each value object is rebuilt, so edits on the copy do not reach the source. A null array
        /// in the source becomes an empty array in the copy.
        /// </summary>
        public Formel127(Formel127 f)
            : base(f)
        {
            H = new DecimalMb(f.H);
            H = new DecimalMb(f.H);
            K = f.K != null ? f.K.Select(ki => new IntMb(ki)).ToArray() : Array.Empty<IntMb>();
            K_ = f.K_ != null ? f.K_.Select(ki => new IntMb(ki)).ToArray() : Array.Empty<IntMb>();
            m = new IntMb(f.m);
            N = new IntMb(f.N);
            x_ = f.x_ != null ? f.x_.Select(xi => new DecimalMb(xi)).ToArray() : Array.Empty<DecimalMb>();
            y_ = f.y_ != null ? f.y_.Select(yi => new DecimalMb(yi)).ToArray() : Array.Empty<DecimalMb>();
        }

        public override Formel Copy() => new Formel127(this);

        public override void DoMb(IActionMbFormel mb)
        {
            // Replaces the parameter and auxiliary-result collections so each call starts empty.
            // This override does not call base.DoMb, so it registers the inherited n, x and y
            // itself.
            MandatoryParams = new NamedMbParameterCollection();
            RedundantParams = new NamedMbParameterCollection();
            Hilfsergebnisse = new MbFormelHilfsergebnisCollection();

            mb.SetValue(1, "H", H);
            mb.SetValue(2, "n", n);
            mb.SetValue(3, "m", m);
            mb.SetValue(4, "N", N);

            // Each array is passed by ref with its count, so DoArray may replace it. The loops
            // below index each array up to that count.
            mb.DoArray(ref x, n);
            mb.DoArray(ref y, n);
            mb.DoArray(ref x_, m);
            mb.DoArray(ref y_, m);
            mb.DoArray(ref K, N);
            mb.DoArray(ref K_, N);

            // One display line per point of the first polygon, labelled with a 1-based subscript;
            // i = 0 gives x₁ and y₁.
            for (int i = 0; i < n.Value; i++)
            {
                mb.DoLine();
                mb.SetValue(2, $"x{ConvertUtils.SubScriptStringFromNumber(i + 1)}", x[i]);
                mb.SetValue(3, $"y{ConvertUtils.SubScriptStringFromNumber(i + 1)}", y[i]);
                AddMandatoryParam($"x{ConvertUtils.SubScriptStringFromNumber(i + 1)}", x[i]);
                AddMandatoryParam($"y{ConvertUtils.SubScriptStringFromNumber(i + 1)}", y[i]);
            }
            for (int i = 0; i < m.Value; i++)
            {
                mb.DoLine();
                mb.SetValue(2, $"x'{ConvertUtils.SubScriptStringFromNumber(i + 1)}", x_[i]);
                mb.SetValue(3, $"y'{ConvertUtils.SubScriptStringFromNumber(i + 1)}", y_[i]);
                AddMandatoryParam($"x'{ConvertUtils.SubScriptStringFromNumber(i + 1)}", x_[i]);
                AddMandatoryParam($"y'{ConvertUtils.SubScriptStringFromNumber(i + 1)}", y_[i]);
            }
            // One line per index pair, showing K and K' side by side.
            for (int i = 0; i < N.Value; i++)
            {
                mb.DoLine();
                mb.SetValue(2, $"K{ConvertUtils.SubScriptStringFromNumber(i + 1)}", K[i]);
                mb.SetValue(3, $"K'{ConvertUtils.SubScriptStringFromNumber(i + 1)}", K_[i]);
                AddMandatoryParam($"K{ConvertUtils.SubScriptStringFromNumber(i + 1)}", K[i]);
                AddMandatoryParam($"K'{ConvertUtils.SubScriptStringFromNumber(i + 1)}", K_[i]);
            }

            AddMandatoryParam("H", H);
            AddMandatoryParam("m", m);
            AddMandatoryParam("n", n);
            AddMandatoryParam("N", N);
        }

        /// <summary>
        /// Lists every entry whose set K value lies outside 1..n, cuts the trailing ", " and
        /// returns false if any entry was found. For example, bad entries 0 and 2 give "K0, K2".
        /// Unset entries pass, and so does an unset N.
        /// </summary>
        private bool IsLocalValidK(out string err)
        {
            err = "";
            if (N.IsSet)
            {
                for (int i = 0; i < N.AbsValue; i++)
                {
                    if (K[i].IsSet)
                    {
                        if (K[i].CValue < 1 || K[i].CValue > n.AbsValue)
                        {
                            err += $"K{i}, ";
                        }
                    }
                }
                if (err.Length >=2)
                {
                    err = err.Substring(0, err.Length - 2);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same check for K_, against the range 1..m of the second polygon.
        /// </summary>
        private bool IsLocalValidK_(out string err)
        {
            err = "";
            if (N.IsSet)
            {
                for (int i = 0; i < N.AbsValue; i++)
                {
                    if (K_[i].IsSet)
                    {
                        if (K_[i].CValue < 1 || K_[i].CValue > m.AbsValue)
                        {
                            err += $"K'{i}, ";
                        }
                    }
                }
                if (err.Length >= 2)
                {
                    err = err.Substring(0, err.Length - 2);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The index checks run after the base checks, so Calculate can safely use K and K_ as
        /// array indices.
        /// </summary>
        protected override bool IsValid()
        {
            if (!base.IsValid())
                return false;

            if (!IsLocalValidK(out _))
                return false;
            if (!IsLocalValidK_(out _))
                return false;
            return true;
        }

        /// <summary>
        /// Appends one message per failing index family, naming the entries found by the same
        /// helpers that IsValid uses.
        /// </summary>
        public override void Validate(ValidationError ve)
        {
            base.Validate(ve);

            string toErr;
            if (!IsLocalValidK(out toErr))
            {
                toErr = "Die Werte für " + toErr + "müssen zwischen 1 und n liegen!";
                ve.AppendErrorMessage(toErr);
            }

            if (!IsLocalValidK_(out toErr))
            {
                toErr = "Die Werte für " + toErr + "müssen zwischen 1 und m liegen!";
                ve.AppendErrorMessage(toErr);
            }
        }

        /// <summary>
        /// Result is H/6·(A + 4·Am + A'), with A from base Calculate, A' the second polygon's area
        /// and Am the mid-section area. Without N there is no mid-section, and the result is zero.
        /// </summary>
        public override decimal Calculate()
        {
            if (!IsValid())
                return decimal.Zero;
            if (!N.IsSet)
                return decimal.Zero;

            decimal fi = base.Calculate();

            //Zuordnung zu den Schichten
            decimal X, Y;
            // Each mid-section point is the midpoint of a paired point. For example, K[i] = 2 and
            // K_[i] = 1 with (x₂, y₂) = (4, 0) and (x'₁, y'₁) = (0, 2) give (2, 1).
            decimal[] Xm = new decimal[N.AbsValue];
            decimal[] Ym = new decimal[N.AbsValue];
            for (int i = 0; i < N.AbsValue; i++)
            {
                Xm[i] = (x[K[i].CValue - 1].CValue + x_[K_[i].CValue - 1].CValue) / 2M;
                Ym[i] = (y[K[i].CValue - 1].CValue + y_[K_[i].CValue - 1].CValue) / 2M;
            }

            // Flächenberechnung A'
            Y = decimal.Zero;
            // Trapezoid sum over consecutive edges of the second polygon, with the closing edge
            // from the last point back to the first added after the loop. The point order decides
            // the sign: (0,0), (0,1), (1,1), (1,0) sum to 2 and give Y = 1.
            for (int i = 0; i < (m.AbsValue - 1); i++)
                Y += (x_[i + 1].CValue - x_[i].CValue) * (y_[i].CValue + y_[i + 1].CValue);
            Y += (x_[0].CValue - x_[m.AbsValue - 1].CValue) * (y_[m.AbsValue - 1].CValue + y_[0].CValue);
            Y /= 2;

            //Flächenberechnung Am
            X = decimal.Zero;
            // Same sum over the midpoints; the else branch on the last index adds the wrap-around
            // edge back to the first midpoint.
            for (int i = 0; i < (N.AbsValue); i++)
            {
                if ((i + 1) < N.AbsValue)
                    X += (Xm[i + 1] - Xm[i]) * (Ym[i] + Ym[i + 1]);
                else
                    X += (Xm[0] - Xm[i]) * (Ym[i] + Ym[0]);
            }
            X /= 2;

            // Auxiliary results expose the three areas that enter the final formula.
            AddHilfsergebnis("A", fi);
            AddHilfsergebnis("Am", X);
            AddHilfsergebnis("A'", Y);

            return H.CValue / 6 * (fi + 4 * X + Y);
        }
    }

    [Serializable]
    public class Formel128 : Formel120
    {
        ///<summary>
        ///Qerschnittsfläche
        ///</summary>
        public override int Nummer => 128;
        public override string DisplayName => "Massenberechnung bei gerader Achse";

        /// <summary>
        /// This section's value; Calculate adds it to the previous section's ai.
        /// </summary>
        public DecimalMb ai = new DecimalMb();

        /// <summary>
        /// Preceding section, set by InitPreviousFormel. It stays null for the first section, where
        /// the previous ai counts as zero.
        /// </summary>
        private Formel128? _previousFormel;

        public Formel128()
        { }

        public Formel128(Formel128 f)
            : base(f)
        {
            ai = new DecimalMb(f.ai);

            // Copies the reference only, so the copy and the source share the same
            // previous-section object.
            _previousFormel = f._previousFormel;
        }

        public override Formel Copy() => new Formel128(this);

        /// <summary>
        /// Must be called before Calculate for every section except the first; otherwise that
        /// section uses zero for the previous ai.
        /// </summary>
        public void InitPreviousFormel(Formel128 f)
        {
            _previousFormel = f;
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(3, "aᵢ", ai);
            base.DoMb(mb);
            AddMandatoryParam("aᵢ", ai);
        }

        /// <summary>
        /// Multiplies half the base result by the sum of both ai values. For example, base 10,
        /// previous ai 3 and own ai 5 give 10 / 2 · 8 = 40.
        /// </summary>
        public override decimal Calculate()
        {
            if (!IsValid())
                return decimal.Zero;

            //Formelteil innerhalb der Klammer unter Formel 125
            return base.Calculate() / 2 * ((_previousFormel != null ? _previousFormel.ai.AbsValue : decimal.Zero) + ai.AbsValue);
        }
    }

    [Serializable]
    public class Formel129 : Formel120
    {
        ///<summary>
        ///Qerschnittsfläche in Form des Schnittes, der auf der jeweiligen xₛ-Achse senkrecht steht.
        ///<para></para>
        ///Xsj ist die gekrümmte, eigentlich aber windschief zueinander liegende Achse
        ///</summary>
        public override int Nummer => 129;
        public override string DisplayName => "Massenberechnung bei gekrümmter Achse";

        /// <summary>
        /// This section's value, combined with Betai and Gammai in the bᵢ term.
        /// </summary>
        public DecimalMb ai = new DecimalMb();

        public WinkelMb Betai = new WinkelMb();

        public WinkelMb Gammai = new WinkelMb();

        /// <summary>
        /// Preceding section, set by InitPreviousFormel; without it bᵢ₋₁ is zero.
        /// </summary>
        private Formel129? _previousFormel;

        public Formel129()
        { }

        public Formel129(Formel129 f)
            : base(f)
        {
            ai = new DecimalMb(f.ai);
            Betai = new WinkelMb(f.Betai);
            Gammai = new WinkelMb(f.Gammai);

            // Copies the reference, so the copy and the source share one previous-section object.
            _previousFormel = f._previousFormel;
        }

        public override Formel Copy() => new Formel129(this);

        public void InitPreviousFormel(Formel129 f)
        {
            _previousFormel = f;
        }

        public override void DoMb(IActionMbFormel mb)
        {
            mb.SetValue(3, "aᵢ", ai);
            mb.SetValue(4, "𝛽ᵢ", Betai);
            mb.SetValue(5, "ɣᵢ", Gammai);

            base.DoMb(mb);

            AddMandatoryParam("aᵢ", ai);
            AddMandatoryParam("𝛽ᵢ", Betai);
            AddMandatoryParam("ɣᵢ", Gammai);
        }

        /// <summary>
        /// Result is fi/2·(bᵢ₋₁ + bᵢ), where each b combines one section's ai and angles with the
        /// Xₛ,ⱼ value computed here from the current polygon.
        /// </summary>
        public override decimal Calculate()
        {
            if (!IsValid())
                return decimal.Zero;

            decimal Xsj, bi, bi_1;

            decimal fi = base.Calculate();

            //Formelteil innerhalb der Klammer unter Formel 134
            Xsj = decimal.Zero;
            // Sums over every polygon edge, adds the closing edge from the last point to the first
            // after the loop, then divides by 6·fi.
            for (int i = 0; i < n.AbsValue - 1; i++)
            {
                Xsj += (Exp(x[i].CValue, 2) + x[i].CValue * x[i + 1].CValue + Exp(x[i + 1].CValue, 2)) * (y[i].CValue - y[i + 1].CValue);
            }
            Xsj += (Exp(x[n.AbsValue - 1].CValue, 2) + x[n.AbsValue - 1].CValue * x[0].CValue + Exp(x[0].CValue, 2)) * (y[n.AbsValue - 1].CValue - y[0].CValue);
            Xsj /= (fi * 6);

            bi_1 = decimal.Zero;
            // The previous term uses the previous section's ai and angles, but this section's Xsj.
            if (_previousFormel != null)
            {
                bi_1 = (_previousFormel.ai.AbsValue * Cos(_previousFormel.Betai.Radians) - Xsj * Sin(_previousFormel.Betai.Radians + _previousFormel.Gammai.Radians)) * (_previousFormel.Betai.Radians + _previousFormel.Gammai.Radians);
                bi_1 /= Sin(_previousFormel.Betai.Radians + _previousFormel.Gammai.Radians);
            }

            // bᵢ is multiplied by the angle sum in radians and then divided by the sine of that
            // sum.
            bi = (ai.AbsValue * Cos(Betai.Radians) - Xsj * Sin(Betai.Radians + Gammai.Radians)) * (Betai.Radians + Gammai.Radians);
            bi /= Sin(Betai.Radians + Gammai.Radians);

            AddHilfsergebnis("Xₛ,ⱼ", Xsj);
            AddHilfsergebnis("bᵢ₋₁", bi_1);
            AddHilfsergebnis("bᵢ", bi);
            AddHilfsergebnis("Aᵢ'", fi);

            return fi / 2 * (bi_1 + bi);
        }
    }
}
