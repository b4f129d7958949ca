/*
 * Computes n times the area of a triangle whose two sides r enclose the angle 𝛼, then scales it
 * into solid volumes. The three subclasses give H times the area, H/3 times the area, and H/3
 * times the area times a factor from r and r₂. Each subclass chains DoMb and Calculate to
 * Formel100, so its inputs and its nonzero-angle rule apply to all of them. Calculate returns zero
 * whenever IsValid fails.
 */
using System;

namespace LanbeVio.DataTypes.Mb {
	[Serializable]
	public class Formel100 : Formel {
		public override int Nummer { get { return 100; } }
		public override string DisplayName { get { return "Regelmäßiges n-Eck, offen"; } }

		public WinkelMb Alpha = new WinkelMb();
		public DecimalMb n = new DecimalMb();
		public DecimalMb r = new DecimalMb();

		public Formel100() : base() { }
		public Formel100(Formel100 f) : base(f) {
			Alpha = new WinkelMb(f.Alpha);
			n = new DecimalMb(f.n);
			r = new DecimalMb(f.r);
		}
		public override Formel Copy() { return new Formel100(this); }

		/// <summary>
		/// r, 𝛼 and n take slots 2 to 4, leaving slot 1 for the H that subclasses set before
		/// calling here.
		/// </summary>
		public override void DoMb(IActionMbFormel mb) {
			mb.SetValue(2, "r", r);
			mb.SetValue(3, "𝛼", Alpha);
			mb.SetValue(4, "n", n);

			AddMandatoryParam("r", r);
			AddMandatoryParam("𝛼", Alpha);
			AddMandatoryParam("n", n);
		}

		/// <summary>
		/// Only 𝛼 is checked; n and r have no local rule, so n = 0 simply yields an area of 0.
		/// </summary>
		private bool IsLocalValid() { return Alpha.Radians != 0; }
		protected override bool IsValid() { return base.IsValid() && IsLocalValid(); }

		public override void Validate(DataTypes.Error.ValidationError ve) {
			base.Validate(ve);

			if(!IsLocalValid()) { ve.AppendErrorMessage("𝛼 darf nicht 0 sein!"); }
		}

		public override decimal Calculate() {
			if(!IsValid()) return decimal.Zero;
			// Example: r = 2, 𝛼 = π/2 and n = 3 give 4 · 1 · 3 / 2 = 6.
			return Exp(r.AbsValue, 2) * Sin(Alpha.Radians) * n.CValue / 2;
		}
	}

	[Serializable]
	public class Formel101 : Formel100 {
		public override int Nummer { get { return 101; } }
		public override string DisplayName { get { return "Prisma, offenes n-Eck als Grundfläche"; } }

		public DecimalMb H = new DecimalMb();

		public Formel101() : base() { }
		public Formel101(Formel101 f) : base(f) {
			H = new DecimalMb(f.H);
		}
		public override Formel Copy() { return new Formel101(this); }

		/// <summary>
		/// H takes slot 1 ahead of the base inputs and is marked mandatory after them.
		/// </summary>
		public override void DoMb(IActionMbFormel mb) {
			mb.SetValue(1, "H", H);
			base.DoMb(mb);
			AddMandatoryParam("H", H);
		}

		public override decimal Calculate() {
			if(!IsValid()) return decimal.Zero;
			// Height times the area from Formel100, using H.CValue.
			return H.CValue * base.Calculate();
		}
	}

	[Serializable]
	public class Formel102 : Formel100 {
		public override int Nummer { get { return 102; } }
		public override string DisplayName { get { return "Pyramide, offenes n-Eck als Grundfläche"; } }

		public DecimalMb H = new DecimalMb();

		public Formel102() : base() { }
		public Formel102(Formel102 f) : base(f) {
			H = new DecimalMb(f.H);
		}
		public override Formel Copy() { return new Formel102(this); }

		public override void DoMb(IActionMbFormel mb) {
			mb.SetValue(1, "H", H);
			base.DoMb(mb);
			AddMandatoryParam("H", H);
		}

		public override decimal Calculate() {
			if(!IsValid()) return decimal.Zero;
			// One third of the height times the area; H = 3 with area 6 gives 6.
			return H.CValue / 3 * base.Calculate();
		}
	}

	[Serializable]
	public class Formel103 : Formel100 {
		public override int Nummer { get { return 103; } }
		public override string DisplayName { get { return "Pyramidenstumpf, offenes n-Eck als Grundfläche"; } }

		public DecimalMb H = new DecimalMb();
		public DecimalMb r2 = new DecimalMb();

		public Formel103() : base() { }
		public Formel103(Formel103 f) : base(f) {
			H = new DecimalMb(f.H);
			r2 = new DecimalMb(f.r2);
		}
		public override Formel Copy() { return new Formel103(this); }

		/// <summary>
		/// r₂ goes on the line opened by DoLine, after the base inputs.
		/// </summary>
		public override void DoMb(IActionMbFormel mb) {
			mb.SetValue(1, "H", H);
			base.DoMb(mb);
			mb.DoLine();
			mb.SetValue(2, "r₂", r2);

			AddMandatoryParam("H", H);
			AddMandatoryParam("r₂", r2);
		}
		/// <summary>
		/// r is the first argument of Sqr1_p_1x2_p_Sqr2_div_Sqr1 in Calculate, and this class
		/// rejects zero for it on top of the angle rule.
		/// </summary>
		private bool IsLocalValid() { return r.AbsValue != 0; }

		protected override bool IsValid() { return base.IsValid() && IsLocalValid(); }

		public override void Validate(DataTypes.Error.ValidationError ve) {
			base.Validate(ve);
			if(!IsLocalValid()) { ve.AppendErrorMessage("r darf nicht 0 sein!"); }
		}

		public override decimal Calculate() {
			if(!IsValid()) return decimal.Zero;
			// The pyramid term H/3 · area, multiplied by the factor computed from r and r₂.
			return H.CValue / 3 * base.Calculate() * Sqr1_p_1x2_p_Sqr2_div_Sqr1(r.AbsValue, r2.AbsValue);
		}
	}
}
