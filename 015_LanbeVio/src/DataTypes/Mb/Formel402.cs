/*
 * Computes a rotation-body value for a triangle given by side a, height h and distance r, rotated
 * through φ or through a full turn when φ is unset.
 */
using System;
using LanbeVio.Logics;
using LanbeVio.DataTypes.Error;
using System.Windows.Forms;

namespace LanbeVio.DataTypes.Mb {
	[Serializable()]
	public class Formel402 : Formel {
		public override int Nummer { get { return 402; } }

		public override string DisplayName {
			get {
				return "Rotationskörper: Dreieck mit Spitze außen";
			}
		}

		public DecimalMb a = new DecimalMb();
		public DecimalMb h = new DecimalMb();
		public WinkelMb Phi = new WinkelMb();
		public DecimalMb r = new DecimalMb();

		public Formel402() { }

		public Formel402(Formel402 f) : base(f) {
			this.a = new DecimalMb(f.a);
			this.h = new DecimalMb(f.h);
			this.Phi = new WinkelMb(f.Phi);
			this.r = new DecimalMb(f.r);
		}

		public override Formel Copy() {
			return new Formel402(this);
		}

		public override void DoMb(IActionMbFormel mb) {
			mb.SetValue(1, "r", this.r);
			mb.SetValue(2, "h", this.h);
			mb.SetValue(3, "a", this.a);
			// Column 4 is left empty, so φ stays in column 5 as in Formel401.
			mb.SetValue(5, "𝜑", this.Phi);

			AddMandatoryParam("r", r);
			AddMandatoryParam("h", h);
			AddMandatoryParam("a", a);
		}

		public override decimal Calculate() {
			if (!IsValid()) {
				return (0);
			}
			decimal fi;
			decimal F;
			if (this.Phi.IsSet) {
				fi = this.Phi.Radians;
			} else {
				fi = 6.283185308m;
			}
			// Absolute values are used; h = 3, a = 2, r = 1 over a full turn gives 3/6·2·6·2π =
			// 12π ≈ 37.70.
			F = this.h.AbsValue / 6 * this.a.AbsValue * (this.h.AbsValue + 3 * r.AbsValue) * fi;
			return (F);
		}
	}
}
