using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Linq;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Definition from IAI: 
    /// A IfcEdgeFeature is an <a href="#IfcFeatureElementSubtraction">IfcFeatureElementSubtraction</a> applied to an edge of the shape of the relating building element. The feature can be used to parametrically defindes the building element, eg. a rebate. Typically, the  attribute <a href="#IfcFeatureElementSubtraction.Voids">Voids</a> shall not be used for an edge feature element.
    /// </summary>
	public class IfcEdgeFeature : IfcFeatureElementSubtraction
	{
		/// <summary>
		/// FeatureLength
		/// </summary>
		private IfcPositiveLengthMeasure featureLength;

		/// <summary>
		/// Direct view of all attributes in the entity instance.
		/// Polymorphic implementation in subclasses.
		/// </summary>
		/// <param name="ds">Recursion management structure.</param>
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugType(featureLength, ref ds.firstAttrib);
			// At the top level this prints " ... " instead of a closing parenthesis.
			if (ds.nesting == 0)
				Console.WriteLine(" ... ");
		}

		/// <summary>
		/// Needed to match string provided in STEP file with constant values defined for del DB
		/// </summary>
		/// <returns></returns>
		public override String TypeString()
		{
			return "IFCEDGEFEATURE";
		}

		/// <summary>
		/// <a href="http://www.buildingsmart-tech.org/ifc/IFC2x3/TC1/html/ifcproductextension/lexical/ifcedgefeature.htm#IfcEdgeFeature-featurelength" target="_blank">View definition <sup>IfcEdgeFeature.FeatureLength </sup>
		/// </a>
		/// </summary>

		public IfcPositiveLengthMeasure FeatureLength
		{
			get
			{
				return featureLength;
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
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			String str;
			// FeatureLength is optional; if it is absent the field stays as it was.
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out str))
				featureLength = new IfcPositiveLengthMeasure(str);
		}

		/// <summary>
		/// Passes the attribute values of the instance to the transfer structure.
		/// Only done as part of a subtype, never for the entity on its own.
		/// </summary>
		public override void TransferData(IfcTransfer ts)
		{
			// The entity is never transferred on its own: a top-level call writes nothing, because
			// no EntityBegin happens here.
			if (ts.nesting == 0)
				return;
			// Nesting is not raised here, because the calling subtype has already raised it.
			base.TransferData(ts);
			TypeTransferData(ts, featureLength, "FeatureLength");
		}
	};
}
