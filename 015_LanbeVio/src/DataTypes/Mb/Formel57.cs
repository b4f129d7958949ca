/*
 * Multiplies the Formel50 result by the single height Hs held in a SubFormelx7. Unlike the sibling
 * classes, DoMb lets the SubFormelx7 register its input before Formel50 does, with no DoLine
 * between them.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel57 : Formel50
	{
		public override int Nummer => 57;

		public override string DisplayName => "Prisma, schief abgeschnitten, Höhe im Schwerpunkt, A: Dreieck aus a,b,c";

		public SubFormelx7 sx7=new SubFormelx7();

		public Formel57():base()
		{
		}

		public Formel57(Formel57 f):base(f)
		{/* COPY */
			sx7=new SubFormelx7(f.sx7);
		}

		public override Formel Copy()
		{
			return new Formel57(this);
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
			// Hs is read through CValue, whereas the three-height and node variants read their
			// heights through AbsValue.
			return sx7.Hs.CValue * base.Calculate();
		}
	}
}
