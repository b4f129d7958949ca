/*
 * Multiplies the Formel60 triangle area by the single height Hs from a SubFormelx7. Unlike the
 * sibling classes, DoMb registers the SubFormelx7 input before a, b and ɣ, and calls no DoLine.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel67 : Formel60
	{
		public override int Nummer => 67;

		public override string DisplayName => "Prisma, schief abgeschnitten, Höhe im Schwerpunkt, A: Dreieck aus a, b, Gamma";

		public SubFormelx7 sx7=new SubFormelx7();

		public Formel67():base()
		{
		}

		public Formel67(Formel67 f):base(f)
		{/* COPY */
			sx7=new SubFormelx7(f.sx7);
		}

		public override Formel Copy()
		{
			return new Formel67(this);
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
