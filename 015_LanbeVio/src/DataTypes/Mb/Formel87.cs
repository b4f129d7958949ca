/*
 * Multiplies the Formel80 triangle area by the height Hs of a SubFormelx7. The SubFormelx7
 * registers its input before b, ɣ and 𝛼, with no DoLine.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel87 : Formel80
	{
		public override int Nummer => 87;

		public override string DisplayName => "Prisma, schief abgeschnitten, Höhe im Schwerpunkt";

		public SubFormelx7 sx7=new SubFormelx7();

		public Formel87():base()
		{
		}

		public Formel87(Formel87 f):base(f)
		{/* COPY */
			sx7=new SubFormelx7(f.sx7);
		}

		public override Formel Copy()
		{
			return new Formel87(this);
		}
	
		public override void DoMb(IActionMbFormel mb)
		{
			sx7.DoMb(mb);
			base.DoMb(mb);
		}

		public override decimal Calculate()
		{
			if (!IsValid())
			{
				return Decimal.Zero;
			}
			// Hs is read through CValue, not AbsValue. With Hs = 4 and an area of 1 the result is
			// 4.
			return sx7.Hs.CValue * base.Calculate();
		}
	}
}
