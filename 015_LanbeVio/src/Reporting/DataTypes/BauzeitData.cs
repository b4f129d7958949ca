using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Bauzeit;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.Logics;
using DevExpress.XtraRichEdit;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.Reporting.DataTypes
{
	/// <summary>
	/// One schedule row per position, with its time spans; Level 1 to 3 map to Hg, Og and Lg, every
	/// other level to Ulg.
	/// </summary>
	public class BauzeitData
	{
		public class ZeitAbschnitt
		{
			public string Index;
			public AvaDateTime StartDate{get;set;}

			public AvaDateTime EndDate{get;set;}

			public string Text{get;set;}

			public int RowId{get;set;}


			public ZeitAbschnitt()
			{
				StartDate=new AvaDateTime(false);
				EndDate=new AvaDateTime(false);
			}


			/// <summary>
			/// A span counts only when both dates are valid and start is not after end; equal dates
			/// give a one-day span.
			/// </summary>
			public bool IsValid()
			{
				return this.StartDate.IsValid()&&
					   this.EndDate.IsValid()&&
					   this.StartDate.ToDateTime()<=this.EndDate.ToDateTime();
			}


			/// <summary>
			/// Extract the ZeitAbschnitt-Lists from the BauzeitData-List and add it into one ZeitAbschnitt-List
			/// </summary>
			/// <param name="bzData"></param>
			/// <returns></returns>
			public static List<BauzeitData.ZeitAbschnitt> GetZeitAbschnitteFromBauzeitList(List<BauzeitData> bzData)
			{
				List<BauzeitData.ZeitAbschnitt> zaList=new List<ZeitAbschnitt>();
				foreach(BauzeitData data in bzData)
				{
					zaList.AddRange(data.Zeitabschnitte);
				}
				return zaList;
			}
		}

		public int Level;
		public string Id{get;set;}


		public string Position{get;set;}


		public string Stichwort{get;set;}


		public string Bauteil{get;set;}


		public PosTyp PosTyp
		{
			get
			{
				switch(Level)
				{
					case 1: return PosTyp.Hg;
					case 2: return PosTyp.Og;
					case 3: return PosTyp.Lg;
					default: return PosTyp.Ulg;
				}
			}
		}

		public List<BauzeitData.ZeitAbschnitt> Zeitabschnitte{get;set;}


		public BauzeitData()
		{
			Position="";
			Stichwort="";
			Level=0;
			Zeitabschnitte=new List<ZeitAbschnitt>();
			Bauteil="";
		}


		public BauzeitData(BauzeitItem bi)
		{
			Id=bi.PosIndex;
			Position=bi.Position;
			Stichwort=bi.Stichwort;
			Level=PosTypToLevel(bi.PosTyp);
			int count=1;
			Zeitabschnitte=new List<BauzeitData.ZeitAbschnitt>(count);
			// SetCount gives the list one slot before the span is written into it through AsSpan;
			// without it the list stays empty and index 0 is out of range.
			System.Runtime.InteropServices.CollectionsMarshal.SetCount(Zeitabschnitte,count);
			System.Runtime.InteropServices.CollectionsMarshal.AsSpan(Zeitabschnitte)[0]=new ZeitAbschnitt{StartDate=new AvaDateTime(bi.StartDate), EndDate=new AvaDateTime(bi.EndDate)};
			Bauteil="";
		}


		/// <summary>
		/// Inverse of the PosTyp getter; any type other than Hg, Og or Lg maps to 4.
		/// </summary>
		static int PosTypToLevel(PosTyp pt)
		{
			if(pt==PosTyp.Hg)
				return 1;
			else if(pt==PosTyp.Og)
				return 2;
			else if(pt==PosTyp.Lg)
				return 3;
			else
				return 4;
		}

		/// <summary>
		/// Put the ZeitAbschnitt from Zeitabschnitte into different rows (based
		/// on start and end date) 
		/// 
		/// </summary>
		public void SimplifyZeitabschnitte()
		{
			if(Zeitabschnitte==null)
				return;

			//when the date is simplified, all childs have to be set in the same row

			List<BauzeitData.ZeitAbschnitt> zeitAbschnitteNew=new List<BauzeitData.ZeitAbschnitt>();

			//all time spaces of the position and it's children dependant to their time indizies
			Dictionary<int,List<BauzeitData.ZeitAbschnitt>> zaDictionary=new Dictionary<int,List<BauzeitData.ZeitAbschnitt>>();


			//create all zeitabschnitt dependant to the time indizies
			foreach(BauzeitData.ZeitAbschnitt za in Zeitabschnitte.OrderBy(x=>x.Index))
			{
				//if the time span overlaps the indicated time spans, don't add it
				bool include=false;

				// Once a merge or containment is found, stop scanning the other rows.
				foreach(var zaDict in zaDictionary)
				{
					if(include)
						break;

					foreach(BauzeitData.ZeitAbschnitt zaEx in zaDict.Value)
					{
						if(zaEx.Text!=za.Text)
							continue;

						if(za.StartDate.ToDateTime()>zaEx.EndDate.ToDateTime())
							continue;

						if(za.EndDate.ToDateTime()<zaEx.StartDate.ToDateTime())
							continue;

						// A span lying inside an existing one adds nothing and is absorbed.
						if(za.StartDate.ToDateTime()>=zaEx.StartDate.ToDateTime()&&
						   za.EndDate.ToDateTime()<=zaEx.EndDate.ToDateTime())
						{
							include=true;
							break;
						}

						// Partial overlap: widen the existing span to cover both, e.g. 1-10 and
						// 5-15 become 1-15.
						if(zaEx.StartDate.ToDateTime()>za.StartDate.ToDateTime())
							zaEx.StartDate=new AvaDateTime(za.StartDate);
						if(zaEx.EndDate.ToDateTime()<za.EndDate.ToDateTime())
							zaEx.EndDate=new AvaDateTime(za.EndDate);
						include=true;
						break;
					}
				}

				//add the zeitabschnitt to the indicated dictionary or create one
				if(!include)
				{
					for(int i=0;i<99;i++)
					{
						if(!zaDictionary.TryGetValue(i,out List<BauzeitData.ZeitAbschnitt> zaList))
						{
							zaList=new List<ZeitAbschnitt>();
							zaDictionary.Add(i,zaList);
							zaDictionary[i].Add(za);
							break;
						}
						//if the new time space doesn't overlap, add it
						else if(zaList.All(zaEx => zaEx.EndDate.ToDateTime()<=za.StartDate.ToDateTime()||
												   zaEx.StartDate.ToDateTime()>=za.EndDate.ToDateTime()))
						{
							zaList.Add(za);
							break;
						}
					}
				}
			}

			//create the new zeitabschnitt-list from the past dictionary
			foreach(var zaDict in zaDictionary)
            {
                foreach(BauzeitData.ZeitAbschnitt zaNew in zaDict.Value)
                {
					// RowId becomes the row key, so rows are numbered from 0 in creation order.
					zaNew.RowId=zaDict.Key;
                    zeitAbschnitteNew.Add(zaNew);
                }
            }

			//clear the text if no different time space line is there
			if(zeitAbschnitteNew.Count>0) {
			if(zeitAbschnitteNew.All(x=>x.Index==zeitAbschnitteNew.First().Index)) {
				foreach(BauzeitData.ZeitAbschnitt za in zeitAbschnitteNew)	
					za.Text="";
			} }

			Zeitabschnitte=zeitAbschnitteNew;
		}

		/// <summary>
		/// search the minimum entered start date
		/// </summary>
		/// <param name="data"></param>
		/// <param name="minDate"></param>
		/// <param name="maxDate"></param>
		/// <param name="ae"></param>
		/// <returns></returns>
		public static AvaDateTime GetStartDate(List<BauzeitData.ZeitAbschnitt> data,DateTime minDate,DateTime maxDate,AvaError ae)
		{

			AvaDateTime startDate=new AvaDateTime(false);
			foreach(BauzeitData.ZeitAbschnitt za in data)
			{
				DateTime start=za.StartDate.ToDateTime();
				//get the Item with the minimum start date
				if(za.StartDate.IsValid()&&startDate.CompareTo(za.StartDate,AvaDateTime.DateComparison.DateTime)>0)
				{
					//check if in the whole datarange
					if(start>minDate&&start<maxDate)
						startDate=za.StartDate;
					else
						ae.OnError(za.Text,ErrorType.Error,string.Format("Datum {0} liegt außerhalb des erlaubten Bereichs!",za.StartDate.ToShortDateString()));
				}
			}

			return startDate;
		}
		/// <summary>
		/// search the maximum entered end date
		/// </summary>
		/// <param name="data"></param>
		/// <param name="minDate"></param>
		/// <param name="maxDate"></param>
		/// <param name="ae"></param>
		/// <returns></returns>
		public static AvaDateTime GetEndDate(List<BauzeitData.ZeitAbschnitt> data,DateTime minDate,DateTime maxDate,AvaError ae)
		{
			AvaDateTime endDate=new AvaDateTime(false);
			foreach(BauzeitData.ZeitAbschnitt za in data)
			{
				DateTime end=za.EndDate.ToDateTime();
				//get the item with the maximum end date
				if(za.EndDate.IsValid()&&za.EndDate.CompareTo(endDate,AvaDateTime.DateComparison.DateTime)>0)
				{
					//check if in the whole datarange
					if(end>minDate&&end<maxDate)
						endDate=za.EndDate;
					else
						ae.OnError(za.Index,ErrorType.Error,string.Format("Datum {0} liegt außerhalb des erlaubten Bereichs!",za.EndDate.ToShortDateString()));
				}
			}

			return endDate;
		}
	}
}
