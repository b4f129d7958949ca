/*
 * Computes a frustum's volume from height H, the Formel70 triangle and one top edge, a₂ or b₂.
 * DoMb registers H, the base values, calls DoLine, then registers a₂ and b₂. a₂ is mandatory and
 * both top edges are registered as redundant under 0. Formel70's checks also apply through the
 * inherited IsValid.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel73 : Formel70
	{
		public override int Nummer => 73;

		public override string DisplayName => "Pyramidenstumpf, Dreieck aus a, b und Alpha als Grundfläche";

		public DecimalMb a2 = new DecimalMb();
		public DecimalMb b2 = new DecimalMb();
		public DecimalMb H = new DecimalMb();

		public Formel73():base()
		{
		}

		public Formel73(Formel73 f):base(f)
		{/* COPY */
			a2=new DecimalMb(f.a2);
			b2=new DecimalMb(f.b2);
			H=new DecimalMb(f.H);
		}

		public override Formel Copy()
		{
			return new Formel73(this);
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
			// a₂ is paired with a, or failing that b₂ with b, and the pair is passed to the ratio
			// helper that scales H/3·A. a₂ wins when both are set.
			if (a2.IsSet)
			{
				return H.CValue/3*base.Calculate()*Formel.Sqr1_p_1x2_p_Sqr2_div_Sqr1(a.AbsValue,a2.AbsValue);
			}
			else if (b2.IsSet)
			{
				return H.CValue/3*base.Calculate()*Formel.Sqr1_p_1x2_p_Sqr2_div_Sqr1(b.AbsValue,b2.AbsValue);
			}
			// With no top edge set there is no frustum volume, so zero is returned.
			return Decimal.Zero;
		}
	}
}
