/*
 * Computes a triangle's area from side b and its two adjacent angles 𝛼 and ɣ, and serves as the
 * base area for the solid classes derived from it. IsValid chains the inherited check with three
 * local ones. Validate turns each failing local check into its own message, so both rely on the
 * same predicates.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel80 : Formel
	{
		public override int Nummer => 80;

		public override string DisplayName => "Dreieck aus b, Gamma, Alpha";

		public WinkelMb Alpha = new WinkelMb();
		public DecimalMb b = new DecimalMb();
		public WinkelMb Gamma = new WinkelMb();
		
		public Formel80():base()
		{
		}

		public Formel80(Formel80 f):base(f)
		{/* COPY */
			Alpha=new WinkelMb(f.Alpha);
			b=new DecimalMb(f.b);
			Gamma=new WinkelMb(f.Gamma);
		}

		public override Formel Copy()
		{
			return new Formel80(this);
		}
	
		public override void DoMb(IActionMbFormel mb)
		{
			mb.SetValue(2,"b",b);
			mb.SetValue(3,"ɣ",Gamma);
			mb.SetValue(4,"𝛼",Alpha);
			AddMandatoryParam("b",b);
			AddMandatoryParam("ɣ",Gamma);
			AddMandatoryParam("𝛼",Alpha);
		}

		private bool IsLocalValid1()
		{
			// The two angles together must stay below π, or no third angle remains. Absolute
			// values let signed angles be checked as well.
			return Math.Abs(Alpha.Radians) + Math.Abs(Gamma.Radians) < FormulaVariable.A2063PI;
		}

		/// <summary>
		/// A zero 𝛼 would leave the cotangent in Calculate without a finite value.
		/// </summary>
		private bool IsLocalValid2()
		{
			return Alpha.Radians!=Decimal.Zero;
		}

		/// <summary>
		/// The same holds for ɣ as for 𝛼.
		/// </summary>
		private bool IsLocalValid3()
		{
			return Gamma.Radians !=Decimal.Zero;
		}


		protected override bool IsValid()
		{
			return base.IsValid() && IsLocalValid1() && IsLocalValid2() && IsLocalValid3();
		}

		public override void Validate(ValidationError ve)
		{
			base.Validate(ve);
			if (!IsLocalValid1())
			{
				ve.AppendErrorMessage("Winkelsumme zu groß!");
			}
			if (!IsLocalValid2())
			{
				ve.AppendErrorMessage("𝛼 darf nicht 0 sein!");
			}
			if (!IsLocalValid3())
			{
				ve.AppendErrorMessage("ɣ darf nicht 0 sein!");
			}
		}
	

		public override decimal Calculate()
		{
			if (!IsValid())
			{
				return Decimal.Zero;
			}
			// b² over twice the sum of the cotangents. For example, b = 2 and 𝛼 = ɣ = 45° give 4 /
			// (2 · (1 + 1)) = 1, the triangle of height 1 over base 2.
			return Formel.Exp(b.AbsValue, 2) / (2 * (Formel.CoTan(Alpha.Radians) + Formel.CoTan(Gamma.Radians)));
		}

	}
}
