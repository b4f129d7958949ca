/*
 * Computes an obliquely cut prism's volume from three heights over the Formel80 triangle area.
 * DoMb registers b, ɣ and 𝛼, calls DoLine, then lets SubFormelx6 register the heights.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel86 : Formel80
	{
		public override int Nummer => 86;

		public override string DisplayName => "Prisma, schief abgeschnitten, aus drei Höhen";
		
		public SubFormelx6 sx6 = new SubFormelx6();
		
		public Formel86():base()
		{
		}

		public Formel86(Formel86 f) : base(f)
		{/* COPY */
			sx6 = new SubFormelx6(f.sx6);
		}

		public override Formel Copy()
		{
			return new Formel86(this);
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
			// area of 1 give 3.
			return (sx6.H1.AbsValue + sx6.H2.AbsValue + sx6.H3.AbsValue) / 3 * base.Calculate();
		}
	}
}
