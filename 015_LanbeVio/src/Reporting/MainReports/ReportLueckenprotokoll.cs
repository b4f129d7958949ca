/*
 * Builds a gap protocol report on ReportPositionsBase: the layout's gap flags choose the title,
 * the page header shows it, each position adds one rich-text long-text band, and the footer adds
 * an empty text band only when Rechenwert evaluation is enabled.
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.ReportData;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace LanbeVio.Reporting.MainReports
{
	[DesignerCategory("")]
	public class ReportLueckenprotokoll : ReportPositionsBase
	{
		private readonly LayoutParamsPositionProtokoll _layout;
		private readonly string _bieterCaption;

		public ReportLueckenprotokoll(PositionReportDataLueckenProtokoll data)
		: base(data)
		{
			// The cast requires the base report's Layout to be a LayoutParamsPositionProtokoll, or
			// construction throws.
			_layout = (LayoutParamsPositionProtokoll)Layout;
			_bieterCaption = data.BieterCaption;
		}

		protected override void InitReportFields()
		{
			base.InitReportFields();

			// A specific title only when exactly one gap kind is enabled; both or neither give the
			// general title.
			if(_layout.PrintBieterluecken && !_layout.PrintAusschreiberluecken)
			{
				Name = Resource.GetString("Title_Bieterlueckenprotokoll", PrintResourceLanguage.First);
			}
			else
			if(_layout.PrintAusschreiberluecken && !_layout.PrintBieterluecken)
			{
				Name = Resource.GetString("Title_Ausschreiberlueckenprotokoll", PrintResourceLanguage.First);
			}
			else
			{
				Name = Resource.GetString("Title_Lueckenprotokoll", PrintResourceLanguage.First);
			}

			// Appended whenever bidder gaps print, including under the combined title.
			if(_layout.PrintBieterluecken)
			{
				Name += _bieterCaption;
			}
		}

		protected override void InitHeader(GroupHeaderBand groupHeader)
		{
			CurrentYPosition = (2 * Layout.HeightStandardLine) + (3 * Layout.SpacingY);
			XRLabel plLv = InitHeaderFooterLabelStatic(Name, new Point(0, CurrentYPosition), Layout.WorkspaceWidth, DevExpress.XtraPrinting.TextAlignment.MiddleLeft);
			PageHeader.Controls.Add(plLv);
		}

		/// <summary>
		/// sbPosLine is ignored; only the long-text band is returned.
		/// </summary>
		protected override List<SubBand> AddDetailContent(SubBand sbPosLine)
		{
			return AddLueckeContent();
		}

		protected List<SubBand> AddLueckeContent()
		{
			List<SubBand> subBands = [];
			SubBand sbLongtext = AvaReport.InitTextSubBand();
			XRRichText rtbLongtext = InitRichTextBox("Langtext", ReportSingle.RichTextMode.Langtext, _layout.FontInfoLueckentext);
			sbLongtext.Controls.Add(rtbLongtext);
			subBands.Add(sbLongtext);

			return subBands;
		}

		protected override List<SubBand> AddFooterContent(int level)
		{
			// Created before the check, so it is built even when an empty list is returned.
			SubBand sb = AvaReport.InitTextSubBand();
			if(!_layout.PrintRechenwertAuswertung)
			{
				return [];
			}

			List<SubBand> subBands =
			[
				sb,
			];

			return subBands;
		}
	}
}
