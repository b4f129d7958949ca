/*
 * Computes an obliquely cut prism's volume from three heights over the Formel60 triangle area.
 * DoMb registers a, b and ɣ, calls DoLine, then lets SubFormelx6 register the heights.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel66 : Formel60
	{
		public override int Nummer => 66;

		public override string DisplayName => "Prisma, schief abgeschnitten, aus drei Höhen, A: Dreieck aus a, b, Gamma";
		
		public SubFormelx6 sx6 = new SubFormelx6();
		
		public Formel66():base()
		{
		}

		public Formel66(Formel66 f) : base(f)
		{/* COPY */
			sx6 = new SubFormelx6(f.sx6);
		}

		public override Formel Copy()
		{
			return new Formel66(this);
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
			// Mean of the absolute heights times a·b·sin ɣ / 2. For example, heights 2, 3 and 4
			// over an area of 6 give 3 · 6 = 18.
			return (sx6.H1.AbsValue + sx6.H2.AbsValue + sx6.H3.AbsValue) / 3 * base.Calculate();
		}
	}
}
