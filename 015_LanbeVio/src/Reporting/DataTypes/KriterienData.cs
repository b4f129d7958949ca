/*
 * Turns a criterion into position-shaped report data, so criteria print through the same fields as
 * positions. Structure fields are cleared, and the index, number and keyword come from the
 * criterion. The long text is converted to rich text. For a ZuschlagsKriterium, the point range,
 * weighting, calculation model and an optional value-to-points table are added as localized
 * strings.
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Reporting.ReportData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.Reporting.DataTypes
{
    public class KriterienData: PositionData
    {
        public string MinPunkte {get;set;}
		public string MaxPunkte {get;set;}
		public string Weighting {get;set;}
		public string Berechnungsmodell{get; set;}
        public Dictionary<string,decimal> ValueTable;
        public SectionReportDataPunkteValueTable SectionValueTable;


        public KriterienData(KriterienDataInit kdInit)
        {
			// Any other print parameter type leaves every field at its default, including
			// Resource.
			if(kdInit.Dp is not DruckParamsPositionPunkteBewertung dp)
                return;

            Resource=kdInit.Resource;
            bool zuschlags=kdInit.K is ZuschlagsKriterium;
            // The suffix tells the two criterion kinds apart: index 3 becomes "3Z" for a
            // ZuschlagsKriterium and "3E" otherwise. Without a criterion the index is empty.
            base.PosIndex=kdInit.K!=null?kdInit.K.Index+(zuschlags?"Z":"E"):"";
            base.Level=1;
            base.Hg="";
            base.Og="";
            base.Lg="";
            base.Ulg="";
            base.DotBetweenLgAndUlg=!string.IsNullOrEmpty(Ulg)?".":"";
            base.PosNumber=kdInit.K!=null?kdInit.K.Index:"";
            base.PosSign="";
            base.MehrfachKz="";
            base.IsWesentlich=false;

            base.FormFeed=false;
            base.PrintPosNumber=kdInit.K!=null?kdInit.K.Index:"";
            base.LbNumber=LbBezeichnung="";
            base.Stichwort=kdInit.K!=null?kdInit.K.Bezeichnung:"";
            if(dp.StichwortCapitalized)
                base.Stichwort=Stichwort.ToUpper();
            base.Menge="";
            base.Pv="";
            base.Zz="";
            base.Einheit="";
            base.HasEinheit=false;
            base.IsVorbemerkung=false;
            base.Langtext = kdInit.K!=null?AvaText.Global.InternalToDevXRtf(kdInit.Reds, kdInit.K.Langtext, kdInit.Pp):"";
            if(kdInit.K is ZuschlagsKriterium kZuschlag)
			{
				// Numbers use the quantity format setting NfpMengen, and the weighting is labelled
				// as a percentage.
				MinPunkte=Resource.GetString("Punktebewertung_Min",PrintResourceLanguage.First)+": "+ConvertUtils.DecimalToString(kZuschlag.MinPoints,dp.NfpMengen);
				MaxPunkte=Resource.GetString("Punktebewertung_Max",PrintResourceLanguage.First)+": "+ConvertUtils.DecimalToString(kZuschlag.MaxPoints,dp.NfpMengen);
				Weighting=Resource.GetString("Punktebewertung_Weighting",PrintResourceLanguage.First)+": "+ConvertUtils.DecimalToString(kZuschlag.Weighting,dp.NfpMengen)+" [%]";
				Berechnungsmodell=kZuschlag.ToString(dp.NfpMengen);
				Dictionary<string,decimal> kValuePointMap=((ZuschlagsKriterium)kdInit.K).ValuePointMap;
                // ValueTable stays null when the criterion is not a ZuschlagsKriterium or its map
                // is null or empty. Otherwise it is a new dictionary holding the same entries.
                if(kValuePointMap != null && kValuePointMap.Count > 0)
                {
                    ValueTable=new Dictionary<string, decimal>();
                    foreach(KeyValuePair<string, decimal> kValuePoint in ((ZuschlagsKriterium)kdInit.K).ValuePointMap)
                    {
                        ValueTable.Add(kValuePoint.Key, kValuePoint.Value);
                    }
                }
			}
		}
    }
}
