using System;
using System.Collections.Generic;
using System.Linq;
using ParamCollection=System.Collections.Generic.IDictionary<string, object>;
using IFCDOC;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
/// <summary>
/// A connected face set to represent a closed shell. A closed shell defines a region along the directions of the surface normals of its faces [ISO 10303-42]. For a closed shell, the faces always enclose a volume.<br>
/// - NOTE&nbsp;&nbsp;IFC does not provide the capability of representing a shell of negative (inverse) volume.
/// </summary>
/// <remarks>
/// HISTORY:&nbsp;&nbsp;New entity in IFC Release 1.0.
/// </remarks>
public class IfcClosedShell : IfcConnectedFaceSet
{
	/// <summary>
	/// Each DoDebug raises nesting around the base call so the supertype's attributes print without
	/// closing the line. Only the outermost call, back at zero, writes the closing parenthesis.
	/// </summary>
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
ds.nesting++;
base.DoDebug(ref ds);
ds.nesting--;
if (ds.nesting == 0 ) Console.WriteLine(")");

	}
public override string TypeString() { return "IFCCLOSEDSHELL"; } 

	/// <summary>
	/// This entity adds no attributes, so it reads straight through the supertype without touching
	/// the nesting counter. The supertype then reads the final attribute and closes the record
	/// itself.
	/// </summary>
	public override void ReadStep(IfcReadStruct rs)
	{
base.ReadStep(rs);

	}
}
/// <summary>
/// This type of energy conversion device convert electricity into thermal energy providing heating to the space which it serves. This may be a grille, register of diffusers.
/// </summary>
public class IfcCoil : IfcEnergyConversionDevice
{
private DalneTra.Ifc4.Enums.IfcCoilTypeEnum predefinedType;
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
ds.nesting++;
base.DoDebug(ref ds);
ds.nesting--;
DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
if (ds.nesting == 0 ) Console.WriteLine(")");

	}
public override string TypeString() { return "IFCCOIL"; } 
public DalneTra.Ifc4.Enums.IfcCoilTypeEnum PredefinedType { get { return predefinedType;} }

	public override void ReadStep(IfcReadStruct rs)
	{
// The counter is raised so the supertype reads its attributes with a plain comma delimiter. Only
// the most derived class, seeing zero again, reads the last attribute of the record with the
// comma-or-parenthesis delimiter that closes it.
rs.reader.nesting++;
base.ReadStep(rs);
rs.reader.nesting--;
// The delimiter is switched only because PredefinedType is the last attribute of the record. A
// subclass that adds attributes keeps the nesting above zero here, so this stays a plain comma.
RStepDelimiter delim = RStepDelimiter.Komma;
if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

string str0;
// If parsing fails, or the value is absent because it is optional, predefinedType ends up holding
// the enum value 0. TransferData then treats that value as unset.
if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out str0)) Enum.TryParse<DalneTra.Ifc4.Enums.IfcCoilTypeEnum>(str0, out predefinedType);

	}
	public override void TransferData(IfcTransfer ts)
	{
// Only the outermost call opens the entity. If EntityBegin declines it, nothing is written,
// including the supertype data and any attached data.
if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
ts.nesting++;
base.TransferData(ts);
ts.nesting--;
// An enum equal to 0 is written only when the transfer layer does not ask to skip unset enums.
if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
// Attached data and the entity end are emitted once, by the outermost class. Nested base calls
// only add attributes.
if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }

	}
}
/// <summary>
/// A coil type is a set of attributes that apply to occurrences of coils. It is used to define that part of a coil's characteristics that are common to all occurrences of a certain type.
/// </summary>
public class IfcCoilType : IfcEnergyConversionDeviceType
{
private DalneTra.Ifc4.Enums.IfcCoilTypeEnum predefinedType;
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
ds.nesting++;
base.DoDebug(ref ds);
ds.nesting--;
DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
if (ds.nesting == 0 ) Console.WriteLine(")");

	}
public override string TypeString() { return "IFCCOILTYPE"; } 
public DalneTra.Ifc4.Enums.IfcCoilTypeEnum PredefinedType { get { return predefinedType;} }

	public override void ReadStep(IfcReadStruct rs)
	{
rs.reader.nesting++;
base.ReadStep(rs);
rs.reader.nesting--;
RStepDelimiter delim = RStepDelimiter.Komma;
if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

string str0;
// Here the attribute is required, unlike on the occurrence class. A value that fails to parse
// still leaves predefinedType at 0.
if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out str0)) Enum.TryParse<DalneTra.Ifc4.Enums.IfcCoilTypeEnum>(str0, out predefinedType);

	}
	public override void TransferData(IfcTransfer ts)
	{
if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
ts.nesting++;
base.TransferData(ts);
ts.nesting--;
if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }

	}
}
/// <summary>
/// A colour in the RGB colour space.
/// </summary>
public class IfcColourRgb : IfcColourSpecification
{
private IfcNormalisedRatioMeasure red;
private IfcNormalisedRatioMeasure green;
private IfcNormalisedRatioMeasure blue;
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
ds.nesting++;
base.DoDebug(ref ds);
ds.nesting--;
IfcType.DebugType(red, ref ds.firstAttrib);IfcType.DebugType(green, ref ds.firstAttrib);IfcType.DebugType(blue, ref ds.firstAttrib);
if (ds.nesting == 0 ) Console.WriteLine(")");

	}
public override string TypeString() { return "IFCCOLOURRGB"; } 
public IfcNormalisedRatioMeasure Red { get { return red;} }
public IfcNormalisedRatioMeasure Green { get { return green;} }
public IfcNormalisedRatioMeasure Blue { get { return blue;} }

	public override void ReadStep(IfcReadStruct rs)
	{
rs.reader.nesting++;
base.ReadStep(rs);
rs.reader.nesting--;
// The delimiter stays a comma for red and green. Only blue, the last attribute, may end the
// record.
RStepDelimiter delim = RStepDelimiter.Komma;
string str0;
if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out str0)) red=new IfcNormalisedRatioMeasure(str0);
if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out str0)) green=new IfcNormalisedRatioMeasure(str0);

// This switch must stay between green and blue. Moving it earlier would make the reader expect the
// record to close after the wrong attribute.
if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out str0)) blue=new IfcNormalisedRatioMeasure(str0);

	}
}
/// <summary>
/// A list of colours in an RGB colour space, appropriate to represent a colour map.
/// </summary>
public class IfcColourRgbList : IfcPresentationItem
{
private ListOf_ListOf_IfcNormalisedRatioMeasure_1_n_3_3 colourList;
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
ds.nesting++;
base.DoDebug(ref ds);
ds.nesting--;
// The output nests one parenthesised triple per colour inside the outer list, for example ((0.1,
// 0.2, 0.3), (1., 0., 0.)).
if (DebugListOpen(ColourList, ref ds.firstAttrib)) { bool bfirst1=true; foreach(ListOf_IfcNormalisedRatioMeasure_3_3 o0 in ColourList) { if (!bfirst1) { Console.Write(", "); }; bfirst1 = false; Console.Write("("); bool bfirst2=true; foreach(IfcNormalisedRatioMeasure o1 in o0) { IfcType.DebugType(o1, ref bfirst2); } Console.Write(")"); } Console.Write(")"); }
if (ds.nesting == 0 ) Console.WriteLine(")");

	}
public override string TypeString() { return "IFCCOLOURRGBLIST"; } 
public ListOf_ListOf_IfcNormalisedRatioMeasure_1_n_3_3 ColourList { get { return colourList;} }

	public override void ReadStep(IfcReadStruct rs)
	{
rs.reader.nesting++;
base.ReadStep(rs);
rs.reader.nesting--;
RStepDelimiter delim = RStepDelimiter.Komma;
// ColourList is the only attribute read here, so the outer list itself carries the record-closing
// delimiter.
if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
{
	colourList = new ListOf_ListOf_IfcNormalisedRatioMeasure_1_n_3_3();
	bool bFinalValue = false;
	// The outer loop runs once per inner colour triple. It stops when ReadListEndList reports that
	// the outer list has closed, or when an inner list fails to begin.
	while (!bFinalValue)
	{
		// This is set to true first so that, if an inner list does not begin, the loop ends
		// instead of spinning.
		bFinalValue = true;
		if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
		{
			ListOf_IfcNormalisedRatioMeasure_3_3 sub2 = new ListOf_IfcNormalisedRatioMeasure_3_3();
			bool bFinalValue2 = false;
			// The reader sets bFinalValue2 when it meets the closing parenthesis of the triple.
			// Absent values are skipped rather than added, so a triple may hold fewer than three
			// entries.
			while (!bFinalValue2)
			{
				string str;
				if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out str, ref bFinalValue2))
				{
					sub2.Add(new IfcNormalisedRatioMeasure(str));
				}
			}
			colourList.Add(sub2);
			bFinalValue = rs.reader.ReadListEndList(RStepDelimiter.KommaParen);
		}
	}
	// The outer list end is consumed with the record delimiter, which closes the entity at nesting
	// zero.
	rs.reader.ReadListEnd(delim);
}

	}
}
/// <summary>
/// Abstract supertype of any colour specification being either based on the RGB or CMYK ISO standard.
/// </summary>
public class IfcColourSpecification : IfcPresentationItem
{
private IfcLabel name;
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
ds.nesting++;
base.DoDebug(ref ds);
ds.nesting--;
IfcType.DebugType(name, ref ds.firstAttrib);
// This class prints " ... " rather than ")" when it is outermost, unlike the other classes here.
if (ds.nesting == 0 ) Console.WriteLine(" ... ");

	}
public override string TypeString() { return "IFCCOLOURSPECIFICATION"; } 
public IfcLabel Name { get { return name;} }

	public override void ReadStep(IfcReadStruct rs)
	{
rs.reader.nesting++;
base.ReadStep(rs);
rs.reader.nesting--;
RStepDelimiter delim = RStepDelimiter.Komma;
if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

string str0;
// Name is optional. When it is absent, name stays null.
if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out str0)) name=new IfcLabel(str0);

	}
}
/// <summary>
/// A column is an upright framing component that is subject to axial compression.
/// </summary>
/// <remarks>
/// HISTORY&nbsp;&nbsp;New entity in IFC2x2.<br>
/// IFC4 CHANGE - No new definitions. Enumerations are adjusted to meet ISO conventions.
/// </remarks>
public class IfcColumn : IfcBuildingElement
{
private DalneTra.Ifc4.Enums.IfcColumnTypeEnum predefinedType;
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
ds.nesting++;
base.DoDebug(ref ds);
ds.nesting--;
DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
if (ds.nesting == 0 ) Console.WriteLine(")");

	}
public override string TypeString() { return "IFCCOLUMN"; } 
public DalneTra.Ifc4.Enums.IfcColumnTypeEnum PredefinedType { get { return predefinedType;} }

	public override void ReadStep(IfcReadStruct rs)
	{
rs.reader.nesting++;
base.ReadStep(rs);
rs.reader.nesting--;
RStepDelimiter delim = RStepDelimiter.Komma;
if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

string str0;
if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out str0)) Enum.TryParse<DalneTra.Ifc4.Enums.IfcColumnTypeEnum>(str0, out predefinedType);

	}
	public override void TransferData(IfcTransfer ts)
	{
if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
ts.nesting++;
base.TransferData(ts);
ts.nesting--;
if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }

	}
}
/// <summary>
/// This subtype of IfcColumn handles regular columns. For details regarding the attribute usage please refer to the base definition IfcColumn.
/// </summary>
/// <remarks>
/// IFC4 CHANGE&nbsp;&nbsp;No new attributes defined.
/// </remarks>
public class IfcColumnStandardCase : IfcColumn
{
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
ds.nesting++;
base.DoDebug(ref ds);
ds.nesting--;
if (ds.nesting == 0 ) Console.WriteLine(")");

	}
public override string TypeString() { return "IFCCOLUMNSTANDARDCASE"; } 

	public override void ReadStep(IfcReadStruct rs)
	{
// This class adds no attributes and leaves nesting alone, so IfcColumn reads PredefinedType as the
// last attribute and closes the record.
base.ReadStep(rs);

	}
	public override void TransferData(IfcTransfer ts)
	{
// The type string passed is this subclass's, but the attributes come entirely from IfcColumn. The
// base call runs with nesting above zero, so it neither reopens nor closes the entity.
if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
ts.nesting++;
base.TransferData(ts);
ts.nesting--;
if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }

	}
}
/// <summary>
/// A column type defines a set of attributes that shall apply to occurrences of the column type. It is used to define that part of a column's characteristics that are common to all occurrences of the type.
/// </summary>
public class IfcColumnType : IfcBuildingElementType
{
private DalneTra.Ifc4.Enums.IfcColumnTypeEnum predefinedType;
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
ds.nesting++;
base.DoDebug(ref ds);
ds.nesting--;
DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
if (ds.nesting == 0 ) Console.WriteLine(")");

	}
public override string TypeString() { return "IFCCOLUMNTYPE"; } 
public DalneTra.Ifc4.Enums.IfcColumnTypeEnum PredefinedType { get { return predefinedType;} }

	public override void ReadStep(IfcReadStruct rs)
	{
rs.reader.nesting++;
base.ReadStep(rs);
rs.reader.nesting--;
RStepDelimiter delim = RStepDelimiter.Komma;
if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

string str0;
if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out str0)) Enum.TryParse<DalneTra.Ifc4.Enums.IfcColumnTypeEnum>(str0, out predefinedType);

	}
	public override void TransferData(IfcTransfer ts)
	{
if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
ts.nesting++;
base.TransferData(ts);
ts.nesting--;
if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }

	}
}
/// <summary>
/// This subtype of IfcFlowTerminal is used to represent any device that is used for the specific purpose of transmitting, receiving or processing information over time (for example in the form of data or speech); IfcCommunicationsAppliance is used for IT, audio-visual and telephone applications.
/// </summary>
/// <remarks>
/// IFC4 CHANGE  HISTORY&nbsp;&nbsp;Introduced in IFC4 in generic form to encompass IT, audio visual and telephone applications (but not electrical in general, which is handled through IfcElectricAppliance).
/// </remarks>
public class IfcCommunicationsAppliance : IfcFlowTerminal
{
private DalneTra.Ifc4.Enums.IfcCommunicationsApplianceTypeEnum predefinedType;
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
ds.nesting++;
base.DoDebug(ref ds);
ds.nesting--;
DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
if (ds.nesting == 0 ) Console.WriteLine(")");

	}
public override string TypeString() { return "IFCCOMMUNICATIONSAPPLIANCE"; } 
public DalneTra.Ifc4.Enums.IfcCommunicationsApplianceTypeEnum PredefinedType { get { return predefinedType;} }

	public override void ReadStep(IfcReadStruct rs)
	{
rs.reader.nesting++;
base.ReadStep(rs);
rs.reader.nesting--;
RStepDelimiter delim = RStepDelimiter.Komma;
if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

string str0;
if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out str0)) Enum.TryParse<DalneTra.Ifc4.Enums.IfcCommunicationsApplianceTypeEnum>(str0, out predefinedType);

	}
	public override void TransferData(IfcTransfer ts)
	{
if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
ts.nesting++;
base.TransferData(ts);
ts.nesting--;
if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }

	}
}
/// <summary>
/// The type object IfcComminicationsApplianceType defines a particular type of communication appliance that may be referenced by occurrence objects through an IfcRelDefinesByType relationship.
/// </summary>
/// <remarks>
/// IFC4 CHANGE&nbsp;&nbsp;This entity has been added as a supertype.
/// </remarks>
public class IfcCommunicationsApplianceType : IfcFlowTerminalType
{
private DalneTra.Ifc4.Enums.IfcCommunicationsApplianceTypeEnum predefinedType;
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
ds.nesting++;
base.DoDebug(ref ds);
ds.nesting--;
DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
if (ds.nesting == 0 ) Console.WriteLine(")");

	}
public override string TypeString() { return "IFCCOMMUNICATIONSAPPLIANCETYPE"; } 
public DalneTra.Ifc4.Enums.IfcCommunicationsApplianceTypeEnum PredefinedType { get { return predefinedType;} }

	public override void ReadStep(IfcReadStruct rs)
	{
rs.reader.nesting++;
base.ReadStep(rs);
rs.reader.nesting--;
RStepDelimiter delim = RStepDelimiter.Komma;
if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

string str0;
if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out str0)) Enum.TryParse<DalneTra.Ifc4.Enums.IfcCommunicationsApplianceTypeEnum>(str0, out predefinedType);

	}
	public override void TransferData(IfcTransfer ts)
	{
if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
ts.nesting++;
base.TransferData(ts);
ts.nesting--;
if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }

	}
}
/// <summary>
/// The IfcComplexProperty represents a collection of IfcProperties, the semantics of its combination is defined in the attribute <i>UsageName</i>.
/// </summary>
/// <remarks>
/// HISTORY&nbsp;&nbsp;New entity in IFC2x.
/// </remarks>
/// <example>
/// 
/// The IfcComplexProperty is created by use of function
/// <pre><code>FUNCTION&nbsp;&nbsp;Ifc_Make_Complex_Property(
/// 		name : IfcIdentifier;
/// 		description : OPTIONAL IfcText;
/// 		usage : STRING;
/// 		properties : LIST [1:?] OF IfcProperty) : IfcComplexProperty;
/// </code></pre>
/// 
/// The resulting name of the created property is '<i>name</i>[<i>usage</i>]', 
/// for instance '<i>Material[Floor</i>]' for the complex property of IfcMaterialProperties for a complex material used in floors.
/// </example>
/// <example>
/// 
/// <pre><code>  complexProp := Ifc_Make_Complex_Property(
///         'Material', 'Multi layer external wall composition', 'Wall', 
///         LIST( material1, material2, material3));
/// </code></pre>
/// </example>
public class IfcComplexProperty : IfcProperty
{
private IfcIdentifier usageName;
private SetOf_IfcProperty_1_n hasProperties;
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
ds.nesting++;
base.DoDebug(ref ds);
ds.nesting--;
IfcType.DebugType(usageName, ref ds.firstAttrib);bool bfirst3 = true; if (DebugListOpen(HasProperties, ref ds.firstAttrib)) { foreach(IfcId o0 in HasProperties) { DebugIfcId(o0, ref bfirst3); } Console.Write(")"); }
if (ds.nesting == 0 ) Console.WriteLine(")");

	}
public override string TypeString() { return "IFCCOMPLEXPROPERTY"; } 
public IfcIdentifier UsageName { get { return usageName;} }
public SetOf_IfcProperty_1_n HasProperties { get { return hasProperties;} }

	public override void ReadStep(IfcReadStruct rs)
	{
rs.reader.nesting++;
base.ReadStep(rs);
rs.reader.nesting--;
RStepDelimiter delim = RStepDelimiter.Komma;
string str0;
// UsageName is read with a comma because HasProperties still follows.
if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out str0)) usageName=new IfcIdentifier(str0);

// The switch is placed after UsageName so that only the property list may close the record.
if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
{
	hasProperties = new SetOf_IfcProperty_1_n();
	bool bFinalValue = false;
	// Each member id is read with a comma-or-parenthesis delimiter. The reader sets bFinalValue at
	// the closing parenthesis, and absent ids are skipped.
	while (!bFinalValue)
	{
		IfcId iso0;
		if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out iso0, ref bFinalValue))
		hasProperties.Add(iso0);
	}
	rs.reader.ReadListEnd(delim);
}

	}
	public override void TransferData(IfcTransfer ts)
	{
// Complex properties are emitted only when the transfer layer accepts properties. Otherwise the
// whole subtree, including the member properties, is skipped.
if (!ts.TransferProperty()) return;
// This uses nestingProperty rather than nesting, so the property bracketing is counted separately
// from entity bracketing.
if (ts.nestingProperty == 0 && !ts.PropertyBegin(TypeString(), this.Name.Val)) return;
ts.nestingProperty++;
base.TransferData(ts);
ts.nestingProperty--;
TypeTransferData(ts, usageName, "UsageName");
if (hasProperties != null) 
{
	// Setting nestingProperty to zero makes every member property open and close its own property
	// block, as if it were top-level.
	var nestingBefore = ts.nestingProperty;
	ts.nestingProperty = 0;
	// An id with no matching entity in the database is skipped silently.
	foreach(IfcId id in HasProperties) { ifcDB.GetEntity(id.DbId)?.TransferData(ts); }
	// After the members have been written, nestingProperty is restored to its value before the
	// loop. The PropertyEnd check below depends on that value.
	ts.nestingProperty = nestingBefore;
}
if (ts.nestingProperty == 0) ts.PropertyEnd();

	}
}
/// <summary>
/// IfcComplexPropertyTemplate defines a template type for one or more complex properties which all are IfcPropertySets, which then may become something like pset definitions.
/// </summary>
/// <remarks>
/// HISTORY&nbsp;&nbsp;New entity in Rel.2x.
/// </remarks>
/// <example>
/// 
/// The following selection of different IfcComplexPropertyTemplates defines a frequently used property set for different different building elements, in two variations:
/// <br>- simple use of IfcPropertySetTemplates hasing IfcPropertyTemplates as constraints for IfcProperties
/// <br>- hierarchical use of IfcPropertySetTemplates to further constraint attribute value names by selecting correct IfcSimpleProperties eventually, e.g. "Wall_AcousticInsulation" defines a value named "Wall_AcousticInsulation_AverageThickness" as well as "Wall_AcousticInsulation_Composition"...
/// </example>
/// <example>
/// 
/// <pre><code>#301709=IFCCOMPLEXPROPERTYTEMPLATE($,$,'Wall_AcousticInsulation','PSET_WALLCOMMON',(#205221,#205222,#205223,#205224),.COMPLEX.);
/// #205128=IFCCOMPLEXPROPERTYTEMPLATE($,$,'Window_SmokeStop','PSET_WINDOWCOMMON',(#205236),.COMPLEX.);
/// #205139=IFCCOMPLEXPROPERTYTEMPLATE($,$,'Slab_AcousticInsulation','PSET_SLABCOMMON',(#205253,#205254,#205255,#205256),.COMPLEX.);
/// #205150=IFCCOMPLEXPROPERTYTEMPLATE($,$,'Roof_AcousticInsulation','PSET_ROOFCOMMON',(#205270,#205271,#205272,#205273),.COMPLEX.);
/// #205212=IFCCOMPLEXPROPERTYTEMPLATE($,$,'Wall_AcousticInsulation',$,(#205221,#205222,#205223,#205224),.COMPLEX.);
/// #205221=IFCPROPERTYTEMPLATE($,$,'Wall_AcousticInsulation_AverageThickness','Average thickness of element, plus insulation',.P_SINGLEVALUE.,'IfcPositiveLengthMeasure','mm','0.0');
/// #205222=IFCPROPERTYTEMPLATE($,$,'Wall_AcousticInsulation_Composition','Composition of element and insulation',.P_SINGLEVALUE.,'IfcIdentifier','-',$);
/// #205223=IFCPROPERTYTEMPLATE($,$,'Wall_AcousticInsulation_Density','Averaged density of elemenent and insulation','P_SINGLEVALUE.,'IfcPositiveRatioMeasure','kg/m3','0.0');
/// #205224=IFCPROPERTYTEMPLATE($,$,'Wall_AcousticInsulation_Type','Acoustic insulation type of element',.P_SINGLEVALUE.,'IfcLabel','-',$);
/// #205228=IFCCOMPLEXPROPERTYTEMPLATE($,$,'Window_SmokeStop',$,(#205236),.COMPLEX.);
/// #205236=IFCPROPERTYTEMPLATE($,$,'Window_SmokeStop_Class','Class of fire rating.',.P_SINGLEVALUE.,'IfcLabel','-',$);
/// #205243=IFCCOMPLEXPROPERTYTEMPLATE($,$,'Slab_AcousticInsulation',$,(#205253,#205254,#205255,#205256),.COMPLEX);
/// #205253=IFCPROPERTYTEMPLATE($,$,'Slab_AcousticInsulation_AverageThickness','Average thickness of element, plus insulation',.P_SINGLEVALUE.,'IfcPositiveLengthMeasure','mm','0.0');
/// #205254=IFCPROPERTYTEMPLATE($,$,'Slab_AcousticInsulation_Composition','Composition of element and insulation',.P_SINGLEVALUE,'IfcIdentifier','-',$);
/// #205255=IFCPROPERTYTEMPLATE($,$,'Slab_AcousticInsulation_Density','Averaged density of element and insulation',.P_SINGLEVALUE.,'IfcPositiveRatioMeasure','kg/m3','0.0');
/// #205256=IFCPROPERTYTEMPLATE($,$,'Slab_AcousticInsulation_Type','Acoustic insulation type of element',.P_SINGLEVALUE.,'IfcLabel','-',$);
/// #205261=IFCCOMPLEXPROPERTYTEMPLATE($,$,'Roof_AcousticInsulation',$,(#205270,#205271,#205272,#205273),.COMPLEX.);
/// #205270=IFCPROPERTYTEMPLATE($,$,'Roof_AcousticInsulation_AverageThickness','Average thickness of element, plus insulation.',.P_SINGLEVALUE.,'IfcPositiveLengthMeasure','mm','0.0');
/// #205271=IFCPROPERTYTEMPLATE($,$,'Roof_AcousticInsulation_Composition','Composition of element and insulation',.P_SINGLEVALUE.,'IfcIdentifier','-',$);
/// #205272=IFCPROPERTYTEMPLATE($,$,'Roof_AcousticInsulation_Density','Averaged density of element and insulation',.P_SINGLEVALUE.,'IfcPositiveRatioMeasure','kg/m3','0.0');
/// #205273=IFCPROPERTYTEMPLATE($,$,'Roof_AcousticInsulation_Type','Acoustic insulation type of element',.P_SINGLEVALUE.,'IfcLabel','-',$);
/// </code></pre>
/// </example>
public class IfcComplexPropertyTemplate : IfcPropertyTemplate
{
private IfcLabel usageName;
private DalneTra.Ifc4.Enums.IfcComplexPropertyTemplateTypeEnum templateType;
private SetOf_IfcPropertyTemplate_1_n hasPropertyTemplates;
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
ds.nesting++;
base.DoDebug(ref ds);
ds.nesting--;
IfcType.DebugType(usageName, ref ds.firstAttrib);DebugEnum(templateType.ToString("G"), ref ds.firstAttrib);bool bfirst4 = true; if (DebugListOpen(HasPropertyTemplates, ref ds.firstAttrib)) { foreach(IfcId o0 in HasPropertyTemplates) { DebugIfcId(o0, ref bfirst4); } Console.Write(")"); }
if (ds.nesting == 0 ) Console.WriteLine(")");

	}
public override string TypeString() { return "IFCCOMPLEXPROPERTYTEMPLATE"; } 
public IfcLabel UsageName { get { return usageName;} }
public DalneTra.Ifc4.Enums.IfcComplexPropertyTemplateTypeEnum TemplateType { get { return templateType;} }
public SetOf_IfcPropertyTemplate_1_n HasPropertyTemplates { get { return hasPropertyTemplates;} }

	public override void ReadStep(IfcReadStruct rs)
	{
rs.reader.nesting++;
base.ReadStep(rs);
rs.reader.nesting--;
RStepDelimiter delim = RStepDelimiter.Komma;
string str0;
// UsageName and TemplateType are both optional. An absent TemplateType stays 0, which TransferData
// treats as unset.
if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out str0)) usageName=new IfcLabel(str0);
if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out str0)) Enum.TryParse<DalneTra.Ifc4.Enums.IfcComplexPropertyTemplateTypeEnum>(str0, out templateType);

if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

// Unlike in IfcComplexProperty, the template list is optional, so hasPropertyTemplates stays null
// when it is absent.
if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
{
	hasPropertyTemplates = new SetOf_IfcPropertyTemplate_1_n();
	bool bFinalValue = false;
	while (!bFinalValue)
	{
		IfcId iso0;
		if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out iso0, ref bFinalValue))
		hasPropertyTemplates.Add(iso0);
	}
	rs.reader.ReadListEnd(delim);
}

	}
	public override void TransferData(IfcTransfer ts)
	{
if (!ts.TransferPropertyDefinition()) return;
// This uses the entity nesting counter, but opens a property definition rather than an entity.
if (ts.nesting == 0 && !ts.PropertyDefinitionBegin(TypeString(), this.Name.Val)) return;
ts.nesting++;
base.TransferData(ts);
ts.nesting--;
TypeTransferData(ts, usageName, "UsageName");
// HasPropertyTemplates is not transferred here; only the usage name and the template type are.
if (!ts.IgnoreEnumsNotSet() || templateType != 0) ts.AddEnum("TemplateType", templateType.ToString("G"));
if (ts.nesting == 0) ts.PropertyDefinitionEnd();

	}
}
/// <summary>
/// A composite curve represents a curve composed of segments built from either straight line segments, circles, ellpases, B-spline curves, or specializations of any of these. The segments have the same local coordinate system as each other and follow each other in sequence with at least C0 continuity. The optional flag indicates if the representation is closed.
/// </summary>
/// <remarks>
/// HISTORY&nbsp;&nbsp;New type in IFC Release 1.5<br>
/// IFC4 CHANGE&nbsp;&nbsp;Curve segment is defined as an entity, rather than as a type
/// </remarks>
public class IfcCompositeCurve : IfcBoundedCurve
{
private ListOf_IfcCompositeCurveSegment_1_n segments;
private IfcLogical selfIntersect;
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
ds.nesting++;
base.DoDebug(ref ds);
ds.nesting--;
bool bfirst5 = true; if (DebugListOpen(Segments, ref ds.firstAttrib)) { foreach(IfcId o0 in Segments) { DebugIfcId(o0, ref bfirst5); } Console.Write(")"); }IfcType.DebugType(selfIntersect, ref ds.firstAttrib);
if (ds.nesting == 0 ) Console.WriteLine(")");

	}
public override string TypeString() { return "IFCCOMPOSITECURVE"; } 
public ListOf_IfcCompositeCurveSegment_1_n Segments { get { return segments;} }
public IfcLogical SelfIntersect { get { return selfIntersect;} }

	public override void ReadStep(IfcReadStruct rs)
	{
rs.reader.nesting++;
base.ReadStep(rs);
rs.reader.nesting--;
RStepDelimiter delim = RStepDelimiter.Komma;
string str0;
// Segments is read with a plain comma because SelfIntersect follows it, so the list end never
// closes the record.
if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
{
	segments = new ListOf_IfcCompositeCurveSegment_1_n();
	bool bFinalValue = false;
	while (!bFinalValue)
	{
		IfcId iso0;
		if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out iso0, ref bFinalValue))
		segments.Add(iso0);
	}
	rs.reader.ReadListEnd(delim);
}
// The delimiter switches only after the segment list, so that SelfIntersect is the attribute that
// closes the record.
if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out str0)) selfIntersect=new IfcLogical(str0);

	}
}
/// <summary>
/// Defines a composite curve that lies on a surface. Usually it is used to define a geometrically exact outer boundary of a face rather than a polygonal boundary.
/// </summary>
/// <remarks>
/// HISTORY&nbsp;&nbsp;New entity in IFC2x.
/// </remarks>
public class IfcCompositeCurveOnSurface : IfcCompositeCurve
{
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
ds.nesting++;
base.DoDebug(ref ds);
ds.nesting--;
if (ds.nesting == 0 ) Console.WriteLine(")");

	}
public override string TypeString() { return "IFCCOMPOSITECURVEONSURFACE"; } 

	public override void ReadStep(IfcReadStruct rs)
	{
// This adds no attributes and leaves nesting unchanged, so IfcCompositeCurve reads SelfIntersect
// as the record's last attribute.
base.ReadStep(rs);

	}
}
/// <summary>
/// A composite curve segment is a curve segment that is used within a composite curve.
/// </summary>
/// <remarks>
/// HISTORY&nbsp;&nbsp;New entity in IFC2x for correct representation of offset curves.<br>
/// IFC4 CHANGE&nbsp;&nbsp;Composite crve segment is now an entity.
/// </remarks>
public class IfcCompositeCurveSegment : IfcGeometricRepresentationItem
{
private DalneTra.Ifc4.Enums.IfcTransitionCode transition;
private IfcBoolean sameSense;
private IfcId parentCurve;
	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
ds.nesting++;
base.DoDebug(ref ds);
ds.nesting--;
DebugEnum(transition.ToString("G"), ref ds.firstAttrib);IfcType.DebugType(sameSense, ref ds.firstAttrib);DebugIfcId(parentCurve, ref ds.firstAttrib);
if (ds.nesting == 0 ) Console.WriteLine(")");

	}
public override string TypeString() { return "IFCCOMPOSITECURVESEGMENT"; } 
public DalneTra.Ifc4.Enums.IfcTransitionCode Transition { get { return transition;} }
public IfcBoolean SameSense { get { return sameSense;} }
public IfcId ParentCurve { get { return parentCurve;} }
	public IfcCurve GetParentCurve()
	{
		// This returns null when no parent curve was read. The as cast below also gives null when
		// the entity found is not an IfcCurve.
		if (parentCurve == null) return null;
		return ifcDB.GetEntity(parentCurve.DbId) as IfcCurve;
	}

	public override void ReadStep(IfcReadStruct rs)
	{
rs.reader.nesting++;
base.ReadStep(rs);
rs.reader.nesting--;
RStepDelimiter delim = RStepDelimiter.Komma;
string str0;
// Transition and SameSense are read with commas. A transition that fails to parse is left as enum
// value 0.
if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out str0)) Enum.TryParse<DalneTra.Ifc4.Enums.IfcTransitionCode>(str0, out transition);
if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out str0)) sameSense=new IfcBoolean(str0);

// ParentCurve is the last attribute, so only it may carry the record-closing delimiter.
if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref parentCurve);
	}
}
}
