/*
 * Wraps a DateTime in three separate classes so dates, times of day and year-month values stay
 * distinct types.
 */
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.FileOperations.Dtr.Gaeb.Utils;
using System;
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
	public class Date
	{
		public DateTime dt;
	}

	public class Time
	{
		public DateTime dt;
	}

	public class YearMonth
	{
		public DateTime dt;
	}

}
