/*
 * Computes a pyramid's volume from height H and the Formel60 triangle area. H takes slot 1 in DoMb
 * ahead of the base values and is marked mandatory after them.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel62 : Formel60
	{
		public override int Nummer => 62;

		public override string DisplayName => "Pyramide, Dreieck aus a, b, Gamma als Grundfläche";

		public DecimalMb H = new DecimalMb();

		public Formel62():base()
		{
		}

		public Formel62(Formel62 f):base(f)
		{/* COPY */
			H=new DecimalMb(f.H);
		}

		public override Formel Copy()
		{
			return new Formel62(this);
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
			// One third of H times the base area. For example, H = 6 over an area of 6 gives 2 · 6
			// = 12.
			return H.CValue/3*base.Calculate();
		}
	}
}
