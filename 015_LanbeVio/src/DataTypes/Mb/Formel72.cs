/*
 * Computes a pyramid's volume from H and the Formel70 triangle area. Formel70's inherited IsValid
 * checks still apply, and DoMb places H in slot 1, ahead of a, b and 𝛼.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel72 : Formel70
	{
		public override int Nummer => 72;

		public override string DisplayName => "Pyramide, Dreieck aus a, b und Alpha als Grundfläche";
		
		public DecimalMb H = new DecimalMb();
		
		public Formel72():base()
		{
		}

		public Formel72(Formel72 f):base(f)
		{/* COPY */
			H=new DecimalMb(f.H);
		}

		public override Formel Copy()
		{
			return new Formel72(this);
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
			// One third of H times the area. For example, H = 6 over an area of 6 gives 12.
			return H.CValue/3*base.Calculate();
		}
	}
}
