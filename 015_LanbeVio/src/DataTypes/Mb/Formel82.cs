/*
 * Computes a pyramid's volume from H and the Formel80 triangle area. H is registered in slot 1
 * ahead of the base values, and Formel80's angle checks still apply.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel82 : Formel80
	{
		public override int Nummer => 82;

		public override string DisplayName => "Pyramide, Dreieck als Grundfläche";

		public DecimalMb H = new DecimalMb();
		
		public Formel82():base()
		{
		}

		public Formel82(Formel82 f):base(f)
		{/* COPY */
			H=new DecimalMb(f.H);
		}

		public override Formel Copy()
		{
			return new Formel82(this);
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
			// One third of H times the area. For example, H = 6 over an area of 1 gives 2.
			return H.CValue/3*base.Calculate();
		}
	}
}
