using System.Collections.Generic;

using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Preis.Tax;

namespace LanbeVio.DataTypes.Preis.Angebot;

/// <summary>
/// Führt einen gesamten Preis zusammen.
/// </summary>
/// <remarks>
/// Diese Klasse beinhaltet den gesamten Preis der Leistung inklsuive sämtlichen Aufschlägen.
/// Hierbei wird der Preis für jeden Steuersatz aufgeschlüsselt.
/// 
/// Diese Klasse wird für die Berechnung des Preises der Leistung verwendet und enthält Methoden 
/// zur Verarbeitung der verschiedenen Preisarten. Die eigentliche Berechnung muss in der aufrufenden Methode der
/// jeweiligen Leistung vorgenommen werden.
/// </remarks>
[System.Serializable]
public class ErgebnisPreis : PositionPreis
{
	/// <summary>
	/// Enthält die Preisanteile des Gesamtpreises jeweils zugehörig mit dem Steuersatz.
	/// </summary>
	public SortedList<int, PreisClass> TaxPreisanteile { get; private set; }

	/// <summary>
	/// Beinhaltet die Anzahl der addierten GesamtpreisClass-Objekte 
	/// </summary> 
	public int Count;

	/// <summary>
	/// Erstellt eine Instanz mit dem Gesamtpreis der Leistung.
	/// </summary>
	public ErgebnisPreis() : base()
	{
		Count = 0;
		TaxPreisanteile = new SortedList<int, PreisClass>();
		Parent = null;
	}

	public ErgebnisPreis(decimal value) : base()
	{
		SetPreisanteil(1, value);
		// Count is not set here, so it keeps its default value 0.
		TaxPreisanteile = new SortedList<int, PreisClass>();
		Parent = null;
	}

	/// <summary>
	/// Copied die Wertebasis.
	/// </summary>
	public ErgebnisPreis(ErgebnisPreis ep) : base(ep)
	{
		Count = ep.Count;
		TaxPreisanteile = new SortedList<int, PreisClass>();
		foreach (KeyValuePair<int, PreisClass> pp in ep.TaxPreisanteile)
		{
			TaxPreisanteile.Add(pp.Key, new PreisClass(pp.Value));
		}
	}

	/// <summary>
	/// Initialisiert einen Ergebnispreis mit einer Positionspreisauflistung.
	/// </summary>
	/// <param name="ppr">Hier werden die originalen Werte benutzt.</param>
	public ErgebnisPreis(PositionPreis ppr) : base(ppr)
	{
		if (ppr.Parent != null)
		{
			// A position price goes entirely under the tax id of its position.
			Count = 1;
			TaxPreisanteile = new SortedList<int, PreisClass>
				{
					{ ppr.Parent.TaxId, new PreisClass(ppr) },
				};
		}
		else
		{
			Count = 0;
			TaxPreisanteile = new SortedList<int, PreisClass>();
		}
	}

	/// <summary>
	/// Addiert einen GesamtpreisClass
	/// </summary>
	/// <param name="pp"></param>
	/// <param name="noRounding"></param>
	public void AddPreis(PositionPreis pp, bool notRounded = false)
	{
		// Needs Parent, because the tax id is taken from it.
		if (pp.Parent == null)
			throw new InvalidOperationException();

		//addiert selbst
		base.AddPreis(pp, notRounded);
		this.Count++;

		if (TaxPreisanteile.TryGetValue(pp.Parent.TaxId, out PreisClass? npc))
		{
			npc.AddPreis(new PreisClass(pp), notRounded);
		}
		else
		{
			TaxPreisanteile.Add(pp.Parent.TaxId, new PreisClass(pp));
		}
	}

	/// <summary>
	/// Subtrahiert einen normalen Preis.
	/// </summary>
	/// <param name="p"></param>
	public override void SubtractPreis(decimal p, bool notRounded = false)
	{
		SubtractPreis(new PreisClass(p), notRounded);
	}

	/// <summary>
	/// Subtrahiert einen Ausgangspreis.
	/// </summary>
	/// <param name="ep"></param>
	/// <param name="noRounding"></param>
	public void SubtractPreis(ErgebnisPreis ep, bool notRounded = false)
	{
		if (ep == null)
			return;

		//subtrahiert selbst
		base.SubtractPreis(ep, notRounded);
		this.Count++;

		foreach (KeyValuePair<int, PreisClass> pp in ep.TaxPreisanteile)
		{
			if (!TaxPreisanteile.ContainsKey(pp.Key))
				TaxPreisanteile.Add(pp.Key, new PreisClass());

			TaxPreisanteile[pp.Key].SubtractPreis(new PreisClass(pp.Value), notRounded);
		}
	}

	/// <summary>
	/// Addiert einen normalen Preis.
	/// </summary>
	/// <remarks>
	/// 02.12.2011: Um einen funktionierenden Nachlass letztendlich zu erreichen,
	/// muessen die Preisanteile fuer jeden Steuersatz finanziell gleichverteilt werden.
	/// </remarks>
	public override void AddPreis(PreisClass p, bool notRounded = false)
	{
		p = new PreisClass(p);

		//berechne das verteilungsverhaeltnis
		Dictionary<int, decimal> d = new Dictionary<int, decimal>();
		// Records each tax rate's share of the total before adding. The rate with the largest
		// absolute total is picked to take up rounding.
		int goodTaxId = -1;
		decimal? highest = null;
		foreach (KeyValuePair<int, PreisClass> kvp in TaxPreisanteile)
		{
			//finde den Faktor
			d.Add(kvp.Key, Gesamtpreis == 0 ? 0 : kvp.Value.Gesamtpreis / Gesamtpreis);

			//finde den groessten Einzelbestandteil
			if (!highest.HasValue || Math.Abs(highest.Value) < Math.Abs(kvp.Value.Gesamtpreis))
			{
				goodTaxId = kvp.Key;
				highest = kvp.Value.Gesamtpreis;
			}
		}

		// Shares are taken from the total before p is added. That is why the total is updated only
		// after they have been recorded.
		base.AddPreis(p, notRounded);

		if (goodTaxId == -1)
		{
			// With no tax split yet, the whole new total is put under tax id 0.
			TaxPreisanteile.Add(0, new PreisClass(this));
			return;
		}

		//ziehe alle anderen Steuersaetze vom groessten Steuersatz ab
		PreisClass total = new PreisClass();
		foreach (KeyValuePair<int, PreisClass> kvp in TaxPreisanteile)
		{
			if (kvp.Key == goodTaxId)
				continue;

			PreisClass multed = new PreisClass(p);
			// Each other rate gets p times its earlier share. Example: share 0.25 and p -40 give
			// -10.
			multed.MultiplyPreis(d[kvp.Key], notRounded);
			kvp.Value.AddPreis(multed, true);
			total.AddPreis(kvp.Value, true);
		}

		// The largest rate receives the total minus all other rates, so the parts always add up to
		// the total, rounding included.
		PreisClass good = new PreisClass(this);
		good.SubtractPreis(total, true);
		TaxPreisanteile[goodTaxId] = good;
	}

	/// <summary>
	/// Subtrahiert einen normalen Preis.
	/// </summary>
	public override void SubtractPreis(PreisClass p, bool notRounded = false)
	{
		// Subtraction is done as adding the negated price, so it goes through the same
		// proportional split.
		PreisClass subtrahend = PreisClass.MultiplyPreis(p, -1, true);
		AddPreis(subtrahend, notRounded);
	}

	/// <summary>
	/// Addiert ein ErgebnispreisClass.
	/// </summary>
	/// <param name="ep"></param>
	/// <param name="noRounding"></param>
	public void AddPreis(ErgebnisPreis ep, bool notRounded = false)
	{
		if (ep == null)
			return;

		base.AddPreis(ep, notRounded);

		//addiert die steuerbestandteile
		foreach (KeyValuePair<int, PreisClass> pp in ep.TaxPreisanteile)
		{
			if (!TaxPreisanteile.ContainsKey(pp.Key))
				TaxPreisanteile.Add(pp.Key, new PreisClass());

			TaxPreisanteile[pp.Key].AddPreis(new PreisClass(pp.Value), notRounded);
		}
	}

	/// <summary>
	/// Setzt fuer definierte Steuerpreisanteilsbestandteile der Preisanteilsbetraege fest.
	/// </summary>
	public void SubtractTax(SortedDictionary<int, PreisClass> taxPreis)
	{
		PreisClass summe = new PreisClass();
		foreach (KeyValuePair<int, PreisClass> kvp in taxPreis)
			summe.AddPreis(kvp.Value, true);
		// The sum over all rates is rounded once, before it changes the total. Each rate is then
		// changed with its own value.
		summe.Round();

		//sets preisanteile
		base.SubtractPreis(summe);
		//subtracts all preise anteile
		foreach (KeyValuePair<int, PreisClass> kvp in TaxPreisanteile)
		{
			if (taxPreis.TryGetValue(kvp.Key, out PreisClass? value))
			{
				kvp.Value.SubtractPreis(value);
			}
		}
	}

	/// <summary>
	/// Setzt fuer definierte Steuerpreisanteilsbestandteile der Preisanteilsbetraege fest.
	/// </summary>
	public void AddTax(SortedDictionary<int, PreisClass> taxPreis)
	{
		PreisClass summe = new PreisClass();
		foreach (KeyValuePair<int, PreisClass> kvp in taxPreis)
			summe.AddPreis(kvp.Value, true);
		summe.Round();

		//adds preisanteile
		base.AddPreis(summe);
		//adds all preise anteile
		foreach (KeyValuePair<int, PreisClass> kvp in TaxPreisanteile)
		{
			if (taxPreis.TryGetValue(kvp.Key, out PreisClass? value))
			{
				kvp.Value.AddPreis(value);
			}
		}
	}

	public override void MultiplyPreis(decimal factor, bool notRounded = false)
	{
		base.MultiplyPreis(factor, notRounded);

		foreach (KeyValuePair<int, PreisClass> kvp in TaxPreisanteile)
		{
			kvp.Value.MultiplyPreis(factor);
		}
	}

	public override void MultiplyPreis(decimal[] factor, bool notRounded = false)
	{
		base.MultiplyPreis(factor, notRounded);

		foreach (KeyValuePair<int, PreisClass> kvp in TaxPreisanteile)
		{
			kvp.Value.MultiplyPreis(factor);
		}
	}

	/// <summary>
	/// Wendet einen absoluten Nachlass auf einen Preis im Verhältnis der Aufteilung an.
	/// </summary>
	public void ApplyAbsoluteNachlass(decimal sum)
	{
		decimal vorher = Gesamtpreis;

		//Einfacher und abweichungsfreier Fall
		if (Gesamtpreis == 0)
		{
			SetPreisanteil(1, sum);
			return;
		}

		//Generelles Verhältnis
		for (int i = 0; i < 6; i++)
		{
			// Each part grows by sum/before times itself. Example: before 100, sum -10, part 40
			// becomes 36.
			SetPreisanteil(i + 1, GetPreisanteilNotRounded(i + 1) + ((sum / vorher) * GetPreisanteilNotRounded(i + 1)));
		}

		//Für alle Steuersätze
		foreach (var item in TaxPreisanteile)
		{
			for (int i = 0; i < 6; i++)
			{
				//Verhältnis des steuersatzpreisanteils zum gesamten einzelpreisanteil
				decimal paPt = item.Value.GetPreisanteilNotRounded(i + 1) / vorher;

				// Adds sum·paPt to each tax-rate part, where paPt is its share of the earlier total.
				item.Value.SetPreisanteil(i + 1, (sum * paPt) + item.Value.GetPreisanteilNotRounded(i + 1));
			}
		}
	}

	public SortedDictionary<int, PreisClass> GetTotalTax(TaxCollection taxCol, TaxMode mode)
	{
		SortedDictionary<int, PreisClass> newTaxPreis = new SortedDictionary<int, PreisClass>();
		foreach (KeyValuePair<int, PreisClass> kvp in TaxPreisanteile)
		{
			decimal rate = 0.00m;
            // A tax id that is not in the collection counts as rate 0.
            if (taxCol.Contains(kvp.Key.ToString("0")))
            {
				rate = taxCol[kvp.Key].Value;
            }

            //zu rechnender preis des aktuellen steuersatzes -> mit 19
            //umzurechnender preis -> mit 0;
            //bisher nur für leistungen, die 19% berechnen oder 0%
            decimal newvalue = mode switch
			{
				TaxMode.Normal => rate / 100,
				TaxMode.NoTax => 1,
				TaxMode.Reverse => 1 - (100 / (rate + 100)),
				_ => 1
			};
			
			newTaxPreis.Add(kvp.Key, PreisClass.MultiplyPreis(kvp.Value, newvalue, true));
		}
		return newTaxPreis;
	}

	public enum TaxMode
	{
		/// <summary>
		/// Take tax as is
		/// </summary>
		Normal = 0,
		/// <summary>
		/// Take the tax as 0%
		/// </summary>
		NoTax = 1,
		/// <summary>
		/// Take the tax backwards (BrutToNetto)
		/// </summary>
		Reverse = 2,

		// Names the billing module (010) uses: the tax within a gross amount, the tax on a net amount.
		Brutto = Reverse,
		Netto = Normal,
	}
}
