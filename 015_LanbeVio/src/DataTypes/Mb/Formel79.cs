/*
 * Computes a volume from the two SubFormelx9 heights and the Formel70 triangle area. DoMb
 * registers the triangle inputs first, then calls DoLine, then registers the SubFormelx9 values.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel79 : Formel70
	{
		public override int Nummer => 79;

		public override string DisplayName => "Prisma, schief abgeschnitten, aus Schwerpunktkoten, A: Dreieck aus a, b und Alpha";

		public SubFormelx9 sx9 = new SubFormelx9();

		public Formel79():base()
		{
		}

		public Formel79(Formel79 f):base(f)
		{/* COPY */
			sx9=new SubFormelx9(f.sx9);
		}

		public override Formel Copy()
		{
			return new Formel79(this);
		}

		public override void DoMb(IActionMbFormel mb)
		{
			base.DoMb(mb);
			mb.DoLine();
			sx9.DoMb(mb);
		}

		public override decimal Calculate()
		{
			if (!IsValid())
			{
				return Decimal.Zero;
			}
			// Absolute z_s minus absolute zs, times the area. For example, 7 and 2 over an area of
			// 6 give 30, and a larger zs turns the result negative.
			return (sx9.z_s.AbsValue-sx9.zs.AbsValue)*base.Calculate();
		}
	}
}
