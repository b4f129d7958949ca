/*
 * Computes a volume as a difference of two heights held in a SubFormelx9, times the Formel50
 * result. DoMb registers the base inputs first, then calls DoLine, then registers the SubFormelx9
 * values.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel59 : Formel50
	{
		public override int Nummer => 59;

		public override string DisplayName => "Prisma, schief abgeschnitten, aus Schwerpunktkoten, A: Dreieck aus a,b,c";

		public SubFormelx9 sx9=new SubFormelx9();

		public Formel59():base()
		{
		}

		public Formel59(Formel59 f):base(f)
		{/* COPY */
			sx9=new SubFormelx9(f.sx9);
		}

		public override Formel Copy()
		{
			return new Formel59(this);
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
			// The absolute z_s minus the absolute zs, times the base result. For example, 7 and 2
			// give 5A. A zs larger than z_s makes the result negative.
			return (sx9.z_s.AbsValue-sx9.zs.AbsValue)*base.Calculate();
		}
	}
}
