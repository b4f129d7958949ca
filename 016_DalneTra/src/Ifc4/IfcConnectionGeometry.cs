/*
 * Parent of the connection-geometry entities, with no attributes of its own. Its ReadStep
 * therefore reads nothing, and the subclasses read their attributes right after calling it.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4
{
	/// <summary>
	/// https://standards.buildingsmart.org/IFC/RELEASE/IFC4/ADD2_TC1/HTML/schema/ifcstructuralelementsdomain/lexical/ifcconnectiongeometry.htm
	///  Spezialisierungen:
	///    IfcConnectionCurveGeometry
	///    IfcConnectionPointGeometry
	///      IfcConnectionPointEccentricity
	///    IfcConnectionSurfaceGeometry
	///    IfcConnectionVolumeGeometry
	///  
	/// </summary>
	public class IfcConnectionGeometry : IfcEntity
	{
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      // This is printed only when this class itself is the outermost caller.
      if (ds.nesting == 0)
        Console.WriteLine(" ... ");
    }

    public override string TypeString()
    {
      return "IFCCONNECTIONGEOMETRY";
    }


    public override void ReadStep(IfcReadStruct rs)
    {

    }
  }
}
