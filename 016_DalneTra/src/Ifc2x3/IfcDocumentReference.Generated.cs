using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;


namespace DalneTra.Ifc2x3;

////<summary>
///Definition from IFC2x3: <para>
/// </para><para>
/// 
/// 
/// The document reference defines a information resource containing information needed as
/// part of the project documentation.</para>
/// <para>
/// 
/// </para><para>
/// NOTE  The IfcDocumentInformation may no carry the actual content of the document.
/// It may instead reference an external document holding the information to be provided.</para>
/// <para>
/// 
/// </para><para>
/// HISTORY  New entity in IFC Release 1.0.</para>
/// <para>
/// </para><summary>
///
/// <summary>
public class IfcDocumentReference : IfcExternalReference {

///<summary>
///Returns entity type name string
///</summary>
public override string TypeString(){ 	return "IFCDOCUMENTREFERENCE"; 	}





/// <summary>
/// Adds no attributes of its own; the nesting step only ensures the base printout is closed once
/// here.
/// </summary>
public override void DoDebug(ref IfcEntity.DebugStruct ds) {
	ds.nesting++;
	base.DoDebug(ref ds);
	ds.nesting--;
 	if(ds.nesting == 0) Console.WriteLine(")");
}



/// <summary>
/// Adds no attributes, so reading is entirely the base type's; nesting is not raised, so the base
/// still treats itself as outermost and ends at ")".
/// </summary>
public override void ReadStep(IfcReadStruct rs) {
	base.ReadStep(rs);
}



} 	////End of auto-generated code

//
// Human edited from here onwards...
//
