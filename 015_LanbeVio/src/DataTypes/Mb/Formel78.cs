/*
 * Computes an obliquely cut prism's volume from six node heights over the Formel70 triangle area.
 * DoMb registers the triangle values, calls DoLine, then lets SubFormelx8 register the z_ and z
 * values. Formel70's checks gate the result.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel78 : Formel70
	{
		public override int Nummer => 78;

		public override string DisplayName => "Prisma, schief abgeschnitten, aus 6 Knoten, A: Dreieck aus a, b und Alpha";

		public SubFormelx8 sx8=new SubFormelx8();

		public Formel78():base()
		{
		}

		public Formel78(Formel78 f):base(f)
		{/* COPY */
			sx8=new SubFormelx8(f.sx8);
		}

		public override Formel Copy()
		{
			return new Formel78(this);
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
			// The z_ sum minus the z sum, times the area, divided by 3. For example, z_ = 5, 6, 7
			// and z = 1, 1, 1 over an area of 6 give 30.
			return ((sx8.z_1.AbsValue+sx8.z_2.AbsValue+sx8.z_3.AbsValue-(sx8.z1.AbsValue+sx8.z2.AbsValue+sx8.z3.AbsValue))*base.Calculate())/3;
		}
	}
}
