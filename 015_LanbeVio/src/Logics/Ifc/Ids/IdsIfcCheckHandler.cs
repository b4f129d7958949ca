/*
 * Matches IFC elements against IDS applicability rules and checks them against IDS requirements,
 * reporting each failure through an AvaError and collecting the ids of failing elements. The
 * static side (IsApplicable, the Appl checks, CheckEntity) only answers yes or no and passes no
 * error sink to CheckValueValid. The instance side is entered through CheckIfcContent and does
 * report messages. Each comparison of an expected value with an actual string goes through
 * CheckValueValid. Attributes and properties share one PropertyInfoCol: entries with an empty
 * property set name count as attributes, and all other entries count as properties.
 */
using System.Text.RegularExpressions;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Ifc.Ids;

namespace LanbeVio.Logics.Ifc.Ids;

public class IdsIfcCheckHandler
{
  /// <summary>
  /// Ids of elements that failed at least one requirement. Each id is added once, via a Contains
  /// check. The list grows across CheckIfcContent calls, since nothing here clears it.
  /// </summary>
  public List<Guid> ErrorGuids = new List<Guid>();
  
  /// <summary>
  /// Set by CheckIfcContent and read by the private checks as the first error context, so those
  /// checks rely on CheckIfcContent having run first.
  /// </summary>
  private string _currentContext = null!;

  /// <summary>
  /// True when the element matches the main applicability or any of its AlternativeSources; a null
  /// applicability gives false. The assembly index is needed only for PartOf conditions.
  /// </summary>
  public static bool IsApplicable(Applicability? appl, IfcContentInfo? content, IfcAssemblyIndex? assemblies = null)
  {
    if (IsApplicableSource(appl, content, assemblies)) return true;
    return appl?.AlternativeSources.Any(source => IsApplicableSource(source, content, assemblies)) ?? false;
  }

  /// <summary>
  /// Conditions are checked in the order entity, attributes, properties, PartOf, and the first
  /// failure returns false. A null attribute or property list skips that condition.
  /// </summary>
  private static bool IsApplicableSource(Applicability? appl, IfcContentInfo? content, IfcAssemblyIndex? assemblies)
  {
    if (appl == null || content == null) return false;
    if (!CheckEntity(appl, content)) return false;
    if (appl.AttributeList != null && !CheckAttributesAppl(appl, content)) return false;
    if (appl.PropertyList != null && !CheckPropertiesAppl(appl, content)) return false;
    // At least one element returned by Resolve must satisfy every PartOf facet. Each facet needs
    // an entity name, and some ancestor reached over the facet's relation must match that entity.
    // For example, with two facets, a single candidate must have a matching ancestor for both of
    // them. An empty Resolve result yields false.
    if (appl.PartOfList is { Count: > 0 })
    {
      if (assemblies == null) return false;
      return assemblies.Resolve(content).Any(source => appl.PartOfList.All(facet =>
        facet?.Entity?.Name != null &&
        assemblies.Ancestors(source, facet.Relation).Any(parent =>
          CheckEntity(new Applicability { Entity = facet.Entity }, parent))));
    }

    return true;
  }

  /// <summary>
  /// Passes no assembly index, so an applicability with a non-empty PartOfList matches no element
  /// here.
  /// </summary>
  public static List<IfcContentInfo> GetApplicableIfcContentInfo(Applicability appl, List<IfcContentInfo> listContent)
  {
    return listContent.Where(c =>
      IsApplicable(appl, c))
      .ToList();
  }

  /// <summary>
  /// Stores the context first because the three checks below read it. Results accumulate in
  /// ErrorGuids and messages go to ae.
  /// </summary>
  public void CheckIfcContent(Requirements req, IfcContentInfo ifcContent, string context, AvaError ae)
  {
    _currentContext = context;

    CheckEntities(req.EntityList, ifcContent, ae);
    CheckAttributes(req.AttributeList, ifcContent, ae);
    CheckProperties(req.PropertyList, ifcContent, ae);
  }

  /// <summary>
  /// For each property facet, gathers the element's entries that have a property set and match both
  /// the facet's name and set; an empty result makes the element not applicable. A facet value must
  /// then hold for every gathered entry, and a data type must equal each entry's type ignoring
  /// case. The first failing facet stops the loop, and an empty PropertyList gives true. A facet
  /// with no PropertySet matches nothing, because CheckValueValid rejects a null expected value.
  /// </summary>
  public static bool CheckPropertiesAppl(Applicability appl, IfcContentInfo ifcContent)
  {
    var isError = false;
    foreach (var facetProp in appl.PropertyList)
    {
      var propInfoList = new List<IfcPropertyInfo>();
      foreach (var propInfo in ifcContent.PropertyInfoCol.Values)
      {
        if (string.IsNullOrEmpty(propInfo.IfcPropertySet))
          continue;
        if (!CheckValueValid(facetProp.BaseName, propInfo.IfcName, null)) continue;
        if (!CheckValueValid(facetProp.PropertySet, propInfo.IfcPropertySet, null)) continue;
        propInfoList.Add(propInfo);
      }

      if (propInfoList.Count == 0)
      {
        isError = true;
        break;
      }

      if (facetProp.Value != null)
      {
        foreach (var pi in propInfoList)
        {
          if (CheckValueValid(facetProp.Value, pi.IfcValue, null)) continue;
          isError = true;
          break;
        }
      }

      if (facetProp.DataType != null)
      {
        foreach (var pi in propInfoList)
        {
          if (string.Equals(facetProp.DataType, pi.IfcDataType, StringComparison.OrdinalIgnoreCase)) continue;
          isError = true;
          break;
        }
      }

      if (isError)
        break;
    }

    return !isError;
  }

  /// <summary>
  /// Follows the same scheme as CheckPropertiesAppl, but only entries with an empty property set
  /// count as attributes, and no data type is checked.
  /// </summary>
  private static bool CheckAttributesAppl(Applicability appl, IfcContentInfo ifcContent)
  {
    var isError = false;
    foreach (var facetAttr in appl.AttributeList)
    {
      var propInfoList = new List<IfcPropertyInfo>();
      foreach (var propInfo in ifcContent.PropertyInfoCol.Values)
      {
        if (!string.IsNullOrEmpty(propInfo.IfcPropertySet))
          continue;
        if (!CheckValueValid(facetAttr.Name, propInfo.IfcName, null)) continue;
        propInfoList.Add(propInfo);
      }

      if (propInfoList.Count == 0)
      {
        isError = true;
        break;
      }

      if (facetAttr.Value != null)
      {
        foreach (var pi in propInfoList)
        {
          if (CheckValueValid(facetAttr.Value, pi.IfcValue, null)) continue;
          isError = true;
          break;
        }
      }

      if (isError)
        break;
    }

    return !isError;
  }

  /// <summary>
  /// A missing entity name accepts any entity type. A predefined type, when given, must exist under
  /// the fixed key in PropertyInfoCol and match.
  /// </summary>
  private static bool CheckEntity(Applicability appl, IfcContentInfo ifcContent)
  {
    if (appl.Entity?.Name != null && !CheckValueValid(appl.Entity.Name, ifcContent.IfcEntity, null))
      return false;

    if (appl.Entity?.PredefinedType != null)
    {
      if (!ifcContent.PropertyInfoCol.TryGetValue("|PredefinedType", out var defTypeInfo)
          || !CheckValueValid(appl.Entity.PredefinedType, defTypeInfo.IfcValue, null))
        return false;
    }

    return true;
  }

  /// <summary>
  /// Returns whether testValue meets value, reporting to ae when one is given. Without a
  /// restriction it is an exact, case-sensitive match with SimpleValue. With a restriction,
  /// SimpleValue is ignored and the enumeration, pattern, length and range checks run in that
  /// order, the first failure returning false. Those failures pass a fixed category label instead
  /// of context as the first context argument.
  /// </summary>
  public static bool CheckValueValid(IdsValue? value, string? testValue, AvaError? ae, string? context = null,
    string? context2 = null)
  {
    if (((value == null) || (testValue == null)))
    {
      ae?.OnError(context, context2, ErrorType.Error, "Wert oder Werteinschränkung fehlt.");
      return false;
    }

    var restriction = value.Restriction;
    if (restriction == null)
    {
      var simpleCheck = (testValue == value.SimpleValue);
      if (!simpleCheck)
      {
        // Wert entspricht nicht erwartetem Wert
        ae?.OnError(context, context2, ErrorType.Error,
          $"Wert '{testValue}' entspricht nicht dem erwarteten Wert '{value.SimpleValue}'.");
      }

      return simpleCheck;
    }

    // The value must equal one listed enumeration value exactly, so "W" does not match "w".
    if ((restriction.Enumerations is { Count: > 0 })
        && !restriction.Enumerations.Any(e => e.Value == testValue))
    {
      // Kein Enumeration zugewiesen
      ae?.OnError("Auswahl", context2, ErrorType.Error, $"Wert '{testValue}' entspricht keiner Auswahl.");
      return false;
    }

    // A value passes when any one pattern matches. Each pattern is anchored with \A and \z, so it
    // must match the whole string: pattern "A|B" accepts "A" but not "XA". A pattern that is not a
    // valid regex, or that runs longer than 250 ms, counts as not matching.
    if (restriction.Patterns is { Count: > 0 })
    {
      var branch = false;
      foreach (var pattern in restriction.Patterns)
      {
        try
        {
          branch |= Regex.IsMatch(testValue, $"\\A(?:{pattern.Value})\\z", RegexOptions.CultureInvariant,
            TimeSpan.FromMilliseconds(250));
        }
        catch (ArgumentException)
        {
        }
        catch (RegexMatchTimeoutException)
        {
        }
      }

      if (!branch)
      {
        // Keine Pattern-Rule zugewiesen
        ae?.OnError("Muster", context2, ErrorType.Error, $"Wert '{testValue}' entspricht keinem Muster.");
        return false;
      }
    }

    // Lengths count UTF-16 characters, so MinLength 3 rejects "ab".
    if (restriction.MinLength != null && testValue.Length < restriction.MinLength)
    {
      // Wertlänge unterschreitet MinLength
      ae?.OnError("Wertlänge", context2, ErrorType.Error,
        $"Wert '{testValue}' ist kürzer als die minimale Länge von {restriction.MinLength}.");
      return false;
    }

    if (restriction.MaxLength != null && testValue.Length > restriction.MaxLength)
    {
      // Wertlänge überschreitet MaxLength
      ae?.OnError("Wertlänge", context2, ErrorType.Error,
        $"Wert '{testValue}' überschreitet die maximale Länge von {restriction.MaxLength}.");
      return false;
    }

    // With no range bound the check passes here, and the value is parsed as a number only when
    // some bound exists.
    if ((restriction.MinInclusive == null)
        && (restriction.MinExclusive == null)
        && (restriction.MaxInclusive == null)
        && (restriction.MaxExclusive == null))
    {
      return true;
    }

    // If testValue does not parse as a number, any range bound makes the check fail at the end
    // without a message to ae.
    var testNumber = ConvertUtils.StringToDecimal(testValue, out bool success);
    if (success)
    {
      if ((restriction.MinInclusive != null) && (testNumber < ConvertUtils.StringToDecimalInternal(restriction.MinInclusive.Value, null)))
      {
        // Wert ist kleiner als der minimale inklusive Wert
        ae?.OnError("Wertbereich", context2, ErrorType.Error,
          $"Wert '{testValue}' ist kleiner als der minimale inklusive Wert {restriction.MinInclusive.Value}.");
        return false;
      }

      if ((restriction.MaxInclusive != null) && (testNumber > ConvertUtils.StringToDecimalInternal(restriction.MaxInclusive.Value, null)))
      {
        // Wert überschreitet den maximalen inklusiven Wert
        ae?.OnError("Wertbereich", context2, ErrorType.Error,
          $"Wert '{testValue}' überschreitet den maximalen inklusiven Wert {restriction.MaxInclusive.Value}.");
        return false;
      }

      // Exclusive bounds reject equality: MinExclusive 0 rejects "0" but accepts "1".
      if ((restriction.MinExclusive != null) && (testNumber <= ConvertUtils.StringToDecimalInternal(restriction.MinExclusive.Value, null)))
      {
        // Wert ist nicht größer als der minimale exklusive Wert
        ae?.OnError("Wertbereich", context2, ErrorType.Error,
          $"Wert '{testValue}' ist nicht größer als der minimale exklusive Wert {restriction.MinExclusive.Value}.");
        return false;
      }

      if ((restriction.MaxExclusive != null) && (testNumber >= ConvertUtils.StringToDecimalInternal(restriction.MaxExclusive.Value, null)))
      {
        // Wert ist nicht kleiner als der maximale exklusive Wert
        ae?.OnError("Wertbereich", context2, ErrorType.Error,
          $"Wert '{testValue}' ist nicht kleiner als der maximale exklusive Wert {restriction.MaxExclusive.Value}.");
        return false;
      }

      return true;
    }

    return false;
  }

  /// <summary>
  /// Handles each requirement entity in turn. A missing name only gives a warning. A wrong entity
  /// type records the element and skips the predefined-type check. Otherwise a required predefined
  /// type must exist under the fixed key and match.
  /// </summary>
  private void CheckEntities(List<RequirementsEntity> reqEntityList, IfcContentInfo ifcContent, AvaError ae)
  {
    foreach (var reqEntity in reqEntityList)
    {
      if (reqEntity.Name == null)
      {
        ae.OnError(_currentContext, ErrorType.Warning, "Entity Name fehlt, Bedingung ungültig!");
        continue;
      }

      string context = _currentContext;
      // The element id string is the second context in every message, so errors can be traced to
      // the element.
      string context2 = ifcContent.ElementId.ToString();
      if (!CheckValueValid(reqEntity.Name, ifcContent.IfcEntity, ae, context, context2))
      {
        if (!ErrorGuids.Contains(ifcContent.ElementId))
          ErrorGuids.Add(ifcContent.ElementId);
        continue;
      }

      if (reqEntity.PredefinedType == null)
        continue;
      if (!ifcContent.PropertyInfoCol.TryGetValue("|PredefinedType", out var defTypeInfo))
      {
        ae.OnError(context, context2, ErrorType.Error, "Predefined Type nicht definiert!");
        if (!ErrorGuids.Contains(ifcContent.ElementId))
          ErrorGuids.Add(ifcContent.ElementId);
      }
      else
      {
        if (!CheckValueValid(reqEntity.PredefinedType, defTypeInfo.IfcValue, ae, context, context2))
          if (!ErrorGuids.Contains(ifcContent.ElementId))
            ErrorGuids.Add(ifcContent.ElementId);
      }
    }
  }

  /// <summary>
  /// Collects entries with an empty property set whose name matches. A prohibited attribute with
  /// any match is an error, and its value check is skipped. Otherwise exactly one match with an
  /// empty value is an error whatever the cardinality, and no match is an error when the
  /// cardinality is unset or required.
  /// </summary>
  private void CheckAttributes(IEnumerable<RequirementsAttribute> attributeList, IfcContentInfo ifcContent, AvaError ae)
  {
    foreach (var attr in attributeList)
    {
      if (attr.Name == null)
      {
        ae.OnError(_currentContext, ErrorType.Warning, "Attribute name fehlt, Bedingung ungültig!");
        continue;
      }

      var propInfoList = new List<IfcPropertyInfo>();
      var context = _currentContext;
      var context2 = ifcContent.ElementId.ToString();
      foreach (var propInfo in ifcContent.PropertyInfoCol.Values)
      {
        if (!string.IsNullOrEmpty(propInfo.IfcPropertySet))
          continue;
        if (!CheckValueValid(attr.Name, propInfo.IfcName, null)) continue;
        if (!string.IsNullOrEmpty(propInfo.IfcPropertySet)) continue;
        propInfoList.Add(propInfo);
      }

      if ((propInfoList.Count > 0) && (attr.CardinalityEnum == GeneralCardinality.prohibited))
      {
        ae.OnError(context, context2, ErrorType.Error,
          $"Verbotenes Attribut '{IdsDataTypesToStringHandler.ToContentString(attr.Name)}' in Entity!");
        if (!ErrorGuids.Contains(ifcContent.ElementId))
          ErrorGuids.Add(ifcContent.ElementId);
      }
      else
      {
        if ((propInfoList.Count == 1) && string.IsNullOrEmpty(propInfoList[0].IfcValue))
        {
          ae.OnError(context, context2, ErrorType.Error, $"Attribut '{IdsDataTypesToStringHandler.ToContentString(attr.Name)}' hat keinen Wert!");
          if (!ErrorGuids.Contains(ifcContent.ElementId))
            ErrorGuids.Add(ifcContent.ElementId);
        }
        else if ((propInfoList.Count == 0) && (!attr.CardinalityEnum.HasValue || attr.CardinalityEnum == GeneralCardinality.required))
        {
          ae.OnError(context, context2, ErrorType.Error,
            $"Attribut '{IdsDataTypesToStringHandler.ToContentString(attr.Name)}' nicht in '{ifcContent.IfcEntity}' gefunden.");
          if (!ErrorGuids.Contains(ifcContent.ElementId))
            ErrorGuids.Add(ifcContent.ElementId);
        }

        // The value of every matching entry is checked, and empty values are skipped only for
        // optional attributes. For example, two matches with one empty value on a required
        // attribute send "" to CheckValueValid.
        if (attr.Value != null)
          foreach (var pi in propInfoList)
          {
            if (string.IsNullOrEmpty(pi.IfcValue) && (attr.CardinalityEnum == GeneralCardinality.optional))
            {
              continue;
            }

            if (!CheckValueValid(attr.Value, pi.IfcValue, ae, context, context2))
              if (!ErrorGuids.Contains(ifcContent.ElementId))
                ErrorGuids.Add(ifcContent.ElementId);
          }
      }
    }
  }

  /// <summary>
  /// Mirrors CheckAttributes for entries that have a property set, matching both the name and the
  /// PropertySet. A missing required property ends its handling with continue. A data type is
  /// compared with each match ignoring case, and every mismatch is reported.
  /// </summary>
  private void CheckProperties(IEnumerable<RequirementsProperty> propertyList, IfcContentInfo ifcContent, AvaError ae)
  {
    foreach (var prop in propertyList)
    {
      if (prop.BaseName == null)
      {
        ae.OnError(_currentContext, ErrorType.Warning, "Property Name fehlt, Bedingung ungültig!");
        continue;
      }

      var context = _currentContext;
      var context2 = ifcContent.ElementId.ToString();
      var propInfoList = new List<IfcPropertyInfo>();

      foreach (var propInfo in ifcContent.PropertyInfoCol.Values)
      {
        if (string.IsNullOrEmpty(propInfo.IfcPropertySet))
          continue;
        if (!CheckValueValid(prop.BaseName, propInfo.IfcName, null)) continue;
        if (!CheckValueValid(prop.PropertySet, propInfo.IfcPropertySet, null)) continue;
        propInfoList.Add(propInfo);
      }

      if ((propInfoList.Count > 0) && (prop.CardinalityEnum == GeneralCardinality.prohibited))
      {
        ae.OnError(context, context2, ErrorType.Error,
          $"Verbotenes Property '{IdsDataTypesToStringHandler.ToContentString(prop.BaseName)}' in Entity!");
        if (!ErrorGuids.Contains(ifcContent.ElementId))
          ErrorGuids.Add(ifcContent.ElementId);
      }
      else
      {
        if ((propInfoList.Count == 1) && string.IsNullOrEmpty(propInfoList[0].IfcValue))
        {
          ae.OnError(context, context2, ErrorType.Error, $"Property '{IdsDataTypesToStringHandler.ToContentString(prop.BaseName)}' hat keinen Wert!");
          if (!ErrorGuids.Contains(ifcContent.ElementId))
            ErrorGuids.Add(ifcContent.ElementId);
        }
        else if ((propInfoList.Count == 0) && (!prop.CardinalityEnum.HasValue || prop.CardinalityEnum == GeneralCardinality.required))
        {
          ae.OnError(context, context2, ErrorType.Error,
            $"Property '{IdsDataTypesToStringHandler.ToContentString(prop.BaseName)}' nicht in '{ifcContent.IfcEntity}' gefunden.");
          if (!ErrorGuids.Contains(ifcContent.ElementId))
            ErrorGuids.Add(ifcContent.ElementId);
          continue;
        }

        if (prop.Value != null)
          foreach (var pi in propInfoList)
          {
            if (string.IsNullOrEmpty(pi.IfcValue) && (prop.CardinalityEnum == GeneralCardinality.optional))
            {
              continue;
            }

            if (!CheckValueValid(prop.Value, pi.IfcValue, ae, context, context2))
              if (!ErrorGuids.Contains(ifcContent.ElementId))
                ErrorGuids.Add(ifcContent.ElementId);
          }

        if (prop.DataType != null)
          foreach (var pi in propInfoList)
          {
            if (string.Equals(prop.DataType, pi.IfcDataType, StringComparison.OrdinalIgnoreCase))
            {
              continue;
            }

            ae.OnError(context, context2, ErrorType.Error,
              $"Property '{IdsDataTypesToStringHandler.ToContentString(prop.BaseName)}' in '{ifcContent.IfcEntity}' hat falschen Datatype {pi.IfcDataType} -  erwartet: {prop.DataType}.");
            if (!ErrorGuids.Contains(ifcContent.ElementId))
              ErrorGuids.Add(ifcContent.ElementId);
          }
      }
    }
  }
}
