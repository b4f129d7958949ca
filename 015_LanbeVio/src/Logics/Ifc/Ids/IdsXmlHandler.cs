using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics.Ifc.Import;
using LanbeVio.Properties;

namespace LanbeVio.Logics.Ifc.Ids;

using LanbeVio.DataTypes.Ifc.Ids;

/// <summary>
/// Utility class to read and write IDS xml files.
/// </summary>
public static partial class IdsXmlHandler
{
	/// <summary>
	/// Written into the fallback's Instructions to record that the stair defaults are up to date.
	/// UpdateDefaultStairFilters returns early once a fallback carries it, so running it again
	/// changes nothing.
	/// </summary>
	private const string StairDefaultsMarker = "SYDANIX:DefaultFilters:Stair:v2";

	/// <summary>
	/// Takes a version path segment that has a slash on both sides: ".../IDS/1.0/ids.xsd" gives
	/// "1.0", and "/1.0.0/" gives "1.0.0". A version at the end with no trailing slash is not
	/// captured.
	/// </summary>
	private static readonly Regex ExtractSchemaVersionRegexRegex = new(@"\/(\d+\.\d+(?:\.\d+)?)(?=\/)");
	private static Regex ExtractSchemaVersionRegex() => ExtractSchemaVersionRegexRegex;

	/// <summary>
	/// Create a default set of IDS specifications from a .ava mapping file (<see cref="AvaRuleFile"/>).
	/// One specification per element category in the mapping, listing all of its entity names,
	/// plus a final fallback specification for all other entities,
	/// so no defined entity is dropped when the mapping file is rewritten.
	/// </summary>
	/// <param name="aRule">Mapping file to generate the default set from.</param>
	/// <returns>Generated <see cref="Specifications"/> container.</returns>
	public static Specifications GenerateDefaultSpecifications(AvaRuleFile aRule)
	{
		var specs = new Specifications { SpecificationList = [] };

		var id = 1;
		var knownEntityNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

		// One specification per category. Ids count up from 1, and the fallback is always added
		// last with the next id. The update methods depend on that when they call Last().
		foreach (var mapGroup in aRule.Map.GroupBy(x => x.Value.Category.Name))
		{
			var entry = mapGroup.First();
			var spec = new Specification
			{
				Id = id,
				Name = entry.Value.Category.FullDisplay,
				Description = $"Automatisch generierte Anforderung für {entry.Value.Category.FullDisplay}",
				Applicability = new Applicability
				{
					Entity = new Entity
					{
						Name = new IdsValue
						{
							Restriction = new XsRestriction
							{
								Enumerations = { new XsEnumeration { Value = entry.Key } }
							}
						}
					}
				}
			};

			knownEntityNames.Add(entry.Key);
			// The first key of the group is already the initial enumeration, so only the other
			// keys and the alternative names are added here. Distinct stops a name shared by
			// several entries from being listed twice.
			foreach (var alternative in mapGroup.SelectMany(m => new[] { m.Key }.Concat(m.Value.AlternativeEntityNames))
					.Distinct())
			{
				if (alternative != entry.Key)
				{
					spec.Applicability.Entity.Name.Restriction.Enumerations.Add(
						new XsEnumeration { Value = alternative });
					knownEntityNames.Add(alternative);
				}
			}

			id++;
			specs.SpecificationList.Add(spec);
		}

		// Fallback specification for everything that is not mapped by the base mapping.
		var exclusionPattern = "^(?!" + string.Join("|", knownEntityNames.Select(e => Regex.Escape(e) + "$")) + ").*";
		var unknown = new Specification
		{
			Id = id,
			Name = "Unbekannt",
			// Stair defaults are version-marked so an explicit default can add the
			// stair flight filter without changing custom filters.
			Instructions = IdsSimpleConditionMapper.GetEntities(aRule, ElementCategory.Stair).Count > 0 ? StairDefaultsMarker : null,
			Description = "Automatisch generierte Anforderung für Unbekannt",
			Applicability = new Applicability
			{
				Entity = new Entity
				{
					Name = new IdsValue
					{
						Restriction = new XsRestriction
						{
							Patterns = { new XsPattern { Value = exclusionPattern } }
						}
					}
				}
			}
		};
		specs.SpecificationList.Add(unknown);

		return specs;
	}

	/// <summary>
	/// Updates unchanged default filters for stairs: the default fallback specification is marked,
	/// and the default stair specification is updated or, if missing, inserted before the fallback.
	/// Customised specifications are not changed.
	/// </summary>
	public static void UpdateDefaultStairFilters(Specifications? specifications, AvaRuleFile? mapping)
	{
		if (specifications?.SpecificationList == null || mapping == null)
		{
			return;
		}

		if (IdsSimpleConditionMapper.GetEntities(mapping, ElementCategory.Stair).Count == 0)
		{
			return;
		}

		// This must run first. It brings an older fallback up to the current exclusion pattern, so
		// the SameApplicability check against the generated fallback below can find it.
		UpdateDefaultUnknownStairExclusion(specifications, mapping);

		var generated = GenerateDefaultSpecifications(mapping);
		var unknown = generated.SpecificationList.Last();
		var stair = generated.SpecificationList.First(s => s.Name == ElementCategory.Stair.FullDisplay);
		// Only an unmodified fallback counts: same name and description, no requirements or extra
		// conditions, and no marker or a known stair marker.
		var existing = specifications.SpecificationList.FirstOrDefault(s =>
			s.Name == unknown.Name &&
			s.Description == unknown.Description &&
			s.Requirements == null &&
			s.AdditionalConditions.Count == 0 &&
			(string.IsNullOrEmpty(s.Instructions) || s.Instructions == "SYDANIX:DefaultFilters:Stair:v1" ||
					s.Instructions == StairDefaultsMarker) &&
			SameApplicability(s.Applicability, unknown.Applicability));

		// Nothing is done when no unmodified fallback exists or when it already has the current
		// marker.
		if (existing == null || existing.Instructions == StairDefaultsMarker)
		{
			return;
		}

		// A fallback that already had the older marker never gets a stair specification inserted;
		// a matching existing one is still updated.
		var explicitDefault = !string.IsNullOrEmpty(existing.Instructions);
		existing.Instructions = StairDefaultsMarker;

		// Previous default stair specification, generated without IfcStairFlight.
		var previousStairDefault = new AvaRuleFile(mapping);
		previousStairDefault.Map.Remove("IFCSTAIRFLIGHT");
		var previousDefault = GenerateDefaultSpecifications(previousStairDefault).SpecificationList
			.FirstOrDefault(s => s.Name == stair.Name);
		var existingStair = specifications.SpecificationList.FirstOrDefault(s =>
			s.Name == stair.Name &&
			s.Description == stair.Description &&
			s.Requirements == null &&
			string.IsNullOrEmpty(s.Instructions) &&
			s.AdditionalConditions.Count == 0 &&
			(SameApplicability(s.Applicability, stair.Applicability) ||
					(previousDefault != null && SameApplicability(s.Applicability, previousDefault.Applicability))));

		if (existingStair != null)
		{
			existingStair.Applicability = stair.Applicability;
		}
		else if (!explicitDefault && !specifications.SpecificationList.Any(s => SameApplicability(s.Applicability, stair.Applicability)))
		{
			// The list holds at least the matched fallback, so Max has a value. Inserting at the
			// fallback's index keeps the fallback last.
			stair.Id = specifications.SpecificationList.Max(s => s.Id) + 1;
			specifications.SpecificationList.Insert(specifications.SpecificationList.IndexOf(existing), stair);
		}
	}

	/// <summary>
	/// Updates an unmodified stair default so the generic fallback excludes
	/// IfcStairFlight. Customised specifications are not changed.
	/// </summary>
	public static void UpdateDefaultUnknownStairExclusion(Specifications? specifications, AvaRuleFile? mapping)
	{
		if (specifications == null || mapping == null || IdsSimpleConditionMapper.GetEntities(mapping, ElementCategory.Stair).Count == 0)
		{
			return;
		}

		var generated = GenerateDefaultSpecifications(mapping);
		var unknown = generated.SpecificationList.Last();
		var previousStairMapping = new AvaRuleFile(mapping);
		previousStairMapping.Map.Remove("IFCSTAIRFLIGHT");
		// Two older fallback forms are recognised: one without the stair flight exclusion, and one
		// without both stair exclusions.
		var previousDefault = GenerateDefaultSpecifications(previousStairMapping).SpecificationList.Last();
		var previousSplitDefaultMapping = new AvaRuleFile(previousStairMapping);
		previousSplitDefaultMapping.Map.Remove("IFCSTAIR");
		var previousSplitDefault = GenerateDefaultSpecifications(previousSplitDefaultMapping).SpecificationList.Last();
		foreach (var existing in specifications.SpecificationList)
		{
			if (existing.Name != unknown.Name || existing.Description != unknown.Description ||
					existing.Requirements != null || existing.AdditionalConditions.Count > 0 ||
					(!SameApplicability(existing.Applicability, previousDefault.Applicability) &&
					!SameApplicability(existing.Applicability, previousSplitDefault.Applicability)))
			{
				continue;
			}

			// Only the applicability is replaced; the name, description and instructions stay as
			// they are.
			existing.Applicability = unknown.Applicability;
		}
	}

	/// <summary>
	/// Compares by XML serialization, so the same entity names in a different order count as
	/// different.
	/// </summary>
	private static bool SameApplicability(Applicability first, Applicability second)
	{
		var serializer = new XmlSerializer(typeof(Applicability));
		using var firstWriter = new StringWriter();
		using var secondWriter = new StringWriter();
		serializer.Serialize(firstWriter, first);
		serializer.Serialize(secondWriter, second);
		return firstWriter.ToString() == secondWriter.ToString();
	}

	/// <summary>
	/// Load IDS xml data from given file and catch any errors that occur.
	/// </summary>
	/// <param name="xmlPath">The path to the file.</param>
	/// <param name="ae">Returns the error descriptions.</param>
	/// <returns>Returns the <see cref="Ids"/> data container object.</returns>
	public static Ids? Load(string xmlPath, AvaError ae)
	{
		if (string.IsNullOrWhiteSpace(xmlPath) || !File.Exists(xmlPath))
		{
			ae.OnError(xmlPath, ErrorType.Error, "Datei nicht gefunden!");
			return null;
		}

		string? detectedVersion = null;
		using (var reader = XmlReader.Create(xmlPath))
		{
			if (reader.ReadToFollowing("ids", "http://standards.buildingsmart.org/IDS"))
			{
				var schemaLocation = reader.GetAttribute("xsi:schemaLocation");
				if (!string.IsNullOrEmpty(schemaLocation))
				{
					var parts = schemaLocation.Split([' '], StringSplitOptions.RemoveEmptyEntries);
					// Only a single namespace/location pair is read; the version is taken from the
					// location.
					if (parts.Length == 2)
					{
						var match = ExtractSchemaVersionRegex().Match(parts[1]);
						if (match.Success)
						{
							detectedVersion = match.Groups[1].Value;
						}
					}
				}
			}
		}

		var serializer = new XmlSerializer(typeof(Ids));
		using var fs = File.OpenRead(xmlPath);
		var loadedIds = serializer.Deserialize(fs) as Ids;
		// The version in the info block wins; the schema location is used only when it is empty.
		var version = loadedIds?.Info?.Version;
		if (string.IsNullOrWhiteSpace(version))
		{
			version = detectedVersion;
		}

		AutocorrectLoadedIdsFile(loadedIds, ae, xmlPath);
		if (loadedIds?.Specifications?.SpecificationList != null)
		{
			// Load collapses source alternatives and then condition groups; Save expands them in
			// the reverse order.
			loadedIds.Specifications.SpecificationList = IdsConditionGroup.Collapse(IdsSourceAlternatives.Collapse(
				loadedIds.Specifications.SpecificationList));
		}

		// "1.0" is accepted alongside "1.0.0" and "0.9.6". Any other value, or no value, only
		// produces a warning; the data is still returned.
		if (string.IsNullOrWhiteSpace(version) || (version.Trim() != "1.0.0" && version.Trim() != "1.0" && version.Trim() != "0.9.6"))
		{
			ae?.OnError(xmlPath, ErrorType.Warning,
				$"IDS-Schema-Version ist '{version ?? "unbekannt"}', erwartet wird '1.0.0' oder '0.9.6'.");
		}

		return loadedIds;
	}

	/// <summary>
	/// Normalizes imported IDS data before the core parser sees it.
	/// Schema-invalid source lists are reported and preserved for later repair;
	/// <see cref="IdsXmlHandler.Save"/> still writes 1.0.0-compliant files.
	/// </summary>
	public static void AutocorrectLoadedIdsFile(Ids? ids, AvaError ae, string context)
	{
		if (ids?.Specifications?.SpecificationList == null)
		{
			return;
		}

		foreach (var spec in ids.Specifications.SpecificationList)
		{
			// Classification and material entries are kept but only reported.
			if (spec?.Applicability?.ClassificationList?.Count > 0 || spec?.Applicability?.MaterialList?.Count > 0)
			{
				ae?.OnError(context, ErrorType.Warning,
					$"Regel '{spec.Name}': Klassifikation/Material wird im Filter nicht ausgewertet.");
			}

			var app = spec?.Applicability?.Entity?.Name;
			// Only simple values are uppercased; pattern and enumeration restrictions are left as
			// they are.
			if (app?.SimpleValue != null)
			{
				if (app.SimpleValue.Any(char.IsLower))
				{
					ae.OnError(context, ErrorType.Warning, $"Applicability.Entity.Name '{app}' wurde in Großbuchstaben umgewandelt.");
					app.SimpleValue = app.SimpleValue.ToUpperInvariant();
				}
			}

			var req = spec?.Requirements;
			if (req?.EntityList != null)
			{
				foreach (var e in req.EntityList)
				{
					var reqName = e?.Name;
					if (reqName?.SimpleValue != null)
					{
						if (reqName.SimpleValue.Any(char.IsLower))
						{
							ae.OnError(context, ErrorType.Warning, $"Requirements.EntityList.Name '{reqName}' wurde in Großbuchstaben umgewandelt.");
							reqName.SimpleValue = reqName.SimpleValue.ToUpperInvariant();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Save data stored in Ids-Object to given path. Throws when path is invalid or file can't be created.
	/// </summary>
	/// <param name="xmlPath">Path to the output file.</param>
	/// <param name="ids">IDS data to be stored.</param>
	public static void Save(string xmlPath, Ids ids)
	{
		if (string.IsNullOrWhiteSpace(xmlPath))
		{
			throw new ArgumentException(Resources.IdsXmlHandler_EmptyPath, nameof(xmlPath));
		}

		ArgumentNullException.ThrowIfNull(ids);

		// This changes the caller's Info: the version is always set to 1.0.0, and the title is set
		// only if it was missing.
		ids.Info ??= new Info();
		ids.Info.Version = "1.0.0";
		ids.Info.Title ??= "SYDANIX AVA Elementfilter";
		// The expanded list goes into a separate container, so ids.Specifications keeps its
		// collapsed list.
		var compoundSpecifications = new Ids
		{
			Info = ids.Info,
			Specifications = ids.Specifications == null ? null : new Specifications
			{
				SpecificationList = IdsSourceAlternatives.Expand(
					IdsConditionGroup.Expand(ids.Specifications.SpecificationList ?? []))
			}
		};

		var serializer = new XmlSerializer(typeof(Ids));
		foreach (var spec in compoundSpecifications.Specifications?.SpecificationList ?? [])
		{
			spec.IfcVersion ??= "IFC2X3 IFC4 IFC4X3_ADD2";
		}
		// File.Create overwrites an existing file.
		using var fs = File.Create(xmlPath);
		serializer.Serialize(fs, compoundSpecifications);
	}
}
