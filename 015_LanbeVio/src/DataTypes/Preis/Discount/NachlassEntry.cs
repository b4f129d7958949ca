using System.Text;

using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.Logics;
using LanbeVio.Properties;

namespace LanbeVio.DataTypes.Preis.Discount;

/// <summary>
/// Ein Nachlass
/// </summary>
public class NachlassEntry : IAvaSortOrderManagement, IAvaCollectionItem
{
	public int Id { get; set; }
	public int LineExtender { get; set; }

	public string Index
	{
		get
		{
			// Zero-padded to four digits so that the text index sorts in numeric order, for
			// example 7 becomes "0007".
			return Id.ToString("0000");
		}
	}

	/// <summary>
	/// Erstellt aus einem Prozentsatz oder einem Prozentsatzablauf einen Nachlass.
	/// 0.1 = 10%
	/// </summary>
	public bool IsAbsolut;
	/// <summary>
	/// Relative total factor: -0.1 means 10% off. Absolute: an amount in base currency. When Value
	/// is zero, PpValue holds the values per part instead.
	/// </summary>
	public decimal Value;
	public Preisanteile PpValue;

	/// <summary>
	/// Initialisiert eine TotalNachlass mit einem gegebenen Wert.
	/// </summary>
	/// <param name="absolut">Ist dieser Absolut (Betrag in Euro) oder relativ (Faktor)</param>
	/// <param name="value">Wert des Nachlasses</param>
	public NachlassEntry(bool absolut, decimal value)
	{
		IsAbsolut = absolut;
		Value = value;
		PpValue = new Preisanteile();
	}

	/// <summary>
	/// Initialisiert eine Prozentsatzablauf als Nachlass
	/// </summary>
	public NachlassEntry(bool absolut, Preisanteile ppValue)
	{
		IsAbsolut = absolut;
		Value = 0.00m;
		PpValue = ppValue;
	}

	/// <summary>
	/// Kopiert den Nachlaseintrag.
	/// </summary>
	public NachlassEntry(NachlassEntry ne)
	{
		Id = ne.Id;
		IsAbsolut = ne.IsAbsolut;
		Value = ne.Value;
		PpValue = new Preisanteile(ne.PpValue);
	}

	/// <summary>
	/// Ruft die PreisClass-Methode mit <code>noRounding = false</code> auf.
	/// </summary>
	/// <param name="p"></param>
	/// <param name="currencyMultiplier"></param>
	public void ApplyToPrice(ErgebnisPreis p, decimal currencyMultiplier = 1)
	{
		// An absolute amount is applied to the total only. Relative factors are also applied to
		// each tax-rate part so that the tax split stays in proportion.
		ApplyToPrice((PreisClass)p, currencyMultiplier);
		if (IsAbsolut)
			return;

		foreach (var pt in p.TaxPreisanteile)
		{
			ApplyToPrice(pt.Value, currencyMultiplier);
		}
	}

	internal void ApplyToUnitPrice(PositionPreis p)
	{
		ApplyToPrice(p, 1, true);
	}

	/// <summary>
	/// Nachlaesse sind auf einen bestehenden Preis anzuwenden.
	/// </summary>
	/// <example>
	/// Fuer einen Nachlass ist es sinnvoller, den Nachlass auf einen bestehenden Preis anzuwenden.
	/// Dies wird von dieser Methode ermoeglicht, welche einen bereits eingetragenen Preis als Zielparameter einnimmt.
	/// </example>
	/// <example>
	/// Wenn der Nachlass hier als absolut konfiguriert ist, wird an dieser Stelle
	/// der Nachlass direkt im Preis abgezogen, und nicht als solcher behandelt.
	/// </example>
	/// <param name="p">GesamtpreisClass auf der der Nachlass wirken soll</param>
	/// <param name="noRounding">verhindert Rundungen, wenn true.</param>
	private void ApplyToPrice(PreisClass p, decimal currencyMultiplier, bool noRounding = false)
	{
		if (IsAbsolut)
		{
			// The absolute amount is converted with currencyMultiplier and added. A negative Value
			// reduces the price.
			p.AddPreis(new PreisClass(Value * currencyMultiplier, p), noRounding);
			return;
		}

		//relativ
		if (Value != 0)
			for (int i = 0; i < 6; i++)
				p.SetPreisanteil(i + 1, (noRounding ? p.GetPreisanteilNotRounded(i + 1) : p.GetPreisanteil(i + 1)) * decimal.Round(1.00m + Value, 4));
		else
			for (int i = 0; i < 6; i++)
				p.SetPreisanteil(i + 1, (noRounding ? p.GetPreisanteilNotRounded(i + 1) : p.GetPreisanteil(i + 1)) * decimal.Round(1.00m + PpValue[i], 4));
	}

	/// <summary>
	/// Vergleicht zwei Instanzen von NachlassEntry.
	/// </summary>
	/// <param name="item"></param>
	/// <returns></returns>
	public bool IsEqual(IAvaCollectionItem item)
	{
		if (item is not NachlassEntry nepe)
		{
			return false;
		}

		if (IsAbsolut != nepe.IsAbsolut)
			return false;
		if (Value != nepe.Value)
			return false;
		if (!PpValue.IsEqual(nepe.PpValue))
			return false;

		return true;
	}

	public string ToShortString()
	{
		// Only the first two price parts, shown as L and S, appear in the short form. The other
		// parts are ignored.
		if (PpValue[0] == 0 && PpValue[1] == 0 && Value == 0)
			return "";

		StringBuilder s = new StringBuilder();
		// Equal L and S values give one unlabelled figure: Value, or the shared part value when
		// Value is zero.
		if (PpValue[0] == PpValue[1])
		{
			decimal valueShort = Value;
			if (valueShort == 0)
				valueShort = PpValue[0];

			s.Append("");
			if (IsAbsolut)
				s.Append(Math.Round(valueShort, 2, MidpointRounding.AwayFromZero));
			else
				s.Append((valueShort * 100).ToString("G2") + "%");
		}
		else
		{
			if (PpValue[0] != 0)
			{
				s.Append('L');
				if (IsAbsolut)
					s.Append(Math.Round(PpValue[0], 2, MidpointRounding.AwayFromZero));
				else
					s.Append((PpValue[0] * 100).ToString("G2") + "%");
			}

			if (PpValue[1] != 0)
			{
				if (s.Length > 0)
					s.Append(", ");
				s.Append('S');
				if (IsAbsolut)
					s.Append(Math.Round(PpValue[1], 2, MidpointRounding.AwayFromZero));
				else
					s.Append((PpValue[1] * 100).ToString("G2") + "%");
			}
		}
		return s.ToString();
	}

	public string ToString(int pricePart, string currency, PreisanteilNames paNames)
	{
		decimal zahl = Value;

		//preisanteil?
		if (pricePart > 0)
			zahl = PpValue[pricePart - 1];

		// A per-part entry asked for as total text lists each part that is not zero, joined by
		// commas.
		if (pricePart == 0 && zahl == 0)
		{
			if (PpValue.IsEmpty())
				return "";

			StringBuilder s = new StringBuilder();
			for (int i = 0; i < PpValue.Length; i++)
			{
				if (PpValue[i] != 0)
				{
					if (s.Length > 0)
						s.Append(", ");
					s.Append(ToString(i + 1, currency, paNames));
				}
			}
			return s.ToString();
		}

		if (zahl == 0)
			return "";

		// Positive values are worded as surcharge, negative as discount. Relative values are shown
		// ×100 with "%", absolute ones with the currency.
		return string.Format("{0}{1}: {2} {3}",
			zahl > 0 ? Resources.Aufschlag + " " : Resources.Nachlass + " ",
			pricePart > 0 ? paNames[pricePart - 1] : Resources.Einheitspreis,
			ConvertUtils.DecimalToString(IsAbsolut ? zahl : zahl * 100, Globals.NfpMengen, 2),
			IsAbsolut ? currency : "%");
	}

	public override string ToString()
	{
		// Fixed "EUR" and default part names, for debugging output only.
		return ToString(0, "EUR", new PreisanteilNames());
	}

	public bool IsEmpty()
	{
		return Value == 0 && PpValue.IsEmpty();
	}
}
