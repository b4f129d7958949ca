/*
 * Tax rate entry with an id, a caption and a percentage value. It is keyed by the id as text and
 * can be sorted by caption. The default constructor takes the rate and the name from version
 * settings.
 */
using System;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Preis.Tax
{
	[Serializable]
	public class TaxItem : IAvaCollectionItem, IAvaSortOrder
	{
		#region public members
		public string Caption;
		public int Id;
		public decimal Value;
		#endregion

		#region public methods

		public TaxItem()
		{
			Id = 0;
			Value = (decimal)VersionSpecific.DefaultTax;
			Caption = VersionSpecific.DefaultTaxName;
		}

		public TaxItem(TaxItem ti)
		{
			Id = ti.Id;
			Value = ti.Value;
			Caption = ti.Caption;
		}

		public TaxItem(string id, string caption, string val)
		{
			Id = ConvertUtils.StringToInt(id);
			Value = ConvertUtils.StringToDecimalInternal(val);
			Caption = caption;
		}

		public TaxItem(int id, decimal val)
		{
			Id = id;
			Value = val;
			Caption = "";
		}

		/// <summary>
		/// Unlike IsEqual, this leaves the caption out, so entries that differ only in their name
		/// match.
		/// </summary>
		public bool IsValueEqual(TaxItem ti)
		{
			return Id == ti.Id && Value == ti.Value;
		}

		public bool IsEqual(TaxItem ti)
		{
			return Id == ti.Id && Value == ti.Value && Caption == ti.Caption;
		}
		#endregion

		#region Implementation of IAvaSortOrder
		public string Index => GetIndex(Id);

	    public static string GetIndex(int id)
		{
			// The id is written without padding: 5 gives "5" and -3 gives "-3".
			return id.ToString("0");
		}
		#endregion
		
		#region Implementation of IAvaSortOrderManagement

		public string AlternativeSortOrder => Caption;
	    #endregion

		#region Implementation of IAvaCollectionItem

		public bool IsEqual(IAvaCollectionItem item)
		{
			if (!(item is TaxItem taxItem))
				return false;

			return Id == taxItem.Id && Value == taxItem.Value && Caption == taxItem.Caption;
		}

		/// <summary>
		/// Only an entry with a nonzero id, no caption and a zero rate counts as empty, so an entry
		/// with Id 0 never does.
		/// </summary>
		public bool IsEmpty()
		{
			return Id != 0 && (string.IsNullOrEmpty(Caption)) && Value == 0;
		}
		#endregion
	}
}
