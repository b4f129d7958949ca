/*
 * Computes a volume from six node heights and the Formel50 result. DoMb registers the Formel50
 * inputs, calls DoLine, then lets SubFormelx8 register the z_ and z values.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel58 : Formel50
	{
		public override int Nummer => 58;

		public override string DisplayName => "Prisma, schief abgeschnitten, aus 6 Knoten, A: Dreieck aus a,b,c";

		public SubFormelx8 sx8=new SubFormelx8();

		public Formel58():base()
		{
		}

		public Formel58(Formel58 f):base(f)
		{/* COPY */
			sx8=new SubFormelx8(f.sx8);
		}

		public override Formel Copy()
		{
			return new Formel58(this);
		}

		public override void DoMb(IActionMbFormel mb)
		{
			base.DoMb(mb);
			mb.DoLine();
			sx8.DoMb(mb);
		}

		public override decimal Calculate()
		{
			if (!IsValid())
			{
				return Decimal.Zero;
			}
			// The three z values are subtracted from the three z_ values, the difference is
			// multiplied by the base result and divided by 3. For example, z_ = 5, 6, 7 and z = 1,
			// 1, 1 give (18 − 3) · A / 3 = 5A.
			return ((sx8.z_1.AbsValue+sx8.z_2.AbsValue+sx8.z_3.AbsValue-(sx8.z1.AbsValue+sx8.z2.AbsValue+sx8.z3.AbsValue))*base.Calculate())/3;
		}
	}
}
