/*
 * Holds a list of IfcPositiveInteger values, reads it from STEP list syntax and prints it.
 * ReadStep opens an optional list, reads values until the reader reports the closing parenthesis,
 * then lets ReadListEndList consume it. Add creates the list on first use and ignores null.
 */
using System;
using System.Collections.Generic;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// IfcArcIndex extends List of IfcPositiveInteger.
    /// </summary>
    public class IfcArcIndex : IfcListType
    {
		private ListOf_IfcPositiveInteger_3_3 liste;

		public override void DoDebug()
		{
			Console.Write("(");
			bool first = true;
			foreach(IfcPositiveInteger ip in liste)
			{
				if (!first)
				{
					Console.Write(", ");
				}
				first = false;
				ip.DoDebug();
			}
			Console.Write(")");
		}


        public override string TypeString()
        {
            return "IFCARCINDEX";
        }

		public void Add(IfcPositiveInteger ifctype)
		{
			if (ifctype != null)
			{
				if (liste == null)
				{
					liste = new ListOf_IfcPositiveInteger_3_3();
				}
				liste.Add(ifctype);
			}
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			RStepDelimiter delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
			{
				liste = new ListOf_IfcPositiveInteger_3_3();
				bool found = false;
				while (found == false)
				{
					// found turns true when a value is followed by the list's ')', which stays
					// unread for ReadListEndList. Unset values return false and are not added, so
					// "(1,$,3)" stores 1 and 3.
					if (rs.reader.ReadAttrib(RStepOccurrence.Optional, delim, out string val, ref found))
					{
						liste.Add(new IfcPositiveInteger(val));
					}
				}
				rs.reader.ReadListEndList(delim);
			}
		}

	}
}
