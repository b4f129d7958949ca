/*
 * Assembles the header and footer content shared by printed reports: header and footer lines with
 * variables replaced, program and license lines, print date, logos and layout parameters. The
 * public constructors take the HeaderFooterInfo either from a project configuration or from the
 * print parameters. They pass it on to the protected constructor, which does all the work.
 * Subclasses extend this data and can override InitLayout.
 */
using LanbeVio.AvaText.DevX;
using LanbeVio.Config;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using DevExpress.XtraSpellChecker;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace LanbeVio.Reporting.DataTypes
{
	[Serializable]
    public class HeaderData
    {
        [XmlIgnore]
        protected readonly DataControl Dc;
        protected readonly DruckParams Dp;
		public AvaReportParams AvaRp;
		public AvaError Ae;
        public AvaResource Resource;
        /// <summary>
        /// Resource is only set when print parameters were given, so this property needs a non-null
        /// DruckParams at construction.
        /// </summary>
        public PrintOutputType Ptt => this.Resource.Ptt;
        public LayoutParams Layout;
        public string HeaderLogoSource{get;set;}
        public string FooterLogoSource{get;set;}

		/// <summary>
		/// String for RightHeaderInfo e.g. the Filenumber
		/// </summary>
		public string RightHeaderInfo{get;set;}

		public List<string> TextblockHeaderLeft;
		public List<string> TextblockHeaderRight;

		public string Header1{get;set;}
        public string Header2{get;set;}
        public string Footer1{get;set;}
        public string Footer2{get;set;}
        public string Date{get;set;}
        public string Abis1{get;set;}
        public string Abis2{get;set;}
		
		public decimal FactorOffsetFooter;

		public HeaderData(DataControl dc, PrintOutputType ptt, ProjectConfig projectConfig, DruckParams dp, AvaError ae)
			: this(dc, ptt, dp, projectConfig.HeaderFooter, ae) { }

        public HeaderData(DataControl dc, PrintOutputType ptt, DruckParamsPositionSpiegel dp, AvaError ae)
            : this(dc, ptt, dp, dp.HeaderFooter, ae) {}


		/// <summary>
		/// The textblock lists are duplicated so the copy can change them on its own. Layout,
		/// Resource and the other references are shared. Fields not assigned here, such as Date,
		/// Abis1 and the logo sources, keep their defaults.
		/// </summary>
		public HeaderData(HeaderData hd)
        {
            Dc=hd.Dc;
            Dp=hd.Dp;
            AvaRp=hd.AvaRp;
            Ae=hd.Ae;
            Resource=hd.Resource;
            this.Layout = hd.Layout;
            TextblockHeaderLeft = hd.TextblockHeaderLeft.ToList();
            TextblockHeaderRight = hd.TextblockHeaderRight.ToList();
            Header1 = hd.Header1;
            Header2 = hd.Header2;
            Footer1 = hd.Footer1;
            Footer2 = hd.Footer2;
        }



		protected HeaderData(DataControl dc, PrintOutputType ptt, DruckParams dp, HeaderFooterInfo hfi, AvaError ae)
        {
			this.Ae=ae;
			Dc=dc;
            Dp=dp;
			AvaRp=new AvaReportParams(dc);
			Header1 = Globals.Tv.ReplaceVariableString(hfi.Kopfzeile1); //Replace variables just in the constructor not on every change of document
			Header2 = Globals.Tv.ReplaceVariableString(hfi.Kopfzeile2);
			Footer1 = Globals.Tv.ReplaceVariableString(hfi.Fusszeile1);
			Footer2 = Globals.Tv.ReplaceVariableString(hfi.Fusszeile2);
			Abis1="Programmsystem \"ABIS - AVA\"";
            // The license line is empty when no access control is available.
            Abis2=dc.AccessControl!=null?"Lizenz-Nr. "+dc.AccessControl.GetKundenNummer():"";
            // Without print parameters, Resource, Date, logos, footer offset and Layout stay
            // unset.
            if(dp!=null)
            {
                Resource=new AvaResource(ptt,dp,ae);
                // Error reports replace the translation collection with the content of the
                // standard file.
                if(ptt==PrintOutputType.Error)
                    Resource.TpCollection=PrintTranslationCollection.PopulateStandardFile().Content;

				// The date string is empty unless PrintDate is set. It uses the second language
				// only when PrintSecondLanguage is set and passes 0 otherwise.
				Date=dp.PrintDate?Resource.GetDruckDateString(dp.PrintDateContent,dp.PrintTime,hfi.PrintDate,dp.PrintSecondLanguage?PrintResourceLanguage.Second:0):"";
                HeaderLogoSource=hfi.LogoHeader.Source;
				FooterLogoSource=hfi.LogoFooter.Source;
                FactorOffsetFooter=hfi.FactorOffsetFooter;


				Layout = new LayoutParams(dp, this.Resource);
            }
            TextblockHeaderLeft=new List<string>();
			TextblockHeaderRight=new List<string>();



		}

		/// <summary>
		/// Does nothing here, and subclasses can override it to prepare their layout.
		/// </summary>
		public virtual void InitLayout()
		{

		}
	}
}
