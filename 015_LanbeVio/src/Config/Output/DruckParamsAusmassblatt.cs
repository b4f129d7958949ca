/*
 * Extends the protocol print parameters with switches for a measurement sheet: quantity and
 * content modes, which positions and sum lines to print, summary-sheet columns, surcharge and
 * price-conversion handling, and a headline title. It follows the base pattern: the parameterless
 * constructor runs the base constructors first and then sets its own defaults. The copy
 * constructor chains to the base copy before copying the added fields. The Copy override keeps the
 * derived type, and IsEqual adds the new fields to the base comparison.
 */
using System;
using static LanbeVio.Config.Datatypes.PrintEnums;

namespace LanbeVio.Config.Output
{
	[Serializable]
    public class DruckParamsAusmassblatt : DruckParamsMbProtocol
	{
		public AusmassblattMengenMode MengenMode;
		public AusmassblattContentMode ContentMode;
		public bool PrintOnlyCorrectedPositions = false;
		public bool PrintSignatureLine = false;
		public bool PrintPositionSumLine = false;
		public bool PrintPositionAllLzSumLine = false;
		public bool PrintPositionAllAkzSumLine = false;
        public bool PrintAmBlKommentarLines = false;
		public bool PrintSummenblattAmBlNumber;
		public bool PrintSummenblattAmBlName = false;
        public bool PrintSummenblattAmBlResult = false;
        public bool ConsiderAufschlagNachlass = false;
        public bool ConsiderPreisumrechnung = false;
		public bool PrintHeadlineTitle = false;



        #region Constructors

        /// <summary>
        /// Initializes new instance of DruckParamsAusmassblatt.
        /// </summary>
        public DruckParamsAusmassblatt()
		{
			// Runs after the base class's parameterless constructor, so these defaults apply on
			// top of the inherited ones.
			InitializeDefaultParam();
		}

		/// <summary>
		/// Initializes a new instance of DruckParamsAusmassblatt and sets class propertys of source.
		/// </summary>
		/// <param name="source">Alle parameter zum Drucken aus diesee Instanz werden der neuen Instanz zugewiesen.</param>
		public DruckParamsAusmassblatt(DruckParamsAusmassblatt source) : base(source)
		{
			// The base copy constructor has already copied the inherited settings. Only the fields
			// declared here are copied in this body.
			MengenMode = source.MengenMode;
			ContentMode = source.ContentMode;
			PrintOnlyCorrectedPositions = source.PrintOnlyCorrectedPositions;
			PrintSignatureLine = source.PrintSignatureLine;
			PrintPositionSumLine = source.PrintPositionSumLine;
			PrintPositionAllLzSumLine = source.PrintPositionAllLzSumLine;
			PrintPositionAllAkzSumLine = source.PrintPositionAllAkzSumLine;
            PrintAmBlKommentarLines = source.PrintAmBlKommentarLines;
            PrintSummenblattAmBlNumber = source.PrintSummenblattAmBlNumber;
			PrintSummenblattAmBlName = source.PrintSummenblattAmBlName;
            PrintSummenblattAmBlResult = source.PrintSummenblattAmBlResult;
            ConsiderAufschlagNachlass = source.ConsiderAufschlagNachlass;
			ConsiderPreisumrechnung = source.ConsiderPreisumrechnung;
			PrintHeadlineTitle = source.PrintHeadlineTitle;
		}

		/// <summary>
		/// Overriding Copy ensures that a copy made through a DruckParams reference is still a
		/// DruckParamsAusmassblatt with every added field.
		/// </summary>
		public override DruckParams Copy()
		{
			return new DruckParamsAusmassblatt(this);
		}

		#endregion

		/// <summary>
		/// iInitializes the private class variables with default settings.
		/// </summary>
		private void InitializeDefaultParam()
		{
			// Sets only some fields. The other flags keep their field initializer value false.
			// PrintSummenblattAmBlNumber has no initializer, so it becomes true only here.
			MengenMode = AusmassblattMengenMode.All;
			ContentMode = AusmassblattContentMode.CurrentAz;
			PrintSignatureLine = false;
			PrintSummenblattAmBlNumber = true;
			PrintSummenblattAmBlName = false;
			PrintSummenblattAmBlResult = false;
		}

		/// <summary>
		/// Checks if all propertys are equal.
		/// </summary>
		/// <param name="dp">Object to be compared with.</param>
		/// <returns>True if equal, false if not.</returns>
		public bool IsEqual(DruckParamsAusmassblatt dp)
		{
			// The inherited settings are compared first, and evaluation stops at the first
			// differing field.
			return base.IsEqual(dp) &&
				MengenMode == dp.MengenMode &&
				ContentMode == dp.ContentMode &&
				PrintOnlyCorrectedPositions == dp.PrintOnlyCorrectedPositions &&
				PrintSignatureLine == dp.PrintSignatureLine &&
				PrintPositionSumLine == dp.PrintPositionSumLine &&
				PrintPositionAllLzSumLine == dp.PrintPositionAllLzSumLine &&
				PrintPositionAllAkzSumLine == dp.PrintPositionAllAkzSumLine &&
                PrintAmBlKommentarLines == dp.PrintAmBlKommentarLines &&
                PrintSummenblattAmBlNumber == dp.PrintSummenblattAmBlNumber &&
				PrintSummenblattAmBlName == dp.PrintSummenblattAmBlName &&
                PrintSummenblattAmBlResult == dp.PrintSummenblattAmBlResult &&
                ConsiderAufschlagNachlass == dp.ConsiderAufschlagNachlass &&
				ConsiderPreisumrechnung == dp.ConsiderPreisumrechnung &&
				PrintHeadlineTitle == dp.PrintHeadlineTitle;
		}
	}
}
