/*
 * Writes the IFC file records back to the gzip-compressed store that IfcFileLoader reads. Before
 * the saver is built, GetWritablePath refuses to target an existing store whose root is not the
 * expected element or whose version is newer than 4.0. Run writes plain XML through the base saver
 * in the same flat order the loader expects, then compresses the finished file in place. Each
 * content's properties are split into compact value entries for properties the category's
 * prototype already defines and full "UP" definitions for everything else.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Ifc;

namespace LanbeVio.FileOperations.Internal.Elements;

public class IfcFileSaver() : XmlSaver(GetWritablePath(), null)
{
	/// <summary>
	/// Runs in the base-constructor call, so an incompatible existing file throws before the saver
	/// exists and nothing is overwritten. The whole existing file is decompressed just to read its
	/// root. A missing file, or a Version that parses to 4.0 or lower, yields the path. For
	/// example, Version "4.1" is greater than 4.0 and throws, while "3.0" passes.
	/// </summary>
	private static string GetWritablePath()
	{
		var path = Path.Combine(Globals.PathWork, "M3D", "IfcInfo.v4.ifh");

		if (File.Exists(path))
		{
			using (FileStream fs = File.OpenRead(path))
			using (GZipStream gz = new(fs, CompressionMode.Decompress))
			{
				var root = XDocument.Load(gz).Root;
				if (root?.Name != "SYDANIX-DALNETRA" ||
					!decimal.TryParse(root.Attribute("Version")?.Value, System.Globalization.NumberStyles.Number,
									 System.Globalization.CultureInfo.InvariantCulture, out decimal diskVersion) ||
					diskVersion > 4.0m)
				{
					throw new InvalidOperationException("Die IFC-Datendatei ist ungültig oder stammt aus einer neueren Programmversion und darf nicht überschrieben werden.");
				}
			}
		}
		return path;
	}

	public void Run(IfcFileCollection ifcFiles, string idsFile)
	{
		XmlSettings.Indent = false;

		WriteStartDocument();
		WriteStartElementWithProgramVersion("SYDANIX-DALNETRA", "Version", "4.0");

		foreach (var ifcFile in ifcFiles)
		{
			// Each "File" node is followed by its fields as sibling elements. This matches the
			// loader, which attaches every sibling to the most recent "File" node.
			ElementsSaver.WriteIfcFileContainer(GetWriter(), "File", ifcFile.FileInfo);
			WriteAvaDateTime(nameof(IfcFile.WriteTimeUtc), ifcFile.WriteTimeUtc, false);
			WriteBool(nameof(IfcFile.TransferInFillings), ifcFile.TransferInFillings, false);
			WriteString(nameof(IfcFile.FileDescription), ifcFile.FileDescription, false);
			WriteString(nameof(IfcFile.ImplementationLevel), ifcFile.ImplementationLevel, false);
			WriteString(nameof(IfcFile.Name), ifcFile.Name, false);
			WriteString(nameof(IfcFile.TimeStamp), ifcFile.TimeStamp, false);
			WriteString(nameof(IfcFile.Author), ifcFile.Author, false);
			WriteString(nameof(IfcFile.Organization), ifcFile.Organization, false);
			WriteString(nameof(IfcFile.PreproccessorVersion), ifcFile.PreproccessorVersion, false);
			WriteString(nameof(IfcFile.OriginatingSystem), ifcFile.OriginatingSystem, false);
			WriteString(nameof(IfcFile.Authorization), ifcFile.Authorization, false);
			WriteStringList(nameof(IfcFile.SchemaIdentifiers), ifcFile.SchemaIdentifiers, "SchemaId", false);
			// Empty content lists are left out, so the loader never sets FileContent for that
			// record.
			if (ifcFile.FileContent.Count > 0)
			{
				WriteStartElement(nameof(IfcFile.FileContent));
				WriteFileContent(ifcFile.FileContent);
				WriteEndElement();
			}
		}
		// Written once after all records, as a root child of its own.
		WriteString("IdsFile", idsFile, false);

		WriteEndElement();
		WriteEndDocument();

		// The loader only reads gzip, so the XML file written above is compressed once the
		// document has been ended.
		CompressInPlace();

	}

	private void CompressInPlace()
	{
		// Compression goes into a sibling ".tmp" file that is then swapped in, so the same file is
		// never read and overwritten at once. Between the delete and the move, only the temporary
		// file holds the data.
		var tempPath = FilePath + ".tmp";
		using (FileStream fsIn = File.OpenRead(FilePath))
		using (FileStream fsOut = File.Create(tempPath))
		using (GZipStream gz = new(fsOut, CompressionLevel.Optimal))
		{
			fsIn.CopyTo(gz);
		}
		File.Delete(FilePath);
		File.Move(tempPath, FilePath);
	}

	private void WriteFileContent(List<IfcContent> fileContent)
	{
		foreach (var ifcContent in fileContent)
		{
			WriteStartElement("IfcContent");
			// Category is written first because the loader creates the content object only when it
			// reads Category and drops any children before it.
			WriteString(nameof(IfcContent.Category), ifcContent.Category.Name, false);
			WriteString(nameof(IfcContent.IfcEntity), ifcContent.IfcEntity, false);
			WriteString(nameof(IfcContent.ElementId), ifcContent.ElementId.ToString(), false);
			WriteString(nameof(IfcContent.ProjectId), ifcContent.ProjectId.ToString(), false);
			WriteAvaElementCollection(ifcContent.Properties, ifcContent.Category);
			if (!ifcContent.Assembly.IsEmpty)
			{
				ifcContent.Assembly.ToXml().WriteTo(GetWriter());
			}
			WriteEndElement();
		}
	}

	/// <summary>
	/// The category's prototype properties are what the loader already has after creating the
	/// content. Only those ids can be written compactly, as "V" or "VC" with an id and a value.
	/// </summary>
	private void WriteAvaElementCollection(AvaElementPropertyCollection props, ElementCategory category)
	{
		var canonicalById = GetCanonicalSchema(category);

		WriteStartElement("Values");
		List<AvaElementProperty>? unknownProps = null;

		foreach (var prop in props)
		{
			bool isUnknown = prop.PropertyIsUnknown || prop.PropertySetIsUnknown;
			bool isInSchema = canonicalById.ContainsKey(prop.Id);
			// Properties flagged unknown, absent from the prototype, or belonging to a stair go to
			// the "UP" list and are written with all their metadata. For stairs, every property is
			// written in full.
			if (isUnknown || !isInSchema || category == ElementCategory.Stair)
			{
				(unknownProps ??= []).Add(prop);
				continue;
			}
			// A null value is not written, so the loader keeps the prototype's value for that id.
			if (prop.ValueObject is null) continue;

			var valueStr = GetValueString(prop);

			if (prop.Components.Count > 0)
			{
				WriteStartElement("VC");
				WriteAttributeString("id", prop.Id.ToString());
				WriteAttributeString("v", valueStr);
				foreach (var c in prop.Components)
				{
					WriteStartElement("C");
					WriteAttributeString("id", c.Id.ToString());
					WriteAttributeString("n", c.Name ?? "");
					WriteAttributeString("v", c.Value ?? "");
					WriteAttributeString("g", c.IfcGuid.ToString());
					WriteEndElement();
				}
				WriteEndElement();
			}
			else
			{
				WriteStartElement("V");
				WriteAttributeString("id", prop.Id.ToString());
				WriteAttributeString("v", valueStr);
				WriteEndElement();
			}
		}

		// "UP" comes after all compact entries and is written only when non-empty. The enclosing
		// "Values" element is written even when it stays empty.
		if (unknownProps != null)
		{
			WriteStartElement("UP");
			foreach (var prop in unknownProps)
			{
				WriteFullProperty(prop);
			}
			WriteEndElement();
		}
		WriteEndElement();
	}

	private void WriteFullProperty(AvaElementProperty prop)
	{
		// This decides whether "do" may be left out. The loader falls back to the IFC name, which
		// itself falls back to Name, so an original display name equal to that value is omitted.
		var defaultIfcName = prop.IfcName ?? prop.Name ?? "";

		WriteStartElement("P");
		WriteAttributeString("id", prop.Id.ToString());
		WriteAttributeString("nm", prop.Name ?? "");
		WriteAttributeString("tp", prop.Type.ToString());
		// Optional attributes are written only when they differ from the default the loader would
		// substitute. For example, a property named "Width" whose IfcName is also "Width" gets no
		// "in", and the loader restores IfcName from Name.
		if (!string.IsNullOrEmpty(prop.IfcName) && prop.IfcName != prop.Name)
		{
			WriteAttributeString("in", prop.IfcName);
		}
		if (!string.IsNullOrEmpty(prop.IfcPropertySet))
		{
			WriteAttributeString("ps", prop.IfcPropertySet);
		}
		if (!string.IsNullOrEmpty(prop.DisplayName) && prop.DisplayName != prop.Name)
		{
			WriteAttributeString("dn", prop.DisplayName);
		}
		if (!string.IsNullOrEmpty(prop.DisplayNameOriginal) && prop.DisplayNameOriginal != defaultIfcName)
		{
			WriteAttributeString("do", prop.DisplayNameOriginal);
		}
		if (!string.IsNullOrEmpty(prop.Description))
		{
			WriteAttributeString("ds", prop.Description);
		}
		if (!string.IsNullOrEmpty(prop.IfcDataType))
		{
			WriteAttributeString("dt", prop.IfcDataType);
		}
		if (!string.IsNullOrEmpty(prop.Code?.ShortDisplay))
		{
			WriteAttributeString("cd", prop.Code.ShortDisplay);
		}
		if (!string.IsNullOrEmpty(prop.EnumTypeName))
		{
			WriteAttributeString("et", prop.EnumTypeName);
		}
		if (prop.PropertyIsUnknown)
		{
			WriteAttributeString("pu", "1");
		}
		if (prop.PropertySetIsUnknown)
		{
			WriteAttributeString("su", "1");
		}
		if (prop.StackMode != PropertyStackMode.None)
		{
			WriteAttributeString("sm", prop.StackMode.ToString());
		}
		if (prop.ValueObject is not null)
		{
			WriteAttributeString("v", GetValueString(prop));
		}
		foreach (var c in prop.Components)
		{
			WriteStartElement("C");
			WriteAttributeString("id", c.Id.ToString());
			WriteAttributeString("n", c.Name ?? "");
			WriteAttributeString("v", c.Value ?? "");
			WriteAttributeString("g", c.IfcGuid.ToString());
			WriteEndElement();
		}
		WriteEndElement();
	}

	/// <summary>
	/// Produces the text that ParseValueObject reads back. Decimals use six fixed decimals in
	/// invariant culture, so 2.5 becomes "2.500000". Numeric lists are joined with ',' and string
	/// lists with ';', so a plain string containing ';' reads back as a list. A bool is written as
	/// "True" or "False".
	/// </summary>
	private static string GetValueString(AvaElementProperty prop)
		=> prop.ValueObject switch
		{
			decimal d => d.ToString("F6", System.Globalization.CultureInfo.InvariantCulture),
			List<decimal> ld => string.Join(",", ld.Select(d => d.ToString("F6", System.Globalization.CultureInfo.InvariantCulture))),
			int i => i.ToString(),
			List<int> li => string.Join(",", li),
			List<string> ls => string.Join(";", ls),
			bool b => b.ToString(),
			string s => s,
			_ => prop.ValueObject?.ToString() ?? "",
		};

	private static Dictionary<int, AvaElementProperty> GetCanonicalSchema(ElementCategory category)
	{
		var prototype = IfcContent.GetIfcContentConstructor(category);
		// A category without a prototype yields an empty schema, which sends every property of
		// that content to "UP".
		if (prototype is null) return [];
		return prototype.Properties.ToDictionary(p => p.Id);
	}
}
