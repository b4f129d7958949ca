/*
 * Computes an obliquely cut prism's volume from three heights over the Formel70 triangle area.
 * DoMb registers a, b and 𝛼, calls DoLine, then lets SubFormelx6 register the heights. Formel70's
 * checks gate the result.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel76 : Formel70
	{
		public override int Nummer => 76;

		public override string DisplayName => "Prisma, schief abgeschnitten, aus drei Höhen, A: Dreieck aus a, b und Alpha";

		public SubFormelx6 sx6 = new SubFormelx6();
		
		public Formel76():base()
		{
		}

		public Formel76(Formel76 f) : base(f)
		{/* COPY */
			sx6 = new SubFormelx6(f.sx6);
		}

		public override Formel Copy()
		{
			return new Formel76(this);
		}

		public override void DoMb(IActionMbFormel mb)
		{
			base.DoMb(mb);
			mb.DoLine();
			sx6.DoMb(mb);
		}

		public override decimal Calculate()
		{
			if (!IsValid())
			{
				return Decimal.Zero;
			}
			// Mean of the absolute heights times the area. For example, heights 2, 3 and 4 over an
			// area of 6 give 18.
			return (sx6.H1.AbsValue + sx6.H2.AbsValue + sx6.H3.AbsValue) / 3 * base.Calculate();
		}
	}
}
