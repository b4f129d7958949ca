/*
 * Computes r²/2 · sin(6.283185308 / n) · n as a base area from r and n, then scales it into solid
 * volumes. The three subclasses give H times the area, H/3 times the area, and H/3 times the area
 * times a factor from r and r₂. Subclasses chain DoMb and Calculate to Formel110, so the nonzero-n
 * rule gates all of them. Calculate returns zero when IsValid fails.
 */
using System;

namespace LanbeVio.DataTypes.Mb {
	[Serializable]
	public class Formel110 : Formel {
		public override int Nummer { get { return 110; } }
		public override string DisplayName { get { return "Regelmäßiges n-Eck, geschlossen"; } }

		public DecimalMb n = new DecimalMb();
		public DecimalMb r = new DecimalMb();

		public Formel110() : base() { }
		public Formel110(Formel110 f) : base(f) {
			n = new DecimalMb(f.n);
			r = new DecimalMb(f.r);
		}
		public override Formel Copy() { return new Formel110(this); }

		/// <summary>
		/// Slot 3 is left empty here, and slot 1 is left for the H of the subclasses.
		/// </summary>
		public override void DoMb(IActionMbFormel mb) {
			mb.SetValue(2, "r", r);
			mb.SetValue(4, "n", n);

			AddMandatoryParam("r", r);
			AddMandatoryParam("n", n);
		}
		/// <summary>
		/// n is a divisor in Calculate, so zero is rejected.
		/// </summary>
		private bool IsLocalValid() { return n.AbsValue != 0; }

		protected override bool IsValid() { return base.IsValid() && IsLocalValid(); }

		public override void Validate(DataTypes.Error.ValidationError ve) {
			base.Validate(ve);
			if(!IsLocalValid()) { ve.AppendErrorMessage("n darf nicht 0 sein!"); }
		}

		public override decimal Calculate() {
			if(!IsValid()) return decimal.Zero;
			// Example: n = 4 and r = 1 give sin(1.570796327) ≈ 1, so 1/2 · 1 · 4 ≈ 2. Here n
			// enters as AbsValue, while Formel100 uses n.CValue.
			return Exp(r.AbsValue, 2) / 2 * Sin(6.283185308m / n.AbsValue) * n.AbsValue;
		}
	}

	[Serializable]
	public class Formel111 : Formel110 {
		public override int Nummer { get { return 111; } }
		public override string DisplayName { get { return "Prisma, geschlossenes n-Eck als Grundfläche"; } }

		public DecimalMb H = new DecimalMb();

		public Formel111() : base() { }
		public Formel111(Formel111 f) : base(f) {
			H = new DecimalMb(f.H);
		}
		public override Formel Copy() { return new Formel111(this); }

		public override void DoMb(IActionMbFormel mb) {
			mb.SetValue(1, "H", H);
			base.DoMb(mb);
			AddMandatoryParam("H", H);
		}

		public override decimal Calculate() {
			if(!IsValid()) return decimal.Zero;
			// Height times the base area.
			return H.CValue * base.Calculate();
		}
	}

	[Serializable]
	public class Formel112 : Formel110 {
		public override int Nummer { get { return 112; } }
		public override string DisplayName { get { return "Pyramide, geschlossenes n-Eck als Grundfläche"; } }

		public DecimalMb H = new DecimalMb();

		public Formel112() : base() { }
		public Formel112(Formel112 f) : base(f) {
			H = new DecimalMb(f.H);
		}
		public override Formel Copy() { return new Formel112(this); }

		public override void DoMb(IActionMbFormel mb) {
			mb.SetValue(1, "H", H);
			base.DoMb(mb);
			AddMandatoryParam("H", H);
		}

		public override decimal Calculate() {
			if(!IsValid()) return decimal.Zero;
			// One third of the height times the base area; H = 3 with area 2 gives 2.
			return H.CValue / 3 * base.Calculate();
		}
	}

	[Serializable]
	public class Formel113 : Formel110 {
		public override int Nummer { get { return 113; } }
		public override string DisplayName { get { return "Pyramidenstumpf, geschlossenes n-Eck als Grundfläche"; } }

		public DecimalMb H = new DecimalMb();
		public DecimalMb r2 = new DecimalMb();

		public Formel113() : base() { }
		public Formel113(Formel113 f) : base(f) {
			H = new DecimalMb(f.H);
			r2 = new DecimalMb(f.r2);
		}
		public override Formel Copy() { return new Formel113(this); }

		public override void DoMb(IActionMbFormel mb) {
			mb.SetValue(1, "H", H);
			base.DoMb(mb);
			mb.DoLine();
			mb.SetValue(2, "r₂", r2);

			AddMandatoryParam("H", H);
			AddMandatoryParam("r₂", r2);
		}
		/// <summary>
		/// r is the first argument of Sqr1_p_1x2_p_Sqr2_div_Sqr1, and zero is rejected for it here
		/// on top of the n rule.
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
