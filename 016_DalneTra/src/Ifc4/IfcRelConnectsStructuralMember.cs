/*
 * Parses, debug-prints and resolves a connection between a structural member and a structural
 * connection, read after the IfcRelConnects attributes, with an optional boundary condition,
 * additional conditions, supported length and coordinate system. ReadStep reads the six attributes
 * in field order: five as IfcId and the length as a measure built from its text. Each Get method
 * resolves one id through ifcDB. IfcRelConnectsWithEccentricity reads one more attribute after
 * these, so the last attribute here must not always close the entity.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
   public class IfcRelConnectsStructuralMember : IfcRelConnects
   {
      private IfcId relatingStructuralMember;
      private IfcId relatedStructuralConnection;
      private IfcId appliedCondition;
      private IfcId additionalConditions;
      private IfcLengthMeasure supportedLength;
      private IfcId conditionCoordinateSystem;
      
      public override void DoDebug(ref IfcEntity.DebugStruct ds)
      {
         // Attributes print in the order they are read, all sharing ds.firstAttrib, with the
         // measure printed through IfcType.DebugType.
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         DebugIfcId(relatingStructuralMember, ref ds.firstAttrib);
         DebugIfcId(relatedStructuralConnection, ref ds.firstAttrib);
         DebugIfcId(appliedCondition, ref ds.firstAttrib);
         DebugIfcId(additionalConditions, ref ds.firstAttrib);
         IfcType.DebugType(supportedLength, ref ds.firstAttrib);
         DebugIfcId(conditionCoordinateSystem, ref ds.firstAttrib);

         if (ds.nesting == 0) Console.WriteLine(")"); 
      }
      public override string TypeString()
      {
         return "IFCRELCONNECTSSTRUCTURALMEMBER";
      }
                                                                        
      public IfcId RelatingStructuralMember
      {
         get { return relatingStructuralMember; }
      }

      public IfcStructuralMember GetRelatingStructuralMember()
      {
         if (relatingStructuralMember != null)
            return ifcDB.GetEntity(relatingStructuralMember.DbId) as IfcStructuralMember;
         return null;
      }
                                                                        
      public IfcId RelatedStructuralConnection
      {
         get { return relatedStructuralConnection; }
      }

      public IfcStructuralConnection GetRelatedStructuralConnection()
      {
         if (relatedStructuralConnection != null)
            return ifcDB.GetEntity(relatedStructuralConnection.DbId) as IfcStructuralConnection;
         return null;
      }
                                                                        
      public IfcId AppliedCondition
      {
         get { return appliedCondition; }
      }

      public IfcBoundaryCondition GetAppliedCondition()
      {
         if (appliedCondition != null)
            return ifcDB.GetEntity(appliedCondition.DbId) as IfcBoundaryCondition;
         return null;
      }
                                                                        
      public IfcId AdditionalConditions
      {
         get { return additionalConditions; }
      }

      /// <summary>
      /// Casts to IfcStructuralConnectionCondition, so an entity of any other type yields null.
      /// </summary>
      public IfcStructuralConnectionCondition GetAdditionalConditions()
      {
         if (additionalConditions != null)
            return ifcDB.GetEntity(additionalConditions.DbId) as IfcStructuralConnectionCondition;
         return null;
      }
                                                                        
      public IfcLengthMeasure SupportedLength
      {
         get { return supportedLength; }
      }
                                                                        
      public IfcId ConditionCoordinateSystem
      {
         get { return conditionCoordinateSystem; }
      }

      /// <summary>
      /// Returns null for a null id or for an entity that is not an IfcAxis2Placement3D.
      /// </summary>
      public IfcAxis2Placement3D GetConditionCoordinateSystem()
      {
         if (conditionCoordinateSystem != null)
            return ifcDB.GetEntity(conditionCoordinateSystem.DbId) as IfcAxis2Placement3D;
         return null;
      }
                                                       
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         RStepDelimiter delimiter = RStepDelimiter.Komma;
         // The first two ids are required; appliedCondition and additionalConditions are optional.
         ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingStructuralMember);
         ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatedStructuralConnection);
         ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref appliedCondition);
         ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref additionalConditions);
         string sbuf;
         // supportedLength is created only when an attribute was read, so it stays null when the
         // reader reports none.
         if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out sbuf))
            supportedLength = new IfcLengthMeasure(sbuf);
         // conditionCoordinateSystem closes the entity only at nesting zero; when
         // IfcRelConnectsWithEccentricity is read at top level, nesting is one here and Komma is
         // kept.
         if(rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
         ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref conditionCoordinateSystem);
      }
   }
}
