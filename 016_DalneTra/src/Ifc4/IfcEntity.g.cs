using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;
namespace DalneTra.Ifc4
{
	// ENTITY IfcReinforcingMeshType
	public class IfcReinforcingMeshType : IfcReinforcingElementType
	{
                private DalneTra.Ifc4.Enums.IfcReinforcingMeshTypeEnum predefinedType;
		private IfcPositiveLengthMeasure meshLength;
		private IfcPositiveLengthMeasure meshWidth;
		private IfcPositiveLengthMeasure longitudinalBarNominalDiameter;
		private IfcPositiveLengthMeasure transverseBarNominalDiameter;
		private IfcAreaMeasure longitudinalBarCrossSectionArea;
		private IfcAreaMeasure transverseBarCrossSectionArea;
		private IfcPositiveLengthMeasure longitudinalBarSpacing;
		private IfcPositiveLengthMeasure transverseBarSpacing;
		private IfcLabel bendingShapeCode;
		private ListOf_IfcBendingParameterSelect_1_n bendingParameters;

		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			IfcType.DebugType(meshLength, ref ds.firstAttrib);
			IfcType.DebugType(meshWidth, ref ds.firstAttrib);
			IfcType.DebugType(longitudinalBarNominalDiameter, ref ds.firstAttrib);
			IfcType.DebugType(transverseBarNominalDiameter, ref ds.firstAttrib);
			IfcType.DebugType(longitudinalBarCrossSectionArea, ref ds.firstAttrib);
			IfcType.DebugType(transverseBarCrossSectionArea, ref ds.firstAttrib);
			IfcType.DebugType(longitudinalBarSpacing, ref ds.firstAttrib);
			IfcType.DebugType(transverseBarSpacing, ref ds.firstAttrib);
			IfcType.DebugType(bendingShapeCode, ref ds.firstAttrib);
			bool firstMember = true;
			if(DebugListOpen(BendingParameters, ref ds.firstAttrib))
			{
				foreach (IfcBendingParameterSelect member in BendingParameters)
			    {
			        DebugSelect(member, ref firstMember);
			    }
				Console.Write(")");
			}
			if(ds.nesting == 0)
			{
			    Console.WriteLine(")");
			}
		}
	
		public override string TypeString()
		{
			return "IFCREINFORCINGMESHTYPE";
		}
	
                public DalneTra.Ifc4.Enums.IfcReinforcingMeshTypeEnum PredefinedType { get { return predefinedType; } }
		public IfcPositiveLengthMeasure MeshLength { get { return meshLength; } }
		public IfcPositiveLengthMeasure MeshWidth { get { return meshWidth; } }
		public IfcPositiveLengthMeasure LongitudinalBarNominalDiameter { get { return longitudinalBarNominalDiameter; } }
		public IfcPositiveLengthMeasure TransverseBarNominalDiameter { get { return transverseBarNominalDiameter; } }
		public IfcAreaMeasure LongitudinalBarCrossSectionArea { get { return longitudinalBarCrossSectionArea; } }
		public IfcAreaMeasure TransverseBarCrossSectionArea { get { return transverseBarCrossSectionArea; } }
		public IfcPositiveLengthMeasure LongitudinalBarSpacing { get { return longitudinalBarSpacing; } }
		public IfcPositiveLengthMeasure TransverseBarSpacing { get { return transverseBarSpacing; } }
		public IfcLabel BendingShapeCode { get { return bendingShapeCode; } }
		public ListOf_IfcBendingParameterSelect_1_n BendingParameters { get { return bendingParameters; } }
	
		public override void ReadStep(IfcReadStruct rs)
		{
			++rs.reader.nesting;
			base.ReadStep(rs);
			--rs.reader.nesting;
	
			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string enumRead))
                System.Enum.TryParse<DalneTra.Ifc4.Enums.IfcReinforcingMeshTypeEnum>(enumRead, out predefinedType);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string _meshLength))
                meshLength = new IfcPositiveLengthMeasure(_meshLength);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string _meshWidth))
                meshWidth = new IfcPositiveLengthMeasure(_meshWidth);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string _longitudinalBarNominalDiameter))
                longitudinalBarNominalDiameter = new IfcPositiveLengthMeasure(_longitudinalBarNominalDiameter);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string _transverseBarNominalDiameter))
                transverseBarNominalDiameter = new IfcPositiveLengthMeasure(_transverseBarNominalDiameter);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string _longitudinalBarCrossSectionArea))
                longitudinalBarCrossSectionArea = new IfcAreaMeasure(_longitudinalBarCrossSectionArea);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string _transverseBarCrossSectionArea))
                transverseBarCrossSectionArea = new IfcAreaMeasure(_transverseBarCrossSectionArea);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string _longitudinalBarSpacing))
                longitudinalBarSpacing = new IfcPositiveLengthMeasure(_longitudinalBarSpacing);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string _transverseBarSpacing))
                transverseBarSpacing = new IfcPositiveLengthMeasure(_transverseBarSpacing);
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string _bendingShapeCode))
                bendingShapeCode = new IfcLabel(_bendingShapeCode);
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
			{
			    bendingParameters = new ListOf_IfcBendingParameterSelect_1_n();
			    bool done = false;
			    while (!done)
			    {
			        if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase read, ref done))
			            bendingParameters.Add(new IfcBendingParameterSelect(read));
			    }
				rs.reader.ReadListEnd(delim);
			}
		}
	
		public override void TransferData(IfcTransfer ts)
		{
			if(ts.nesting == 0 && !ts.EntityBegin(TypeString()))
				return;
			++ts.nesting;
			base.TransferData(ts);
			--ts.nesting;
			if (!ts.IgnoreEnumsNotSet() || predefinedType != default(DalneTra.Ifc4.Enums.IfcReinforcingMeshTypeEnum))
			    ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            TypeTransferData(ts, meshLength, "MeshLength");
            TypeTransferData(ts, meshWidth, "MeshWidth");
            TypeTransferData(ts, longitudinalBarNominalDiameter, "LongitudinalBarNominalDiameter");
            TypeTransferData(ts, transverseBarNominalDiameter, "TransverseBarNominalDiameter");
            TypeTransferData(ts, longitudinalBarCrossSectionArea, "LongitudinalBarCrossSectionArea");
            TypeTransferData(ts, transverseBarCrossSectionArea, "TransverseBarCrossSectionArea");
            TypeTransferData(ts, longitudinalBarSpacing, "LongitudinalBarSpacing");
            TypeTransferData(ts, transverseBarSpacing, "TransverseBarSpacing");
            TypeTransferData(ts, bendingShapeCode, "BendingShapeCode");
            if (bendingParameters != null)
            {
                foreach (IfcBendingParameterSelect member in BendingParameters)
			    {
                    SelectTransferData(ts, member, "BendingParameters");
			    }
            }
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
	}

	// ENTITY IfcRelAdheresToElement
	public class IfcRelAdheresToElement : IfcRelDecomposes
	{
		private IfcId relatingElement;
		private SetOf_IfcSurfaceFeature_1_n relatedSurfaceFeatures;

		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			DebugIfcId(relatingElement, ref ds.firstAttrib);
			bool firstMember = true;
			if(DebugListOpen(RelatedSurfaceFeatures, ref ds.firstAttrib))
			{
				foreach (IfcId member in RelatedSurfaceFeatures)
			    {
			        DebugIfcId(member, ref firstMember);
			    }
				Console.Write(")");
			}
			if(ds.nesting == 0)
			{
			    Console.WriteLine(")");
			}
		}
	
		public override string TypeString()
		{
			return "IFCRELADHERESTOELEMENT";
		}
	
		public IfcId RelatingElement { get { return relatingElement; } }
		public IfcElement GetRelatingElement()
		{
		    if (relatingElement == null)
		        return null;
		    return ifcDB.GetEntity(relatingElement.DbId) as IfcElement;
		}
		public SetOf_IfcSurfaceFeature_1_n RelatedSurfaceFeatures { get { return relatedSurfaceFeatures; } }
	
		public override void ReadStep(IfcReadStruct rs)
		{
			++rs.reader.nesting;
			base.ReadStep(rs);
			--rs.reader.nesting;
	
			RStepDelimiter delim = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingElement);
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
			{
			    relatedSurfaceFeatures = new SetOf_IfcSurfaceFeature_1_n();
			    bool done = false;
			    while(!done)
			        if(ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId objectId, ref done))
			            relatedSurfaceFeatures.Add(objectId);
				rs.reader.ReadListEnd(delim);
			}
		}
	}

	// ENTITY IfcRelAggregates
	public class IfcRelAggregates : IfcRelDecomposes
	{
		private IfcId relatingObject;
		private SetOf_IfcObjectDefinition_1_n relatedObjects;

		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			DebugIfcId(relatingObject, ref ds.firstAttrib);
			bool firstMember = true;
			if(DebugListOpen(RelatedObjects, ref ds.firstAttrib))
			{
				foreach (IfcId member in RelatedObjects)
			    {
			        DebugIfcId(member, ref firstMember);
			    }
				Console.Write(")");
			}
			if(ds.nesting == 0)
			{
			    Console.WriteLine(")");
			}
		}
	
		public override string TypeString()
		{
			return "IFCRELAGGREGATES";
		}
	
		public IfcId RelatingObject { get { return relatingObject; } }
		public IfcObjectDefinition GetRelatingObject()
		{
		    if (relatingObject == null)
		        return null;
		    return ifcDB.GetEntity(relatingObject.DbId) as IfcObjectDefinition;
		}
		public SetOf_IfcObjectDefinition_1_n RelatedObjects { get { return relatedObjects; } }
	
		public override void ReadStep(IfcReadStruct rs)
		{
			++rs.reader.nesting;
			base.ReadStep(rs);
			--rs.reader.nesting;
	
			RStepDelimiter delim = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingObject);
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
			{
			    relatedObjects = new SetOf_IfcObjectDefinition_1_n();
			    bool done = false;
			    while(!done)
			        if(ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId objectId, ref done))
			            relatedObjects.Add(objectId);
				rs.reader.ReadListEnd(delim);
			}
		}
	}

	// ENTITY IfcRelAssignsToActor
	public class IfcRelAssignsToActor : IfcRelAssigns
	{
		private IfcId relatingActor;
		private IfcId actingRole;

		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			DebugIfcId(relatingActor, ref ds.firstAttrib);
			DebugIfcId(actingRole, ref ds.firstAttrib);
			if(ds.nesting == 0)
			{
			    Console.WriteLine(")");
			}
		}
	
		public override string TypeString()
		{
			return "IFCRELASSIGNSTOACTOR";
		}
	
		public IfcId RelatingActor { get { return relatingActor; } }
		public IfcActor GetRelatingActor()
		{
		    if (relatingActor == null)
		        return null;
		    return ifcDB.GetEntity(relatingActor.DbId) as IfcActor;
		}
		public IfcId ActingRole { get { return actingRole; } }
		public IfcActorRole GetActingRole()
		{
		    if (actingRole == null)
		        return null;
		    return ifcDB.GetEntity(actingRole.DbId) as IfcActorRole;
		}
	
		public override void ReadStep(IfcReadStruct rs)
		{
			++rs.reader.nesting;
			base.ReadStep(rs);
			--rs.reader.nesting;
	
			RStepDelimiter delim = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingActor);
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref actingRole);
		}
	}

	// ENTITY IfcRelAssignsToControl
	public class IfcRelAssignsToControl : IfcRelAssigns
	{
		private IfcId relatingControl;

		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			DebugIfcId(relatingControl, ref ds.firstAttrib);
			if(ds.nesting == 0)
			{
			    Console.WriteLine(")");
			}
		}
	
		public override string TypeString()
		{
			return "IFCRELASSIGNSTOCONTROL";
		}
	
		public IfcId RelatingControl { get { return relatingControl; } }
		public IfcControl GetRelatingControl()
		{
		    if (relatingControl == null)
		        return null;
		    return ifcDB.GetEntity(relatingControl.DbId) as IfcControl;
		}
	
		public override void ReadStep(IfcReadStruct rs)
		{
			++rs.reader.nesting;
			base.ReadStep(rs);
			--rs.reader.nesting;
	
			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingControl);
		}
	}

	// ENTITY IfcRelAssignsToGroup
	public class IfcRelAssignsToGroup : IfcRelAssigns
	{
		private IfcId relatingGroup;

		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			DebugIfcId(relatingGroup, ref ds.firstAttrib);
			if(ds.nesting == 0)
			{
			    Console.WriteLine(")");
			}
		}
	
		public override string TypeString()
		{
			return "IFCRELASSIGNSTOGROUP";
		}
	
		public IfcId RelatingGroup { get { return relatingGroup; } }
		public IfcGroup GetRelatingGroup()
		{
		    if (relatingGroup == null)
		        return null;
		    return ifcDB.GetEntity(relatingGroup.DbId) as IfcGroup;
		}
	
		public override void ReadStep(IfcReadStruct rs)
		{
			++rs.reader.nesting;
			base.ReadStep(rs);
			--rs.reader.nesting;
	
			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingGroup);
		}
	}

	// ENTITY IfcRelAssignsToGroupByFactor
	public class IfcRelAssignsToGroupByFactor : IfcRelAssignsToGroup
	{
		private IfcRatioMeasure factor;

		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			IfcType.DebugType(factor, ref ds.firstAttrib);
			if(ds.nesting == 0)
			{
			    Console.WriteLine(")");
			}
		}
	
		public override string TypeString()
		{
			return "IFCRELASSIGNSTOGROUPBYFACTOR";
		}
	
		public IfcRatioMeasure Factor { get { return factor; } }
	
		public override void ReadStep(IfcReadStruct rs)
		{
			++rs.reader.nesting;
			base.ReadStep(rs);
			--rs.reader.nesting;
	
			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string _factor))
                factor = new IfcRatioMeasure(_factor);
		}
	}

	// ENTITY IfcRelAssignsToProcess
	public class IfcRelAssignsToProcess : IfcRelAssigns
	{
		private IfcProcessSelect relatingProcess;
		private IfcId quantityInProcess;

		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			DebugSelect(relatingProcess, ref ds.firstAttrib);
			DebugIfcId(quantityInProcess, ref ds.firstAttrib);
			if(ds.nesting == 0)
			{
			    Console.WriteLine(")");
			}
		}
	
		public override string TypeString()
		{
			return "IFCRELASSIGNSTOPROCESS";
		}
	
		public IfcProcessSelect RelatingProcess { get { return relatingProcess; } }
		public IfcId QuantityInProcess { get { return quantityInProcess; } }
		public IfcMeasureWithUnit GetQuantityInProcess()
		{
		    if (quantityInProcess == null)
		        return null;
		    return ifcDB.GetEntity(quantityInProcess.DbId) as IfcMeasureWithUnit;
		}
	
		public override void ReadStep(IfcReadStruct rs)
		{
			++rs.reader.nesting;
			base.ReadStep(rs);
			--rs.reader.nesting;
	
			RStepDelimiter delim = RStepDelimiter.Komma;
			if(ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase read))
			    relatingProcess = new IfcProcessSelect(read);
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref quantityInProcess);
		}
	}

	// ENTITY IfcRelAssignsToProduct
	public class IfcRelAssignsToProduct : IfcRelAssigns
	{
		private IfcProductSelect relatingProduct;

		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			DebugSelect(relatingProduct, ref ds.firstAttrib);
			if(ds.nesting == 0)
			{
			    Console.WriteLine(")");
			}
		}
	
		public override string TypeString()
		{
			return "IFCRELASSIGNSTOPRODUCT";
		}
	
		public IfcProductSelect RelatingProduct { get { return relatingProduct; } }
	
		public override void ReadStep(IfcReadStruct rs)
		{
			++rs.reader.nesting;
			base.ReadStep(rs);
			--rs.reader.nesting;
	
			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
			if(ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase read))
			    relatingProduct = new IfcProductSelect(read);
		}
	}

	// ENTITY IfcRelAssignsToResource
	public class IfcRelAssignsToResource : IfcRelAssigns
	{
		private IfcResourceSelect relatingResource;

		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			DebugSelect(relatingResource, ref ds.firstAttrib);
			if(ds.nesting == 0)
			{
			    Console.WriteLine(")");
			}
		}
	
		public override string TypeString()
		{
			return "IFCRELASSIGNSTORESOURCE";
		}
	
		public IfcResourceSelect RelatingResource { get { return relatingResource; } }
	
		public override void ReadStep(IfcReadStruct rs)
		{
			++rs.reader.nesting;
			base.ReadStep(rs);
			--rs.reader.nesting;
	
			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
			if(ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase read))
			    relatingResource = new IfcResourceSelect(read);
		}
	}

	// ENTITY IfcRelAssociates
	public class IfcRelAssociates : IfcRelationship
	{
		private SetOf_IfcDefinitionSelect_1_n relatedObjects;

		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			bool firstMember = true;
			if(DebugListOpen(RelatedObjects, ref ds.firstAttrib))
			{
				foreach (IfcDefinitionSelect member in RelatedObjects)
			    {
			        DebugSelect(member, ref firstMember);
			    }
				Console.Write(")");
			}
			if(ds.nesting == 0)
			{
			    Console.WriteLine(" ... ");
			}
		}
	
		public override string TypeString()
		{
			return "IFCRELASSOCIATES";
		}
	
		public SetOf_IfcDefinitionSelect_1_n RelatedObjects { get { return relatedObjects; } }
	
		public override void ReadStep(IfcReadStruct rs)
		{
			++rs.reader.nesting;
			base.ReadStep(rs);
			--rs.reader.nesting;
	
			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
			{
			    relatedObjects = new SetOf_IfcDefinitionSelect_1_n();
			    bool done = false;
			    while (!done)
			    {
			        if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase read, ref done))
			            relatedObjects.Add(new IfcDefinitionSelect(read));
			    }
				rs.reader.ReadListEnd(delim);
			}
		}
	}

	// ENTITY IfcRelAssociatesApproval
	public class IfcRelAssociatesApproval : IfcRelAssociates
	{
		private IfcId relatingApproval;

		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			DebugIfcId(relatingApproval, ref ds.firstAttrib);
			if(ds.nesting == 0)
			{
			    Console.WriteLine(")");
			}
		}
	
		public override string TypeString()
		{
			return "IFCRELASSOCIATESAPPROVAL";
		}
	
		public IfcId RelatingApproval { get { return relatingApproval; } }
		public IfcApproval GetRelatingApproval()
		{
		    if (relatingApproval == null)
		        return null;
		    return ifcDB.GetEntity(relatingApproval.DbId) as IfcApproval;
		}
	
		public override void ReadStep(IfcReadStruct rs)
		{
			++rs.reader.nesting;
			base.ReadStep(rs);
			--rs.reader.nesting;
	
			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingApproval);
		}
	}

	// ENTITY IfcRelAssociatesClassification
	public class IfcRelAssociatesClassification : IfcRelAssociates
	{
		private IfcClassificationSelect relatingClassification;

		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			DebugSelect(relatingClassification, ref ds.firstAttrib);
			if(ds.nesting == 0)
			{
			    Console.WriteLine(")");
			}
		}
	
		public override string TypeString()
		{
			return "IFCRELASSOCIATESCLASSIFICATION";
		}
	
		public IfcClassificationSelect RelatingClassification { get { return relatingClassification; } }
	
		public override void ReadStep(IfcReadStruct rs)
		{
			++rs.reader.nesting;
			base.ReadStep(rs);
			--rs.reader.nesting;
	
			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
			if(ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase read))
			    relatingClassification = new IfcClassificationSelect(read);
		}
	}

	// ENTITY IfcRelAssociatesConstraint
	public class IfcRelAssociatesConstraint : IfcRelAssociates
	{
		private IfcLabel intent;
		private IfcId relatingConstraint;

		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			++ds.nesting;
			base.DoDebug(ref ds);
			--ds.nesting;

			IfcType.DebugType(intent, ref ds.firstAttrib);
			DebugIfcId(relatingConstraint, ref ds.firstAttrib);
			if(ds.nesting == 0)
			{
			    Console.WriteLine(")");
			}
		}
	
		public override string TypeString()
		{
			return "IFCRELASSOCIATESCONSTRAINT";
		}
	
		public IfcLabel Intent { get { return intent; } }
		public IfcId RelatingConstraint { get { return relatingConstraint; } }
		public IfcConstraint GetRelatingConstraint()
		{
		    if (relatingConstraint == null)
		        return null;
		    return ifcDB.GetEntity(relatingConstraint.DbId) as IfcConstraint;
		}
	
		public override void ReadStep(IfcReadStruct rs)
		{
			++rs.reader.nesting;
			base.ReadStep(rs);
			--rs.reader.nesting;
	
			RStepDelimiter delim = RStepDelimiter.Komma;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string _intent))
                intent = new IfcLabel(_intent);
			if (rs.reader.nesting == 0)
				delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingConstraint);
		}
	}
}
