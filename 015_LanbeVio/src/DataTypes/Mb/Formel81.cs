/*
 * Computes a prism's volume as H times the Formel80 triangle area. DoMb registers H in slot 1
 * before b, ɣ and 𝛼, and marks it mandatory after them. Formel80's angle checks gate the result.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel81 : Formel80
	{
		public override int Nummer => 81;

		public override string DisplayName => "Prisma, Dreieck als Grundfläche";

		public DecimalMb H = new DecimalMb();
		
		public Formel81():base()
		{
		}

		public Formel81(Formel81 f):base(f)
		{/* COPY */
			H=new DecimalMb(f.H);
		}

		public override Formel Copy()
		{
			return new Formel81(this);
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
			// Height times area. For example, H = 5 over an area of 1 gives 5. An invalid angle
			// pair yields zero.
			return H.CValue*base.Calculate();
		}
	}
}
