/*
 * Holds the print settings of the schedule as public fields that XML serialisation reads and
 * writes, apart from the four Color fields, which travel through the string properties at the end
 * of the class. The parameterless constructor fills in the defaults. The copy constructor and Copy
 * create new date objects and a new part list for the copy, and IsEqual compares every field after
 * the base class's own check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LanbeVio.Config.Datatypes;
using System.Xml.Serialization;
using LanbeVio.DataTypes;
using PE = LanbeVio.Config.Datatypes.PrintEnums;

namespace LanbeVio.Config.Output
{
	/// <summary>
	/// Print settings of the construction schedule (bar chart): formats, the time scale (years,
	/// months, weeks, days), the levels shown with their bar colours and an optional own period.
	/// </summary>
	[Serializable]
	public class DruckParamsBauzeitplan : DruckParams
	{
		public PrintFormatObject FPositionsnummer;
		public PrintFormatObject FStichwort;
		public PrintFormatObject FTitle;
		public PrintFormatObject FDate;
		public PrintFormatObject FBars;
		public bool PrintYear;
		public bool PrintMonth;
		public bool PrintWeek;
		public bool PrintDay;
		public bool PrintContentL1;
		public bool PrintContentL2;
		public bool PrintContentL3;
		public bool PrintContentL4;
		public bool PrintStichwortColumn;
		public bool PrintStichwortInData;
		public bool ShowUserDefinedDuration;
		public AvaDateTime UserDefinedStartDate;
		public AvaDateTime UserDefinedEndDate;
		/// <summary>
		/// XmlSerializer would not keep a Color's value, so these fields are skipped, and the
		/// ColorL1Html to ColorL4Html properties carry them in the XML instead.
		/// </summary>
		[XmlIgnore]
		public Color ColorL1;
		[XmlIgnore]
		public Color ColorL2;
		[XmlIgnore]
		public Color ColorL3;
		[XmlIgnore]
		public Color ColorL4;
		public PE.PrintContentNummerierung PrintModeNummer;
		public bool PrintOnlySelectedBauteile;
		public bool PrintBauteileUnited;
		public List<string> SelectedBauteile;
		public bool OnlyScheduledMassnahmen;
		public bool OnlyUnitedMassnahmen;

		public DruckParamsBauzeitplan()
		{
			InitializeDefaultParam();
		}

		/// <summary>
		/// Copies the base settings through the base copy constructor first, then every field
		/// declared here.
		/// </summary>
		public DruckParamsBauzeitplan(DruckParamsBauzeitplan source) : base(source)
		{
			FPositionsnummer = source.FPositionsnummer;
			FStichwort = source.FStichwort;
			FTitle = source.FTitle;
			FDate = source.FDate;
			FBars = source.FBars;
			PrintYear = source.PrintYear;
			PrintMonth = source.PrintMonth;
			PrintWeek = source.PrintWeek;
			PrintDay = source.PrintDay;
			PrintContentL1 = source.PrintContentL1;
			PrintContentL2 = source.PrintContentL2;
			PrintContentL3 = source.PrintContentL3;
			PrintContentL4 = source.PrintContentL4;
			PrintStichwortColumn = source.PrintStichwortColumn;
			PrintStichwortInData = source.PrintStichwortInData;
			ShowUserDefinedDuration = source.ShowUserDefinedDuration;
			// Null dates stay null; set dates get new AvaDateTime objects, so changing the copy's
			// date objects leaves the source's objects untouched.
			UserDefinedStartDate = source.UserDefinedStartDate != null ? new AvaDateTime(source.UserDefinedStartDate) : null;
			UserDefinedEndDate = source.UserDefinedEndDate != null ? new AvaDateTime(source.UserDefinedEndDate) : null;
			ColorL1 = source.ColorL1;
			ColorL2 = source.ColorL2;
			ColorL3 = source.ColorL3;
			ColorL4 = source.ColorL4;
			PrintModeNummer = source.PrintModeNummer;
			PrintOnlySelectedBauteile = source.PrintOnlySelectedBauteile;
			PrintBauteileUnited = source.PrintBauteileUnited;
			// A new list, so adding or removing parts in the copy doesn't change the source; a
			// null list in the source makes this throw ArgumentNullException.
			SelectedBauteile = new List<string>(source.SelectedBauteile);
			OnlyScheduledMassnahmen = source.OnlyScheduledMassnahmen;
			OnlyUnitedMassnahmen = source.OnlyUnitedMassnahmen;
		}

		/// <summary>
		/// Returns the copy typed as DruckParams for callers that only know the base class.
		/// </summary>
		public override DruckParams Copy()
		{
			return new DruckParamsBauzeitplan(this);
		}

		private void InitializeDefaultParam()
		{
			FPositionsnummer = new PrintFormatObject("Positionsnummer", new Font("Arial", 8f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FStichwort = new PrintFormatObject("Stichwort", new Font("Arial", 8f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FTitle = new PrintFormatObject("Titel", new Font("Arial", 12f, FontStyle.Bold), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FDate = new PrintFormatObject("Datum", new Font("Arial", 7f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			FBars = new PrintFormatObject("Balken", new Font("Arial", 7f), Color.Black, 10f, 10f, 6f, 3f, 2f);
			PrintYear = true;
			PrintMonth = true;
			PrintWeek = true;
			PrintDay = false;
			PrintContentL1 = true;
			PrintContentL2 = true;
			PrintContentL3 = true;
			PrintContentL4 = true;
			PrintStichwortColumn = true;
			PrintStichwortInData = false;
			ShowUserDefinedDuration = false;
			// The defaults give non-null dates, but a copy of a source with null dates keeps them
			// null, and IsEqual leaves null handling to AvaDateTime.IsEqual.
			UserDefinedStartDate = new AvaDateTime();
			UserDefinedEndDate = new AvaDateTime();
			ColorL1 = Color.Orange;
			// ColorL2 to ColorL4 come from hex strings via Params.InitializeHexColor, while
			// ColorL1 uses a named colour.
			ColorL2 = Params.InitializeHexColor("#c6d9f8");
			ColorL3 = Params.InitializeHexColor("#D99694");
			ColorL4 = Params.InitializeHexColor("#C3D69B");
			PrintModeNummer = PE.PrintContentNummerierung.PosNumber;
			PrintOnlySelectedBauteile = false;
			PrintBauteileUnited = false;
			SelectedBauteile = new List<string>();
			OnlyScheduledMassnahmen = false;
			OnlyUnitedMassnahmen = false;
		}

		/// <summary>
		/// The base comparison runs first and &amp;&amp; stops at the first difference, so the
		/// remaining fields are not looked at once one differs.
		/// </summary>
		public bool IsEqual(DruckParamsBauzeitplan dp)
		{
			// Dates are compared through AvaDateTime.IsEqual, which receives the possibly null
			// values. SelectedBauteile must hold the same parts in the same order, so [A, B]
			// against [B, A] counts as unequal.
			return base.IsEqual(dp)
				&& FPositionsnummer.IsEqual(dp.FPositionsnummer)
				&& FStichwort.IsEqual(dp.FStichwort)
				&& FTitle.IsEqual(dp.FTitle)
				&& FDate.IsEqual(dp.FDate)
				&& FBars.IsEqual(dp.FBars)
				&& PrintYear == dp.PrintYear
				&& PrintMonth == dp.PrintMonth
				&& PrintWeek == dp.PrintWeek
				&& PrintDay == dp.PrintDay
				&& PrintContentL1 == dp.PrintContentL1
				&& PrintContentL2 == dp.PrintContentL2
				&& PrintContentL3 == dp.PrintContentL3
				&& PrintContentL4 == dp.PrintContentL4
				&& PrintStichwortColumn == dp.PrintStichwortColumn
				&& PrintStichwortInData == dp.PrintStichwortInData
				&& ShowUserDefinedDuration == dp.ShowUserDefinedDuration
				&& AvaDateTime.IsEqual(UserDefinedStartDate, dp.UserDefinedStartDate)
				&& AvaDateTime.IsEqual(UserDefinedEndDate, dp.UserDefinedEndDate)
				&& ColorL1 == dp.ColorL1
				&& ColorL2 == dp.ColorL2
				&& ColorL3 == dp.ColorL3
				&& ColorL4 == dp.ColorL4
				&& PrintModeNummer == dp.PrintModeNummer
				&& PrintOnlySelectedBauteile == dp.PrintOnlySelectedBauteile
				&& PrintBauteileUnited == dp.PrintBauteileUnited
				&& SelectedBauteile.SequenceEqual(dp.SelectedBauteile)
				&& OnlyScheduledMassnahmen == dp.OnlyScheduledMassnahmen
				&& OnlyUnitedMassnahmen == dp.OnlyUnitedMassnahmen;
		}

		/// <summary>
		/// The bar colours are written to the project config as HTML colours under the names
		/// ColorL1 … ColorL4, the form the config loader reads back.
		/// </summary>
		[XmlElement("ColorL1")]
		public string ColorL1Html
		{
			// ToHtml writes a named colour by its name, e.g. Color.Orange as Orange, and any other
			// colour as #RRGGBB; the alpha channel is not written.
			get => ColorTranslator.ToHtml(ColorL1);
			set => ColorL1 = InitializeHexColor(value);
		}
		[XmlElement("ColorL2")]
		public string ColorL2Html
		{
			get => ColorTranslator.ToHtml(ColorL2);
			set => ColorL2 = InitializeHexColor(value);
		}
		[XmlElement("ColorL3")]
		public string ColorL3Html
		{
			get => ColorTranslator.ToHtml(ColorL3);
			set => ColorL3 = InitializeHexColor(value);
		}
		[XmlElement("ColorL4")]
		public string ColorL4Html
		{
			get => ColorTranslator.ToHtml(ColorL4);
			// Same pattern as ColorL1Html for the fourth level; any further level colour would
			// need its own pair of an XmlIgnore field and a string property.
			set => ColorL4 = InitializeHexColor(value);
		}
	}
}
