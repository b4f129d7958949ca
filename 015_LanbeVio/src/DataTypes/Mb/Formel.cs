/*
 * Defines the common base for numbered measurement formulas. A factory maps a formula number to a
 * fresh subclass instance, and each formula reports its inputs through DoMb to an IActionMbFormel
 * visitor. Two private visitors turn that report into display rows of labelled cells or into a
 * flat list of value objects, so both follow the order in which DoMb reports. The shared state is
 * the Multiplikator, which starts at 1, and LastChangedParam, which subclasses may read while
 * reporting. Protected math helpers route trigonometry and roots through double. A free-text
 * formula and small reusable groups of height and z inputs are defined alongside.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Mb
{
	[Serializable]
	public abstract class Formel : SubFormel
	{
		public abstract string DisplayName { get; }

		/// <summary>
		/// Copied by the copy constructor, and appended last by GetValues unless HasMultiplier
		/// excludes this formula's number.
		/// </summary>
		public DecimalMb Multiplikator;
		/// <summary>
		/// The same number selects the subclass in CreateFormel, prefixes validation messages and
		/// decides HasMultiplier.
		/// </summary>
		public abstract int Nummer { get; }
		public abstract Formel Copy();

		/// <summary>
		/// Value id of the input edited last; Formel6 compares it with the ids 2 and 3 that it
		/// passes for a and b.
		/// </summary>
		public int LastChangedParam { get; set; }

		protected Formel() : base()
		{
			int one = 1;
			// A new formula starts with a multiplier of 1.
			Multiplikator = new DecimalMb() { Value = one };
		}

		protected Formel(Formel f) : base(f)
		{
			// The copy gets its own DecimalMb built from the source multiplier instead of the same
			// object.
			Multiplikator = new DecimalMb(f.Multiplikator);
		}

		public virtual decimal Calculate()
		{
			return 42;
		}

		/// <summary>
		/// Collects messages into a fresh ValidationError whose prefix names this formula's number,
		/// e.g. "Formel 4". Subclasses add checks by overriding the Validate(ValidationError)
		/// overload and calling base first.
		/// </summary>
		public ValidationError Validate() 
		{
			ValidationError ve = new ValidationError()
			{
				Prefix = $"Formel {Nummer}"
			};
			Validate(ve);
			return ve;
		}

		/// <summary>
		/// Returns a new instance with default inputs on each call; a number without a case, such
		/// as 7 or 608, gives null.
		/// </summary>
		public static Formel? CreateFormel(int nummer)
		{
			Formel? f = nummer switch
			{
				00 => new FormelFrei(),
				01 => new Formel1(),
				02 => new Formel2(),
				03 => new Formel3(),
				04 => new Formel4(),
				05 => new Formel5(),
				06 => new Formel6(),
				10 => new Formel10(),
				11 => new Formel11(),
				12 => new Formel12(),
				13 => new Formel13(),
				14 => new Formel14(),
				15 => new Formel15(),
				20 => new Formel20(),
				21 => new Formel21(),
				22 => new Formel22(),
				23 => new Formel23(),
				27 => new Formel27(),
				30 => new Formel30(),
				31 => new Formel31(),
				32 => new Formel32(),
				33 => new Formel33(),
				40 => new Formel40(),
				41 => new Formel41(),
				42 => new Formel42(),
				43 => new Formel43(),
				46 => new Formel46(),
				47 => new Formel47(),
				48 => new Formel48(),
				49 => new Formel49(),
				50 => new Formel50(),
				51 => new Formel51(),
				52 => new Formel52(),
				53 => new Formel53(),
				56 => new Formel56(),
				57 => new Formel57(),
				58 => new Formel58(),
				59 => new Formel59(),
				60 => new Formel60(),
				61 => new Formel61(),
				62 => new Formel62(),
				63 => new Formel63(),
				66 => new Formel66(),
				67 => new Formel67(),
				68 => new Formel68(),
				69 => new Formel69(),
				70 => new Formel70(),
				71 => new Formel71(),
				72 => new Formel72(),
				73 => new Formel73(),
				76 => new Formel76(),
				77 => new Formel77(),
				78 => new Formel78(),
				79 => new Formel79(),
				80 => new Formel80(),
				81 => new Formel81(),
				82 => new Formel82(),
				83 => new Formel83(),
				86 => new Formel86(),
				87 => new Formel87(),
				88 => new Formel88(),
				89 => new Formel89(),
				90 => new Formel90(),
				91 => new Formel91(),
				92 => new Formel92(),
				93 => new Formel93(),
				96 => new Formel96(),
				97 => new Formel97(),
				98 => new Formel98(),
				99 => new Formel99(),
				100 => new Formel100(),
				101 => new Formel101(),
				102 => new Formel102(),
				103 => new Formel103(),
				110 => new Formel110(),
				111 => new Formel111(),
				112 => new Formel112(),
			    113 => new Formel113(),
				120 => new Formel120(),
				121 => new Formel121(),
				122 => new Formel122(),
				126 => new Formel126(),
				127 => new Formel127(),
				128 => new Formel128(),
				129 => new Formel129(),
				136 => new Formel136(),
				141 => new Formel141(),
				142 => new Formel142(),
				143 => new Formel143(),
				144 => new Formel144(),
				145 => new Formel145(),
				146 => new Formel146(),
				150 => new Formel150(),
				151 => new Formel151(),
				160 => new Formel160(),
				161 => new Formel161(),
				170 => new Formel170(),
				171 => new Formel171(),
				172 => new Formel172(),
				173 => new Formel173(),
				174 => new Formel174(),
				180 => new Formel180(),
				181 => new Formel181(),
				190 => new Formel190(),
				191 => new Formel191(),
				200 => new Formel200(),
				201 => new Formel201(),
				210 => new Formel210(),
				211 => new Formel211(),
				212 => new Formel212(),
				213 => new Formel213(),
				220 => new Formel220(),
				221 => new Formel221(),
				230 => new Formel230(),
				231 => new Formel231(),
				240 => new Formel240(),
				241 => new Formel241(),
				246 => new Formel246(),
				250 => new Formel250(),
				251 => new Formel251(),
				260 => new Formel260(),
				261 => new Formel261(),
				270 => new Formel270(),
				271 => new Formel271(),
				280 => new Formel280(),
				281 => new Formel281(),
				290 => new Formel290(),
				291 => new Formel291(),
				293 => new Formel293(),
				300 => new Formel300(),
				301 => new Formel301(),
				310 => new Formel310(),
				311 => new Formel311(),
				380 => new Formel380(),
				390 => new Formel390(),
				401 => new Formel401(),
				402 => new Formel402(),
				403 => new Formel403(),
				404 => new Formel404(),
				405 => new Formel405(),
				411 => new Formel411(),
				412 => new Formel412(),
				413 => new Formel413(),
				421 => new Formel421(),
				431 => new Formel431(),
				432 => new Formel432(),
				500 => new Formel500(),
				501 => new Formel501(),
				502 => new Formel502(),
				503 => new Formel503(),
				511 => new Formel511(),
				520 => new Formel520(),
				530 => new Formel530(),
				531 => new Formel531(),
				532 => new Formel532(),
				533 => new Formel533(),
				536 => new Formel536(),
				550 => new Formel550(),
				551 => new Formel551(),
				560 => new Formel560(),
				561 => new Formel561(),
				571 => new Formel571(),
				572 => new Formel572(),
				580 => new Formel580(),
				581 => new Formel581(),
				601 => new Formel601(),
				602 => new Formel602(),
				603 => new Formel603(),
				604 => new Formel604(),
				605 => new Formel605(),
				606 => new Formel606(),
				607 => new Formel607(),
				_ => null,
			};
			return f;
		}
		/// <summary>
		/// Calls CreateFormel for every number from 0 to 607 and adds each result, so unmapped
		/// numbers also add a null entry. The list therefore has 608 entries in number order.
		/// </summary>
		public static List<Formel> GetAllFormel()
		{
			List<Formel> list = new List<Formel>();
			for (int i = 00; i <= 607; i++)
			{
				Formel? f = CreateFormel(i);
				list.Add(f);
			}
			return list;
		}

		/// <summary>
		/// Numbers in this list report no multiplier even though the field holds one. For all other
		/// numbers the answer depends only on Multiplikator being non-null, which both constructors
		/// set.
		/// </summary>
		public bool HasMultiplier()
		{
			switch(Nummer)
			{
				case 30:
				case 31:
				case 32:
				case 33:
				case 126:
				case 129:
				case 293:
				case 401:
				case 402:
				case 403:
				case 404:
				case 405:
				case 511:
					return false;
			}
			return Multiplikator != null;
		}

		public override string ToString()
		{
			return "Formel " + Nummer.ToString();
		}

		/// <summary>
		/// Visitor that turns DoMb's reports into display rows. Each value becomes a "name = value"
		/// cell, or just the name when the value prints empty, and cells are grouped five to a row.
		/// Array reports and value ids are ignored.
		/// </summary>
		private class FormelStringCollector : IActionMbFormel
		{
			public List<string[]> Rows { get; } = new List<string[]>();
			private List<string> _currentRow = new ();

			public void DoArray(ref DecimalMb[] arr, IntMb size)
			{

			}
			public void DoArray(ref IntMb[] arr, IntMb size)
			{

			}
			public void DoArray(ref CharMb[] arr, IntMb size)
			{

			}
			public void DoArray(ref WinkelMb[] arr, IntMb size)
			{

			}

			/// <summary>
			/// A null value prints as an empty string, so only the name appears in the cell.
			/// </summary>
			public void SetValue(int valueId, string valueName, DecimalMb value)
				=> AddValueToCurrentRow(valueName, value?.ToString() ?? "");
			public void SetValue(int valueId, string valueName, IntMb value)
				=> AddValueToCurrentRow(valueName, value?.ToString() ?? "");
			public void SetValue(int valueId, string valueName, WinkelMb value)
				=> AddValueToCurrentRow(valueName, value?.ToString() ?? "");
			public void SetValue(int valueId, string valueName, CharMb value)
				=> AddValueToCurrentRow(valueName, value?.ToString() ?? "");

			private void AddValueToCurrentRow(string name, string value)
			{
				StringBuilder sb = new StringBuilder(name);
				if (! String.IsNullOrEmpty(value))
				{
					sb.Append(" = ");
					sb.Append(value);
				}
				// As soon as a row reaches five cells it is moved to Rows and a new row is begun,
				// so the sixth value opens the next row.
				if (_currentRow.Count < 5)
				{
					_currentRow.Add(sb.ToString());
				}
				if (_currentRow.Count == 5)
				{
					Rows.Add(_currentRow.ToArray());
					_currentRow = new List<string>();
				}
			}

			/// <summary>
			/// Closes the pending row early by padding it with empty strings, so the next value
			/// starts a new row. With no pending cells it adds nothing, so repeated calls don't
			/// create blank rows.
			/// </summary>
			public bool DoLine()
			{
				if (_currentRow.Count > 0)
				{
					while(_currentRow.Count < 6)
					{
						_currentRow.Add("");
					}
					Rows.Add(_currentRow.ToArray());
					_currentRow = new List<string>();
				}
				return true;
			}
		}

		/// <summary>
		/// The trig helpers expect the angle in radians, because they hand it to Math.Sin, Math.Cos
		/// and Math.Tan as a double, which can lose decimal precision.
		/// </summary>
		protected static decimal Sin(decimal winkel)
		{
			return (decimal)Math.Sin((double)winkel);
		}
		protected static decimal Cos(decimal winkel)
		{
			return (decimal)Math.Cos((double)winkel);
		}
		protected static decimal Tan(decimal winkel)
		{
			return (decimal)Math.Tan((double)winkel);
		}
		/// <summary>
		/// At an angle of 0 the tangent is 0, and the decimal division throws
		/// DivideByZeroException.
		/// </summary>
		protected static decimal CoTan(decimal winkel)
		{
			return 1m / (decimal)Math.Tan((double)winkel);
		}
		/// <summary>
		/// Computes an integer power by repeated multiplication: Exp(3) is 9, and Exp(2, 3) runs 2,
		/// 4, 8. Any exp of 1 or less returns zahl unchanged.
		/// </summary>
		protected static decimal Exp(decimal zahl, int exp = 2)
		{
			decimal result = zahl;
			for(int i = 1; i < exp; ++i)
			{
				result *= zahl;
			}
			return result;
		}

		/// <summary>
		/// A negative argument makes Math.Sqrt return NaN, and casting NaN to decimal throws
		/// OverflowException.
		/// </summary>
		protected static decimal Sqrt(decimal zahl)
		{
			return (decimal)Math.Sqrt((double)zahl);
		}
		/// <summary>
		/// Computes (wert1² + wert1·wert2 + wert2²) / wert1²; for 2 and 1 that is (4 + 2 + 1) / 4 =
		/// 1.75. A wert1 of 0 throws DivideByZeroException.
		/// </summary>
		protected static decimal Sqr1_p_1x2_p_Sqr2_div_Sqr1(decimal wert1, decimal wert2)
		{
			return (Exp(wert1, 2) + (wert1 * wert2) + Exp(wert2, 2)) / Exp(wert1, 2);
		}
		/// <summary>
		/// Gives the signed polygon area as the shoelace sum over the first n.AbsValue points, with
		/// the last term closing the polygon back to point 0. For (0,0), (4,0), (0,3) the terms are
		/// 0, −12 and 0, giving −6, so the sign follows the point order. An n.AbsValue of 0 makes
		/// the closing term index −1 and throw.
		/// </summary>
		protected static decimal SumGaussElling(IntMb n, DecimalMb[] x, DecimalMb[] y)
		{
			decimal result = 0;
			for (int i = 0; i < n.AbsValue - 1; ++i)
			{
				result += (x[i + 1].CValue - x[i].CValue) * (y[i].CValue + y[i + 1].CValue);
			}
			result += (x[0].CValue - x[n.AbsValue - 1].CValue) * (y[n.AbsValue - 1].CValue + y[0].CValue);
			return result / 2;
		}

		/// <summary>
		/// Runs this formula's DoMb against a fresh collector, then calls DoLine to flush the last
		/// partial row, which would otherwise never reach Rows. For Formel11 the single row holds
		/// H, a and b followed by padding.
		/// </summary>
		public List<string[]> ToDetailDisplay()
		{
			FormelStringCollector fsf = new FormelStringCollector();
			DoMb(fsf);
			fsf.DoLine();
			return fsf.Rows;
		}

		public virtual bool IsEqual(Formel f)
		{
			return true;
		}

		/// <summary>
		/// Gathers the reported decimal, integer and angle values in DoMb order and appends
		/// Multiplikator last when HasMultiplier allows it; for Formel10 this yields a, b,
		/// Multiplikator. The list holds the very objects the formula reported, not copies.
		/// </summary>
		public List<ValueMb> GetValues()
		{
			FormelValueCollector vsf = new FormelValueCollector();
			DoMb(vsf);
			if (HasMultiplier())
			{
				vsf.Values.Add(Multiplikator);
			}
			return vsf.Values;
		}

		/// <summary>
		/// Char values and arrays are not collected, and DoLine has no effect on the flat list.
		/// </summary>
		private sealed class FormelValueCollector : IActionMbFormel
		{
			public List<ValueMb> Values { get; } = new List<ValueMb>();
			public void SetValue(int valueId, string valueName, DecimalMb value)
				=> Values.Add(value);
			public void SetValue(int valueId, string valueName, IntMb value)
				=> Values.Add(value);
			public void SetValue(int valueId, string valueName, WinkelMb value)
				=> Values.Add(value);
			public void SetValue(int valueId, string valueName, CharMb value)
			{
			}
			public void DoArray(ref DecimalMb[] arr, IntMb size)
			{

			}
			public void DoArray(ref IntMb[] arr, IntMb size)
			{

			}
			public void DoArray(ref WinkelMb[] arr, IntMb size)
			{

			}
			public void DoArray(ref CharMb[] arr, IntMb size)
			{

			}

			public bool DoLine()
			{
				return true;
			}
		}

	}
	/// <summary>
	/// Free-text formula with number 0. Its DoMb reports no inputs, so its detail display is empty
	/// and GetValues returns only the multiplier. ToString shows the Rechenansatz text instead of
	/// the number.
	/// </summary>
	[Serializable]
	public class FormelFrei : Formel
	{
		public override string DisplayName => "Freie Formel";
		public string Rechenansatz;

		public FormelFrei() : base()
		{
			Rechenansatz = "";
		}
		public FormelFrei(string s) : base()
		{
			Rechenansatz = s;
		}
		public FormelFrei(FormelFrei f) : base(f)
		{
			Rechenansatz = f.Rechenansatz;
		}

		public override void DoMb(IActionMbFormel mb)
		{

		}
		public override int Nummer { get { return 0; } }

		public override Formel Copy()
		{
			return new FormelFrei(this);
		}

		public override string ToString()
		{
			return Rechenansatz;
		}
	}

	/// <summary>
	/// A group of three height inputs reported with value ids 2 to 4, each registered as mandatory;
	/// the copy constructor gives the copy its own DecimalMb objects.
	/// </summary>
	[Serializable]
	public class SubFormelx6 : SubFormel
	{
		public DecimalMb H1 = new DecimalMb();
		public DecimalMb H2 = new DecimalMb();
		public DecimalMb H3 = new DecimalMb();
		public SubFormelx6() : base()
		{

		}
		public SubFormelx6(SubFormelx6 sf) : base(sf)
		{
			H1 = new DecimalMb(sf.H1);
			H2 = new DecimalMb(sf.H2);
			H3 = new DecimalMb(sf.H3);
		}
		public override void DoMb(IActionMbFormel mb)
		{
			mb.SetValue(2, "H₁", H1);
			mb.SetValue(3, "H₂", H2);
			mb.SetValue(4, "H₃", H3);
			AddMandatoryParam("H₁", H1);
			AddMandatoryParam("H₂", H2);
			AddMandatoryParam("H₃", H3);
		}
	}
	/// <summary>
	/// A single height input reported with value id 1 and registered as mandatory.
	/// </summary>
	[Serializable]
	public class SubFormelx7 : SubFormel
	{
		public DecimalMb Hs = new DecimalMb();
		public SubFormelx7() : base()
		{

		}
		public SubFormelx7(SubFormelx7 sf) : base(sf)
		{
			Hs = new DecimalMb(sf.Hs);
		}
		public override void DoMb(IActionMbFormel mb)
		{
			mb.SetValue(1, "Hₛ", Hs);
			AddMandatoryParam("Hₛ", Hs);
		}
	}
	[Serializable]
	public class SubFormelx8 : SubFormel
	{
		public DecimalMb z_1 = new DecimalMb();
		public DecimalMb z_2 = new DecimalMb();
		public DecimalMb z_3 = new DecimalMb();
		public DecimalMb z1 = new DecimalMb();
		public DecimalMb z2 = new DecimalMb();
		public DecimalMb z3 = new DecimalMb();
		public SubFormelx8() : base()
		{

		}
		public SubFormelx8(SubFormelx8 sf) : base(sf)
		{
			z_1 = new DecimalMb(sf.z_1);
			z_2 = new DecimalMb(sf.z_2);
			z_3 = new DecimalMb(sf.z_3);
			z1 = new DecimalMb(sf.z1);
			z2 = new DecimalMb(sf.z2);
			z3 = new DecimalMb(sf.z3);
		}
		/// <summary>
		/// Reports z₁ to z₃, then calls DoLine to start a new display row, then reports z'₁ to z'₃,
		/// which are held in the z_ fields; all six are registered as mandatory.
		/// </summary>
		public override void DoMb(IActionMbFormel mb)
		{
			mb.SetValue(2, "z₁", z1);
			mb.SetValue(3, "z₂", z2);
			mb.SetValue(4, "z₃", z3);
			mb.DoLine();
			mb.SetValue(2, "z'₁", z_1);
			mb.SetValue(3, "z'₂", z_2);
			mb.SetValue(4, "z'₃", z_3);
			AddMandatoryParam("z₁", z1);
			AddMandatoryParam("z₂", z2);
			AddMandatoryParam("z₃", z3);
			AddMandatoryParam("z'₁", z_1);
			AddMandatoryParam("z'₂", z_2);
			AddMandatoryParam("z'₃", z_3);
		}
	}
	[Serializable]
	public class SubFormelx9 : SubFormel
	{
		public DecimalMb z_s = new DecimalMb();
		public DecimalMb zs = new DecimalMb();
		public SubFormelx9() : base()
		{

		}
		public SubFormelx9(SubFormelx9 sf) : base(sf)
		{
			z_s = new DecimalMb(sf.z_s);
			zs = new DecimalMb(sf.zs);
		}
		/// <summary>
		/// DoLine puts z'ₛ on its own display row below zₛ.
		/// </summary>
		public override void DoMb(IActionMbFormel mb)
		{
			mb.SetValue(1, "zₛ", zs);
			mb.DoLine();
			mb.SetValue(1, "z'ₛ", z_s);
			AddMandatoryParam("zₛ", zs);
			AddMandatoryParam("z'ₛ", z_s);
		}
	}

}
