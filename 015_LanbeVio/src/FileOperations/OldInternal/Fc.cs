/*
 * Collects the fixed widths, offsets and record lengths for fixed-width records: contacts, Lb
 * definitions, Og and Hg structure, At0, At1, Asvz, Ate, Anpr, Pr and Mb data. The class holds
 * only public const int values, so it has no state and needs no call order. C# copies const values
 * into each referencing assembly at compile time, so a changed value reaches other assemblies only
 * after they are rebuilt. In several groups each offset plus its length gives the next offset or
 * the record length, so changing one width shifts every field after it.
 */
namespace LanbeVio.FileOperations.OldInternal
    {


        public static class Fc
        {

            /// <summary>
            /// Poscode, Hg, Og and Lb fields are each 2 wide, the same width as LbdefLengthLbnum
            /// below.
            /// </summary>
            public const int LengthPoscode = 2;

            public const int LengthHg = 2;
            public const int LengthOg = 2;
            public const int LengthLb = 2;              // L2
        #region Contact
            /// <summary>
            /// Seven contact text fields share width 60; Plz is 10, Land 3, Telefon and Fax 30,
            /// Email and Zusatzinfo 80, Www 256.
            /// </summary>
            public const int ContactLengthFirstRecord = 88;
            public const int ContactLengthBezeichnung = 60;
            public const int ContactLengthFirmenname = 60;
            public const int ContactLengthVorname = 60;
            public const int ContactLengthNachname = 60;
            public const int ContactLengthStrasse = 60;
            public const int ContactLengthOrt = 60;
            public const int ContactLengthPlz = 10;
            public const int ContactLengthLand = 3;
            public const int ContactLengthTelefon = 30;
            public const int ContactLengthFax = 30;
            public const int ContactLengthEmail = 80;
            public const int ContactLengthWww = 256;
            public const int ContactLengthZusatzinfo = 80;
            #endregion
            #region Lbkennung
            public const int LbkenndatenLengthDownloadUrl = 256;
            public const int LbkenndatenLengthBezteilausgabe = 60;
            public const int LbkenndatenLengthLbkennung = 10;
        #endregion
            #region Lbdef
            public const int LbdefLengthFirstRecord = 68;
            public const int LbdefLengthRecord = 70;

            /// <summary>
            /// The Lbdef fields add up to the record length: Lbnum 2 + space 3 + Bezeichnung 43 +
            /// space 2 + Gliederung 7 + space 2 = 59, and Sachgebiet 2 + Version 6 + Sprache 2 +
            /// Art 1 = 11, giving LbdefLengthRecord, 70.
            /// </summary>
            public const int LbdefLengthLbnum = 2;
            public const int LbdefSpaceAfterLbnum = 3;

            public const int LbdefLengthLbbezeichnung = 43;
            /// <summary>
            /// Länge Lb-Bezeichnung in Standard-LBdef-Dateien
            /// </summary>
            public const int LbdefLengthLbbezeichnungSpecific = 60;
            /// <summary>
            /// The sum to 70 uses the 43-wide Bezeichnung; the 60-wide specific width would add 17
            /// and move every later field by 17.
            /// </summary>
            public const int LbdefSpaceAfterLbbezeichnung = 2;

            public const int LbdefLengthLbgliederung = 7;
            public const int LbdefSpaceAfterLbgliederung = 2;

            public const int LbdefLengthSachgebiet = 2;
            public const int LbdefLengthVersion = 6;
            public const int LbdefLengthSprache = 2;
            public const int LbdefLengthArt = 1;
            #endregion
            #region Hg & Og
            // AVA Struktur (Og & Hg) / Privater Struktur
            public const int OgLengthRecord = 100;
            /// <summary>
            /// Og and Hg records share length 100 and name width 70; only the gap constant differs,
            /// 1 for Og and 3 for Hg.
            /// </summary>
            public const int OgLengthName = 70;
            public const int OgLengthUnreasonableGap = 1;

            public const int HgLengthRecord = 100;
            public const int HgLengthName = 70;
            public const int HgLengthUnreasonableGap = 3;

            // AVA Struktur (Og & Hg) / Standard / Bundkenn
            public const int At0RecordLength = 42;
            /// <summary>
            /// Each At0 field runs from its offset to offset plus length: Mfkz 20–21, P 22–23, Zz
            /// 23–25, V 25–26, Sv 26–27, Kg 30–35, G 35–36, R 36–37, W 37–38 and TeilleistungsKz
            /// 40–42. The last end, 42, equals At0RecordLength. Positions 21, 27 to 29 and 38 to 39
            /// are covered by no named field.
            /// </summary>
            public const int At0OffsetMfkz = 20;
            public const int At0OffsetP = 22;
            public const int At0OffsetZz = 23;
            public const int At0OffsetV = 25;
            public const int At0OffsetSv = 26;
            public const int At0OffsetKg = 30;
            public const int At0OffsetG = 35;
            public const int At0OffsetR = 36;
            public const int At0OffsetW = 37;
            public const int At0OffsetTeilleistungsKz = 40;
            public const int At0LengthMfkz = 1;
            public const int At0LengthP = 1;
            public const int At0LengthZz = 2;
            public const int At0LengthV = 1;
            public const int AT0LengthSv = 1;
            public const int At0LengthKg = 5;
            public const int At0LengthG = 1;
            public const int At0LengthR = 1;
            public const int At0LengthW = 1;
            public const int At0LengthTeilleistungsKz = 2;
            public const int At0NumberOfDecimalPlaces = 2;

            // AVA Struktur (Og & Hg) / Standard / Bundkenn / Liste mit Daten
            public const int At0OffsetEh = 16;
            #endregion
            #region At1
            /// <summary>
            /// The buffer (70) and the record (256) are separate sizes; the Preisbasis widths day
            /// 3, month 3 and year 4 add up to 10.
            /// </summary>
            public const int At1BufferLength = 70;
            public const int At1RecordLength = 256;
            public const int At1LengthVersioninfo = 5;
            public const int At1LengthPreistabelleOld = 4;
            public const int At1PreisbasisDay = 3;
            public const int At1PreisbasisMonth = 3;
            public const int At1PreisbasisYear = 4;
            public const int At1LengthLastSelLg = 2;
            public const int At1LengthVersion = 1;
            public const int At1LengthPreistabelle = 60;
            public const int ProinfoLengthOldNamestring = 43;
            public const int ProinfoLengthAuftrag = 20;
            #endregion
            #region Asvz
            // AVA         Struktur (Og & Hg) / Standard / Tabelle mit Stlb-Schlüsseln
            public const int AsvzHeader = 4;
            /// <summary>
            /// AsvzLengthZz 3 + AsvzLengthBezeichnung 61 + AsvzLengthRest 30 = 94, this record
            /// length, which is smaller than AsvzBufSize, 256.
            /// </summary>
            public const int AsvzRecordLength = 94;
            // AVA         Struktur (Og & Hg) / Standard / Sortierung mit Anzahl an Positionen je Standardleistung
            public const int AtzRecordLength = 128;
            public const int AtzNumLength = 20;
            public const int AtzStartDateLength = 6;
            public const int AtzMultiLength = 1;
            public const int AtzFill = 93;
            // AVA Struktur (Og & Hg) / Standard / Asvz
            // ReSharper disable once InconsistentNaming
            public const int AsvzOffsetZzSection = 2538;
            public const int AsvzBufSize = 256;
            public const int AsvzLengthZz = 3;
            public const int AsvzLengthBezeichnung = 61;
            public const int AsvzLengthRest = 30;
        #endregion
          #region Ate
            public const int ElementeLengthTextIndex = 14;
            public const int ElementeLengthTypeCode = 2;
            public const int ElementeLengthKommentarBlanks = 2;
            public const int ElementeLengthFaktor = 13;
            public const int ElementeOffsetMcode = 29;

            public const int ElementeLengthName = 13;
            public const int ElementeLengthBezeichnung = 42;
            /// <summary>
            /// The Bezeichnung at offset 20 with width 42 ends at 62, before the Grundwert at
            /// offset 84.
            /// </summary>
            public const int ElementeOffsetBezeichnung = 20;
            public const int ElementeLengthGrundwert = 1;
            public const int ElementeOffsetGrundwert = 84;
            public const int ElementeLengthKommentar = 43;

            public const int ElementeCountDecimalPlaces = 3;

            public const int AteLengthRecord = 150;
            public const int AteLengthSzLb = 3;
            public const int AteLengthSzHgog = 5;
            public const int AteLengthSzElement = 15;
            public const int AteLengthSzFill = 29;
            /// Anzahl möglicher Darstellungsvarianten für eine Position
            public const int AteCountDMult = 11;
        #endregion
          #region Anpr
            /// <summary>
            /// Recordlänge ANPR-Datensätze
            /// </summary>
            public const int AnprLengthRecord = 43;

            /// <summary>
            /// Länge Positionsindex ANPR-Datensätze
            /// </summary>
            public const int AnprLengthPosindex = 19;
        #endregion
        #region Pr
            /// <summary>
            /// Länge eines Recordsätze in der Hauptdatei PR.DAT (AVA-Global)
            /// </summary>
            public const int PrRecordLength = 38;
            /// <summary>
            /// Länge ein Datemsets in der Indexfile der PR.DAT (AVA-Global)
            /// </summary>
            public const int PrPosIndexLength = 14;
            /// <summary>
            /// Länge eines Recordsätze in der Hauptdatei 1PR.DAT (AVA-Local)
            /// </summary>
            public const int Pr1GlobalRecordLength = 46;
            /// <summary>
            /// Länge eines Recordsätze in der Hauptdatei 1PR.DAT (AVA-Local)
            /// </summary>
            public const int Pr1LocalRecordLength = 109;
            /// <summary>
            /// Länge des Preistabellennamens in der 1PR.DAT (AVA-Local)
            /// </summary>
            public const int Pr1LocalPreistableNameLength = 61;
            /// <summary>
            /// Pr1 global index entries are 12 wide, against 14 for the Pr and Pr1 local indexes.
            /// </summary>
            public const int Pr1GlobalPosIndexLength = 12;
            /// <summary>
            /// Länge ein Datemsets in der Indexfile der 1PR.DAT (AVA-Local)
            /// </summary>
            public const int Pr1LocalPosIndexLength = 14;
            /// <summary>
            /// Gesamtlänge des Vorbemerkungsfeldes
            /// </summary>
            public const int Pr1Vorbemerkung = 1;
            /// <summary>
            /// Gesamtlänge des Poskennzeichenfeldes
            /// </summary>
            public const int Pr1Poskennzeichen = 1;
        #endregion
        #region Mb disabled
            public const int AkzNumberLength = 30;
            public const int MbCodeLength = 1;
            public const int MbTitleOffset = 9;
            public const int MbTitleLength = 1;
            public const int MbPosindexLength = 12;
            /// <summary>
            /// The Mb header fields are contiguous: Akz at 13 with width 4 ends at 17, the Lz
            /// offset, and Lz 17 + 3 ends at 20, the Sw offset.
            /// </summary>
            public const int MbAkzOffset = 13;
            public const int MbAkzLength = 4;
            public const int MbLzOffset = 17;
            public const int MbLzLength = 3;
            public const int MbSwOffset = 20;
            public const int MbEhOffset = 80;
            public const int MbEhLength = 4;
            /// <summary>
            /// Anmerkung at 1 with width 6 ends at 7, where Formelnumber starts, and Formelnumber 7
            /// + 3 ends at 10, the offset that both Value and Formula use.
            /// </summary>
            public const int MbAnmerkungOffset = 1;
            public const int MbAnmerkungLength = 6;
            public const int MbAnmerkungLengthInFolgeZeile = 9;

            public const int MbFormelnumberOffset = 7;
            public const int MbFormelnumberLength = 3;
            public const int MbValueOffset = 10;
            public const int MbValueLength = 30;
            public const int MbValueLengthFoPa = 30;
            public const int MbMultiplierOffset = 130;
            public const int MbTextLength = 60;


            /// <summary>
            /// A formula at 10 with width 70 ends at 80, which equals MbEhOffset.
            /// </summary>
            public const int MbFormulaOffset = 10;
            public const int MbFormulaLength = 70;
            public const int MbVarLength = 30;

            public const int MbRecordLengthRead = 213;
            /// <summary>
            /// MbBmOffset 84 + MbBmLength 19 = 103, this offset. The FoKa offsets lie 80 further
            /// on: 164 + 19 = 183, and 183 + MbVarLength 30 = 213, MbRecordLengthRead.
            /// </summary>
            public const int MbVarOffset = 103;
            public const int MbVarOffsetFoKa = 183;
            public const int MbBmOffset = 84;
            public const int MbBmOffsetFoKa = 164;
            public const int MbBmLength = 19;

            /// <summary>
            /// Written records are 160 wide, 53 fewer than the 213 read, so read and write offsets
            /// cannot be assumed to match.
            /// </summary>
            public const int MbRecordLengthWrite = 160;

            public const int MbVarCodeLength = 1;
            public const int MbVarValueOffset = 32;
        #endregion
      }
    
}
