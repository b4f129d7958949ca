/*
 * Computes a volume from two heights in a SubFormelx9 over the Formel60 triangle area. The
 * triangle inputs are registered first, then DoLine is called, then the SubFormelx9 values are
 * registered.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel69 : Formel60
	{
		public override int Nummer => 69;

		public override string DisplayName => "Prisma, schief abgeschnitten, aus Schwerpunktkoten, A: Dreieck aus a, b, Gamma";

		public SubFormelx9 sx9 = new SubFormelx9();

		public Formel69():base()
		{
		}

		public Formel69(Formel69 f):base(f)
		{/* COPY */
			sx9=new SubFormelx9(f.sx9);
		}

		public override Formel Copy()
		{
			return new Formel69(this);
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
			// 6 give 30. A zs larger than z_s makes the result negative.
			return (sx9.z_s.AbsValue-sx9.zs.AbsValue)*base.Calculate();
		}
	}
}
