/*
 * Holds one sound value of a property set: an optional time-series reference, a frequency and an
 * optional single measured value. ReadStep parses them in record order after the base attributes,
 * and DoDebug prints all three. TransferData sends the frequency and the single value as a
 * property definition. GetSoundLevelTimeSeries turns the stored reference into an entity through
 * the database.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcSoundValue : IfcPropertySetDefinition
    {
        /*
         ENTITY IfcSoundValue 
      SUBTYPE OF (IfcPropertySetDefinition);
         SoundLevelTimeSeries : OPTIONAL IfcTimeSeries;
         Frequency : IfcFrequencyMeasure;
         SoundLevelSingleValue : OPTIONAL IfcDerivedMeasureValue;
      END_ENTITY;
		*/

        IfcId soundLevelTimeSeries;
        IfcFrequencyMeasure frequency;
        /// <summary>
        /// Wraps the IfcBase that ReadNextIfcIdOrNamedType returns for the last attribute.
        /// </summary>
        IfcDerivedMeasureValue soundLevelSingleValue;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(soundLevelTimeSeries, ref ds.firstAttrib);
            IfcType.DebugType(frequency, ref ds.firstAttrib);
            DebugSelect(soundLevelSingleValue, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSOUNDVALUE";
        }

        public IfcId SoundLevelTimeSeries { get { return soundLevelTimeSeries; } }
        public IfcTimeSeries GetSoundLevelTimeSeries()
        {
            // Returns null when no reference was read. It also returns null when the stored entity
            // is not an IfcTimeSeries, since the as cast yields null on a type mismatch.
            if (soundLevelTimeSeries != null)
                return ifcDB.GetEntity(soundLevelTimeSeries.DbId) as IfcTimeSeries;
            return null;
        }
        public IfcFrequencyMeasure Frequency { get { return frequency; } }
        public IfcDerivedMeasureValue SoundLevelSingleValue { get { return soundLevelSingleValue; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter del = RStepDelimiter.Komma;

            ReadNextIfcId(rs, RStepOccurrence.Optional, del, ref soundLevelTimeSeries);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out string sbuf))
                frequency = new IfcFrequencyMeasure(sbuf);

            // Only the outermost class ends its last attribute, the single value, on the closing
            // parenthesis. Under a subclass a comma follows.
            if (rs.reader.nesting == 0)
                del = RStepDelimiter.KommaParen;
            // The single value is stored only if something was read. Otherwise the field is left
            // as it was.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, del, out IfcBase b))
                soundLevelSingleValue = new IfcDerivedMeasureValue(b);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (!ts.TransferPropertyDefinition())
                return;
            if (ts.nesting == 0)
            {
                // At the outermost level, the definition is opened under this type's name and its
                // Name value. If Begin refuses, no attribute is added and PropertyDefinitionEnd is
                // not called.
                if (!ts.PropertyDefinitionBegin(TypeString(), Name.Val))
                    return;
            }

            // Raised so the base class sees that it is not the outermost call.
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            TypeTransferData(ts, frequency, "Frequency");
            SelectTransferData(ts, soundLevelSingleValue, "SoundLevelSingleValue");
            if (ts.nesting == 0)
                ts.PropertyDefinitionEnd();
        }
    }
}
