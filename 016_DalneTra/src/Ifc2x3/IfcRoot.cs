using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{

/// <summary>
/// <para>
/// <b><i>IfcRoot</i></b> comprises attributes, which are common to all IFC classes, which may be externally referenced and have a root in human perceptible real-world (that is, all <see cref="IfcObjectDefinition">ObjectDefinitions</see> (not attached via a relationship) and all <see cref="IfcRelationship">Relationships</see>).
/// </para> <para>
/// The  <see cref="IfcRoot">IfcRoot</see> entity has the following attributes:
///     <list>
///		<item><b>GlobalId</b>, a globally unique persistent identifier,</item>
///		<item><b>OwnerHistory</b>, a history and responsibility record,</item>
///		<item><b>Name</b>, the optional name of the occurrence, and</item>
///		<item><b>Description</b>, an optional description of the occurrence (mainly for annotation purposes).</item>
///     </list>
/// </para> <para>
/// Objects defined by IfcRoot attributes are fundamental in that they may be globally referenced. The interpretation of the IfcRoot that is determined by its attributes is:
/// <list>
/// <item>(globalId, (ownerHistory), (name), (description))</item>
/// </list>
/// </para>
/// <para>
/// NOTES:
/// <list>
/// <item>
/// Relationships, even as they are themselves subtypes of <see cref="IfcRoot">IfcRoot</see>, obtain their instance identity from the entities that are related via the relationship. The Object association is thus an association of association.
/// </item>
/// <item>
/// For different ways of expressing identity see section&#013;<see cref="ref_entitylabel">4.4.12.4.1 Entity and object identities</see>
/// </item>
/// </list>
/// </para>
/// </summary>
public class IfcRoot : IfcEntity
{
    /// <summary>
    /// These four attributes open every rooted entity in the file, so the read order below must
    /// stay GlobalId, OwnerHistory, Name, Description.
    /// </summary>
    private IfcGloballyUniqueId globalId;

    private IfcId ownerHistory;

    private IfcLabel name;

    private IfcText description;

    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        IfcType.DebugType(globalId, ref ds.firstAttrib);
        DebugIfcId(ownerHistory, ref ds.firstAttrib);
        IfcType.DebugType(name, ref ds.firstAttrib);
        IfcType.DebugType(description, ref ds.firstAttrib);
        // The root writes " ... " instead of ")" because it is only the outermost class when it is
        // debugged on its own.
        if (ds.nesting == 0) Console.WriteLine(" ... ");
    }

    public override string TypeString() => "IFCROOT";

    public IfcGloballyUniqueId GlobalId => globalId;


    public IfcId OwnerHistory => ownerHistory;

    /// <summary>
    /// Resolves the stored reference through the database; returns null when no reference was read
    /// or the entity found is not an owner history.
    /// </summary>
    public IfcOwnerHistory GetOwnerHistory()
    {
        if (ownerHistory != null)
            return ifcDB.GetEntity(ownerHistory.DbId) as IfcOwnerHistory;
        return null;
    }

    public IfcLabel Name => name;

    public IfcText Description => description;

    /// <summary>
    /// ReadStep does not change the nesting, since no base class reads attributes before these.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
        RStepDelimiter delim = RStepDelimiter.Komma;

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string next_str))
        {
            globalId = new(next_str);
        }

        ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref ownerHistory);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out next_str))
        {
            name = new(next_str);
        }

        // Description is the root's last attribute, so it takes the closing delimiter only when
        // the root is read on its own.
        if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out next_str))
        {
            description = new(next_str);
        }
    }

    public override void TransferData(IfcTransfer ts)
    {
        // A bare root never opens an entity of its own; its attributes are written only as part of
        // a subclass's transfer.
        if (ts.nesting == 0)
        {
            return;
        }

        base.TransferData(ts);

        // OwnerHistory is a reference and is left out of the transfer; only the three value
        // attributes are handed on.
        IfcBase.TypeTransferData(ts, globalId, "GlobalId");
        IfcBase.TypeTransferData(ts, name, "Name");
        IfcBase.TypeTransferData(ts, description, "Description");
    }
}

}
