/*
 * Computes a frustum's volume from H, the Formel80 triangle and the top edge b₂, which is
 * mandatory. DoMb registers H, the base values, calls DoLine, then registers b₂.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel83 : Formel80
	{
		public override int Nummer => 83;

		public override string DisplayName => "Pyramidenstumpf, Dreieck als Grundfläche";

		public DecimalMb b2 = new DecimalMb();
		public DecimalMb H = new DecimalMb();

		public Formel83():base()
		{
		}

		public Formel83(Formel83 f):base(f)
		{/* COPY */
			b2=new DecimalMb(f.b2);
			H=new DecimalMb(f.H);
		}

		public override Formel Copy()
		{
			return new Formel83(this);
		}
	
		public override void DoMb(IActionMbFormel mb)
		{
			mb.SetValue(1,"H",H);
			base.DoMb(mb);
			mb.DoLine();
			mb.SetValue(2,"b₂",b2);
			AddMandatoryParam("H",H);
			AddMandatoryParam("b₂",b2);
		}

		public override decimal Calculate()
		{
			if (!IsValid())
			{
				return Decimal.Zero;
			}
			// b and b₂ are passed to the ratio helper that scales H/3·A. Unlike the a₂/b₂ variants
			// there is no choice of edge and no zero fallback for an unset top edge.
			return H.CValue/3*base.Calculate()*Formel.Sqr1_p_1x2_p_Sqr2_div_Sqr1(b.AbsValue,b2.AbsValue);
		}
	}
}
