/*
 * Computes the area of a polygon from n vertex coordinates through SumGaussElling, and multiplies
 * it by H or H/3 in two subclasses. The default constructor leaves x and y null; they are passed
 * by ref to mb.DoArray with n during DoMb, and per-vertex inputs are then read from them.
 * Formel120 gates its own Calculate with IsCalculatable, while the subclasses gate with IsValid
 * and then call it, so both checks apply to them. IsEqual is overridden to compare the arrays
 * element by element.
 */
using System;
using System.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Mb {
	[Serializable]
	public class Formel120 : Formel {
		public override int Nummer { get { return 120; } }
		public override string DisplayName { get { return "Unregelmäßiges n-Eck"; } }

		public IntMb n = new IntMb();
		/// <summary>
		/// Vertex coordinates, null until DoMb's DoArray call or the copy constructor assigns them.
		/// </summary>
		public DecimalMb[] x;
		public DecimalMb[] y;

		public Formel120() : base() { }
		public Formel120(Formel120 f) : base(f) {
			n = new IntMb(f.n);
			// A null source array becomes an empty array, so a copy never holds null here.
			x = f.x != null ? f.x.Select(xi => new DecimalMb(xi)).ToArray() : Array.Empty<DecimalMb>();
			y = f.y != null ? f.y.Select(yi => new DecimalMb(yi)).ToArray() : Array.Empty<DecimalMb>();
		}
		public override Formel Copy() { return new Formel120(this); }

		public override void DoMb(IActionMbFormel mb) {
			mb.SetValue(2, "n", n);
			mb.DoArray(ref x, n);
			mb.DoArray(ref y, n);
			// A null n counts as zero rows; row i shows and requires x and y with subscript i + 1,
			// so labels start at x₁.
			for(int i = 0; i < (n.Value ?? 0); i++) {
				mb.DoLine();
				mb.SetValue(2, "x" + ConvertUtils.SubScriptStringFromNumber(i + 1), x[i]);
				mb.SetValue(3, "y" + ConvertUtils.SubScriptStringFromNumber(i + 1), y[i]);
				AddMandatoryParam("x" + ConvertUtils.SubScriptStringFromNumber(i + 1), x[i]);
				AddMandatoryParam("y" + ConvertUtils.SubScriptStringFromNumber(i + 1), y[i]);
			}
			AddMandatoryParam("n", n);
		}

		/// <summary>
		/// At least three vertices are required.
		/// </summary>
		private bool IsLocalValid() { return n.AbsValue >= 3; }

		protected override bool IsValid() { return base.IsValid() && IsLocalValid(); }

		/// <summary>
		/// Besides n ≥ 3, only the first three points must be set; later points are not checked
		/// here.
		/// </summary>
		protected bool IsCalculatable() {
			if(!IsLocalValid()) return false;
			for(int i = 0; i < 3; i++) {
				if(!x[i].IsSet || !y[i].IsSet) return false;
			}
			return true;
		}

		public override void Validate(DataTypes.Error.ValidationError ve) {
			base.Validate(ve);
			if(!IsLocalValid()) { ve.AppendErrorMessage("n muss >= 3 sein!"); }
		}

		public override decimal Calculate() {
			// IsCalculatable is used here instead of IsValid, so the base Formel check does not
			// gate this class's own result.
			if(!IsCalculatable()) return decimal.Zero;
			return SumGaussElling(n, x, y);
		}

		public override bool IsEqual(Formel f) {
			Formel120 ft = f as Formel120;
			if(ft == null) return false;

			// n must match first, then the null state of each array, its length and each element's
			// Value and IsSet, before the base comparison runs.
			if(n.Value != ft.n.Value) return false;

			if(x == null && ft.x != null || x != null && ft.x == null) return false;
			if(y == null && ft.y != null || y != null && ft.y == null) return false;

			if(x != null && ft.x != null) {
				if(x.Length != ft.x.Length) return false;
				for(int i = 0; i < x.Length; i++) {
					if(x[i].Value != ft.x[i].Value || x[i].IsSet != ft.x[i].IsSet) return false;
				}
			}
			if(y != null && ft.y != null) {
				if(y.Length != ft.y.Length) return false;
				for(int i = 0; i < y.Length; i++) {
					if(y[i].Value != ft.y[i].Value || y[i].IsSet != ft.y[i].IsSet) return false;
				}
			}

			return base.IsEqual(f);
		}
	}

	[Serializable]
	public class Formel121 : Formel120 {
		public override int Nummer { get { return 121; } }
		public override string DisplayName { get { return "Prisma, unregelmäßiges n-Eck als Grundfläche"; } }

		public DecimalMb H = new DecimalMb();

		public Formel121() : base() { }
		public Formel121(Formel121 f) : base(f) {
			H = new DecimalMb(f.H);
		}
		public override Formel Copy() { return new Formel121(this); }

		/// <summary>
		/// H takes slot 1 ahead of the vertex inputs and is marked mandatory after them.
		/// </summary>
		public override void DoMb(IActionMbFormel mb) {
			mb.SetValue(1, "H", H);
			base.DoMb(mb);
			AddMandatoryParam("H", H);
		}

		public override decimal Calculate() {
			if(!IsValid()) return decimal.Zero;
			// Height times the polygon area.
			return H.CValue * base.Calculate();
		}
	}

	[Serializable]
	public class Formel122 : Formel120 {
		public override int Nummer { get { return 122; } }
		public override string DisplayName { get { return "Pyramide, unregelmäßiges n-Eck als Grundfläche"; } }

		public DecimalMb H = new DecimalMb();

		public Formel122() : base() { }
		public Formel122(Formel122 f) : base(f) {
			H = new DecimalMb(f.H);
		}
		public override Formel Copy() { return new Formel122(this); }

		public override void DoMb(IActionMbFormel mb) {
			mb.SetValue(1, "H", H);
			base.DoMb(mb);
			AddMandatoryParam("H", H);
		}

		public override decimal Calculate() {
			if(!IsValid()) return decimal.Zero;
			// One third of the height times the polygon area.
			return H.CValue / 3 * base.Calculate();
		}
	}
}
