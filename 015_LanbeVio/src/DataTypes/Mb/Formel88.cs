/*
 * Computes an obliquely cut prism's volume from six node heights over the Formel80 triangle area.
 * DoMb registers the triangle values, calls DoLine, then lets SubFormelx8 register the z_ and z
 * values.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public class Formel88 : Formel80
	{
		public override int Nummer => 88;

		public override string DisplayName => "Prisma, schief abgeschnitten, aus 6 Knoten";
		
		public SubFormelx8 sx8 = new SubFormelx8();
		
		public Formel88():base()
		{
		}

		public Formel88(Formel88 f) : base(f)
		{/* COPY */
			sx8 = new SubFormelx8(f.sx8);
		}

		public override Formel Copy()
		{
			return new Formel88(this);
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
			// and z = 1, 1, 1 over an area of 1 give 5.
			return ((sx8.z_1.AbsValue+sx8.z_2.AbsValue+sx8.z_3.AbsValue-(sx8.z1.AbsValue+sx8.z2.AbsValue+sx8.z3.AbsValue))*base.Calculate())/3;
		}
	}
}
