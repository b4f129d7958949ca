/*
 * Reads and prints a surface curve, which adds three required attributes, in this order, after
 * those of its curve base class: a reference to a 3D curve, a list of IfcPcurve ids and a
 * preferred representation enum. ReadStep handles the base first with the nesting counter raised,
 * so only the outermost call reads the enum as the record's last attribute. DoDebug prints in the
 * same order.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcSurfaceCurve : IfcCurve
    {
        private IfcId curve3D = null;
        private ListOf_IfcPcurve_1_2 associatedGeometry = null;
        private IfcPreferredSurfaceCurveRepresentation masterRepresentation = IfcPreferredSurfaceCurveRepresentation.NOTDEFINED; 

        public IfcId Curve3D { get { return curve3D; } }
	    /// <summary>
	    /// Returns null when no id was read or when the referenced entity is not an IfcCurve.
	    /// </summary>
	    public IfcCurve GetCurve3D()
                { return (curve3D == null) ? null : ifcDB.GetEntity(curve3D.DbId) as IfcCurve; }
        public ListOf_IfcPcurve_1_2 AssociatedGeometry { get { return associatedGeometry; } }
        public IfcPreferredSurfaceCurveRepresentation MasterRepresentation { get { return masterRepresentation; } }

	public override void DoDebug( ref DebugStruct ds )
	{   
		ds.nesting++;
		base.DoDebug( ref ds );
		ds.nesting--;

		DebugIfcId(curve3D, ref ds.firstAttrib);
		bool first = true;
		// A separate first flag handles separators inside the list, apart from ds.firstAttrib.
		if (DebugListOpen(AssociatedGeometry, ref ds.firstAttrib))
		{    
		    foreach(IfcId t in AssociatedGeometry)
				DebugIfcId(t, ref first);
			Console.Write(")");
		}
		DebugEnum(masterRepresentation.ToString("G"), ref ds.firstAttrib);

		if (ds.nesting == 0)
			Console.WriteLine(")");
	}
	
	public override string TypeString() { return "IFCSURFACECURVE"; }

	public override void ReadStep( IfcReadStruct rs )
	{
		rs.reader.nesting++;
		base.ReadStep( rs );
		rs.reader.nesting--;


		RStepDelimiter delim = RStepDelimiter.Komma;
		ReadNextIfcId(rs,
		    RStepOccurrence.Required,
		    delim,
		    ref curve3D);


		if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
		{
		    associatedGeometry = new ListOf_IfcPcurve_1_2();
		    bool end = false;
		    while (!end)
		    {
		        // Each id ends with either a comma or the closing parenthesis. The loop runs until
		        // the reader sets end, and only ids that are read successfully are added.
		        if (ReadIfcId(rs,
		            RStepOccurrence.Optional,
		            RStepDelimiter.KommaParen,
		            out IfcId dum, ref end))
		            associatedGeometry.Add(dum);
		    }
		    // Consumes the delimiter after the list, so the enum read below starts at the next
		    // attribute.
		    rs.reader.ReadListEnd(delim);
		}

		// last parameter
		if (rs.reader.nesting == 0)
			delim = RStepDelimiter.KommaParen;

			string iso;
		// A failed read keeps NOTDEFINED. A name that matches no member makes TryParse store the
		// enum's zero value.
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out iso))
			Enum.TryParse<IfcPreferredSurfaceCurveRepresentation>(iso, out masterRepresentation);
}
}
}
