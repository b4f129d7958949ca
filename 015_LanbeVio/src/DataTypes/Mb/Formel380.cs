/*
 * Computes the area of an irregular polygon from Cartesian corner points, where the edge leaving
 * each point is straight ('G'), a circular segment ('K') or a parabolic segment ('P'). DoMb lays
 * the values out for the input mask and sizes the per-point arrays by n, the circle arrays by k
 * and the parabola arrays by l. The segment arrays are not indexed by point: the validator and
 * Calculate walk the points in order and give the next circle or parabola entry to each 'K' or 'P'
 * point through running counters, so the order of types must match the order of segment entries.
 * Calculate takes the straight-chord polygon area first and then adds or subtracts one segment
 * area per curved edge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.Logics;
using LanbeVio.DataTypes.Error;
using System.Windows.Forms;

namespace LanbeVio.DataTypes.Mb {
	[Serializable()]
	public class Formel380 : Formel {
		public override int Nummer { get { return 380; } }

		public override string DisplayName {
			get {
				return "Unregelmäßiges n-Eck mit Segmenten aus karthetischen Koordinaten";
			}
		}

		/// <summary>
		/// Count of 'K' points; sets the length of the k_ arrays and of Xm and Ym.
		/// </summary>
		public IntMb k = new IntMb();
		public DecimalMb[] k_b;
		public CharMb[] k_KZS;
		public CharMb[] k_KZK;
		public CharMb[] k_KZM;
		/// <summary>
		/// Count of 'P' points; sets the length of the p_ arrays.
		/// </summary>
		public IntMb l = new IntMb();
		/// <summary>
		/// Number of corner points; sets the length of x, y and Typ.
		/// </summary>
		public IntMb n = new IntMb();
		public DecimalMb[] p_b;
		public CharMb[] p_KZS;
		public CharMb[] p_KZP;
		public DecimalMb[] x;
		public DecimalMb[] Xm;
		public DecimalMb[] Ym;
		public DecimalMb[] y;
		public CharMb[] Typ;

		public Formel380() { }

		public Formel380(Formel380 f) : base(f) {
			k = new IntMb(f.k);
			// A null source array becomes an empty array; character values are copied through
			// Value, the others through their copy constructors.
			k_b = f.k_b != null ? (from kb in f.k_b select new DecimalMb(kb)).ToArray() : [];
			k_KZS = f.k_KZS != null ? (from kzs in f.k_KZS select new CharMb { Value = kzs.Value }).ToArray() : [];
			k_KZK = f.k_KZK != null ? (from kzk in f.k_KZK select new CharMb { Value = kzk.Value }).ToArray() : [];
			k_KZM = f.k_KZM != null ? (from kzm in f.k_KZM select new CharMb { Value = kzm.Value }).ToArray() : [];
			l = new IntMb(f.l);
			n = new IntMb(f.n);
			p_b = f.p_b != null ? (from pb in f.p_b select new DecimalMb(pb)).ToArray() : [];
			p_KZS = f.p_KZS != null ? (from pkzs in f.p_KZS select new CharMb { Value = pkzs.Value }).ToArray() : [];
			p_KZP = f.p_KZP != null ? (from pkzp in f.p_KZP select new CharMb { Value = pkzp.Value }).ToArray() : [];
			x = f.x != null ? (from xi in f.x select new DecimalMb(xi)).ToArray() : [];
			Xm = f.Xm != null ? (from xm in f.Xm select new DecimalMb(xm)).ToArray() : [];
			Ym = f.Ym != null ? (from ym in f.Ym select new DecimalMb(ym)).ToArray() : [];
			y = f.y != null ? (from yi in f.y select new DecimalMb(yi)).ToArray() : [];
			Typ = f.Typ != null ? (from t in f.Typ select new CharMb { Value = t.Value }).ToArray() : [];
		}

		public override Formel Copy() {
			return new Formel380(this);
		}

		public override void DoMb(IActionMbFormel mb) {
			// The locals k and l are running segment counters that shadow the fields, so the
			// header fields are reached through this.
			int i, k, l;
			k = 0;
			l = 0;
			mb.SetValue(1, "n", n);
			mb.SetValue(2, "k", this.k);
			mb.SetValue(3, "l", this.l);
			// Per-point arrays follow n, circle data follows the field k and parabola data follows
			// the field l.
			mb.DoArray(ref Typ, n);
			mb.DoArray(ref x, n);
			mb.DoArray(ref y, n);
			mb.DoArray(ref Xm, this.k);
			mb.DoArray(ref Ym, this.k);
			mb.DoArray(ref k_KZS, this.k);
			mb.DoArray(ref k_KZK, this.k);
			mb.DoArray(ref k_b, this.k);
			mb.DoArray(ref k_KZM, this.k);
			mb.DoArray(ref p_KZS, this.l);
			mb.DoArray(ref p_KZP, this.l);
			mb.DoArray(ref p_b, this.l);

			for (i = 0; i < n.Value; i++) {
				mb.DoLine();
				string indexSub = ConvertUtils.SubScriptStringFromNumber(i + 1);

				mb.SetValue(2, "x" + indexSub, x[i]);
				mb.SetValue(3, "y" + indexSub, y[i]);
				AddMandatoryParam("x" + indexSub, x[i]);
				AddMandatoryParam("y" + indexSub, y[i]);

				if (Typ[i].Value == 'G' || Typ[i].Value == (char)0) // For backwards compatibility
				{
					Typ[i].Value = 'G';
					mb.SetValue(1, "Typ", new CharMb { Value = 'G' });
				} else if (Typ[i].Value == 'K') {
					// The k-th 'K' point, counted from zero, takes the k-th circle entry and gets
					// a second mask line for its flags.
					string ksu = ConvertUtils.SubScriptStringFromNumber(k + 1);

					mb.SetValue(1, "Typ", new CharMb { Value = 'K' });
					mb.SetValue(4, "xₘ" + ksu, Xm[k]);
					mb.SetValue(5, "yₘ" + ksu, Ym[k]);
					mb.DoLine();
					mb.SetValue(2, "KZS" + ksu, k_KZS[k]);
					mb.SetValue(3, "KZK" + ksu, k_KZK[k]);

					// With KZK 'M' the radius comes from the centre (xₘ, yₘ), so b and KZM are not
					// shown.
					if (k_KZK[k].Value != 'M') {
						mb.SetValue(4, "KB" + ksu, k_b[k]);
						mb.SetValue(5, "KZM" + ksu, k_KZM[k]);
					}
					k++;
				} else if (Typ[i].Value == 'P') {
					string psu = ConvertUtils.SubScriptStringFromNumber(l + 1);

					mb.SetValue(1, "Typ", new CharMb { Value = 'P' });
					mb.DoLine();
					mb.SetValue(2, "KZS" + psu, p_KZS[l]);
					mb.SetValue(3, "KZP" + psu, p_KZP[l]);
					mb.SetValue(4, "PB" + psu, p_b[l]);
					l++;
				}
			}
			AddMandatoryParam("n", n);
			AddMandatoryParam("k", this.k);
			AddMandatoryParam("l", this.l);
		}

		/// <summary>
		/// Check fields for valid values
		/// </summary>
		private bool IsLocalValid_n() {
			// An unset n is not reported here; only a set n whose absolute value is 0 fails.
			if (!n.IsSet) {
				return (true);
			}
			return (n.AbsValue > 0);
		}

		private bool IsLocalValid_kl() {
			if (!n.IsSet || !k.IsSet || !l.IsSet) {
				return true;
			}
			// Each circle and parabola belongs to one point, so together they cannot outnumber the
			// points; n = 4, k = 3, l = 2 fails.
			return (k.AbsValue + l.AbsValue <= n.AbsValue);
		}

		/// <summary>
		/// Walks the points with its own circle and parabola counters, the same way Calculate does,
		/// appends a German message for each bad entry after clearing the list, and returns true
		/// only when no message was added.
		/// </summary>
		private bool IsLocalValid_Fields(ref List<string> errmsg) {
			int i = 0;
			int k = 0;
			int l = 0;
			decimal emax, xe, ye;

			errmsg.Clear();

			if (!n.IsSet) {
				return (true);
			}

			for (i = 0; i < n.AbsValue; i++) {
				// valid Typ?
				if (Typ[i].Value != 'G' && Typ[i].Value != 'K' && Typ[i].Value != 'P') {
					errmsg.Add("Der Typ des " + (i + 1).ToString() + ". Punktsatzes muß 'G', 'K' oder 'P' sein!");
				}

				// Check Kreissegment
				if (Typ[i].Value == 'K' && this.k.IsSet) {
					if (k_KZS[k].Value != 'L' && k_KZS[k].Value != 'R') {
						// valid KZS?
						errmsg.Add("KZS für das " + (k + 1).ToString() + ". Kreissegment muß 'L' oder 'R' gesetzt werden!");
					}
					if (k_KZK[k].Value != 'F' && k_KZK[k].Value != 'R' && k_KZK[k].Value != 'T' && k_KZK[k].Value != 'M') {
						// valid KZK?
						errmsg.Add("KZK für das " + (k + 1).ToString() + ". Kreissegment muß 'F', 'R', 'T' oder 'M' gesetzt werden!");
					}
					// b and KZM are required for the F, R and T ways of giving the circle, not for
					// 'M'.
					if (k_KZK[k].Value == 'F' || k_KZK[k].Value == 'R' || k_KZK[k].Value == 'T') {
						if (!k_b[k].IsSet) {
							// set b?
							errmsg.Add("b für das " + (k + 1).ToString() + ". Kreissegment muß eingegeben werden!");
						}
						if (k_KZM[k].Value != 'L' && k_KZM[k].Value != 'R') {
							// valid KZM?
							errmsg.Add("KZM für das " + (k + 1).ToString() + ". Kreissegment muß 'L' oder 'R' gesetzt werden!");
						}
					}
					// For 'T' the tangent length must exceed half the chord to the next point,
					// which keeps 4b² − d² positive under the root in Calculate; a chord of 6
					// needs b > 3.
					if (k_KZK[k].Value == 'T') {
						if (x[i].IsSet && y[i].IsSet && k_b[k].IsSet) {
							// The edge of the last point closes back to point 0.
							if (i == n.AbsValue - 1) {
								if (x[0].IsSet && y[0].IsSet) {
									xe = x[0].CValue;
									ye = y[0].CValue;
								} else {
									continue;
								}
							} else {
								if (x[i + 1].IsSet && y[i + 1].IsSet) {
									xe = x[i + 1].CValue;
									ye = y[i + 1].CValue;
								} else {
									continue;
								}
							}

							if (k_b[k].IsSet) {
								emax = Sqrt(Exp(xe - x[i].CValue, 2) + Exp(ye - y[i].CValue, 2)) / 2;
								if (k_b[k].AbsValue <= emax) {
									errmsg.Add("Die Tangentenlänge des " + (k + 1).ToString() + ". Parabelsegments muß größer als " + emax.ToString() + " sein!");
								}
							}
						} else {
							continue;
						}
					}

					if (k_KZK[k].Value == 'R' && x[i].IsSet && y[i].IsSet && k_b[k].IsSet) {
						// A radius b needs d ≤ 2b in Calculate, so b must be at least half the chord.
						int j = (i == n.AbsValue - 1) ? 0 : i + 1;
						if (x[j].IsSet && y[j].IsSet) {
							emax = Sqrt(Exp(x[j].CValue - x[i].CValue, 2) + Exp(y[j].CValue - y[i].CValue, 2)) / 2;
							if (k_b[k].AbsValue < emax) {
								errmsg.Add("Der Radius des " + (k + 1).ToString() + ". Kreissegments muß mindestens " + emax.ToString() + " sein!");
							}
						}
					}

					// With 'M' both centre coordinates are required, and one message names
					// whichever of them is missing.
					if (k_KZK[k].Value == 'M') {
						if (!Xm[k].IsSet && !Ym[k].IsSet) {
							errmsg.Add("Die Koordinaten des Kreismittelpunktes (xₘ, yₘ) für das " + (k + 1).ToString() + ". Kreissegment müssen gesetzt werden!");
						} else if (!Xm[k].IsSet) {
							errmsg.Add("xₘ für das " + (k + 1).ToString() + ". Kreissegment muß gesetzt werden!");
						} else if (!Ym[k].IsSet) {
							errmsg.Add("yₘ für das " + (k + 1).ToString() + ". Kreissegment muß gesetzt werden!");
						}
					}

					k++;
				}
				// Check Parabelsegment
				if (Typ[i].Value != 'P' || !this.l.IsSet) {
					continue;
				}
				if (p_KZS[l].Value != 'L' && p_KZS[l].Value != 'R') {
					// valid KZS?
					errmsg.Add("KZS für das " + (l + 1).ToString() + ". Parabelsegment muß 'L' oder 'R' gesetzt werden!");
				}
				if (p_KZP[l].Value != 'F' && p_KZP[l].Value != 'T') {
					// valid KZP?
					errmsg.Add("KZP für das " + (l + 1).ToString() + ". Parabelsegment muß 'F' oder 'T' gesetzt werden!");
				}
				if (!p_b[l].IsSet) {
					// set b?
					errmsg.Add("b für das " + (l + 1).ToString() + ". Parabelsegment muß eingegeben werden!");
				}
				l++;
			}
			return (errmsg.Count == 0);
		}

		protected override bool IsValid() {
			// The message list only serves the signature of IsLocalValid_Fields and is discarded;
			// Validate is the path that reports the messages.
			List<string> errmsg = [];
			return (base.IsValid() && this.IsLocalValid_n() && this.IsLocalValid_kl() && this.IsLocalValid_Fields(ref errmsg));
		}

		public override void Validate(ValidationError ve) {
			List<string> errmsg = [];
			base.Validate(ve);
			if (!this.IsLocalValid_n()) {
				ve.AppendErrorMessage("n muß größer 0 sein!");
			}
			if (!this.IsLocalValid_kl()) {
				ve.AppendErrorMessage("Die Summe von k + l darf nicht größer als n sein!");
			}
			if (!IsLocalValid_Fields(ref errmsg)) {
				foreach (var msg in errmsg) {
					ve.AppendErrorMessage(msg);
				}
			}
		}

		public override decimal Calculate() {
			decimal F = 0;
			decimal fi_Zw, d_Zw, xq, yq;
			decimal fk, F_Korr, e;
			int k = 0, l = 0;

			// Invalid input yields 0 rather than an exception.
			if (!IsValid()) {
				return (0);
			}

			// Shoelace sum over the straight chords, with the closing edge from the last point to
			// the first added after the loop; the sign follows the traversal, so the unit square
			// (0,0), (0,1), (1,1), (1,0) gives (0 + 2 + 0 + 0) / 2 = 1 and the reverse order gives
			// −1.
			for (int i = 0; i < n.AbsValue - 1; i++) {
				F += (x[i + 1].CValue - x[i].CValue) * ((y[i].CValue) + (y[i + 1].CValue));
			}
			F += (x[0].CValue - x[n.AbsValue - 1].CValue) * (y[n.AbsValue - 1].CValue + (y[0].CValue));
			F /= 2;

			k = 0;
			l = 0;
			for (int i = 0; i < n.AbsValue; i++) {
				// Straight edges need no correction; a zero type counts as 'G' here as well.
				if (Typ[i].Value == 'G' || Typ[i].Value == (char)0) {
					continue;
				}

				F_Korr = 0;
				// (xq, yq) is the chord end, wrapping to point 0 for the last point; d_Zw is the
				// chord length.
				if (i < n.AbsValue - 1) {
					xq = x[i + 1].CValue;
					yq = y[i + 1].CValue;
				} else {
					xq = x[0].CValue;
					yq = y[0].CValue;
				}
				d_Zw = Sqrt(Exp((xq - x[i].CValue), 2) + Exp((yq - y[i].CValue), 2));

				// fk is the circle radius: (d² + 4b²) / 8b for 'F', the radius whose arc rises b
				// over the chord; b itself for 'R'; the tangent expression with b for 'T'; or the
				// distance from the centre to the start point for 'M'. An unknown KZK still
				// consumes its circle entry but adds nothing.
				if (Typ[i].Value == 'K') {
					if (k_KZK[k].Value == 'F') {
						fk = (Exp(d_Zw, 2) + 4 * Exp(k_b[k].CValue, 2)) / (8 * k_b[k].CValue);
					} else if (k_KZK[k].Value == 'R') {
						fk = k_b[k].CValue;
					} else if (k_KZK[k].Value == 'T') {
						fk = d_Zw * k_b[k].CValue / Sqrt(4 * Exp(k_b[k].CValue, 2) - Exp(d_Zw, 2));
					} else if (k_KZK[k].Value == 'M') {
						fk = Sqrt(Exp(Xm[k].CValue - x[i].CValue, 2) + Exp(Ym[k].CValue - y[i].CValue, 2 ));
					} else {
						k++;
						continue;
					}

					// fi_Zw is the central angle over the chord, 2·asin(d / 2r).
					fi_Zw = 2 * (decimal)Math.Asin((double)(d_Zw / (2 * fk)));

					// The segment area is r²/2·(φ − sin φ); when KZS equals KZM the larger part
					// with 2π − (φ − sin φ) is used instead. For d = 2 and r = 1, φ = π and both
					// give the half-disc π/2.
					if (k_KZS[k].Value == k_KZM[k].Value) {
						F_Korr = 6.283185308m - (fi_Zw - Sin(fi_Zw));
						F_Korr = Exp(fk, 2) / 2 * F_Korr;
					} else {
						F_Korr = Exp(fk, 2) / 2 * (fi_Zw - Sin(fi_Zw));
					}

					// KZS 'R' subtracts the segment from the polygon area, any other value adds
					// it.
					if (k_KZS[k].Value == 'R') {
						F_Korr *= -1;
					}
					k++;
				} else if (Typ[i].Value == 'P') {
					// e is the parabola height: b itself for 'F', otherwise √(b² − (d/2)²) / 2;
					// the area is two thirds of chord times height, so d = 4 and e = 3 give 8.
					if (p_KZP[l].Value == 'F') {
						e = p_b[l].CValue;
					} else {
						e = Sqrt(Exp(p_b[l].CValue, 2) - Exp(d_Zw / 2, 2)) / 2;
					}

					F_Korr = 2 * d_Zw * e / 3;
					if (p_KZS[l].Value == 'R') {
						F_Korr *= -1;
					}
					l++;
				}
				F += F_Korr;
			}
			return (F);
		}
	}
}
