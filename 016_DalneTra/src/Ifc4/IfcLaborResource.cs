using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;


namespace DalneTra.Ifc4
{
    /// <summary>
    /// IFC4 Specification:
    /// 
    /// <para>
    /// &lt;375723 IfcLaborResource&gt;= 
    /// CONSTRUCTIONRESOURCE_L.IfcLaborResource.
    /// ENTITY IfcLaborResource; 
    /// &lt;352617 SELF\IfcConstructionResource.PredefinedType&gt;   
    ///  : OPTIONAL IfcLaborResourceTypeEnum; 
    /// END_ENTITY; -- IfcLaborResource
    /// </para>
    /// 
    /// <para>
    /// &lt;352716 IfcConstructionResource&gt;= 
    /// &lt;!78 CONSTRUCTIONRESOURCE_L.IfcConstructionResourceInst&gt;
    /// (CONSTRUCTIONRESOURCE.IfcConstructionResourceUsageSpecific)
    /// (CONSTRUCTIONRESOURCE.IfcConstructionResourceAlternate)
    /// }
    /// &lt;SUPERTYPE OF (ONEOF
    /// &lt;375740 (IfcSubContractResource,
    /// &lt;375761 (IfcEquipmentResource,
    /// &lt;375707 (IfcLaborResource,
    /// &lt;375678 (IfcConstructionMaterialResource,
    /// &lt;375695 (IfcConstructionProductResource
    ///  AS IfcConstructionResource)))))
    ///  ) SUBTYPE OF (IfcConstructionResourceSELECT, IfcResource);
    /// 
    /// &lt;376885 Usage&gt;  : OPTIONAL 
    /// IfcConstructionResourceUsageSpecific;
    /// &lt;376861 BaseCosts&gt;  : OPTIONAL SET [1 : ?] OF 
    /// IfcAppliedValue;
    /// &lt;376517 BaseQuantity&gt;  : OPTIONAL IfcPhysicalQuantity;
    /// &lt;352617 PredefinedType&gt;  : OPTIONAL 
    /// IfcConstructionResourceTypeEnum;
    /// DERIVE
    /// &lt;377038 ResourceType&gt;  : IfcLabel
    ///  := IfcGetResourceTypeFromPredefinedType (SELF);
    /// END_ENTITY;  -- IfcConstructionResource
    /// </para>
    /// </summary>
    public class IfcLaborResource : IfcConstructionResource
    {
        private IfcLaborResourceTypeEnum predefinedType;

        /// <summary>
        /// Prints the base attributes, then PredefinedType by its enum name. An unset value prints
        /// as the enum's default member.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCLABORRESOURCE"; }

        public IfcLaborResourceTypeEnum PredefinedType { get { return predefinedType; } }

        /// <summary>
        /// PredefinedType is the last attribute of the record and is optional. If it is omitted or
        /// parsing fails, the field keeps the enum default.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            
            RStepDelimiter Del = RStepDelimiter.Komma;
            // When this class is outermost, its attribute ends the record and is followed by the
            // closing parenthesis rather than a comma.
            if (rs.reader.nesting == 0) Del = RStepDelimiter.KommaParen;
            // TryParse's result is ignored, so an unknown enum token leaves the default value in
            // predefinedType.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, Del, out string str))
                Enum.TryParse<IfcLaborResourceTypeEnum>(str, out predefinedType);
        } 

        /// <summary>
        /// At nesting zero this method opens and closes the entity, and the base class adds only
        /// its attributes. A false EntityBegin skips the whole entity, including attached data.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                if (!ts.EntityBegin(TypeString()))
                    return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // NOTDEFINED is left out only when the target asks to ignore unset enums; otherwise it
            // is always written.
            if (!ts.IgnoreEnumsNotSet() ||
                (predefinedType != IfcLaborResourceTypeEnum.NOTDEFINED))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            if (ts.nesting == 0)
            {
                // Attached data is sent after all own attributes and before EntityEnd, and only
                // once, from the outermost class.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    } // class IfcLaborResource
} // namespace Ifc4
