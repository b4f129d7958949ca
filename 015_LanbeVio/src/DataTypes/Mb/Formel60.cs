/*
 * Computes a triangle's area from sides a and b and the enclosed angle ɣ. The prism and pyramid
 * classes derived from it use that area as their base through base.Calculate().
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel60 : Formel
	{
		public override int Nummer => 60;

		public override string DisplayName => "Dreieck aus zwei Seiten und eingeschlossenem Winkel";

		public DecimalMb a = new DecimalMb();
		public DecimalMb b = new DecimalMb();
		public WinkelMb Gamma = new WinkelMb();
		
		public Formel60():base()
		{
		}

		/// <summary>
		/// Each field gets its own new instance built from f's, so the copy and the source do not
		/// share value objects.
		/// </summary>
		public Formel60(Formel60 f):base(f)
		{/* COPY */
			a=new DecimalMb(f.a);
			b=new DecimalMb(f.b);
			Gamma=new WinkelMb(f.Gamma);
		}

		public override Formel Copy()
		{
			return new Formel60(this);
		}
	
		public override void DoMb(IActionMbFormel mb)
		{
			// Registers a, b and ɣ for slots 2 to 4 and marks all three as mandatory parameters.
			mb.SetValue(2,"a",a);
			mb.SetValue(3,"b",b);
			mb.SetValue(4,"ɣ",Gamma);
			AddMandatoryParam("a",a);
			AddMandatoryParam("b",b);
			AddMandatoryParam("ɣ",Gamma);
		}

		public override decimal Calculate()
		{
			if (!IsValid())
			{
				return Decimal.Zero;
			}
			// Half of a·b·sin ɣ. For example, a = 3, b = 4 and ɣ = 90° give 0.5 · 3 · 4 · 1 = 6.
			return (0.5m )* a.CValue * b.CValue * Formel.Sin(Gamma.Radians);
		}
	}
}
