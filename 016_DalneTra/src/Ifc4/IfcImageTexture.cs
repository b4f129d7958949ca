/*
 * Image texture that adds a single required URI reference to the inherited surface texture
 * attributes, read last and printed last in debug output.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4;

public class IfcImageTexture : IfcSurfaceTexture
{
	private IfcURIReference uRLReference;

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting += 1;
		base.DoDebug(ref ds);
		ds.nesting -= 1;
		IfcType.DebugType(uRLReference, ref ds.firstAttrib);
		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

	public override string TypeString()
	{
		return "IFCIMAGETEXTURE";
	}

	public IfcURIReference URLReference { get { return uRLReference; } }

	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting += 1;
		base.ReadStep(rs);
		rs.reader.nesting -= 1;
		RStepDelimiter delim = RStepDelimiter.Komma;
		// As the only own attribute it is also the last, so the outermost call expects the closing
		// parenthesis after it.
		if (rs.reader.nesting == 0)
			delim = RStepDelimiter.KommaParen;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string s))
			uRLReference = new(s);
	}
}
