/*
 * Computes a triangle's area from sides a and b and the angle 𝛼 opposite a, a case where two
 * triangles can fit the same data. The sign of 𝛼 chooses which third side is used. IsValid adds
 * three local checks to the inherited one, and Validate reports each failing check as its own
 * message. Both therefore share the same IsLocalValid predicates, and Calculate returns zero
 * whenever any of them fails.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel70 : Formel
	{
		public override int Nummer => 70;

		public override string DisplayName => "Dreieck aus a, b und Alpha";

		public DecimalMb a = new DecimalMb();
		public WinkelMb Alpha = new WinkelMb();
		public DecimalMb b = new DecimalMb();
		
		public Formel70():base()
		{
		}

		public Formel70(Formel70 f):base(f)
		{/* COPY */
			a=new DecimalMb(f.a);
			Alpha=new WinkelMb(f.Alpha);
			b=new DecimalMb(f.b);
		}

		public override Formel Copy()
		{
			return new Formel70(this);
		}
	
		public override void DoMb(IActionMbFormel mb)
		{
			mb.SetValue(2,"a",a);
			mb.SetValue(3,"b",b);
			mb.SetValue(4,"𝛼",Alpha);
			AddMandatoryParam("a",a);
			AddMandatoryParam("b",b);
			AddMandatoryParam("𝛼",Alpha);
		}

		private decimal LocalTerm1()
		{
			// b² · sin²𝛼. a² must not fall below this term, or the square root in Calculate would
			// get a negative argument.
			return Formel.Exp(b.CValue, 2) * Formel.Sin(Alpha.Radians) * Formel.Sin(Alpha.Radians);
		}

		private bool IsLocalValid1()
		{
			// A negative 𝛼 makes part2 in Calculate subtract the root. When a ≥ |b| that root is
			// at least |b·cos 𝛼|, so part1 + part2 cannot be positive, and the combination is
			// refused.
			if (a.AbsValue>=b.AbsValue && Alpha.Radians<Decimal.Zero)
			{
				return false;
			}
			return true;
		}

		private bool IsLocalValid2()
		{
			// Zero is refused because Calculate divides Alpha.Radians by its own absolute value to
			// obtain its sign.
			if (Alpha.Radians==Decimal.Zero)
			{
				return false;
			}
			return true;
		}

		private bool IsLocalValid3()
		{
			// Keeps the radicand a² − b²·sin²𝛼 used in Calculate non-negative.
			if (Formel.Exp(a.AbsValue, 2)<LocalTerm1())
			{
				return false;
			}
			return true;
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
				ve.AppendErrorMessage("Ist a >= abs(b) muß 𝛼 positiv sein!");
			}
			if (!IsLocalValid2())
			{
				ve.AppendErrorMessage("𝛼 darf nicht 0 sein!");
			}
			if (!IsLocalValid3())
			{
				// The bound shown is √(b²·sin²𝛼) = |b·sin 𝛼|, formatted to three decimals.
				string localErrorText = $"a muß größer als {Formel.Sqrt(LocalTerm1()):F3} sein";
				ve.AppendErrorMessage(localErrorText);
			}
		}
	

		public override decimal Calculate()
		{
			if (!IsValid())
			{
				return Decimal.Zero;
			}
			decimal part1 = b.AbsValue * Formel.Cos(Alpha.Radians);
			// The sign of 𝛼 (±1) times √(a² − b²·sin²𝛼), so part1 + part2 is the third side b·cos
			// 𝛼 ± that root.
			decimal part2 = (Alpha.Radians / Math.Abs(Alpha.Radians))*Formel.Sqrt(Formel.Exp(a.AbsValue,2)-LocalTerm1());
			// Half of b times the third side times sin 𝛼. For example, a = 5, b = 4 and 𝛼 = 90°
			// give part1 = 0, part2 = √(25 − 16) = 3, and an area of 0.5 · 4 · 3 · 1 = 6.
			return (0.5m ) * b.CValue * (part1+part2) * Formel.Sin(Alpha.Radians);
		}
	}
}
