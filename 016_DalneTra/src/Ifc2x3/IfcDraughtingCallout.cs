using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Linq;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Definition from IAI: A IfcDraughtingCallout is an annotation built from a set of draughting callout elements.
    /// </summary>
	public class IfcDraughtingCallout : IfcGeometricRepresentationItem
	{
		/// <summary>
		/// Contents
		/// </summary>
		private SetOf_IfcDraughtingCalloutElement_1_n contents;

		/// <summary>
		/// Direct view of all attributes in the entity instance.
		/// Polymorphic implementation in subclasses.
		/// </summary>
		/// <param name="ds">Recursion management structure.</param>
		public override void DoDebug(ref DebugStruct ds)
		{
			// Nesting keeps the base from closing the debug line before Contents is printed.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			bool firstitem = true;
			// The list is printed only when DebugListOpen opens it; the closing parenthesis is
			// written only in that case.
			if (DebugListOpen(Contents, ref ds.firstAttrib))
			{
				foreach (IfcDraughtingCalloutElement eb in Contents)
					DebugSelect(eb, ref firstitem);
				Console.Write(")");
			}
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		/// <summary>
		/// Needed to match string provided in STEP file with constant values defined for del DB
		/// </summary>
		/// <returns></returns>
		public override String TypeString()
		{
			return "IFCDRAUGHTINGCALLOUT";
		}

		/// <summary>
		/// <a href="http://www.buildingsmart-tech.org/ifc/IFC2x3/TC1/html/ifcpresentationdefinitionresource/lexical/ifcdraughtingcallout.htm#IfcDraughtingCallout-contents" target="_blank">View definition <sup>IfcDraughtingCallout.Contents </sup>
		/// </a>
		/// </summary>
		public SetOf_IfcDraughtingCalloutElement_1_n Contents
		{
			get
			{
				return contents;
			}
		}

		/// <summary>
		/// Populates class instance based on description line in the Part21 file.
		/// </summary>
		/// <param name="rs">Reads the line from the Part21 file using enumuerator like methods.</param>
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// Contents is the last attribute, so at the outermost level the list is followed by
			// the closing parenthesis.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				// A fresh set replaces any earlier contents each time the line is read.
				contents = new SetOf_IfcDraughtingCalloutElement_1_n();
				bool lastitem = false;
				while (!lastitem)
				{
					IfcBase eb;
					// Items inside the list are always separated by commas and ended by a
					// parenthesis, whatever the outer delimiter; lastitem is set by the reader at
					// the final item.
					if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out eb, ref lastitem))
						contents.Add(new IfcDraughtingCalloutElement(eb));
				}
				
				// The delimiter after the list depends on whether this entity is the outermost
				// one.
				rs.reader.ReadListEnd(delimiter);
			}
		}
	};
}
