/*
 * Computes a pyramid frustum's volume from height H, the Formel60 triangle and one top edge, a₂ or
 * b₂. DoMb registers H, then the base values, calls DoLine, then registers a₂ and b₂. a₂ is
 * declared both mandatory and, together with b₂, redundant under the same third argument 0.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel63 : Formel60
	{
		public override int Nummer => 63;

		public override string DisplayName => "Pyramidenstumpf, Dreieck aus a, b, Gamma als Grundfläche";

		public DecimalMb a2 = new DecimalMb();
		public DecimalMb b2 = new DecimalMb();
		public DecimalMb H = new DecimalMb();

		public Formel63():base()
		{
		}

		public Formel63(Formel63 f):base(f)
		{/* COPY */
			a2=new DecimalMb(f.a2);
			b2=new DecimalMb(f.b2);
			H=new DecimalMb(f.H);
		}

		public override Formel Copy()
		{
			return new Formel63(this);
		}
	
		public override void DoMb(IActionMbFormel mb)
		{
			mb.SetValue(1,"H",H);
			base.DoMb(mb);
			mb.DoLine();
			mb.SetValue(2,"a₂",a2);
			mb.SetValue(3,"b₂",b2);
			AddMandatoryParam("H",H);
			AddMandatoryParam("a₂",a2);
			AddRedundantParam("a₂",a2,0);
			AddRedundantParam("b₂",b2,0);
		}

		public override decimal Calculate()
		{
			if (!IsValid())
			{
				return Decimal.Zero;
			}
			// The top edge is paired with its base counterpart, a₂ with a or b₂ with b, and that
			// pair goes to the ratio helper that scales the pyramid volume H/3·A. a₂ takes
			// precedence when both are set.
			if (a2.IsSet)
			{
				return H.CValue/3*base.Calculate()*Formel.Sqr1_p_1x2_p_Sqr2_div_Sqr1(a.AbsValue,a2.AbsValue);
			}
			else if (b2.IsSet)
			{
				return H.CValue/3*base.Calculate()*Formel.Sqr1_p_1x2_p_Sqr2_div_Sqr1(b.AbsValue,b2.AbsValue);
			}
			// Neither top edge is set, so no frustum volume can be formed and zero is returned.
			return Decimal.Zero;
		}
	}
}
