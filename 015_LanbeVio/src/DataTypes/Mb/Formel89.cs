/*
 * Computes a volume from the two SubFormelx9 heights and the Formel80 triangle area. Base inputs
 * are registered first, then DoLine is called, then the SubFormelx9 values.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel89 : Formel80
	{
		public override int Nummer => 89;

		public override string DisplayName => "Prisma, schief abgeschnitten, aus Schwerpunktkoten";

		public SubFormelx9 sx9 = new SubFormelx9();

		public Formel89():base()
		{
		}

		public Formel89(Formel89 f):base(f)
		{/* COPY */
			sx9=new SubFormelx9(f.sx9);
		}

		public override Formel Copy()
		{
			return new Formel89(this);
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
			// 1 give 5.
			return (sx9.z_s.AbsValue-sx9.zs.AbsValue)*base.Calculate();
		}
	}
}
