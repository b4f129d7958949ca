/*
 * Reads a gzip-compressed XML store of imported IFC file records and returns them together with
 * the name stored under "IdsFile". Run picks the current file name or an older one, decompresses
 * the document and checks its version. It then walks a flat list of root children in which each
 * "File" node opens a new record and the following siblings fill it until the next "File".
 * ReadFileContent builds each record's content list by creating a content object from its
 * category, then filling its existing properties from compact "V"/"VC" entries or replacing them
 * with full "UP" definitions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Ifc.Stair;

namespace LanbeVio.FileOperations.Internal.Elements;

public class IfcFileLoader(AvaError ae)
	: XmlLoader("", ae)
{
	private readonly AvaError _ae = ae;

	public Tuple<IfcFileCollection, string> Run()
	{
		var ifcFiles = new IfcFileCollection();
		var idsFile = "";

		// The v4 file name is tried first and the older name only as a fallback. If neither
		// exists, an empty collection and an empty IDS name are returned without any error.
		FilePath = Path.Combine(Globals.PathWork, "M3D", "IfcInfo.v4.ifh");
		if (!File.Exists(FilePath))
		{
			FilePath = Path.Combine(Globals.PathWork, "M3D", "IfcInfo.ifh");
		}
		if (!File.Exists(FilePath))
		{
			return new(new(), "");
		}

		// Any exception is reported, including a failed version check or a malformed number or
		// Guid deep in the content. The records completed before the failure are still returned,
		// but the record being filled at that point is not added.
		try
		{
			using (FileStream readStream = File.OpenRead(FilePath))
			using (GZipStream gzipStream = new(readStream, CompressionMode.Decompress))
			{
				Doc = XDocument.Load(gzipStream);
			}
			if (Doc.Root == null)
			{
				throw new XmlException("Datei hat keinen Inhalt!");
			}
			VersionOkOrException();
			// Holds the record opened by the latest "File" node. It is added to the result only
			// when the next "File" node arrives or after the loop. Property nodes that come before
			// the first "File" are ignored.
			IfcFile? currentIfcFile = null;
			foreach (var el in Doc.Root.Elements())
			{
				switch (el.Name.ToString())
				{
					case "File":
						if (currentIfcFile is not null) ifcFiles.Add(currentIfcFile);
						currentIfcFile = new()
						{
							// Achtung! Should be AFTER Version check in Root;
							FileInfo = ElementeLoader.ReadIfcFileContainer(el, FilePath, _ae),
						};
						break;

					case nameof(IfcFile.WriteTimeUtc):
						if (currentIfcFile is null) break;
						currentIfcFile.WriteTimeUtc = ReadAvaDateTime(el);
						break;
					case nameof(IfcFile.TransferInFillings):
						if (currentIfcFile is null) break;
						currentIfcFile.TransferInFillings = ReadBool(el);
						break;
					case nameof(IfcFile.FileDescription):
						if (currentIfcFile is null) break;
						currentIfcFile.FileDescription = el.Value;
						break;
					case nameof(IfcFile.ImplementationLevel):
						if (currentIfcFile is null) break;
						currentIfcFile.ImplementationLevel = el.Value;
						break;
					case nameof(IfcFile.Name):
						if (currentIfcFile is null) break;
						currentIfcFile.Name = el.Value;
						break;
					case nameof(IfcFile.TimeStamp):
						if (currentIfcFile is null) break;
						currentIfcFile.TimeStamp = el.Value;
						break;
					case nameof(IfcFile.Author):
						if (currentIfcFile is null) break;
						currentIfcFile.Author = el.Value;
						break;
					case nameof(IfcFile.Organization):
						if (currentIfcFile is null) break;
						currentIfcFile.Organization = el.Value;
						break;
					case nameof(IfcFile.PreproccessorVersion):
						if (currentIfcFile is null) break;
						currentIfcFile.PreproccessorVersion = el.Value;
						break;
					case nameof(IfcFile.OriginatingSystem):
						if (currentIfcFile is null) break;
						currentIfcFile.OriginatingSystem = el.Value;
						break;
					case nameof(IfcFile.Authorization):
						if (currentIfcFile is null) break;
						currentIfcFile.Authorization = el.Value;
						break;
					case nameof(IfcFile.SchemaIdentifiers):
						if (currentIfcFile is null) break;
						currentIfcFile.SchemaIdentifiers = ReadStringList(el, "SchemaId");
						break;
					case nameof(IfcFile.FileContent):
						if (currentIfcFile is null) break;
						currentIfcFile.FileContent = ReadFileContent(el);
						break;
					// If several IdsFile nodes occur, the last one wins.
					case "IdsFile":
						idsFile = el.Value;
						break;

					default:
						AddUnknownNodeError(el);
						break;
				}
			}
			if (currentIfcFile is not null) ifcFiles.Add(currentIfcFile); // last element
		}
		catch (Exception ex)
		{
			SendError(ex.Message);
		}
		return new(ifcFiles, idsFile);
	}

	private List<IfcContent> ReadFileContent(XElement el)
	{
		var ifcContents = new List<IfcContent>();
		foreach (var contentEl in el.Elements("IfcContent"))
		{
			// A content object exists only after its Category node has been read, so any child
			// before Category is dropped. A second Category replaces the object together with
			// everything filled so far.
			IfcContent? content = null;
			foreach (var el2 in contentEl.Elements())
			{
				switch (el2.Name.ToString())
				{
					case nameof(IfcContent.Category):
						content = IfcContent.GetIfcContentConstructor((ElementCategory)ReadAvaEnumType(el2, ElementCategory.Unknown));
						break;
					case nameof(IfcContent.IfcEntity):
						if (content is null) break;
						content.IfcEntity = el2.Value;
						break;
					case nameof(IfcContent.ElementId):
						if (content is null) break;
						// Guid.Parse throws on a malformed id, which aborts the whole load in Run
						// rather than only this content.
						content.ElementId = Guid.Parse(el2.Value);
						break;
					case nameof(IfcContent.ProjectId):
						if (content is null) break;
						content.ProjectId = Guid.Parse(el2.Value);
						break;
					case nameof(IfcContent.Assembly):
						if (content is null) break;
						content.Assembly = IfcAssemblyInfo.FromXml(el2);
						break;
					case "Values":
						if (content is null) break;
						ReadValues(el2, content.Properties);
						break;
					default:
						AddUnknownNodeError(el2);
						break;
				}
			}
			if (content is not null)
			{
				ifcContents.Add(content);
			}
		}
		// Runs once per file, after every content of that file has been collected.
		StairDecomposition.Resolve(ifcContents);
		return ifcContents;
	}

	private void ReadValues(XElement el, AvaElementPropertyCollection props)
	{
		// The lookup is built once, from the properties the content object already has. "V" and
		// "VC" entries can therefore only set values on those properties, and properties added by
		// "UP" later in the loop are not in it.
		var propsById = props.ToDictionary(p => p.Id);
		foreach (var e in el.Elements())
		{
			switch (e.Name.ToString())
			{
				case "V":
				{
					// Entries with a missing or non-numeric id, or with an id the content does not
					// have, are skipped without an error.
					if (!int.TryParse((string?)e.Attribute("id"), out int id)) continue;
					if (!propsById.TryGetValue(id, out var prop)) continue;
					prop.ValueObject = ParseValueObject(prop.Type, (string?)e.Attribute("v") ?? "");
					break;
				}
				case "VC":
				{
					if (!int.TryParse((string?)e.Attribute("id"), out int id)) continue;
					if (!propsById.TryGetValue(id, out var prop)) continue;
					prop.ValueObject = ParseValueObject(prop.Type, (string?)e.Attribute("v") ?? "");
					prop.Components = ReadComponentsFromAttributes(e);
					break;
				}
				case "UP":
				{
					foreach (var propEl in e.Elements("P"))
					{
						var prop = ReadFullProperty(propEl);
						// A full property replaces whatever sits at its Index in the collection.
						props[prop.Index] = prop;
					}
					break;
				}
				default:
					AddUnknownNodeError(e);
					break;
			}
		}
	}

	/// <summary>
	/// Turns stored text into the value type used for the property kind, mirroring
	/// IfcFileSaver.GetValueString, and returns null for empty or missing text. A decimal property
	/// with "1.500000,2.000000" becomes a List&lt;decimal&gt; of 1.5 and 2.0, while "1.500000"
	/// becomes a single decimal, so a one-element list reads back as a plain value. A string
	/// property "a;;b" becomes the list ["a","b"] because empty parts are dropped. Parse failures
	/// throw to the caller.
	/// </summary>
	private static object? ParseValueObject(AvaElementProperty.PropertyType type, string valueStr)
	{
		if (string.IsNullOrEmpty(valueStr)) return null;
		return type switch
		{
			AvaElementProperty.PropertyType.DecimalNumber =>
				valueStr.Contains(',')
					? valueStr.Split(',').Select(s => decimal.Parse(s, CultureInfo.InvariantCulture)).ToList()
					: decimal.Parse(valueStr, CultureInfo.InvariantCulture),
			AvaElementProperty.PropertyType.Number =>
				valueStr.Contains(',')
					? valueStr.Split(',').Select(int.Parse).ToList()
					: int.Parse(valueStr),
			AvaElementProperty.PropertyType.Bool => bool.Parse(valueStr),
			AvaElementProperty.PropertyType.String =>
				valueStr.Contains(';')
					? new List<string>(valueStr.Split(';', StringSplitOptions.RemoveEmptyEntries))
					: (object)valueStr,
			_ => valueStr, // Code, Date → raw string
		};
	}

	/// <summary>
	/// Each "C" child becomes one component. A missing or invalid id falls back to 0, a missing
	/// name or value to an empty string, and an invalid Guid to Guid.Empty.
	/// </summary>
	private static ElementPropertyComponentCollection ReadComponentsFromAttributes(XElement el)
	{
		ElementPropertyComponentCollection components = [];
		foreach (var cEl in el.Elements("C"))
		{
			components.Add(new()
			{
				Id = int.TryParse((string?)cEl.Attribute("id"), out int id) ? id : 0,
				Name = (string?)cEl.Attribute("n") ?? "",
				Value = (string?)cEl.Attribute("v") ?? "",
				IfcGuid = Guid.TryParse((string?)cEl.Attribute("g"), out Guid g) ? g : Guid.Empty,
			});
		}
		return components;
	}

	private AvaElementProperty ReadFullProperty(XElement propEl)
	{
		// The attribute names match those written by IfcFileSaver.WriteFullProperty. Each default
		// here is the value for which the saver leaves the attribute out.
		AvaElementProperty prop = new(0, "", "", ElementCategory.None)
		{
			Id = int.TryParse((string?)propEl.Attribute("id"), out int id) ? id : 0,
			Name = (string?)propEl.Attribute("nm") ?? "",
		};
		// The type is set before the value is parsed at the end, because ParseValueObject picks
		// the target type from it. An unreadable type keeps the constructor's default.
		if (Enum.TryParse<AvaElementProperty.PropertyType>((string?)propEl.Attribute("tp"), out var type))
		{
			prop.Type = type;
		}
		// A missing "in" means the IFC name equals Name. A missing "do" means the original display
		// name equals the IFC name resolved here, so this assignment has to come first.
		prop.IfcName = (string?)propEl.Attribute("in") ?? prop.Name;
		prop.IfcPropertySet = (string?)propEl.Attribute("ps") ?? "";
		prop.DisplayName = (string?)propEl.Attribute("dn") ?? prop.Name;
		prop.DisplayNameOriginal = (string?)propEl.Attribute("do") ?? prop.IfcName;
		prop.Description = (string?)propEl.Attribute("ds") ?? "";
		prop.IfcDataType = (string?)propEl.Attribute("dt") ?? "";
		prop.EnumTypeName = (string?)propEl.Attribute("et") ?? "";

		string? storedCode = (string?)propEl.Attribute("cd");
		if (!string.IsNullOrEmpty(storedCode))
		{
			// A stored code that cannot be resolved is logged as a debug warning and replaced by
			// Massencode.None, and the load continues.
			prop.Code = Massencode.FromStoredCode(storedCode, prop.IfcName, out bool resolved);
			if (!resolved)
			{
				Ae.OnErrorFile(FilePath, ErrorType.DebugWarning, "Eintrag {0} konnte im Enum {1} nicht gefunden werden", storedCode, Massencode.None.GetType().ToString());
				prop.Code = Massencode.None;
			}
		}
		// Flags are stored only when set, as "1"; any other value, or no attribute, reads as
		// false.
		prop.PropertyIsUnknown = (string?)propEl.Attribute("pu") == "1";
		prop.PropertySetIsUnknown = (string?)propEl.Attribute("su") == "1";

		if (Enum.TryParse<PropertyStackMode>((string?)propEl.Attribute("sm"), out var stackMode))
		{
			prop.StackMode = stackMode;
		}
		var valueStr = (string?)propEl.Attribute("v");
		if (valueStr is not null)
		{
			prop.ValueObject = ParseValueObject(prop.Type, valueStr);
		}
		prop.Components = ReadComponentsFromAttributes(propEl);
		return prop;
	}

	protected override decimal GetVersion() => 4.0m;
}
