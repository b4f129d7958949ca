/*
 * Multiplies the Formel70 triangle area by the height Hs of a SubFormelx7. The SubFormelx7
 * registers its input before a, b and 𝛼, with no DoLine between them.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel77 : Formel70
	{
		public override int Nummer => 77;

		public override string DisplayName => "Prisma, schief abgeschnitten, Höhe im Schwerpunkt, A: Dreieck aus a, b und Alpha";

		public SubFormelx7 sx7=new SubFormelx7();

		public Formel77():base()
		{
		}

		public Formel77(Formel77 f):base(f)
		{/* COPY */
			sx7=new SubFormelx7(f.sx7);
		}

		public override Formel Copy()
		{
			return new Formel77(this);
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
			// Hs is read through CValue, not AbsValue. With Hs = 4 and an area of 6 the result is
			// 24.
			return sx7.Hs.CValue * base.Calculate();
		}
	}
}
