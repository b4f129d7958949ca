/*
 * Computes a prism's volume as height H times the Formel60 triangle area. DoMb registers H in slot
 * 1 before Formel60 fills slots 2 to 4, and adds H as mandatory after the base parameters.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel61 : Formel60
	{
		public override int Nummer => 61;

		public override string DisplayName => "Prisma, Dreieck aus a, b, Gamma als Grundfläche";

		public DecimalMb H = new DecimalMb();

		public Formel61():base()
		{
		}

		public Formel61(Formel61 f):base(f)
		{/* COPY */
			H=new DecimalMb(f.H);
		}

		public override Formel Copy()
		{
			return new Formel61(this);
		}
	
		public override void DoMb(IActionMbFormel mb)
		{
			mb.SetValue(1,"H",H);
			base.DoMb(mb);
			AddMandatoryParam("H",H);
		}

		public override decimal Calculate()
		{
			if (!IsValid())
			{
				return Decimal.Zero;
			}
			// Height times base area. For example, H = 5 over an area of 6 gives 30. Invalid input
			// yields zero.
			return H.CValue*base.Calculate();
		}
	}
}
