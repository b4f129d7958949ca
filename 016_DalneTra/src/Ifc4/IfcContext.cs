/*
 * Holds the three labels, the representation context set and the unit assignment reference of a
 * context, read in that order after the attributes of IfcObjectDefinition. References are kept as
 * IfcId values, and GetUnitsInContext resolves the unit reference through ifcDB. TransferData is
 * for subclasses only: a top-level call returns, and a nested call forwards to the base and then
 * adds just the three labels.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
   public class IfcContext : IfcObjectDefinition
   {
      IfcLabel objectType;
      IfcLabel longName;
      IfcLabel phase;
      /// <summary>
      /// Null until ReadStep finds a list, and it stays null when the attribute is omitted.
      /// </summary>
      SetOf_IfcRepresentationContext_1_n representationContexts = null;
      IfcId unitsInContext;

      public override void DoDebug(ref IfcEntity.DebugStruct ds)
      {
         ds.nesting++;
         base.DoDebug(ref ds);
         ds.nesting--;
         IfcType.DebugType(objectType, ref ds.firstAttrib);
         IfcType.DebugType(longName, ref ds.firstAttrib);
         IfcType.DebugType(phase, ref ds.firstAttrib);
         // bfirst places commas between set items; ds.firstAttrib places them between attributes.
         bool bfirst = true;
         if (IfcEntity.DebugListOpen(RepresentationContexts, ref ds.firstAttrib))
         { 
            foreach (IfcId actVal in RepresentationContexts)
            {
               DebugIfcId(actVal, ref bfirst);
            }
            System.Console.Write(")");
         }
         DebugIfcId(unitsInContext, ref ds.firstAttrib);
         // At top level this ends the output with " ... " instead of a closing parenthesis.
         if (ds.nesting == 0)
         {
            System.Console.WriteLine(" ... ");
         }
      }

      public override string TypeString()
      {
         return "IFCCONTEXT";
      }
      public IfcLabel ObjectType { get { return objectType; } }
      public IfcLabel LongName { get { return longName; } }
      public IfcLabel Phase { get { return phase; } }
      public SetOf_IfcRepresentationContext_1_n RepresentationContexts { get { return representationContexts; } }
      public IfcId UnitsInContext { get { return unitsInContext; } }
      /// <summary>
      /// Returns null when no id was read or when the entity found is not an IfcUnitAssignment,
      /// because the as cast yields null on a mismatch.
      /// </summary>
      public IfcUnitAssignment GetUnitsInContext()
      {
         if (unitsInContext == null)
            return null;
         return ifcDB.GetEntity(unitsInContext.DbId) as IfcUnitAssignment;
      }
      public override void ReadStep(IfcReadStruct rs)
      {
         rs.reader.nesting++;
         base.ReadStep(rs);
         rs.reader.nesting--;
         var del = RStepDelimiter.Komma;

         // Each label is built only when the reader returns a value; otherwise the field keeps
         // whatever it held before.
         if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out var s))
         {
            objectType = new IfcLabel(s);
         }
         if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out s))
         {
            longName = new IfcLabel(s);
         }
         if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out s))
         {
            phase = new IfcLabel(s);
         }
         if (rs.reader.ReadListBegin(RStepOccurrence.Optional, del))
         {
            representationContexts = new SetOf_IfcRepresentationContext_1_n();
            bool lastList = false;
            while (lastList == false)
            {
               // Set items are read with KommaParen so the closing parenthesis sets lastList. An
               // item for which ReadIfcId returns false is not added.
               if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var fid, ref lastList))
               {
                  representationContexts.Add(fid);
               }
            }
            rs.reader.ReadListEnd(del);
         }
         // Only unitsInContext, the last attribute, can take KommaParen, and only when this is the
         // outermost level.
         if (rs.reader.nesting == 0)
            del = RStepDelimiter.KommaParen;
         IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, del, ref unitsInContext);
      }
      public override void TransferData(IfcTransfer ts)
      {
         // A top-level call returns without writing, so a subclass must begin the entity and raise
         // nesting before calling here.
         if (ts.nesting == 0)
         {
            return;
         }
         base.TransferData(ts);
         // Each label is passed on under its attribute name after the base attributes.
         IfcBase.TypeTransferData(ts, objectType, "ObjectType");
         IfcBase.TypeTransferData(ts, longName, "LongName");
         IfcBase.TypeTransferData(ts, phase, "Phase");
      }
   }
}
