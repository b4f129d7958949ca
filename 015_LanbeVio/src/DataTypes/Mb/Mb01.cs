/*
 * Implements formulas 1 to 6 and 10 to 12 on top of Formel. Each class fixes its number and
 * display name and holds its inputs as DecimalMb fields, and Copy goes through a copy constructor
 * that rebuilds every input. DoMb reports the inputs to the visitor with value ids and registers
 * the required ones, and Calculate returns 0 whenever IsValid fails before it evaluates anything.
 * Formel4 and Formel6 add a local rule that both IsValid and Validate reuse. Formel11 and Formel12
 * extend Formel10, reusing its a and b inputs and its area result.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{

	[Serializable]
	public class Formel1 : Formel
	{
		public override int Nummer
		{
			get
			{
				return 1;
			}
		}

		public override string DisplayName => "Summe einzelner Werte";
		
		public DecimalMb X1 = new DecimalMb();
		public DecimalMb X2 = new DecimalMb();
		public DecimalMb X3 = new DecimalMb();
		public DecimalMb X4 = new DecimalMb();

		public Formel1()
			: base()
		{ }
		public Formel1(Formel1 f) : base(f)
		{
			X1 = new DecimalMb(f.X1);
			X2 = new DecimalMb(f.X2);
			X3 = new DecimalMb(f.X3);
			X4 = new DecimalMb(f.X4);
		}
		public override Formel Copy()
		{
			return new Formel1(this);
		}
		public override void DoMb(IActionMbFormel mb)
		{
			mb.SetValue(1, "X₁", X1);
			mb.SetValue(2, "X₂", X2);
			mb.SetValue(3, "X₃", X3);
			mb.SetValue(4, "X₄", X4);
			AddMandatoryParam("X₁", X1);
		}

		/// <summary>
		/// Sums all four inputs, so 1, 2, 3 and 4 give 10; only X₁ is registered as mandatory.
		/// </summary>
		public override decimal Calculate()
		{
			if (!IsValid()) return 0;
			return X1.CValue + X2.CValue + X3.CValue + X4.CValue;
		}
	}

	[Serializable]
	public class Formel2 : Formel
	{
		public override int Nummer
		{
			get
			{
				return 2;
			}
		}
		public override string DisplayName => "Produktbildung";
		public DecimalMb X1 = new DecimalMb();
		public DecimalMb X2 = new DecimalMb();
		public DecimalMb X3 = new DecimalMb();
		public DecimalMb X4 = new DecimalMb();

		public Formel2()
			: base()
		{ }
		public Formel2(Formel2 f) : base(f)
		{
			X1 = new DecimalMb(f.X1);
			X2 = new DecimalMb(f.X2);
			X3 = new DecimalMb(f.X3);
			X4 = new DecimalMb(f.X4);
		}
		public override Formel Copy()
		{
			return new Formel2(this);
		}
		public override void DoMb(IActionMbFormel mb)
		{
			mb.SetValue(1, "X₁", X1);
			mb.SetValue(2, "X₂", X2);
			mb.SetValue(3, "X₃", X3);
			mb.SetValue(4, "X₄", X4);
			AddMandatoryParam("X₁", X1);
			AddMandatoryParam("X₂", X2);
		}

		/// <summary>
		/// Unset optional factors count as 1 through the null fallback: X₁ = 3, X₂ = 2 and X₃, X₄
		/// unset give 3 · 2 · 1 · 1 = 6.
		/// </summary>
		public override decimal Calculate()
		{
			if (!IsValid()) return 0;
			return X1.CValue * (X2.Value ?? 1) * (X3.Value ?? 1) * (X4.Value ?? 1);
		}
	}

	[Serializable]
	public class Formel3 : Formel
	{
		public override int Nummer
		{
			get
			{
				return 3;
			}
		}
		public override string DisplayName => "Produkt von 2 Summen";

		public DecimalMb X1 = new DecimalMb();
		public DecimalMb X2 = new DecimalMb();
		public DecimalMb X3 = new DecimalMb();
		public DecimalMb X4 = new DecimalMb();

		public Formel3()
			: base()
		{ }
		public Formel3(Formel3 f) : base(f)
		{
			X1 = new DecimalMb(f.X1);
			X2 = new DecimalMb(f.X2);
			X3 = new DecimalMb(f.X3);
			X4 = new DecimalMb(f.X4);
		}
		public override Formel Copy()
		{
			return new Formel3(this);
		}
		public override void DoMb(IActionMbFormel mb)
		{
			mb.SetValue(1, "X₁", X1);
			mb.SetValue(2, "X₂", X2);
			mb.SetValue(3, "X₃", X3);
			mb.SetValue(4, "X₄", X4);
			AddMandatoryParam("X₁", X1);
			AddMandatoryParam("X₃", X3);
		}

		/// <summary>
		/// Unset X₂ and X₄ add 0: X₁ = 2, X₃ = 3 and X₄ = 1 give (2 + 0) · (3 + 1) = 8.
		/// </summary>
		public override decimal Calculate()
		{
			if (!IsValid()) return 0;
			return (X1.CValue + (X2.Value ?? 0)) * (X3.CValue + (X4.Value ?? 0));
		}
	}

	[Serializable]
	public class Formel4 : Formel
	{
		public override int Nummer
		{
			get
			{
				return 4;
			}
		}
		public override string DisplayName => "Quotient von 2 Produkten";
		public DecimalMb X1 = new DecimalMb();
		public DecimalMb X2 = new DecimalMb();
		public DecimalMb X3 = new DecimalMb();
		public DecimalMb X4 = new DecimalMb();

		public Formel4()
			: base()
		{ }
		public Formel4(Formel4 f) : base(f)
		{
			X1 = new DecimalMb(f.X1);
			X2 = new DecimalMb(f.X2);
			X3 = new DecimalMb(f.X3);
			X4 = new DecimalMb(f.X4);
		}
		public override Formel Copy()
		{
			return new Formel4(this);
		}
		public override void DoMb(IActionMbFormel mb)
		{
			mb.SetValue(1, "X₁", X1);
			mb.SetValue(2, "X₂", X2);
			mb.SetValue(3, "X₃", X3);
			mb.SetValue(4, "X₄", X4);
			AddMandatoryParam("X₁", X1);
			AddMandatoryParam("X₃", X3);
		}

		/// <summary>
		/// Guards the division in Calculate: X₃ must be nonzero, and X₄ is checked only when it is
		/// set.
		/// </summary>
		private bool IsLocalValid()
		{
			return X3.Value != 0 && (!X4.IsSet || X4.Value != 0);
		}

		protected override bool IsValid()
		{
			return (base.IsValid() && IsLocalValid());
		}

		/// <summary>
		/// Keeps the base messages and adds one for a zero divisor, using the same check that
		/// IsValid uses.
		/// </summary>
		public override void Validate(ValidationError ve)
		{
			base.Validate(ve);
			if (!IsLocalValid())
			{
				ve.AppendErrorMessage("X₃ und X₄ müssen ungleich 0 sein!");
			}
		}

		/// <summary>
		/// Computes (X₁ · X₂) / (X₃ · X₄), with unset optional inputs taken as 1: 6, 2, 3 and an
		/// unset X₄ give 12 / 3 = 4.
		/// </summary>
		public override decimal Calculate()
		{
			if (!IsValid()) return 0;
			return X1.CValue * (X2.Value ?? 1) / ((X3.Value ?? 1) * (X4.Value ?? 1));
		}
	}

	[Serializable]
	public class Formel5 : Formel
	{
		public override int Nummer
		{
			get
			{
				return 5;
			}
		}
		public override string DisplayName => "Länge der Hypotenuse";
		public DecimalMb a = new DecimalMb();
		public DecimalMb b = new DecimalMb();

		public Formel5()
			: base()
		{ }
		public Formel5(Formel5 f) : base(f)
		{
			a = new DecimalMb(f.a);
			b = new DecimalMb(f.b);
		}
		public override Formel Copy()
		{
			return new Formel5(this);
		}
		public override void DoMb(IActionMbFormel mb)
		{
			mb.SetValue(2, "a", a);
			mb.SetValue(3, "b", b);
			AddMandatoryParam("a", a);
			AddMandatoryParam("b", b);
		}

		/// <summary>
		/// Takes absolute values before squaring; a = 3 and b = 4 give √(9 + 16) = 5.
		/// </summary>
		public override decimal Calculate()
		{
			if (!IsValid()) return 0;
			return Sqrt(Exp(a.AbsValue) + Exp(b.AbsValue));
		}
	}

	[Serializable]
	public class Formel6 : Formel
	{
		public override int Nummer
		{
			get
			{
				return 6;
			}
		}
		public override string DisplayName => "Länge der Kathete";

		public DecimalMb a = new DecimalMb();
		public DecimalMb b = new DecimalMb();
		public DecimalMb c = new DecimalMb();

		public Formel6()
			: base()
		{ }
		public Formel6(Formel6 f) : base(f)
		{
			a = new DecimalMb(f.a);
			b = new DecimalMb(f.b);
			c = new DecimalMb(f.c);
		}
		public override Formel Copy()
		{
			return new Formel6(this);
		}
		public override void DoMb(IActionMbFormel mb)
		{
			// Workaround für Nutzereingaben: Statt zwischendurch Flackern zu lassen, überlässt es der Nutzer der
			// Software, wohin das Auswahlfeld springt, für das er muss "nur" noch in die a oder b Zeile klicken
			if(LastChangedParam == 2)
			{
				// Editing a (value id 2) clears b, so the next calculation uses a.
				b.IsSet = false;
			}
			else if(LastChangedParam == 3)
			{
				// Editing b (value id 3) clears a, so Calculate falls back to b.
				a.IsSet = false;
			}
			mb.SetValue(2, "a", a);
			mb.SetValue(3, "b", b);
			mb.SetValue(4, "c", c);
			AddMandatoryParam("c", c);
			AddMandatoryParam("a", a);
			AddRedundantParam("a", a);
			AddRedundantParam("b", b);
		}
		/// <summary>
		/// The hypotenuse c must be at least the leg in use, which is a when set and otherwise b,
		/// so the square root in Calculate never gets a negative argument.
		/// </summary>
		private bool IsLocalValid()
		{
			return (c.AbsValue >= (a.IsSet ? a.AbsValue : b.AbsValue));
		}

		protected override bool IsValid()
		{
			return (base.IsValid() && IsLocalValid());
		}

		public override void Validate(ValidationError ve)
		{
			base.Validate(ve);
			if(! IsLocalValid())
			{
				ve.AppendErrorMessage("Die Länge der Hypotenuse muss größer als die Längen der Katheten sein!");
			}
		}


		/// <summary>
		/// With c = 5 and a = 3 the result is √(25 − 9) = 4; a is used over b when both are set.
		/// </summary>
		public override decimal Calculate()
		{
			if (!IsValid()) return 0;
			decimal k = a.IsSet ? a.AbsValue : b.AbsValue;
			return Sqrt(Exp(c.AbsValue) - Exp(k));
		}
	}

	[Serializable]
	public class Formel10 : Formel
	{
		public override int Nummer
		{
			get
			{
				return 10;
			}
		}
		public override string DisplayName => "Rechteck";
		public DecimalMb a = new DecimalMb();
		public DecimalMb b = new DecimalMb();

		public Formel10()
			: base()
		{ }
		public Formel10(Formel10 f) : base(f)
		{
			a = new DecimalMb(f.a);
			b = new DecimalMb(f.b);
		}
		public override Formel Copy()
		{
			return new Formel10(this);
		}
		public override void DoMb(IActionMbFormel mb)
		{
			mb.SetValue(2, "a", a);
			mb.SetValue(3, "b", b);
			AddMandatoryParam("a", a);
			AddMandatoryParam("b", b);
		}

		/// <summary>
		/// Area a · b, e.g. 3 · 4 = 12; both inputs are mandatory.
		/// </summary>
		public override decimal Calculate()
		{
			if (!IsValid()) return 0;
			return a.CValue * b.CValue;
		}
	}

	[Serializable]
	public class Formel11 : Formel10
	{
		public override int Nummer
		{
			get
			{
				return 11;
			}
		}
		public override string DisplayName => "Prisma";
		public DecimalMb H = new DecimalMb();

		public Formel11()
			: base()
		{ }
		/// <summary>
		/// Formel10's copy constructor already copies a and b; only H is added here.
		/// </summary>
		public Formel11(Formel11 f) : base(f)
		{
			H = new DecimalMb(f.H);
		}
		public override Formel Copy()
		{
			return new Formel11(this);
		}
		/// <summary>
		/// H is reported first with value id 1, so it comes before a and b in the display and in
		/// GetValues.
		/// </summary>
		public override void DoMb(IActionMbFormel mb)
		{
			mb.SetValue(1, "H", H);
			base.DoMb(mb);
			AddMandatoryParam("H", H);
		}

		/// <summary>
		/// Multiplies H by Formel10's area, whose Calculate repeats the validity check: H = 2, a =
		/// 3 and b = 4 give 24.
		/// </summary>
		public override decimal Calculate()
		{
			if (!IsValid()) return 0;
			return H.CValue * base.Calculate();
		}
	}

	[Serializable]
	public class Formel12 : Formel10
	{
		public override int Nummer
		{
			get
			{
				return 12;
			}
		}
		public override string DisplayName => "Pyramide";
		public DecimalMb H = new DecimalMb();

		public Formel12()
			: base()
		{ }
		public Formel12(Formel12 f) : base(f)
		{
			H = new DecimalMb(f.H);
		}
		public override Formel Copy()
		{
			return new Formel12(this);
		}
		public override void DoMb(IActionMbFormel mb)
		{
			mb.SetValue(1, "H", H);
			base.DoMb(mb);
			AddMandatoryParam("H", H);
		}

		/// <summary>
		/// One third of H times the base area: H = 2, a = 3 and b = 4 give 24 / 3 = 8.
		/// </summary>
		public override decimal Calculate()
		{
			if (!IsValid()) return 0;
			return H.CValue * base.Calculate() / 3;
		}
	}
}
