/*
 * Computes a prism's volume as H times the Formel70 triangle area. Because IsValid is inherited,
 * Formel70's side and angle checks also gate this result. H takes slot 1 in DoMb before the base
 * values.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel71 : Formel70
	{
		public override int Nummer => 71;

		public override string DisplayName => "Prisma, Dreieck aus a, b und Alpha als Grundfläche";
		
		public DecimalMb H = new DecimalMb();
		
		public Formel71():base()
		{
		}

		public Formel71(Formel71 f):base(f)
		{/* COPY */
			H=new DecimalMb(f.H);
		}

		public override Formel Copy()
		{
			return new Formel71(this);
		}

		public override void DoMb(IActionMbFormel mb)
		{
			mb.SetValue(1,"H",H);
			base.DoMb(mb);
			AddMandatoryParam("H",H);
		}

		public override decimal Calculate()
		{
			if (!IsValid())
			{
				return Decimal.Zero;
			}
			// Height times area. For example, H = 5 over the 3-4-5 triangle's area of 6 gives 30.
			// Any failed Formel70 check yields zero.
			return H.CValue*base.Calculate();
		}
	}
}
