using System;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.DataTypes.Preis
{
	/// <summary>
	/// This class holds up to 6 Preisanteile
	/// </summary>
	[Serializable]
	public class Preisanteile
	{
		#region public members

		/// <summary>
		/// ctor
		/// </summary>
		public Preisanteile()
		{
			// Always six slots, whatever mode the owning price uses; indexes 0..5 map to
			// Preisanteil numbers 1..6.
			_values = new decimal[6];
			for (int i = 0; i < _values.Length; i++)
				_values[i] = 0;
		}

		/// <summary>
		/// ctor
		/// </summary>
		public Preisanteile(Preisanteile pi)
		{
			_values = new decimal[6];
			// Copies by value so the new instance never shares the array with pi; pi must hold no
			// more than six values.
			Array.Copy(pi._values, _values, pi._values.Length);
		}

		/// <summary>
		/// Accessor to the sum of all Preisanteile
		/// </summary>
		/// <summary>Slots of the price parts the old file formats name.</summary>
		public static class Index
		{
			public const int Lohn = 0;
			public const int Material = 1;
			public const int Geraet = 2;
		}

		public decimal Sum => _values.Sum();

        /// <summary>
		/// Accessor to a Preisanteil
		/// </summary>
		public decimal this[int key]
		{
			get => _values[key];
            set => _values[key] = value;
        }

		/// <summary>
		/// Compares the current object to a given object
		/// </summary>
		/// <param name="pi"></param>
		/// <returns></returns>
		public bool IsEqual(Preisanteile pi)
		{
			// Exact decimal comparison, so 1.0m and 1.00m count as equal but 1.001m and 1.00m do
			// not.
			return _values.SequenceEqual(pi._values);
		}
		
		/// <summary>
		/// Return value if all preisanteils have same value and != 0
		/// </summary>
		/// <returns></returns>
		public decimal GetEqualValueIfNotZero()
		{
			// Zero entries are skipped, so {5, 0, 5} yields 5; {5, 3} yields 0 and all-zero also
			// yields 0.
			var value = 0m;
			foreach (var val in _values)
			{
				if (val == 0)
					continue;

				// Values are compared after rounding to four places, so 2.00001 and 2.00004 both
				// count as 2.0000.
				var newValue = Math.Round(val, 4, MidpointRounding.AwayFromZero);
				if (value == 0)
					value = newValue;

				if (value != newValue)
					return 0m;
			}

			return value;
		}

		/// <summary>
		/// Length of the internal holder
		/// </summary>
		public int Length
		{
			get
			{
				return _values.Length;
			}
		}
	
		/// <summary>
		/// Returns the true if all preisanteils are zero
		/// </summary>
		/// <returns></returns>
		public bool IsEmpty()
		{
			// Only the first two slots are checked; a value in slot three or later still reports
			// empty.
			return _values[0] == 0 && _values[1] == 0;
		}
		/// <summary>
		/// returns ratios for each preisanteil
		/// </summary>
		/// <returns></returns>
		public decimal[] ToRatio()
		{
			decimal[] ratio = new decimal[_values.Length];
			var sum = Sum;
			// A zero sum returns all-zero ratios, which also covers parts that cancel each other
			// out.
			if (sum == 0)
				return ratio;

			for (int i = 0; i < _values.Length; i++)
				ratio[i] = _values[i] / sum;
			return ratio;
		}
		#endregion

		#region private members

		private readonly decimal[] _values;
	
		#endregion
	}

	/// <summary>
	/// This class holds the up to 6 Preisanteil names
	/// </summary>
	[Serializable]
	public class PreisanteilNames
	{
		#region public members

		public string[] Values;

		/// <summary>
		/// ctor
		/// </summary>
		public PreisanteilNames()
		{
			// Six names, padded with empty strings so later comparisons never see null from the
			// constructor.
			Values = new string[6];
			for (int i = 0; i < Values.Length; i++)
				Values[i] = "";

			// Set default values
			InitStandardNames(PreisanteileMode.ZweiPreisanteile);
		}

		/// <summary>
		/// ctor
		/// </summary>
		public PreisanteilNames(PreisanteilNames pi)
		{
			Values = new string[6];
			// Copies the names so edits to this set do not change pi.
			Array.Copy(pi.Values, Values, pi.Values.Length);
		}

		/// <summary>
		/// Accessor to the holder
		/// </summary>
		public string this[int key]
		{
			get
			{
				return Values[key];
			}
			set
			{
				Values[key] = value;
			}
		}
		
		/// <summary>
		/// Compares the current object to a given object
		/// </summary>
		/// <param name="pi"></param>
		/// <returns></returns>
		public bool IsEqual(PreisanteilNames pi)
		{
			// Enumerable, not the span overload: on net48 that one fails on a null name
			return Enumerable.SequenceEqual(Values, pi.Values);
		}

		/// <summary>
		/// Length of the internal holder
		/// </summary>
		public int Length
		{
			get
			{
				return Values.Length;
			}
		}

		/// <summary>
		/// Initialises the preisanteils with DefaultValues
		/// </summary>
		public void InitStandardNames(PreisanteileMode mode, int pa = -1)
		{
			// pa of -1 resets every name; any other value changes only that one slot and leaves
			// the rest.
			if (pa == -1)
			{
				for (int i = 0; i < Values.Length; i++)
					Values[i] = "";
			}

			if (mode == PreisanteileMode.ZweiPreisanteile)
			{
				if (pa == -1 || pa == 0)
					Values[0] = VersionSpecific.Preisanteil1Standard;

				if (pa == -1 || pa == 1)
					Values[1] = VersionSpecific.Preisanteil2Standard;

				return;
			}

			if (mode == PreisanteileMode.KeinePreisanteile)
			{
				if (pa == -1 || pa == 0)
					Values[0] = "Einheitspreis";

				return;
			}

			// The enum value is used as the number of parts, so e.g. four parts names slots 0..3
			// as "1. Preisanteil" to "4. Preisanteil".
			for (int i = 0; i < (int) mode; i++)
			{
				if (pa == -1 || pa == i)
					Values[i] = (i + 1) + ". Preisanteil";
			}
		}

		/// <summary>
		/// Gives the name of price share <paramref name="pa"/> (0-based): <paramref name="name"/>
		/// when it is not empty, else the standard name (the two named shares of the version, then
		/// "3. Preisanteil" and so on), which is also stored in this set.
		/// </summary>
		public string SetDefault(string name, int pa)
		{
			if (!string.IsNullOrEmpty(name))
				return name;
			string standard = pa switch
			{
				0 => VersionSpecific.Preisanteil1Standard,
				1 => VersionSpecific.Preisanteil2Standard,
				_ => (pa + 1) + ". Preisanteil"
			};
			if (pa >= 0 && pa < Values.Length)
				Values[pa] = standard;
			return standard;
		}

		/// <summary>
		/// Compliments the given set of preisanteilnames in to this set
		/// </summary>
		/// <param name="paNames"></param>
		/// <param name="ae"></param>
		public bool CompareCompliment(PreisanteilNames paNames, Error.AvaError ae)
		{
			// Returns true only when both sets match exactly; otherwise names are merged and false
			// is returned even if nothing changed.
			if (IsEqual(paNames))
				return true;

			for (int i = 0; i < 6; i++)
			{
				// Empty incoming names never overwrite or warn.
				if (paNames.Length <= i || string.IsNullOrEmpty(paNames[i]))
					continue;

				// An existing non-empty name is kept; a different incoming name only raises a
				// warning.
				if (Length > i && !string.IsNullOrEmpty(this[i]))
				{
					if (this[i] != paNames[i])
						ae.OnError("Preisanteil " + (i + 1), Error.ErrorType.Warning,
							"Preisanteilbezeichnung '{0}' unterscheidet sich von vorhandener Bezeichnung '{1}'", paNames[i], this[i]);
				}
				else
				{
					// An empty local slot takes the incoming name, reported as information.
					if (Length > i)
						this[i] = paNames[i];

					ae.OnError("Preisanteil " + (i + 1), Error.ErrorType.Information, "Preisanteil '{0}' wurde neu hinzugefügt", paNames[i]);
				}
			}

			return false;
		}
		#endregion

		#region private members

		#endregion
	}
	
	
	/// <summary>
	/// Data type of a position to hold up to 6 Preisanteils
	/// </summary>
	[Serializable]
	public class PreisClass
	{
		public PreisanteileMode Mode;

		#region Constructors
		/// <summary>
		/// Builts up an PreisClass with a set of Preisanteilen otherwiese chooses deault values
		/// </summary>
		public PreisClass() : this(new Preisanteile(), PreisanteileMode.NichtGesetzt)
		{
		}

		/// <summary>
		/// Builts up an PreisClass with a set of Preisanteilen otherwiese chooses deault values
		/// </summary>
		/// <param name="value">The Preis to be built</param>
		/// <param name="p">the mode conatiner</param>
		public PreisClass(decimal value, PreisClass p = null)
			: this()
		{
			// Without p the whole value goes into part 1; with p it is split by p's ratios.
			SetEinheitspreis(value,p);
		}
		/// <summary>
		/// Builts up an PreisClass with a set of Preisanteilen otherwiese chooses deault values
		/// </summary>
		/// <param name="preisanteile">The Set of Preisanteils to be built</param>
		/// <param name="mode">The Mode of the Preisanteile</param>
		public PreisClass(Preisanteile preisanteile, PreisanteileMode mode)
		{
			// Copies the parts so the caller's Preisanteile stay independent.
			Preisanteile = new Preisanteile(preisanteile);
			Mode = mode;
			// Only an unset mode is guessed from the values; only parts 2 and 3 are looked at.
			if (Mode == PreisanteileMode.NichtGesetzt)
				SetPreisanteilType();
		}

		/// <summary>
		///Copy Constructor
		/// </summary>
		/// <param name="p">The Preis to be built</param>
		public PreisClass(PreisClass p)
			: this(p.Preisanteile, p.Mode)
		{
		}

        /// <summary>
        ///Sum Constructor
        /// </summary>
        /// <param name="pList">The Preisse to be built</param>
        public PreisClass(List<PreisClass> pList)
        {
            // Mode is left at its default here, not derived from the summed values.
            Preisanteile = new Preisanteile();
            foreach (var p in pList)
            {
                for (int i = 0; i < p.Preisanteile.Length; i++)
                {
                    // Adds each source part rounded to two places, so the sum can differ from
                    // summing the raw values.
                    Preisanteile[i] += p.GetPreisanteil(i + 1);
                }
            }
        }
		#endregion

		private Preisanteile Preisanteile { get; set; }

		#region Public Methods	
		
		/// <summary>
		/// Accessor to the sum of all preisanteile
		/// </summary>
		/// <returns></returns>
		public decimal Gesamtpreis
		{
			get
			{
				decimal sum = 0;
				for (int i = 0; i < Preisanteile.Length; i++)
					sum += Preisanteile[i];
				return sum;
			}
		}
		/// <summary>
		/// Allow to get the raw gesamtpreis without rounding multiplied by a count
		/// </summary>
		/// <param name="menge"></param>
		/// <param name="noRounding"></param>
		/// <returns></returns>
		public decimal GetGesamtpreis(decimal menge = 1, bool noRounding = false)
		{
			// Rounds the product, not the unit price: 1.005 x 3 = 3.015 rounds to 3.02.
			return noRounding ? Gesamtpreis* menge : Math. Round(Gesamtpreis * menge, 2, MidpointRounding.AwayFromZero);
		}

		public string GetGesamtpreisString(Reporting.Layout.LayoutParams p, decimal menge = 1)
		{
			var preis = GetGesamtpreis(menge);

			// With GlatteSummeAuslassungsstrich a whole amount prints as e.g. "12,-" instead of
			// "12,00"; the separator comes from the format.
			if (p.NfpPreise.GlatteSummeAuslassungsstrich && preis == Math.Floor(preis))
				return Logics.ConvertUtils.DecimalToString(preis, p.NfpPreise, 0) + p.NfpPreise.DecimalSeparator + "-";

			return Logics.ConvertUtils.DecimalToString(preis, p.NfpPreise, 2);
		}

		public string GetGesamtpreisString(Config.Output.Params uip, decimal menge = 1)
		{
			var preis = GetGesamtpreis(menge);

			if (uip.NfpPreise.GlatteSummeAuslassungsstrich && preis == Math.Floor(preis))
				return Logics.ConvertUtils.DecimalToString(preis, uip.NfpPreise, 0) + uip.NfpPreise.DecimalSeparator + "-";

			return Logics.ConvertUtils.DecimalToString(preis, uip.NfpPreise, 2);
		}

		public string GetGesamtpreisString(Config.Output.NumberFormatParams nfp, decimal menge = 1, int digits= 2)
		{
			var preis = GetGesamtpreis(menge);

			if (nfp.GlatteSummeAuslassungsstrich && preis == Math.Floor(preis))
				return Logics.ConvertUtils.DecimalToString(preis, nfp, 0) + nfp.DecimalSeparator + "-";

			return Logics.ConvertUtils.DecimalToString(preis, nfp, digits);
		}

		/// <summary>
		/// Allow to get the raw gesamtpreis without rounding multiplied by a count
		/// </summary>
		/// <param name="menge"></param>
		/// <param name="noRounding"></param>
		/// <returns></returns>
		public string GetGesamtpreisString(Config.Output.DruckParams dp, decimal menge = 1, bool noRounding = false)
		{
			// Whole-number check uses the unrounded value when noRounding is set, so 12.001 keeps
			// two decimals.
			var preis = GetGesamtpreis(menge, noRounding);

			if (dp.NfpPreise.GlatteSummeAuslassungsstrich && preis == Math.Floor(preis))
				return Logics.ConvertUtils.DecimalToString(preis, dp.NfpPreise, 0) + dp.NfpPreise.DecimalSeparator + "-";

			return Logics.ConvertUtils.DecimalToString(preis, dp.NfpPreise, 2);
		}

		/// <summary>
		/// Accessor to a single Preisanteil
		/// </summary>
		/// <param name="number">defines the array position</param>
		/// <param name="p"></param>
		/// <returns></returns>
		public string GetPreisanteilString(int number, Reporting.Layout.LayoutParams p, int decimalDigits = 2, decimal menge = 1)
		{
			// Part is rounded to two places before multiplying, so menge can bring back extra
			// decimals.
			var preis = GetPreisanteil(number) * menge;
			if (p.NfpPreise.GlatteSummeAuslassungsstrich && preis == Math.Floor(preis))
				return Logics.ConvertUtils.DecimalToString(preis, p.NfpPreise, 0) + p.NfpPreise.DecimalSeparator + "-";

			return Logics.ConvertUtils.DecimalToString(preis, p.NfpPreise, decimalDigits);
		}

		public string GetPreisanteilString(int number, Config.Output.DruckParams dp, decimal menge = 1, bool noRounding = false)
		{
			var preis = noRounding ? GetPreisanteilNotRounded(number) * menge : GetPreisanteil(number) * menge;
			if (dp.NfpPreise.GlatteSummeAuslassungsstrich && preis == Math.Floor(preis))
				return Logics.ConvertUtils.DecimalToString(preis, dp.NfpPreise, 0) + dp.NfpPreise.DecimalSeparator + "-";

			return Logics.ConvertUtils.DecimalToString(preis, dp.NfpPreise, 2);
		}

		public string GetPreisanteilString(int number, Config.Output.ParamsUi uip, decimal menge = 1)
		{
			var preis = GetPreisanteil(number) * menge;
			if (uip.NfpPreise.GlatteSummeAuslassungsstrich && preis == Math.Floor(preis))
				return Logics.ConvertUtils.DecimalToString(preis, uip.NfpPreise, 0) + uip.NfpPreise.DecimalSeparator + "-";

			return Logics.ConvertUtils.DecimalToString(preis, uip.NfpPreise);
		}

		/// <summary>Price part in the default number format, with <paramref name="digits"/> places, <paramref name="menge"/> times.</summary>
		public string GetPreisanteilString(int number, int digits, decimal menge)
			=> GetPreisanteilString(number, new Config.Output.NumberFormatParams(), menge, digits);

		/// <summary>Total price in the default number format, <paramref name="menge"/> times, with <paramref name="digits"/> places.</summary>
		public string GetGesamtpreisString(decimal menge, int digits)
			=> GetGesamtpreisString(new Config.Output.NumberFormatParams(), menge, digits);

		public string GetPreisanteilString(int number, Config.Output.NumberFormatParams nfp, decimal menge = 1, int digits = 2)
		{
			var preis = GetPreisanteil(number) * menge;
			if (nfp.GlatteSummeAuslassungsstrich && preis == Math.Floor(preis))
				return Logics.ConvertUtils.DecimalToString(preis, nfp, 0) + nfp.DecimalSeparator + "-";

			return Logics.ConvertUtils.DecimalToString(preis, nfp, digits);
		}

		/// <summary>
		/// number is 1-based; 1..6 map to slots 0..5.
		/// </summary>
		public decimal GetPreisanteil(int number, int digits = 2) => Math.Round(Preisanteile[number - 1], digits, MidpointRounding.AwayFromZero);
		public decimal GetPreisanteilNotRounded(int number) => Preisanteile[number - 1];

		public string GetPreisanteilPercentageString(int number, Config.Output.Params uip)
		{
			return Logics.ConvertUtils.DecimalToString(GetPreisanteilPercentage(number), uip.NfpPreise);
		}

		public decimal GetPreisanteilPercentage(int number)
		{
			// Guard against dividing by a zero total.
			if (Gesamtpreis == 0.0m)
				return 0;
			return (GetPreisanteil(number) / Gesamtpreis) * 100;
		}

		public virtual bool IsEmpty()
		{
			return Gesamtpreis == 0;
		}

		/// <summary>
		/// Accessor to a single Preisanteil
		/// </summary>
		/// <param name="number">defines the array position</param>
		/// <param name="value">the value corresponding with this position</param>
		public void SetPreisanteil(int number, decimal value)
		{
			Preisanteile[number - 1] = value;
			// Setting a higher part raises Mode to that count; it never lowers it.
			if (number > (int)Mode)
				Mode = (PreisanteileMode)number;
		}

		public void SetEinheitspreis(decimal value, PreisClass p = null)
		{
			// Default split puts everything into part 1.
			var ratio = new decimal[Preisanteile.Length];
			ratio[0] = 1;

			if (p != null)
				ratio = p.Preisanteile.ToRatio();

			// Sets own value
			for (int i = 0; i < Preisanteile.Length; i++)
				Preisanteile[i] = value * ratio[i];
			// With a template the mode is kept from this instance, not copied from p.
			if (p == null) Mode = PreisanteileMode.KeinePreisanteile;
		}

		/// <summary>
		/// Rounds every part to two places while keeping the rounded total: the difference goes to
		/// the largest part by absolute value. Example: {0.335, 0.335} sums to 0.67, parts round to
		/// 0.34 each (0.68), so part 1 gets -0.01 and becomes 0.33.
		/// </summary>
		public void Round()
		{
			var max = 0;
			decimal maxValue = 0;
			decimal sum = 0;
			for (int i = 0; i < Preisanteile.Length; i++)
			{
				// Strict comparison keeps the first slot on ties.
				if (Math.Abs(Preisanteile[i]) > maxValue)
				{
					max = i;
					maxValue = Math.Abs(Preisanteile[i]);
				}
				sum += Math.Round(Preisanteile[i], 2, MidpointRounding.AwayFromZero);
			}

			var diff = (Math.Round(Gesamtpreis, 2, MidpointRounding.AwayFromZero)) - sum;

			for (int i = 0; i < Preisanteile.Length; i++)
			{
				if (Math.Abs(diff) > 0.00m && max == i)
				{
					Preisanteile[i] += diff;
				}
				Preisanteile[i] = Math.Round(Preisanteile[i], 2, MidpointRounding.AwayFromZero);
			}

		}

		public void SetPreisFromConversion(decimal[,] preisanteile, PreisanteileMode paMode)
		{
			// Each new part i is the weighted sum of all current parts with row i of the matrix;
			// the matrix must be at least 6x6.
			var converted = new PreisClass();
			for (int i = 0; i < 6; i++)
			{
				decimal sum = 0;
				for (int j = 0; j < 6; j++)
				{
					sum += GetPreisanteil(j + 1) * preisanteile[i, j];
				}
				converted.SetPreisanteil(i + 1, sum);
			}

			// Rounded before swapping in so the stored parts already hold two decimals.
			converted.Round();

			Preisanteile = converted.Preisanteile;
			// Mode is taken from paMode, replacing the one raised by SetPreisanteil on converted.
			Mode = paMode;
		}

		private void SetPreisanteilType()
		{
			if (Preisanteile[2] != 0.0m)
				Mode = PreisanteileMode.DreiPreisanteile;
			else if (Preisanteile[1] != 0.0m)
				Mode = PreisanteileMode.ZweiPreisanteile;
			else
				Mode = PreisanteileMode.KeinePreisanteile;
		}

		public virtual void AddPreis(PreisClass p, bool notRounded = false)
		{
			// Rounding p first changes the caller's object too.
			if (!notRounded)
				p.Round();
			for (int i = 0; i < p.Preisanteile.Length; i++)
				SetPreisanteil(i + 1, GetPreisanteilNotRounded(i + 1) + p.GetPreisanteilNotRounded(i + 1));
			if (!notRounded)
				Round();
		}


		public virtual void SubtractPreis(PreisClass p, bool notRounded = false)
		{
			if (!notRounded)
				p.Round();
			for (int i = 0; i < p.Preisanteile.Length; i++)
				SetPreisanteil(i + 1, GetPreisanteilNotRounded(i + 1) - p.GetPreisanteilNotRounded(i + 1));
			// Subtracting can only raise Mode, never reduce it.
			if (!notRounded) Round();
		}


		public virtual void SubtractPreis(decimal p, bool notRounded = false)
		{
			if (!notRounded)
				p = Math.Round(p, 2, MidpointRounding.AwayFromZero);
			// Divides by Gesamtpreis; a zero total gives all-zero ratios, so nothing is subtracted.
			var ratios = GetPreisanteilRatios();
			for (int i = 0; i < Preisanteile.Length; i++)
				SetPreisanteil(i + 1, (notRounded ? GetPreisanteilNotRounded(i + 1) : GetPreisanteil(i + 1)) - p * ratios[i]);
			if (!notRounded) Round();
		}

		public virtual void MultiplyPreis(decimal factor, bool notRounded = false)
		{
			if (notRounded)
			{
				for (int i = 0; i < Preisanteile.Length; i++)
					SetPreisanteil(i + 1, GetPreisanteilNotRounded(i + 1) * factor);
			}
			else
			{
				// Parts are rounded before scaling, then corrected by Round so the total stays on
				// two decimals.
				for (int i = 0; i < Preisanteile.Length; i++)
					SetPreisanteil(i + 1, GetPreisanteil(i + 1) * factor);
				Round();
			}
		}

		public virtual void MultiplyPreis(decimal[] factor, bool notRounded = false)
		{
			if (notRounded)
			{
				// Scales only as many parts as factor has entries; factor longer than six fails.
				for (int i = 0; i < factor.Length; i++)
					SetPreisanteil(i + 1, GetPreisanteilNotRounded(i + 1) * factor[i]);
			}
			else
			{
				for (int i = 0; i < factor.Length; i++)
					SetPreisanteil(i + 1, GetPreisanteil(i + 1) * factor[i]);
				Round();
			}
		}

		public static PreisClass MultiplyPreis(PreisClass pOriginal, decimal factor, bool notRounded = false)
		{
			// Works on a copy so pOriginal is left unchanged.
			PreisClass p = new PreisClass(pOriginal);
			p.MultiplyPreis(factor, notRounded);
			return p;
		}

		public static PreisClass AddPreis(PreisClass pOne, PreisClass pTwo, bool notRounded = false)
		{
			PreisClass p = new PreisClass(pOne);
			// A null second price leaves a copy of the first.
			if (pTwo == null)
				return p;
			p.AddPreis(pTwo, notRounded);
			return p;
		}


		public static PreisClass SubtractPreis(PreisClass pOne, PreisClass pTwo, bool notRounded = false)
		{
			PreisClass p = new PreisClass(pOne);
			if (pTwo == null)
				return p;
			p.SubtractPreis(pTwo, notRounded);
			return p;
		}

		public static PreisClass SubtractPreis(PreisClass pOne, decimal pTwo, bool notRounded = false)
		{
			PreisClass p = new PreisClass(pOne);
			p.SubtractPreis(pTwo, notRounded);
			return p;
		}

		public void CorrectRoundingError(decimal sum)
		{
			// Rounds parts 6 down to 2 in place; part 1 is cleared and then set to the remainder,
			// so the total becomes sum exactly.
			for (int i = 6; i > 1; i--)
			{
				SetPreisanteil(i, GetPreisanteil(i));
			}

			// Clearing part 1 first makes Gesamtpreis cover only the other parts.
			SetPreisanteil(1, 0);
			SetPreisanteil(1, sum - Gesamtpreis);
		}

		public decimal[] GetPreisanteilRatios()
		{
			decimal[] ratios = new decimal[6];
			if (Gesamtpreis == 0)
				return ratios;
			for (int i = 0; i < Preisanteile.Length; i++)
				ratios[i] = Preisanteile[i] / Gesamtpreis;
			return ratios;
		}

		public virtual string ToString(PreisanteilNames paNames, Config.Output.NumberFormatParams nfp)
		{
			// Single-price mode prints only the unit price.
			if (Mode == PreisanteileMode.KeinePreisanteile)
				return Properties.Resources.Einheitspreis + ": " + GetGesamtpreisString(nfp, 1, 2);

			var sb = new System.Text.StringBuilder();
			// Modes below two parts print no part list, only the unit price appended at the end.
			if (Mode >= PreisanteileMode.ZweiPreisanteile)
				sb.Append($"{paNames[0]}: {GetPreisanteilString(1, nfp, 1, 2)}, {paNames[1]}: {GetPreisanteilString(2, nfp, 1, 2)}");

			if (Mode >= PreisanteileMode.DreiPreisanteile)
				sb.Append($", {paNames[2]}: {GetPreisanteilString(3, nfp, 1, 2)}");

			if (Mode >= PreisanteileMode.VierPreisanteile)
				sb.Append($", {paNames[3]}: {GetPreisanteilString(4, nfp, 1, 2)}");

			if (Mode >= PreisanteileMode.FuenfPreisanteile)
				sb.Append($", {paNames[4]}: {GetPreisanteilString(5, nfp, 1, 2)}");

			if (Mode == PreisanteileMode.SechsPreisanteile)
				sb.Append($", {paNames[5]}: {GetPreisanteilString(6, nfp, 1, 2)}");

			sb.Append($", {Properties.Resources.Einheitspreis}: {GetGesamtpreisString(nfp, 1, 2)}");
			return sb.ToString();
		}
		
		public override string ToString()
		{
			return ToString(new PreisanteilNames(), Config.Output.NumberFormatParams.DefaultPreiseParams());
		}

		public bool IsEqual(PreisClass p)
		{
			for (int i = 0; i < Preisanteile.Length; i++)
			{
				// Compares unrounded values exactly; Mode is not compared.
				if (p.GetPreisanteilNotRounded(i + 1) != Preisanteile[i])
					return false;
			}

			return true;
		}

		public static bool IsEqual(PreisClass p1, PreisClass p2)
		{
			// Two nulls count as equal; one null never does.
			if (p1 == null && p2 == null)
				return true;

			return p1 != null && p2 != null && p1.IsEqual(p2);
		}
		#endregion
	}
}
