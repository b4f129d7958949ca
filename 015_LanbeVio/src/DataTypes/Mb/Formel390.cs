/*
 * Computes a polygon area from polar measurements: each of the n + k points has a distance r, an
 * azimuth and an optional zenith angle, and is turned into horizontal x, y coordinates before a
 * shoelace sum. Points with a blank type contribute ordinary edges, points typed 'H' contribute an
 * extra term built from their neighbours, and the total is divided by the cosine of a slope angle
 * α whose unit follows Neigung. DoMb sizes every per-point array by n + k, and Calculate relies on
 * that length.
 */
using System;
using System.Linq;
using LanbeVio.Logics;
using LanbeVio.DataTypes.Error;
using System.Windows.Forms;

namespace LanbeVio.DataTypes.Mb {
	[Serializable()]
	public class Formel390 : Formel {
		public WinkelMb Alpha = new WinkelMb();
		public WinkelMb[] Azimut;
		public IntMb k = new IntMb();
		public IntMb n = new IntMb();
		public CharMb Neigung = new CharMb();
		public IntMb[] Nr;
		public DecimalMb[] r;
		public CharMb[] Typ;
		public WinkelMb[] Zenit;

		public Formel390() { }

		public Formel390(Formel390 f) : base(f) {
			Alpha = new WinkelMb(f.Alpha);
			Azimut = f.Azimut != null ? (from az in f.Azimut select new WinkelMb(az)).ToArray() : [];
			k = new IntMb(f.k);
			n = new IntMb(f.n);
			Neigung = new CharMb { Value = f.Neigung.Value };
			Nr = f.Nr != null ? (from nr in f.Nr select new IntMb(nr)).ToArray() : [];
			r = f.r != null ? (from ri in f.r select new DecimalMb(ri)).ToArray() : [];
			Typ = f.Typ != null ? (from t in f.Typ select new CharMb { Value = t.Value }).ToArray() : [];
			Zenit = f.Zenit != null ? (from z in f.Zenit select new WinkelMb(z)).ToArray() : [];
		}

		public override Formel Copy() {
			return new Formel390(this);
		}

		public override int Nummer {
			get { return 390; }
		}

		public override string DisplayName {
			get {
				return "Unregelmäßiges n-Eck mit Segmenten aus Polarkoordinaten";
			}
		}

		public override void DoMb(IActionMbFormel mb) {
			mb.SetValue(1, "n", n);
			mb.SetValue(2, "k", this.k);
			mb.SetValue(3, "Neigung", Neigung);
			mb.SetValue(4, "𝛼", Alpha);

			// Every per-point array holds n + k entries, so k adds points on top of n.
			int idx = n.AbsValue + this.k.AbsValue;
			IntMb n_plus_k = new IntMb { Value = idx };

			mb.DoArray(ref Typ, n_plus_k);
			mb.DoArray(ref Nr, n_plus_k);
			mb.DoArray(ref r, n_plus_k);
			mb.DoArray(ref Azimut, n_plus_k);
			mb.DoArray(ref Zenit, n_plus_k);

			for (int i = 0; i < idx; i++) {
				mb.DoLine();
				mb.SetValue(1, "Typ" + ConvertUtils.SubScriptStringFromNumber(i + 1), Typ[i]);
				mb.SetValue(2, "r" + ConvertUtils.SubScriptStringFromNumber(i + 1), r[i]);
				mb.SetValue(3, "𝜗" + ConvertUtils.SubScriptStringFromNumber(i + 1), Azimut[i]);
				mb.SetValue(4, "𝜁" + ConvertUtils.SubScriptStringFromNumber(i + 1), Zenit[i]);

				// r and azimuth are mandatory; the zenith stays optional because Calculate uses a
				// factor of 1 when it is unset.
				AddMandatoryParam("r" + ConvertUtils.SubScriptStringFromNumber(i + 1), r[i]);
				AddMandatoryParam("𝜗" + ConvertUtils.SubScriptStringFromNumber(i + 1), Azimut[i]);
			}
			AddMandatoryParam("n", n);
			AddMandatoryParam("k", this.k);
		}

		/// <summary>
		/// Check fields for valid values
		/// </summary>
		private bool IsLocalValidk() {
			if (!n.IsSet || !k.IsSet) {
				return (true);
			}
			// k may not exceed n; an unset n or k is not reported here.
			return (k.AbsValue <= n.AbsValue);
		}

		protected override bool IsValid() {
			return (base.IsValid() && this.IsLocalValidk());
		}

		public override void Validate(ValidationError ve) {
			base.Validate(ve);
			if (!this.IsLocalValidk()) {
				ve.AppendErrorMessage("k darf nicht größer als n sein!");
			}
		}

		public override decimal Calculate() {
			int i = 0;
			int global_multi = 1000;
			decimal F_freie = 0, F_hindernis = 0;
			decimal di_1_i = 0, di_1_ip1 = 0, fi = 0, Fd = 0, Fh = 0;
			WinkelMb Alpha_Grad = new WinkelMb();
			decimal b;

			if (!IsValid()) {
				return (0);
			}

			// One extra slot repeats point 0, so the edge from the last point can read i + 1
			// without wrapping.
			decimal[] x_helpers = new decimal[n.AbsValue + k.AbsValue + 1];
			decimal[] y_helpers = new decimal[n.AbsValue + k.AbsValue + 1];

			for (i = 0; i < n.AbsValue + k.AbsValue; i++) {
				// With a zenith ζ the slope distance is reduced to its horizontal part r·sin ζ; r
				// = 10 and ζ = 90° keep 10.
				x_helpers[i] = r[i].CValue * Cos(Azimut[i].Radians) * ((Zenit[i].IsSet) ? Sin(Zenit[i].Radians) : 1);
				y_helpers[i] = r[i].CValue * Sin(Azimut[i].Radians) * ((Zenit[i].IsSet) ? Sin(Zenit[i].Radians) : 1);
			}

			x_helpers[n.AbsValue + k.AbsValue] = x_helpers[0];
			y_helpers[n.AbsValue + k.AbsValue] = y_helpers[0];

			F_freie = 0;
			F_hindernis = 0;

			for (i = 0; i < n.AbsValue + k.AbsValue; i++) {
				// Only blank or zero types add a shoelace term; a type other than blank, zero or
				// 'H' adds nothing.
				if (Typ[i].Value == (char)0 || Typ[i].Value == ' ') {
					F_freie += (x_helpers[i + 1] - x_helpers[i]) * (y_helpers[i] + y_helpers[i + 1]);
				} else if (Typ[i].Value == 'H') {
					// The previous point wraps to the last one for i = 0.
					int i_1 = (i == 0) ? n.AbsValue + k.AbsValue - 1 : i - 1;
					di_1_i = Sqrt(Exp(x_helpers[i_1] - x_helpers[i], 2) + Exp(y_helpers[i_1] - y_helpers[i], 2));
					di_1_ip1 = Sqrt(Exp(x_helpers[i + 1] - x_helpers[i_1], 2) + Exp(y_helpers[i + 1] - y_helpers[i_1], 2));
					// A ratio outside [−1, 1] makes Math.Asin return NaN, whose decimal cast
					// throws, and a zero di_1_i makes the division throw; either way the point
					// adds nothing.
					try {
						fi = 2 * (decimal)Math.Asin((double)(di_1_ip1 / (2 * di_1_i)));
					} catch {
						continue;
					}

					Fd = di_1_i * fi;
					Fh = di_1_i * (1 - Cos(fi / 2));

					F_hindernis += Fd * di_1_i - (di_1_i - Fh);
				}
			}
			F_freie /= 2;
			F_hindernis /= 2;

			// Copy of α whose unit is set below, so Alpha itself is left unchanged.
			Alpha_Grad = new WinkelMb {
				Value = Alpha.Value,
				IsSet = Alpha.IsSet
			};

			// 'A' reads α in degrees, 'P' reads it as a slope in thousandths turned into degrees
			// via atan(α / 1000), so 100 gives about 5.71°, and anything else reads α in gon.
			if (Neigung.Value == 'A') {
				Alpha_Grad.Einheit = WinkelMb.WinkelEinheit.Altgrad;
			} else if (Neigung.Value == 'P') {
				Alpha_Grad.Value = (decimal)(Math.Atan((double)(Alpha.Value / (decimal)global_multi)) * 180.0 / Math.PI);
				Alpha_Grad.Einheit = WinkelMb.WinkelEinheit.Altgrad;
			} else {
				Alpha_Grad.Einheit = WinkelMb.WinkelEinheit.Neugrad;
			}

			b = Alpha_Grad.Radians;

			// Dividing by cos α scales the horizontal area up to the inclined plane; α = 0 leaves
			// it unchanged.
			return ((F_freie + F_hindernis) / Cos(b));
		}

	}
}
