/*
 * Collection of tax rates keyed by id. It can tell whether a single rate is defined and can merge
 * another collection into itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.DataTypes.Preis.Tax
{
	[Serializable]
	public class TaxCollection : AvaCollection<TaxItem>
	{
		#region properties

		public bool IsSingleTaxDefined
		{
			get
			{
				var allTaxIitems = Dictionary.Values;
				// True when every item has Id 0 or a zero rate, so at most the Id 0 entry carries
				// a rate. An empty collection also gives true.
				return allTaxIitems.All(t => t.Id == 0 || t.Value == 0);
			}
		}
		#endregion

		#region Overrides of AvaCollection<TaxItem>
		protected override AvaCollection<TaxItem> GetCollectionConstructor()
		{
			return new TaxCollection();
		}

		protected override TaxItem Copy(TaxItem item)
		{
			return new TaxItem(item);
		}
		#endregion

		#region CompareCompliment
		/// <summary>
		/// Returns true at once when both collections are equal. Otherwise a known id with a
		/// differing caption or rate only raises a warning and keeps the existing values. An
		/// unknown id is added with an information message. The result is then false, even if
		/// nothing was added.
		/// </summary>
		public bool CompareCompliment(TaxCollection taxNew, Error.AvaError ae)
		{
			if (IsEqual(taxNew))
				return true;

			foreach (var k in taxNew)
			{
				if (Contains(k.Index))
				{
					if (this[k.Index].Caption != k.Caption)
						ae.OnError("Steuer-ID  " + k.Index, Error.ErrorType.Warning,
							"Steuerbezeichnung '{0}' unterscheidet sich von vorhandener Bezeichnung '{1}'", k.Caption,
						this[k.Index].Caption);
					if(this[k.Index].Value!= k.Value)
						ae.OnError("Steuer-ID  " + k.Index, Error.ErrorType.Warning,
							"Steuersatz '{0}%' unterscheidet sich von vorhandenem Steuersatz '{1}%'", k.Value,
							this[k.Index].Value);
				}
				else
				{
					ae.OnError("Steuer-ID " + k.Index, Error.ErrorType.Information,
						"Steuersatz '{0} - {1}%' wurde neu hinzugefügt", k.Caption, k.Value);
					Add(k);
				}
			}

			return false;
		}
		#endregion

		#region ctor
		/// <summary>
		/// Constructor
		/// </summary>
		public TaxCollection()
			: base(true)
		{
		}
		#endregion
	}
}
