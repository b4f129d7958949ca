/*
 * Computes a solid's volume as the mean of three heights times the Formel50 result. DoMb first
 * lets Formel50 register its own inputs, then calls DoLine, then lets the SubFormelx6 part
 * register the three heights.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel56 : Formel50
	{
		public override int Nummer => 56;

		public override string DisplayName => "Prisma, schief abgeschnitten, aus drei Höhen, A: Dreieck aus a,b,c";

		public SubFormelx6 sx6 = new SubFormelx6();
		
		public Formel56():base()
		{
		}

		public Formel56(Formel56 f) : base(f)
		{/* COPY */
			sx6 = new SubFormelx6(f.sx6);
		}

		public override Formel Copy()
		{
			return new Formel56(this);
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
			// The absolute heights are averaged, then multiplied by the base result. Heights 2, 3
			// and 4 give 9 / 3 = 3, so the result is 3 times the base result.
			return (sx6.H1.AbsValue + sx6.H2.AbsValue + sx6.H3.AbsValue) / 3 * base.Calculate();
		}
	}
}
