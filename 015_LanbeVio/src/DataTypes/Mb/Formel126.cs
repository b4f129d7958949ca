/*
 * Computes the volume of a prism over a polygon cut by the plane through the heights Hk, Hl and Hm
 * at vertices k, l and m. Calculate takes the polygon area from Formel120, sums the centroid
 * coordinates over all edges, evaluates the plane at that centroid to get Hs, and returns Hs times
 * the area. DoMb rebuilds the parameter and intermediate-result collections and repeats
 * Formel120's vertex loop itself instead of calling base.DoMb. Validation keeps k < l < m ≤ n and
 * separate y values at k and l.
 */
using System;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Mb {
	[Serializable]
	public class Formel126 : Formel120 {
		public override int Nummer { get { return 126; } }
		public override string DisplayName { get { return "Prisma, schief abgeschnitten über unregelmäßigem n-Eck"; } }

		/// <summary>
		/// 1-based vertex numbers; Calculate subtracts 1 from each to index x and y.
		/// </summary>
		public IntMb k = new IntMb();
		public IntMb l = new IntMb();
		public IntMb m = new IntMb();

		/// <summary>
		/// Heights at vertices k, l and m; together with those vertices they fix the plane
		/// evaluated at the centroid.
		/// </summary>
		public DecimalMb Hk = new DecimalMb();
		public DecimalMb Hl = new DecimalMb();
		public DecimalMb Hm = new DecimalMb();

		public Formel126() : base() { }
		public Formel126(Formel126 f) : base(f) {
			Hk = new DecimalMb(f.Hk);
			Hl = new DecimalMb(f.Hl);
			Hm = new DecimalMb(f.Hm);

			k = new IntMb(f.k);
			l = new IntMb(f.l);
			m = new IntMb(f.m);
		}
		public override Formel Copy() { return new Formel126(this); }

		public override void DoMb(IActionMbFormel mb) {
			// Fresh collections replace any from an earlier pass, so repeated calls do not pile up
			// parameters or intermediate results.
			MandatoryParams = new NamedMbParameterCollection();
			RedundantParams = new NamedMbParameterCollection();
			Hilfsergebnisse = new MbFormelHilfsergebnisCollection();

			mb.SetValue(2, "n", n);
			mb.SetValue(3, "k", k);
			mb.SetValue(4, "l", l);
			mb.SetValue(5, "m", m);

			mb.DoArray(ref x, n);
			mb.DoArray(ref y, n);
			for(int i = 0; i < (n.Value ?? 0); i++) {
				mb.DoLine();
				mb.SetValue(2, "x" + ConvertUtils.SubScriptStringFromNumber(i + 1), x[i]);
				mb.SetValue(3, "y" + ConvertUtils.SubScriptStringFromNumber(i + 1), y[i]);
				AddMandatoryParam("x" + ConvertUtils.SubScriptStringFromNumber(i + 1), x[i]);
				AddMandatoryParam("y" + ConvertUtils.SubScriptStringFromNumber(i + 1), y[i]);
			}

			mb.DoLine();
			mb.SetValue(3, "Hₖ", Hk);
			mb.SetValue(4, "Hₗ", Hl);
			mb.SetValue(5, "Hₘ", Hm);

			AddMandatoryParam("n", n);
			AddMandatoryParam("k", k);
			AddMandatoryParam("l", l);
			AddMandatoryParam("m", m);
			AddMandatoryParam("Hₖ", Hk);
			AddMandatoryParam("Hₗ", Hl);
			AddMandatoryParam("Hₘ", Hm);
		}

		/// <summary>
		/// Together the three rules require the order k &lt; l &lt; m ≤ n.
		/// </summary>
		private bool IsLocalValid_k() { return k.AbsValue < l.AbsValue; }
		private bool IsLocalValid_l() { return l.AbsValue < m.AbsValue; }
		private bool IsLocalValid_m() { return m.AbsValue <= n.AbsValue; }
		/// <summary>
		/// The comparison happens only when k and l are set, their indices are below n and both y
		/// values are set; equal values would make C3 zero, and C3 divides the expression for Hs.
		/// </summary>
		private bool IsLocalValid_y() {
			int ik = k.AbsValue - 1, il = l.AbsValue - 1;
			if(k.IsSet && l.IsSet && ik < n.AbsValue && il < n.AbsValue && y[ik].IsSet && y[il].IsSet && y[ik].CValue == y[il].CValue) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Adds the four local rules to Formel120's n ≥ 3 check.
		/// </summary>
		protected override bool IsValid() { return base.IsValid() && IsLocalValid_k() && IsLocalValid_l() && IsLocalValid_m() && IsLocalValid_y(); }

		public override void Validate(ValidationError ve) {
			base.Validate(ve);
			if(!IsLocalValid_k()) { ve.AppendErrorMessage("k muß kleiner als l sein!"); }
			if(!IsLocalValid_l()) { ve.AppendErrorMessage("l muß kleiner als m sein!"); }
			if(!IsLocalValid_m()) { ve.AppendErrorMessage("m darf nicht größer als n sein!"); }
			if(!IsLocalValid_y()) { ve.AppendErrorMessage("y[k] muß verschieden von y[l] sein!"); }
		}

		public override decimal Calculate() {
			if(!IsValid()) return decimal.Zero;

			// The area also divides both centroid sums below.
			decimal A = base.Calculate();
			int ik = k.AbsValue - 1, il = l.AbsValue - 1, im = m.AbsValue - 1;
			// C1 to C3 are y differences taken cyclically over k, m and l; y_k = 0, y_l = 1 and
			// y_m = 0 give C1 = 0, C2 = −1 and C3 = 1.
			decimal C1 = y[ik].CValue - y[im].CValue;
			decimal C2 = y[im].CValue - y[il].CValue;
			decimal C3 = y[il].CValue - y[ik].CValue;
			decimal Axs = 0;
			decimal Ays = 0;
			// The loop covers the edges i → i + 1 for the first n − 1 edges; the closing edge from
			// the last vertex back to vertex 0 is added after it.
			for(int i = 0; i < n.AbsValue - 1; i++) {
				Axs += (Exp(x[i].CValue, 2) + x[i].CValue * x[i + 1].CValue + Exp(x[i + 1].CValue, 2)) * (y[i].CValue - y[i + 1].CValue);
				Ays += (Exp(y[i].CValue, 2) + y[i].CValue * y[i + 1].CValue + Exp(y[i + 1].CValue, 2)) * (x[i + 1].CValue - x[i].CValue);
			}
			Axs += (Exp(x[n.AbsValue - 1].CValue, 2) + x[n.AbsValue - 1].CValue * x[0].CValue + Exp(x[0].CValue, 2)) * (y[n.AbsValue - 1].CValue - y[0].CValue);
			Ays += (Exp(y[n.AbsValue - 1].CValue, 2) + y[n.AbsValue - 1].CValue * y[0].CValue + Exp(y[0].CValue, 2)) * (x[0].CValue - x[n.AbsValue - 1].CValue);
			// Dividing by 6A turns both sums into the centroid coordinates, recorded below as xₛ
			// and yₛ.
			Axs /= A * 6;
			Ays /= A * 6;

			// These terms evaluate the plane through the heights at k, l and m at the centroid.
			// Example: k = (0,0), l = (0,1) and m = (1,0) give C3 = 1 and denom_xs = 1, so Hs = Hk
			// + (Hm − Hk)·xₛ + (Hl − Hk)·yₛ.
			decimal num_xs = (Axs - x[ik].CValue) * C3 - (Ays - y[ik].CValue) * (x[il].CValue - x[ik].CValue);
			decimal num1_hs = Hm.CValue * C3 + Hl.CValue * C1 + Hk.CValue * C2;
			decimal num2_hs = (Ays - y[ik].CValue) * (Hl.CValue - Hk.CValue);
			// Up to sign, this is twice the area of triangle k, l, m, so it is zero when those
			// three vertices lie on one line.
			decimal denom_xs = x[im].CValue * C3 + x[il].CValue * C1 + x[ik].CValue * C2;
			decimal Hs = Hk.CValue + (num_xs * num1_hs + num2_hs * denom_xs) / (denom_xs * C3);

			// Intermediate results are recorded in the order xₛ, yₛ, Hₛ, A.
			AddHilfsergebnis("xₛ", Axs);
			AddHilfsergebnis("yₛ", Ays);
			AddHilfsergebnis("Hₛ", Hs);
			AddHilfsergebnis("A", A);

			// Centroid height times base area gives the volume.
			return Hs * A;

		}
	}
}
