/*
 * Computes a rotation-body value for a triangle given by side b, height h and distance r, rotated
 * through φ or through a full turn when φ is unset.
 */
using System;
using LanbeVio.Logics;
using LanbeVio.DataTypes.Error;
using System.Windows.Forms;

namespace LanbeVio.DataTypes.Mb {
	[Serializable()]
	public class Formel403 : Formel {
		public override int Nummer { get { return 403; } }

		public override string DisplayName {
			get {
				return "Rotationskörper: Dreieck mit Spitze innen";
			}
		}

		public DecimalMb b = new DecimalMb();
		public DecimalMb h = new DecimalMb();
		public WinkelMb Phi = new WinkelMb();
		public DecimalMb r = new DecimalMb();

		public Formel403() { }

		public Formel403(Formel403 f) : base(f) {
			b = new DecimalMb(f.b);
			h = new DecimalMb(f.h);
			Phi = new WinkelMb(f.Phi);
			r = new DecimalMb(f.r);
		}

		public override Formel Copy() {
			return new Formel403(this);
		}

		public override void DoMb(IActionMbFormel mb) {
			mb.SetValue(1, "r", this.r);
			mb.SetValue(2, "h", this.h);
			// Column 3 is skipped, so b and φ sit where Formel401 puts them.
			mb.SetValue(4, "b", this.b);
			mb.SetValue(5, "𝜑", this.Phi);

			AddMandatoryParam("r", r);
			AddMandatoryParam("h", h);
			AddMandatoryParam("b", b);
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
			// Absolute values are used; h = 3, b = 2, r = 1 over a full turn gives 3/6·2·9·2π =
			// 18π ≈ 56.55.
			F = this.h.AbsValue / 6 * this.b.AbsValue * (2 * this.h.AbsValue + 3 * r.AbsValue) * fi;
			return (F);
		}
	}
}
