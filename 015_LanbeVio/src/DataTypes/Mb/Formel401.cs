/*
 * Computes a rotation-body value for a trapezoid given by sides a and b, height h and distance r,
 * rotated through φ or through a full turn when φ is unset.
 */
using System;
using LanbeVio.Logics;
using LanbeVio.DataTypes.Error;
using System.Windows.Forms;

namespace LanbeVio.DataTypes.Mb {
	[Serializable()]
	public class Formel401 : Formel {
		public override int Nummer { get { return 401; } }

		public override string DisplayName {
			get {
				return "Rotationskörper: Trapez";
			}
		}

		public DecimalMb a = new DecimalMb();
		public DecimalMb b = new DecimalMb();
		public DecimalMb h = new DecimalMb();
		public WinkelMb Phi = new WinkelMb();
		public DecimalMb r = new DecimalMb();

		public Formel401() { }

		public Formel401(Formel401 f) : base(f) {
			this.a = new DecimalMb(f.a);
			this.b = new DecimalMb(f.b);
			this.h = new DecimalMb(f.h);
			this.Phi = new WinkelMb(f.Phi);
			this.r = new DecimalMb(f.r);
		}

		public override Formel Copy() {
			return new Formel401(this);
		}

		public override void DoMb(IActionMbFormel mb) {
			mb.SetValue(1, "r", this.r);
			mb.SetValue(2, "h", this.h);
			mb.SetValue(3, "a", this.a);
			mb.SetValue(4, "b", this.b);
			mb.SetValue(5, "𝜑", this.Phi);

			// φ is not mandatory; Calculate then uses 2π.
			AddMandatoryParam("r", r);
			AddMandatoryParam("h", h);
			AddMandatoryParam("a", a);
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
			// Absolute values are used, so input signs are ignored; a = b = 1, h = 2, r = 0 over a
			// full turn gives 2/6·(2·3)·2π = 4π ≈ 12.57.
			F = this.h.AbsValue / 6 * ((this.h.AbsValue * (2 * this.b.AbsValue + this.a.AbsValue)) + 3 * this.r.AbsValue * (this.a.AbsValue + this.b.AbsValue)) * fi;
			return (F);
		}
	}
}
