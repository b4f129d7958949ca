/*
 * Collects, for one position, the text each active bidder entered into one gap type, so bidders
 * can be compared side by side. AddLuecke runs once per gap of the current type with a shared
 * counter and adds one row per bidder to LueckenData, each with a numbered label, the bidder name
 * and the gap text as rich text.
 */
using LanbeVio.AvaText.DevX;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics.Calculations;
using LanbeVio.Logics.Parser;
using DevExpress.XtraRichEdit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;

namespace LanbeVio.Reporting.DataTypes
{
	public class BieterLueckenVergleichLueckenData
	{
		public BieterLueckenVergleichLueckenData(string typeNumber,string bieterName,string lueckenText)
		{
			TypeNumber=typeNumber;
			Bieter=bieterName;
			Lueckentext=lueckenText;
		}

		public string TypeNumber{get;set;}

		public string Bieter{get;set;}

		public string Lueckentext{get;set;}
	}


	public class BieterLueckenVergleichPositionData
	{
		public BieterLueckenVergleichPositionData(int posId)
		{
			PosId=posId;
			LueckenData=new List<BieterLueckenVergleichLueckenData>();
		}

		public int PosId{get;set;}

		public List<BieterLueckenVergleichLueckenData> LueckenData{get;set;}


		/// <summary>
		/// counter is passed by ref and raised first, so it becomes the 1-based number of this gap.
		/// Entering with 0 gives label 01 and reads lueckenList[0] for each bidder.
		/// </summary>
		public void AddLuecke(ref int counter,Position pd,Positionsluecke currentPl,CalculatedSpiegel cs, 
							  SortedDictionary<string,PositionCollection> ogUnitedMap,LanbeVio.Logics.Calculations.CalcEnums.ICalcGroup vg, RichEditDocumentServer reds, AvaResource resource, DruckParamsPositionLvBieterLueckenVergleich dp, AvaError ae)
		{
			counter++;
			ParseParamsDevX pp=new ParseParamsDevX(dp,dp.FLueckenContent,new IRefItem(pd),ae);
			pp.SpacingBack=0;
			pp.SpacingFront=0;
			foreach(BieterSpiegel bieter in cs.GetListOfActiveBieter(vg,100).OrderBy(b=>b.BieterNumber))
			{
				// When a united map is given, the index of the first entry for the position's
				// united index is used. It falls back to pd.PosIndex if the map is null or no
				// first entry exists, and the key must be present in the map.
				string posIndex=ogUnitedMap?[pd.UnitedPosIndex].FirstOrDefault()?.Index??pd.PosIndex;
				List<Positionsluecke> lueckenList=bieter.LueckenDictionary.GetLueckenForPosition(posIndex).Where(pl => pl.Typ==currentPl.Typ).ToList();
				string content=resource.GetString("Luecke_nicht_ausgefuellt",PrintResourceLanguage.First);
				// A bidder with fewer gaps of this type than counter keeps the placeholder text.
				if(lueckenList.Count>(counter-1))
					content=(string)lueckenList[counter-1].Text;
				// Escaping keeps characters such as < and & in the bidder text from being read as
				// markup before the paragraph is converted to RTF.
				content=AvaText.Global.InternalToDevXRtf(reds,"<p>"+SecurityElement.Escape(content)+"</p>",pp);
				LueckenData.Add(new BieterLueckenVergleichLueckenData(LueckeTypeNum(currentPl,counter, resource),bieter.Name,content));
			}
		}


		static string LueckeTypeNum(Positionsluecke pl,int counter, AvaResource resource)
		{
			string lueckeTyp=pl.Typ.ToString();
			if(pl.Typ==LueckenType.Ab)
				lueckeTyp=resource.GetString("Ausschreiber_Bieterluecke",PrintResourceLanguage.First);
			else if(pl.Typ==LueckenType.Bl || pl.Typ==LueckenType.Bo)
				lueckeTyp=resource.GetString("Bieterluecke",PrintResourceLanguage.First);
			// Types other than Ab, Bl and Bo keep their enum name. The counter is padded to two
			// digits, so counter 3 gives "<label> 03: ".
			return $"{lueckeTyp} {counter:00}: ";
		}
	}
}
