/*
 * Holds a proxy product with a required ProxyType enum followed by an optional Tag label, both
 * after the IfcProduct attributes. ReadStep and DoDebug handle the base attributes at a raised
 * nesting counter and then the two attributes, in record order. TransferData calls EntityBegin at
 * nesting 0, writes the enum and the tag after the base attributes, and on the root call adds
 * attached data before EntityEnd.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4 {
public class IfcProxy : IfcProduct {

    // see: IfcProduct
    // ENTITY IfcProxy;

    private IfcObjectTypeEnum proxyType;
    private IfcLabel tag;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ++ds.nesting;
        base.DoDebug(ref ds);
        --ds.nesting;

        IfcEntity.DebugEnum(proxyType.ToString("G"), ref ds.firstAttrib);
        IfcType.DebugType(tag, ref ds.firstAttrib);
        if (ds.nesting is 0) {
            Console.WriteLine(")");
        }
    }

    public override string TypeString()
    {
        return "IFCPROXY";
    }

    public IfcObjectTypeEnum ProxyType { get { return proxyType; } }
    public IfcLabel Tag { get { return tag; } }

    public override void ReadStep(IfcReadStruct rs)
    {
        ++rs.reader.nesting;
        base.ReadStep(rs);
        --rs.reader.nesting;

        RStepDelimiter delimiter = RStepDelimiter.Komma;

        // ProxyType is not the last attribute, so it is always read with Komma.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string? sbuf)) {
            // If sbuf names no member, proxyType is set to 0.
            Enum.TryParse(sbuf, out proxyType);
        }

        // The switch comes after the enum, so only Tag, the final attribute, can get KommaParen.
        if (rs.reader.nesting is 0) {
            delimiter = RStepDelimiter.KommaParen;
        }

        // An absent tag leaves the field unset, and that unset value is what TypeTransferData
        // receives.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string? id)) {
            tag = new IfcLabel(id);
        }
    }

    public override void TransferData(IfcTransfer ts)
    {
        if (ts.nesting is 0) {
            if (!ts.EntityBegin(TypeString())) {
                return;
            }
        }

        ++ts.nesting;
        base.TransferData(ts);
        --ts.nesting;

        // A 0 proxyType is skipped only when IgnoreEnumsNotSet returns true.
        if (!ts.IgnoreEnumsNotSet() || proxyType is not 0) {
            ts.AddEnum("ProxyType", proxyType.ToString("G"));
        }

        IfcBase.TypeTransferData(ts, tag, "Tag");

        // only for root object
        if (ts.nesting is 0) {
            // Only the outermost call writes attached data and ends the entity.
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }
    public IfcProxy() { }
}}
