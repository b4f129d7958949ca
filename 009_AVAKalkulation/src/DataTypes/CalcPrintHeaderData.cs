using System;
using System.Linq;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;

namespace AVAKalkulation.DataTypes
{
	/// <summary>
	/// Print data for <see cref="Unternehmen"> company</see>, etc.
	/// </summary>
	public class CalcPrintHeaderData
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CalcPrintHeaderData"/> class.
		/// </summary>
		public CalcPrintHeaderData()
		{
			Projekt = "";
			Unternehmen = "";
			GzUn = "";
			GzAg = "";
			// New headers start with this default price basis text and the current time as print
			// date.
			Preisinformation = "Preisbasis lt. Angebotsunterlagen";
			Druckdatum = new AvaDateTime(DateTime.Now, false);
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="CalcPrintHeaderData"/> class.
		/// </summary>
		public CalcPrintHeaderData(CalcPrintHeaderData cphd)
		{
			Projekt = cphd.Projekt;
			Unternehmen = cphd.Unternehmen;
			GzUn = cphd.GzUn;
			GzAg = cphd.GzAg;
			Preisinformation = cphd.Preisinformation;
			// The date is copied into a new AvaDateTime so that the copy and the source do not
			// share the date object.
			Druckdatum = new AvaDateTime(cphd.Druckdatum);
		}

		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <returns>true if the specified object  is equal to the current object; otherwise, false.</returns>
		/// <param name="cphd">The object to compare with the current object. </param>
		public bool IsEqual(CalcPrintHeaderData cphd)
		{
			// The print date is compared with the same false flag that the constructor passes when
			// it creates the date.
			return (Projekt == cphd.Projekt ) &&
				   (Unternehmen == cphd.Unternehmen) &&
				   (GzUn == cphd.GzUn) &&
				   (GzAg == cphd.GzAg) &&
				   (Preisinformation == cphd.Preisinformation) &&
				   (Druckdatum.IsEqual(cphd.Druckdatum, false));
		}
		/// <value>The project.</value>
		public string Projekt; 
		/// <value>The company</value>
		public string Unternehmen;
		/// <value>The "Gz. des Unternehmers"</value>
		public string GzUn;
		/// <value>The "Gz. des Auftraggebers"</value>
		public string GzAg;
		/// <value>The price information.</value>
		public string Preisinformation;
		/// <value>The date.</value>
		public AvaDateTime Druckdatum;
	}

	/// <summary>
	/// Nachunternehmerleistung
	/// </summary>
	public class BmNachunternehmer : Bm
	{
		/// <summary>
		/// Art der Nu-Preisvorgabe
		/// </summary>
		public NachunternehmerType NuType;
		/// <summary>
		/// Anteil Lohn in den Einheitspreisen
		/// </summary>
		public decimal AnteilLohn;
		/// <summary>
		/// Anteil Fremdgeräte und anteilige K3 in den Einheitspreisen
		/// </summary>
		public decimal AnteilSonstiges;
		/// <summary>
		/// Gesamtsumme
		/// </summary>
		public decimal Summe;
		/// <summary>
		/// BM Typ
		/// </summary>
		public override BmType Typ { get { return BmType.Nachunternehmer; } }
		/// <summary>
		/// Konstruktor
		/// </summary>
		public BmNachunternehmer(int id = 0)
			: base(id)
		{
			// A new subcontractor service starts with a 50/50 split between wage and other costs.
			AnteilLohn = 0.5m;
			AnteilSonstiges = 0.5m;
		}
		/// <summary>
		/// Konstruktor mit Basisdaten
		/// </summary>
		public BmNachunternehmer(BmNachunternehmer bm)
			: base(bm)
		{
			// Update copies only the subcontractor fields; the base fields come from the base copy
			// constructor.
			Update(bm);
		}
		/// <summary>
		/// Konstruktor aus eurobau.com/Standardkalkulation
		/// </summary>
		public BmNachunternehmer(LanbeVio.External.Eurobau.EbwsImportNachunternehmer ein)
			: base(0)
		{
			// The import constructor leaves NuType and Summe at their defaults and AnteilLohn and
			// AnteilSonstiges at zero, because it does not set the 0.5 defaults.
			Name = ein.BmNr;
			Bezeichnung = ein.Bezeichnung;
			KostenLohn = ein.Lohn;
			KostenSonstiges = ein.Sonstiges;
			Einheit = ein.Eht;
			Anmerkung = "eurobau.com/Standardkalkulation";
		}
		/// <summary>
		/// Bestehenden BM updaten
		/// </summary>
		/// <param name="bm"></param>
		public void Update(BmNachunternehmer bm)
		{
			NuType = bm.NuType;
			AnteilLohn = bm.AnteilLohn;
			AnteilSonstiges = bm.AnteilSonstiges;
			Summe = bm.Summe;
		}
		/// <summary>
		/// Gibt die Standard-Bm-Bezeichnung für Projekt-BMs zurück
		/// </summary>
		/// <param name="bmCol">Sammlung der vorhandenen BMs, um einen eindeutigen Namen zu finden</param>
		/// <returns>Name des Projekt-Bm gemäß Schema</returns>
		public static string GetDefaultName(BmCol bmCol)
		{
			// The number is five digits with zero padding, so the first candidate ends in 00001.
			// The collection is searched by the typed index, but only the bare name is returned.
			for (int i=1; i<10000; i++)
			{
				string newBmCandidate = Bm.GetIndex(BmType.Nachunternehmer, Properties.Resources.BmNachunternehmerDefaultName + i.ToString("00000"));
				if (!bmCol.Contains(newBmCandidate))
				{
					return Properties.Resources.BmNachunternehmerDefaultName + i.ToString("00000");
				}
			}

			// This returns null when all 9999 names are taken, so callers must handle a null name.
			return null;
		}
		/// <inheritdoc/>
		public override bool IsEqual(IAvaCollectionItem item)
		{
			BmNachunternehmer bmNachunternehmer = item as BmNachunternehmer;
			if (bmNachunternehmer == null)
			{
				return false;
			}
			// Summe is not compared, so two services that differ only in their total count as
			// equal.
			return (base.IsEqual(bmNachunternehmer))
				&& (NuType == bmNachunternehmer.NuType)
				&& (AnteilLohn == bmNachunternehmer.AnteilLohn)
				&& (AnteilSonstiges == bmNachunternehmer.AnteilSonstiges);
		}
		/// <summary>
		/// Art der Nachunternehmerkosten
		/// </summary>
		public enum NachunternehmerType
		{
			/// <summary>
			/// Nachunternehmer einkalkuliert
			/// </summary>
			Festpreis,
			/// <summary>
			/// Nachunternehmer voll in Kosten
			/// </summary>
			Summe
		}
	}
}
