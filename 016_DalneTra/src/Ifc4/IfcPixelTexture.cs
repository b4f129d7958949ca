/*
 * A texture given as raw pixel data: width, height and the number of colour components, all
 * required, followed by a required list of binary pixel values. ReadStep reads these after the
 * inherited texture fields. DoDebug prints the three integers, then the list in parentheses.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcPixelTexture : IfcSurfaceTexture {
private IfcInteger width;
private IfcInteger height;
private IfcInteger colourComponents;
private ListOf_IfcBinary_1_n pixel;

public override void DoDebug(ref DebugStruct ds) {
	ds.nesting++;
	base.DoDebug(ref ds);
	ds.nesting--;
	IfcType.DebugType(width, ref ds.firstAttrib);
	IfcType.DebugType(height, ref ds.firstAttrib);
	IfcType.DebugType(colourComponents, ref ds.firstAttrib);
	var firstAttrib = true;
	if (DebugListOpen(Pixel, ref ds.firstAttrib)) {
		foreach (var val in Pixel)
			IfcType.DebugType(val, ref firstAttrib);
		System.Console.Write(")");
	}
	if (ds.nesting == 0)
		System.Console.WriteLine(")");
}

public override string TypeString()
{
	return "IFCPIXELTEXTURE";
}

public IfcInteger Width => width;

public IfcInteger Height => height;

public IfcInteger ColourComponents => colourComponents;

public ListOf_IfcBinary_1_n Pixel => pixel;

public override void ReadStep(IfcReadStruct rs) {
	rs.reader.nesting++;
	base.ReadStep(rs);
	rs.reader.nesting--;
	var delim = RStepDelimiter.Komma;
	if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out var val))
		width = new IfcInteger(val);
	if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out val))
		height = new IfcInteger(val);
	if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out val))
		colourComponents = new IfcInteger(val);
	if (rs.reader.nesting == 0)
		delim = RStepDelimiter.KommaParen;
	// The list is the last attribute, so it is closed with KommaParen only at top level. Items are
	// read with KommaParen until ReadAttrib sets end, and only items for which it returns true are
	// stored, each wrapped as an IfcBinary from its raw text.
	if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
		pixel = new ListOf_IfcBinary_1_n();
		var end = false;
		while (!end) {
			if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string sbuf, ref end))
				pixel.Add(new IfcBinary(sbuf));
		}

		rs.reader.ReadListEnd(delim);
	}}}
