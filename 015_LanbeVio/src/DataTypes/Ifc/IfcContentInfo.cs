/*
 * Describes one IFC element: its entity name, its element Guid, and its properties keyed by
 * string.
 */
using System;
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Ifc;

public interface IfcContentInfo
{
    string IfcEntity { get; set; }
    Guid ElementId { get; set; }
    Dictionary<string, IfcPropertyInfo> PropertyInfoCol { get; }
}
