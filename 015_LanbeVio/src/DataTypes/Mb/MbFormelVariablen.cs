/*
 * Named formula values and mass code components. A FormulaVariable yields either the result of a
 * linked MbLine or a fixed number. FormulaVariableCollection keys them by name and starts from,
 * and after Clear returns to, a set of built-in constants. MassenCodeComponent folds its
 * string-valued components into one Result according to its stack mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.Logics;


namespace LanbeVio.DataTypes.Mb
{
	public class FormulaVariable : IAvaCollectionItem
	{
		public string Name;
		public int LineNr;
		public bool IsCorrected;
		private readonly bool _ignoreUpdatedValues;
		private readonly MbLine _mbl;
		private readonly decimal _customValue;

		/// <summary>
		/// Asks the linked line for its result on every call, passing the ignore flag along; a
		/// variable built from a custom value has no line and returns that value.
		/// </summary>
		public decimal GetValue()
		{
			return _mbl?.GetResult(_ignoreUpdatedValues) ?? _customValue;
		}

		public string Index
		{
			get { return Name; }
		}

		public FormulaVariable()
		{
		}

		public FormulaVariable(string name, MbLine mbl,bool ignoreUpdatedValues, bool isCorrected)
		{
			Name = name;
			LineNr = mbl.LineNumber;
			_mbl = mbl;
			_ignoreUpdatedValues = ignoreUpdatedValues;
			IsCorrected = isCorrected;
		}

		public FormulaVariable(string name, decimal customValue)
		{
			Name = name;
			// LineNr −1 marks a variable not tied to any line.
			LineNr = -1;
			_mbl = null;
			_customValue = customValue;
		}

		/// <summary>
		/// Shares the same MbLine and custom value; a non-null ignoreUpdatedValues replaces the
		/// source's flag, while null keeps it.
		/// </summary>
		public FormulaVariable(FormulaVariable fv, bool? ignoreUpdatedValues = null)
		{
			Name = fv.Name;
			LineNr = fv.LineNr;
			IsCorrected = fv.IsCorrected;
			_mbl = fv._mbl;
			_customValue = fv._customValue;
			_ignoreUpdatedValues = ignoreUpdatedValues ?? fv._ignoreUpdatedValues;
		}

		public bool IsEqual(IAvaCollectionItem item)
		{
			if (!(item is FormulaVariable m))
			{
				return false;
			}
			// Compares name and current value, so both sides evaluate GetValue at this point.
			return Name == m.Name && GetValue() == m.GetValue();
		}

		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Nine-decimal π used by the formulas, the Pi variables and the angle conversion to
		/// radians.
		/// </summary>
		public const decimal A2063PI = 3.141592654M;
	}

	public class FormulaVariableCollection : AvaCollection<FormulaVariable>
	{
		public FormulaVariableCollection()
			: base(false)
		{
			// Four spellings of Pi and four further constants are preloaded; Clear restores
			// exactly this set.
			Add(new FormulaVariable("Pi", FormulaVariable.A2063PI));
			Add(new FormulaVariable("pI", FormulaVariable.A2063PI));
			Add(new FormulaVariable("pi", FormulaVariable.A2063PI));
			Add(new FormulaVariable("PI", FormulaVariable.A2063PI));
			Add(new FormulaVariable("AG", 0.0174532925222222222222222222M));
			Add(new FormulaVariable("NG", 0.01570796327M));
			Add(new FormulaVariable("AR", 57.295779505601046646705075979M));
			Add(new FormulaVariable("NR", 63.661977228445607385227862199M));
		}

        public Dictionary<string, decimal> ToDictionary()
        {
	        // Snapshots every value at call time, keyed by name.
	        return this.ToDictionary(x => x.Name, y => y.GetValue());
        }

		/// <summary>
		/// The Clear override re-adds the built-in constants, so the new collection holds just
		/// those.
		/// </summary>
		protected override AvaCollection<FormulaVariable> GetCollectionConstructor()
		{
			FormulaVariableCollection fvc = new FormulaVariableCollection();
			fvc.Clear();
			return fvc;
		}

		public override void Clear()
		{
			base.Clear();
			Add(new FormulaVariable("Pi", FormulaVariable.A2063PI));
			Add(new FormulaVariable("pI", FormulaVariable.A2063PI));
			Add(new FormulaVariable("pi", FormulaVariable.A2063PI));
			Add(new FormulaVariable("PI", FormulaVariable.A2063PI));
			Add(new FormulaVariable("AG", 0.0174532925222222222222222222M));
			Add(new FormulaVariable("NG", 0.01570796327M));
			Add(new FormulaVariable("AR", 57.295779505601046646705075979M));
			Add(new FormulaVariable("NR", 63.661977228445607385227862199M));
		}

		/// <summary>
		/// Keyed by Name: a variable with an existing name replaces the old entry, which also lets
		/// it override a built-in constant; null is ignored.
		/// </summary>
		public sealed override void Add(FormulaVariable mbvar)
		{
			if (mbvar != null)
			{
				this.Dictionary[mbvar.Name] = mbvar;
			}
		}

		protected override FormulaVariable Copy(FormulaVariable item)
		{
			return new FormulaVariable(item);
		}

		/// <summary>
		/// Goes through Add, so incoming variables overwrite entries of the same name.
		/// </summary>
		public void AddRange(FormulaVariableCollection items)
		{
			foreach (FormulaVariable fv in items)
			{
				Add(fv);
			}
		}
	}

	public class MassenCodeComponent : IAvaCollectionItem
	{
		public string Reference;
		public decimal Result;
		public ElementPropertyComponentCollection Components;
		public PropertyStackMode StackMode;

		public const string ResultString = "Ergebnis";

		public MassenCodeComponent()
		{
			Components = new ElementPropertyComponentCollection();
		}

		public MassenCodeComponent(MassenCodeComponent mc)
		{
			Reference = mc.Reference;
			Result = mc.Result;
			StackMode = mc.StackMode;
			Components = (ElementPropertyComponentCollection)mc.Components.ItemCopy();
		}

		/// <summary>
		/// With no components Result keeps its previous value; for values "2" and "4", List gives 2
		/// from the first only, Average gives 3 and any other mode the sum 6.
		/// </summary>
		public void UpdateResult()
		{
			if (Components.Count == 0)
			{
				return;
			}
			switch (StackMode)
			{
				case PropertyStackMode.List:
					this.Result = Components[0].Value.StringToDecimalInternal();
					return;
				case PropertyStackMode.Average:
					this.Result = Components.Average((ElementPropertyComponent c) => c.Value.StringToDecimalInternal());
					return;
				default:
					this.Result = 0;
					foreach (ElementPropertyComponent c2 in Components)
					{
						this.Result += c2.Value.StringToDecimalInternal();
					}
					return;
			}
		}

		public string Index
		{
			get { return Reference; }
		}

		public bool IsEqual(IAvaCollectionItem item)
		{
			if (!(item is MassenCodeComponent m))
			{
				return false;
			}
			// Result and StackMode are not part of the comparison.
			return m.Reference == Reference && m.Components.IsEqual(Components);
		}

		public bool IsEmpty()
		{
			return String.IsNullOrEmpty(Reference);
		}
	}
}
