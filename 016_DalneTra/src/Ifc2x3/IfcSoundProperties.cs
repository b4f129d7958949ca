/*
 * Holds the sound attributes of a property set: an attenuation flag, a sound scale and a list of
 * sound-value references. ReadStep fills these fields from a STEP record after the base class has
 * read its own attributes. DoDebug prints them to the console in the same order. TransferData
 * sends the flag and the scale through an IfcTransfer as a property definition. A shared nesting
 * counter tells each method whether it is the outermost call, and only that call ends the record
 * or the printed line.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcSoundProperties : IfcPropertySetDefinition
    {
        /*
         ENTITY IfcSoundProperties 
      SUBTYPE OF ( IfcPropertySetDefinition );   
         IsAttenuating : IfcBoolean;
         SoundScale : IfcSoundScaleEnum;
         SoundValues : SET [1:8] OF IfcSoundValue;
      END_ENTITY;
		*/
        private IfcBoolean isAttenuating;
        private IfcSoundScaleEnum soundScale;
        /// <summary>
        /// Holds references to sound-value entities rather than the entities themselves. It is
        /// created only when ReadListBegin succeeds, so otherwise it stays null.
        /// </summary>
        private ListOf_IfcSoundValue_1_8 soundValues;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // Raising nesting around the base call makes the base classes print their attributes
            // without the closing parenthesis that only the outermost call writes.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(isAttenuating, ref ds.firstAttrib);
            DebugEnum(soundScale.ToString(), ref ds.firstAttrib);
            // Tracks separators between list items, apart from ds.firstAttrib, which tracks
            // separators between attributes.
            bool first = true;
            if (DebugListOpen(SoundValues, ref ds.firstAttrib))
            {
                foreach (IfcId v in SoundValues)
                    DebugIfcId(v, ref first);
                Console.Write(")");
            }

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSOUNDPROPERTIES";
        }

        public IfcBoolean IsAttenuating { get { return isAttenuating; } }
        public IfcSoundScaleEnum SoundScale { get { return soundScale; } }
        public ListOf_IfcSoundValue_1_8 SoundValues { get { return soundValues; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            // Nesting is raised around the base read so that base classes keep the plain comma
            // after their last attribute. Only the outermost class expects the record's closing
            // parenthesis.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter del = RStepDelimiter.Komma;

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out string sbuf))
                isAttenuating = new IfcBoolean(sbuf);
            // If the text matches no member, soundScale stays at 0, because Enum.TryParse writes
            // the default on failure. TransferData treats 0 as not set.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, del, out sbuf))
                Enum.TryParse(sbuf, out soundScale);

            // The list is the last attribute, so when this class is outermost the list must be
            // followed by the record's closing parenthesis instead of a comma.
            if (rs.reader.nesting == 0)
                del = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, del))
            {
                soundValues = new ListOf_IfcSoundValue_1_8();
                bool last = false;
                while (!last)
                {
                    // The loop ends only when ReadIfcId sets last. Items that fail to read are
                    // skipped rather than added.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId v, ref last))
                        soundValues.Add(v);
                }
                rs.reader.ReadListEnd(del);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Nothing is sent unless the transfer accepts property definitions. At the outermost
            // level, a refused PropertyDefinitionBegin also stops the call before any attribute is
            // added.
            if (!ts.TransferPropertyDefinition())
                return;
            if (ts.nesting == 0)
            {
                if (!ts.PropertyDefinitionBegin(TypeString(), Name.Val))
                    return;
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            TypeTransferData(ts, isAttenuating, "IsAttenuating");
            // With IgnoreEnumsNotSet on, a scale of 0 (the value left by a failed parse) is left
            // out. With it off, every scale is sent.
            if (!ts.IgnoreEnumsNotSet() || soundScale != 0)
                ts.AddEnum("SoundScale", soundScale.ToString());
            if (ts.nesting == 0)
                ts.PropertyDefinitionEnd();
        }
    }
}
