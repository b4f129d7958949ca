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
    /// &lt;375725 IfcLaborResourceType&gt;= 
    /// CONSTRUCTIONRESOURCE_L.IfcLaborResourceType.
    /// ENTITY IfcLaborResourceType; 
    /// &lt;352377 PredefinedType&gt;   
    /// : IfcLaborResourceTypeEnum; 
    /// END_ENTITY; -- IfcLaborResourceType
    /// </para>
    /// 
    /// <para>
    /// &lt;352465 IfcConstructionResourceType&gt;= 
    ///  &lt;!80 CONSTRUCTIONRESOURCE_L.
    ///  IfcConstructionResourceTypeInst&gt;
    /// (CONSTRUCTIONRESOURCE.IfcConstructionResourceUsageSpecific)
    /// (CONSTRUCTIONRESOURCE.IfcConstructionResourceAlternate)
    /// }
    /// (CONSTRUCTIONRESOURCE.IfcConstructionResourceCommon(NAME)) 
    /// &lt;SUPERTYPE OF (ONEOF
    /// &lt;375748 (IfcSubContractResourceType,
    /// &lt;375764 (IfcEquipmentResourceType,
    /// &lt;375725 (IfcLaborResourceType,
    /// &lt;375693 (IfcConstructionMaterialResourceType,
    /// &lt;375704 (IfcConstructionProductResourceType
    ///  AS IfcConstructionResourceType)))))
    ///  ); 
    /// &lt;376518 BaseCosts&gt;  : OPTIONAL SET [1 : ?] OF 
    /// IfcAppliedValue;
    /// &lt;376814 BaseQuantity&gt;  : OPTIONAL IfcPhysicalQuantity;
    /// &lt;352377 PredefinedType&gt;  : OPTIONAL 
    /// IfcConstructionResourceTypeEnum; 
    /// DERIVE
    /// &lt;377039 ResourceType&gt;  : OPTIONAL IfcLabel;
    /// END_ENTITY;  -- IfcConstructionResourceType
    /// </para>
    /// </summary>
    public class IfcLaborResourceType : IfcConstructionResourceType
    {
        private IfcLaborResourceTypeEnum predefinedType;

        /// <summary>
        /// Prints the base attributes, then PredefinedType by its enum name.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCLABORRESOURCETYPE"; }

        public IfcLaborResourceTypeEnum PredefinedType { get { return predefinedType; } }

        /// <summary>
        /// Here PredefinedType is read as required, unlike in IfcLaborResource. A token that fails
        /// to parse still leaves the enum default silently.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            
            RStepDelimiter Del = RStepDelimiter.Komma;
            // When this class is outermost, its attribute closes the record, so a closing
            // parenthesis follows it.
            if (rs.reader.nesting == 0) Del = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, Del, out string str))
                Enum.TryParse<IfcLaborResourceTypeEnum>(str, out predefinedType);
        } 

        /// <summary>
        /// Opens the entity only at nesting zero. A false EntityBegin returns before any attribute
        /// or attached data is sent.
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

            // A NOTDEFINED value is skipped only when the target ignores unset enums.
            if (!ts.IgnoreEnumsNotSet() ||
                (predefinedType != IfcLaborResourceTypeEnum.NOTDEFINED))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            if (ts.nesting == 0)
            {
                // Attached data goes last, just before EntityEnd, and only from the outermost
                // call.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    } // class IfcLaborResourceType
} // namespace Ifc4
