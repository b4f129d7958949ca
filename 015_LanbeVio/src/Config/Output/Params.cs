using System;
using System.Drawing;

namespace LanbeVio.Config.Output
{
	/// <summary>
	/// Settings shared by every print and display parameter set: resource file, price-bar labels and
	/// fills, number formats for quantities and prices, and how graphics are printed.
	/// </summary>
	[Serializable]
	public class Params
	{
		public string ResourceFile;
		public string Preisanteil1Kennzeichen;
		public string Preisanteil2Kennzeichen;
		public string Preisanteil3Kennzeichen;
		public string EinheitspreisKennzeichen;
		public string PositionspreisKennzeichen;
		public string PositionspreisLeiste;
		public string WahlpospreisLeiste;
		public bool LangtextJustified;
		public NumberFormatParams NfpMengen;
		public NumberFormatParams NfpPreise;
		public bool PrintGrafik;
		public bool CompressGrafik;

		public Params()
		{
			InitializeDefaultParam();
		}

		/// <summary>
		/// The number formats are cloned, so the copy can change them without touching the source.
		/// </summary>
		public Params(Params source)
		{
			ResourceFile = source.ResourceFile;
			Preisanteil1Kennzeichen = source.Preisanteil1Kennzeichen;
			Preisanteil2Kennzeichen = source.Preisanteil2Kennzeichen;
			Preisanteil3Kennzeichen = source.Preisanteil3Kennzeichen;
			EinheitspreisKennzeichen = source.EinheitspreisKennzeichen;
			PositionspreisKennzeichen = source.PositionspreisKennzeichen;
			PositionspreisLeiste = source.PositionspreisLeiste;
			WahlpospreisLeiste = source.WahlpospreisLeiste;
			LangtextJustified = source.LangtextJustified;
			NfpMengen = source.NfpMengen != null ? new NumberFormatParams(source.NfpMengen) : null;
			NfpPreise = source.NfpPreise != null ? new NumberFormatParams(source.NfpPreise) : null;
			PrintGrafik = source.PrintGrafik;
			CompressGrafik = source.CompressGrafik;
		}

		private void InitializeDefaultParam()
		{
			ResourceFile = "";
			Preisanteil1Kennzeichen = "L";
			Preisanteil2Kennzeichen = "S";
			Preisanteil3Kennzeichen = "";
			EinheitspreisKennzeichen = "EP";
			PositionspreisKennzeichen = "PP";
			PositionspreisLeiste = "....................";
			WahlpospreisLeiste = "....................";
			LangtextJustified = false;
			NfpMengen = NumberFormatParams.DefaultMengenParams();
			NfpPreise = NumberFormatParams.DefaultPreiseParams();
			PrintGrafik = true;
			CompressGrafik = false;
		}

		public bool IsEqual(Params p)
		{
			return ResourceFile == p.ResourceFile &&
				Preisanteil1Kennzeichen == p.Preisanteil1Kennzeichen &&
				Preisanteil2Kennzeichen == p.Preisanteil2Kennzeichen &&
				Preisanteil3Kennzeichen == p.Preisanteil3Kennzeichen &&
				EinheitspreisKennzeichen == p.EinheitspreisKennzeichen &&
				PositionspreisKennzeichen == p.PositionspreisKennzeichen &&
				PositionspreisLeiste == p.PositionspreisLeiste &&
				WahlpospreisLeiste == p.WahlpospreisLeiste &&
				LangtextJustified == p.LangtextJustified &&
				NfpMengen.IsEqual(p.NfpMengen) &&
				NfpPreise.IsEqual(p.NfpPreise) &&
				PrintGrafik == p.PrintGrafik &&
				CompressGrafik == p.CompressGrafik;
		}

		/// <summary>
		/// The label of price share nr (1 to 3); any other number gives an empty label.
		/// </summary>
		public string GetPreisanteilKennzeichen(int nr)
		{
			return nr switch
			{
				1 => Preisanteil1Kennzeichen,
				2 => Preisanteil2Kennzeichen,
				3 => Preisanteil3Kennzeichen,
				_ => ""
			};
		}

		/// <summary>
		/// Today's date as printed in report headers, e.g. "24.03.2025".
		/// </summary>
		public static string DateString => DateTime.Now.ToString("dd.MM.yyyy");

		/// <summary>
		/// Turns an HTML colour such as "#c6d9f8" into a Color; an empty text gives Color.Empty.
		/// </summary>
		public static Color InitializeHexColor(string html)
		{
			return string.IsNullOrEmpty(html) ? Color.Empty : ColorTranslator.FromHtml(html);
		}
	}
}
