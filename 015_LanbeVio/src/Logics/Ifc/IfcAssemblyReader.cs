
/*
 * Builds, for each IFC object with a usable GlobalId, a record of the objects it belongs to and
 * the material names attached to it. It handles both IFC4 and IFC2x3 models. Read scans the
 * database once and passes each relationship to AddParents or AddMaterials. Those turn references
 * into Guids through Resolve and GetId and fill the shared _result through GetInfo. Only the child
 * or material-carrying side of a relationship gets a record.
 */
namespace LanbeVio.Logics.Ifc;

internal sealed class IfcAssemblyReader
{
    private readonly DalneTra.Core.IfcDataBase _database;
    private readonly DalneTra.Step.ErrorDescriptor _errors;
    private readonly Dictionary<Guid, LanbeVio.DataTypes.Ifc.IfcAssemblyInfo> _result;

    public IfcAssemblyReader(DalneTra.Core.IfcDataBase database, DalneTra.Step.ErrorDescriptor errors)
    {
        _database = database;
        _errors = errors;
        _result = new Dictionary<Guid, LanbeVio.DataTypes.Ifc.IfcAssemblyInfo>();
    }

    /// <summary>
    /// Results accumulate in _result, so a second Read on the same reader appends material names
    /// again instead of starting fresh.
    /// </summary>
    public Dictionary<Guid, LanbeVio.DataTypes.Ifc.IfcAssemblyInfo> Read()
    {
        for (var identifier = 1; identifier < _database.Count(); identifier++)
        {
            _errors.ThrowIfCancellationRequested();
            var entity = _database.GetEntity(identifier);
            switch (entity)
            {
                case DalneTra.Ifc4.IfcRelAggregates r:
                    AddParents(r.RelatingObject, r.RelatedObjects, r.TypeString());
                    break;
                case DalneTra.Ifc4.IfcRelNests r:
                    AddParents(r.RelatingObject, r.RelatedObjects, r.TypeString());
                    break;
                case DalneTra.Ifc2x3.IfcRelDecomposes r:
                    AddParents(r.RelatingObject, r.RelatedObjects, r.TypeString());
                    break;
                case DalneTra.Ifc4.IfcRelAssignsToGroup r:
                    AddParents(r.RelatingGroup, r.RelatedObjects, r.TypeString());
                    break;
                case DalneTra.Ifc4.IfcRelContainedInSpatialStructure r:
                    AddParents(r.RelatingStructure, r.RelatedElements, r.TypeString());
                    break;
                case DalneTra.Ifc4.IfcRelVoidsElement r:
                    // The single related element is wrapped in a one-item collection so AddParents
                    // can be reused: an opening gets the element it voids as its parent, and a
                    // door or window gets the opening it fills.
                    AddParents(r.RelatingBuildingElement, [r.RelatedOpeningElement], r.TypeString());
                    break;
                case DalneTra.Ifc4.IfcRelFillsElement r:
                    AddParents(r.RelatingOpeningElement, [r.RelatedBuildingElement], r.TypeString());
                    break;
                case DalneTra.Ifc2x3.IfcRelAssignsToGroup r:
                    AddParents(r.RelatingGroup, r.RelatedObjects, r.TypeString());
                    break;
                case DalneTra.Ifc2x3.IfcRelContainedInSpatialStructure r:
                    AddParents(r.RelatingStructure, r.RelatedElements, r.TypeString());
                    break;
                case DalneTra.Ifc2x3.IfcRelVoidsElement r:
                    AddParents(r.RelatingBuildingElement, [r.RelatedOpeningElement], r.TypeString());
                    break;
                case DalneTra.Ifc2x3.IfcRelFillsElement r:
                    AddParents(r.RelatingOpeningElement, [r.RelatedBuildingElement], r.TypeString());
                    break;
                case DalneTra.Ifc4.IfcRelAssociatesMaterial r:
                    if (r.RelatedObjects is not null)
                        AddMaterials(r.RelatedObjects.Select(o => o.Ifcb), r.RelatingMaterial);
                    break;
                case DalneTra.Ifc2x3.IfcRelAssociatesMaterial r:
                    if (r.RelatedObjects is not null)
                        AddMaterials(r.RelatedObjects, r.RelatingMaterial);
                    break;
            }
        }

        return _result;
    }

    /// <summary>
    /// Follows nested IfcSelect wrappers down to the inner value, then looks up an IfcId in the
    /// database; a value that is neither an id nor an entity yields null.
    /// </summary>
    private DalneTra.Core.IfcEntity? Resolve(DalneTra.Core.IfcBase value)
    {
        while (value is DalneTra.Core.IfcSelect s)
            value = s.Ifcb;
        if (value is DalneTra.Core.IfcId id)
            return _database.GetEntity(id.DbId);
        return value as DalneTra.Core.IfcEntity;
    }

    /// <summary>
    /// Guid.Empty means the value is not an IfcRoot of either schema or its GlobalId is missing or
    /// malformed, and callers skip such objects.
    /// </summary>
    private Guid GetId(DalneTra.Core.IfcBase value)
    {
        var entity = Resolve(value);
        string? text = entity switch
        {
            DalneTra.Ifc4.IfcRoot root => root.GlobalId?.Val,
            DalneTra.Ifc2x3.IfcRoot root => root.GlobalId?.Val,
            _ => null
        };

        // A GlobalId is 22 characters of 6 bits each, which is 132 bits for a 128-bit Guid, so the
        // first character carries only 2 bits and must be '0' to '3'. An id starting with '4'
        // yields Guid.Empty instead of reaching FromIfcGuid.
        return text?.Length == 22 &&
            text[0] is >= '0' and <= '3' &&
            text.All(c => "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz_$".Contains(c))
            ? IfcGuid.FromIfcGuid(text)
            : Guid.Empty;
    }

    private LanbeVio.DataTypes.Ifc.IfcAssemblyInfo GetInfo(Guid identifier)
    {
        if (!_result.TryGetValue(identifier, out var info))
            _result.Add(identifier, info = new LanbeVio.DataTypes.Ifc.IfcAssemblyInfo());
        return info;
    }

    private void AddParents(DalneTra.Core.IfcBase parent, IEnumerable<DalneTra.Core.IfcId>? children, string relationship)
    {
        var parentIdentifier = GetId(parent);
        if (parentIdentifier == Guid.Empty || children is null)
            return;

        foreach (var value in children)
        {
            _errors.ThrowIfCancellationRequested();
            var childIdentifier = GetId(value);
            // Children without a usable GlobalId are skipped, as is a child that names itself as
            // its parent.
            if (childIdentifier == Guid.Empty || childIdentifier == parentIdentifier)
                continue;

            var assembly = new LanbeVio.DataTypes.Ifc.IfcAssemblyInfo.Parent(parentIdentifier, relationship);
            var child = GetInfo(childIdentifier);
            // A Parent equal to one already on the child is not added again, so the same link met
            // through repeated relationships is kept once.
            if (!child.Parents.Contains(assembly))
                child.Parents.Add(assembly);
        }
    }

    /// <summary>
    /// Names are gathered once per relationship and then copied onto each related object; when no
    /// name is found, the relationship creates no records at all.
    /// </summary>
    private void AddMaterials(IEnumerable<DalneTra.Core.IfcBase> objects, DalneTra.Core.IfcBase material)
    {
        var names = new List<string>();
        CollectMaterials(material, names, []);
        if (names.Count == 0)
            return;
        foreach (var value in objects)
        {
            _errors.ThrowIfCancellationRequested();
            var identifier = GetId(value);
            if (identifier != Guid.Empty)
                GetInfo(identifier).Materials.AddRange(names);
        }
    }

    /// <summary>
    /// Walks the material graph depth first and collects non-blank names in the order they are met.
    /// path holds only the entities on the current recursion chain, so meeting one again stops a
    /// cycle. Removing it on the way out lets shared materials repeat: a layer set whose two layers
    /// both point to material "Concrete" yields ["Concrete", "Concrete"].
    /// </summary>
    private void CollectMaterials(DalneTra.Core.IfcBase value, List<string> names, HashSet<DalneTra.Core.IfcEntity> path)
    {
        _errors.ThrowIfCancellationRequested();
        var entity = Resolve(value);
        if (entity is null || !path.Add(entity))
            return;

        switch (entity)
        {
            case DalneTra.Ifc4.IfcMaterial material when !string.IsNullOrWhiteSpace(material.Name?.Val):
                names.Add(material.Name!.Val);
                break;
            case DalneTra.Ifc2x3.IfcMaterial material when !string.IsNullOrWhiteSpace(material.Name?.Val):
                names.Add(material.Name!.Val);
                break;
            case DalneTra.Ifc4.IfcMaterialConstituentSet set:
                CollectMany(set.MaterialConstituents);
                break;
            case DalneTra.Ifc4.IfcMaterialConstituent constituent:
                CollectMaterials(constituent.Material, names, path);
                break;
            case DalneTra.Ifc4.IfcMaterialLayerSetUsage usage:
                CollectMaterials(usage.ForLayerSet, names, path);
                break;
            case DalneTra.Ifc2x3.IfcMaterialLayerSetUsage usage:
                CollectMaterials(usage.ForLayerSet, names, path);
                break;
            case DalneTra.Ifc4.IfcMaterialLayerSet set:
                CollectMany(set.MaterialLayers);
                break;
            case DalneTra.Ifc2x3.IfcMaterialLayerSet set:
                CollectMany(set.MaterialLayers);
                break;
            case DalneTra.Ifc4.IfcMaterialLayer layer:
                CollectMaterials(layer.Material, names, path);
                break;
            case DalneTra.Ifc2x3.IfcMaterialLayer layer:
                CollectMaterials(layer.Material, names, path);
                break;
            case DalneTra.Ifc4.IfcMaterialList list:
                CollectMany(list.Materials);
                break;
            case DalneTra.Ifc2x3.IfcMaterialList list:
                CollectMany(list.Materials);
                break;
            case DalneTra.Ifc4.IfcMaterialProfileSetUsage usage:
                CollectMaterials(usage.ForProfileSet, names, path);
                break;
            case DalneTra.Ifc4.IfcMaterialProfileSet set:
                CollectMany(set.MaterialProfiles);
                break;
            case DalneTra.Ifc4.IfcMaterialProfile profile:
                CollectMaterials(profile.Material, names, path);
                break;
        }

        void CollectMany(IEnumerable<DalneTra.Core.IfcId>? ids)
        {
            if (ids is null)
                return;
            foreach (var id in ids)
                CollectMaterials(id, names, path);
        }

        // This is reached only when this call added entity to path, so the removal never drops an
        // entry that belongs to an outer call.
        path.Remove(entity);
    }
}
