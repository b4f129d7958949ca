/*
 * Serialises variant groups into an XmlWriter owned by the caller, as part of a larger document.
 * The static WriteVariantenGruppen is the only entry point: it wraps the writer in a short-lived
 * saver, runs it and disposes it. Each group becomes a Variantengruppe element with its name,
 * number, type, active flag and note, plus a ZZ mapping for row-state groups.
 */
using LanbeVio.DataTypes.Project.Spiegel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LanbeVio.DataTypes.Pos.Attributes;

namespace LanbeVio.FileOperations.Internal.Project
{
    public class VariantenSaver : XmlSaver
    {
        private readonly VariantengruppeCollection _vgList;

        public static void WriteVariantenGruppen(XmlWriter writer,
                                                VariantengruppeCollection vgCol,
                                                string filePath)
        {
            using var saver = new VariantenSaver(writer, vgCol, filePath);
            saver.Run();
        }

        private VariantenSaver(XmlWriter writer,
                               VariantengruppeCollection vgCol,
                               string filePath)
            : base(filePath, writer)
        {
            _vgList = vgCol;
        }


        /// <summary>
        /// Nothing at all is written for a null or empty collection, so a reader must treat a
        /// missing Variantengruppen element as having no groups.
        /// </summary>
        private void Run()
        {
            if (_vgList is not { Count: > 0 })
                return;

            WriteStartElement("Variantengruppen");

            foreach (var vg in _vgList)
            {
                WriteStartElement("Variantengruppe");
                WriteString(nameof(vg.Bezeichnung), vg.Bezeichnung);
                WriteString(nameof(vg.Nummer), vg.Nummer);
                WriteEnum(nameof(vg.VarType), vg.VarType);
                // An unset Active is written as false, so a null value does not survive a round
                // trip.
                WriteBool(nameof(vg.Active), vg.Active ?? false);

                // Only ZeilenZustand groups write their ZZ dictionary; for other types it is not
                // stored even when it holds entries.
                if (vg.VarType == VarType.ZeilenZustand)
                    WriteZzDictionaryToVariantengruppen(vg.ZzVarDictionary);

                WriteFormattedText(nameof(vg.Notiz), vg.Notiz);
                WriteEndElement();
            }

            WriteEndElement();
        }

        /// <summary>
        /// bedenke dies ist nicht das Merken eingegebener ZZ, sondern
        /// im wesentlichen die Grundeinstellungen, also jene, die 
        /// das erste Mal in neu angelegte Leistungen übernommen werden
        /// </summary>
        private void WriteZzDictionaryToVariantengruppen(SortedDictionary<string, string> dictionary)
        {
            if (dictionary == null || dictionary.Count <= 0)
                return;

            WriteStartElement("ZZVarDictionary");

            // A SortedDictionary enumerates in its key order, so the Zuordnung elements come out
            // sorted by key.
            foreach (KeyValuePair<string, string> zz in dictionary)
            {
                WriteStartElement("Zuordnung");
                WriteString(nameof(zz.Key), zz.Key);
                WriteString(nameof(zz.Value), zz.Value);
                WriteEndElement();
            }

            WriteEndElement();
        }
    }
}
