/*
 * Builds, edits and writes back the gap data of positions for a gap table: the short-text keyword
 * gap and the long-text gaps. The InitLuecken overloads read each position's text content and turn
 * every gap into a LueckenFillInfo inside a LueckenPosition, taking bidder copies from a
 * PositionsLueckenDictionary and bidder variables when a bidder is given. After editing, both Save
 * methods rebuild a LeistungsPosition from each row through PrepareLueckeForPosition. They copy it
 * either into bidder dictionaries or into project positions, and for a united OG group into every
 * member of that group. Helpers choose the access mode from the current program module and filter
 * which gaps that mode may edit.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics.Forms;
using LanbeVio.Logics.Parser;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LanbeVio.Logics
{
    /// <summary>
    /// Holds only static methods; the nested LueckenPosition and LueckenFillInfo types are the row
    /// and cell model passed from the Init methods to the Save methods.
    /// </summary>
    public class LogicLuecken
    {
        #region INIT

        public static List<LueckenPosition> InitLuecken(DataControl dc, PositionCollection posCol,
            PositionsLueckenDictionary? plDictionary, BieterClass? bieter, Positionsluecke.Access access, AvaError ae)
        {
            // Uses the project loaded in dc as the LV management source and otherwise behaves like
            // the full overload below.
            return InitLuecken(dc, dc.Project, posCol, plDictionary, bieter, access, ae);
        }

        /// <summary>
        /// Holt die Positionstexte für die angegebenen Positionen, initialisiert die LueckenPosition Liste und soll darüber das Handling der Lückenstabelle handlen
        /// </summary>
        /// <param name="dc">DataControl</param>
        /// <param name="lvm">LvManagement</param>
        /// <param name="posCol">Positionen</param>
        /// <param name="plDictionary">BieterLückenDic</param>
        /// <param name="bieter">Bieterobjekt</param>
        /// <param name="access">Info zum Lückenmodus</param>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static List<LueckenPosition> InitLuecken(DataControl dc, ILvManagement lvm, PositionCollection posCol,
            PositionsLueckenDictionary? plDictionary, BieterClass? bieter, Positionsluecke.Access access, AvaError ae)
        {
            List<LueckenPosition> positionenLuecken = [];

            // bSp is null when there is no bidder or the bidder is not a BieterSpiegel; only when
            // it is set are variables looked up in the bidder's collection instead of the
            // position's own.
            BieterSpiegel? bSp = bieter as BieterSpiegel;

            foreach (Position posIter in posCol)
            {
                // Lese die Langtext der LP aus dem Langtextspeicher
                Positionstext pt = dc.Ptm.GetPositionstext(lvm, posIter, ae);
                // Text, unit and an empty Data list come from the content object chosen by
                // ContentId; the reference fields set below tie the row back to the position so it
                // can be saved.
                LueckenPosition lp = InitLueckenPosition(dc, pt.GetContentObject(posIter.ContentId));
                // IsOgUnited later decides in PrepareLueckeForPosition whether the save goes to
                // the single position at Reference or to all positions grouped under
                // ReferenceUnited.
                lp.IsOgUnited = lvm.GetUnitedOg(posIter.Hauptgruppe);
                lp.Reference = posIter.PosIndex;
                lp.ReferenceUnited = posIter.UnitedPosIndex;
                lp.ReferenceDisplay = posIter.PrintPosNumber(lp.IsOgUnited, "Z", false);

                //STWL
                if (pt.GetContentObject(posIter.ContentId).KurztextlueckeExists)
                {
                    // The second argument is readOnly, so the keyword gap is locked in
                    // Bieterluecken and None mode and editable in Ausschreiberluecken and All
                    // mode.
                    lp.Data.Add(new(posIter.Stichwortluecke,
                        access == Positionsluecke.Access.Bieterluecken || access == Positionsluecke.Access.None));
                }

                //POSL
                foreach (Positionsluecke pl in posIter.Positionsluecken)
                {
                    Positionsluecke p = pl;

                    // The key combines position index and gap type number; when the bidder
                    // dictionary holds an entry under it, that bidder copy replaces the project
                    // gap for the rest of this loop.
                    string index = PositionsLueckenDictionary.GetLueckenIndex(posIter.PosIndex, p.TypeNum);
                    if (plDictionary != null && plDictionary.Contains(index))
                    {
                        p = plDictionary[index];
                    }

                    VariableItem? vi = null;
                    // Only gaps bound to a parameter get a VariableItem; for the others vi stays
                    // null, and LueckenFillInfo builds a plain long-text variable from p.Text.
                    if (!string.IsNullOrEmpty(p.ParIndex))
                    {
                        ParameterDef pd = GetParameterDefFromStorage(lvm, posIter, p.ParIndex);
                        string index2 = VariableItemPos.GetIndex(bSp, posIter, p.ParIndex);
                        if (bSp != null)
                        {
                            // An existing variable under the computed index wins; otherwise a
                            // fresh VariableItemPos is created from the parameter definition.
                            vi = bSp.Variables.Contains(index2) ? bSp.Variables[index2] : new VariableItemPos(pd, bieter, posIter);
                        }
                        else
                        {
                            vi = posIter.Variables.Contains(index2) ? posIter.Variables[index2] : new VariableItemPos(pd, bieter, posIter);
                        }
                    }
                    // The cell is read-only when the access mode does not make this gap available;
                    // p.Text only matters when vi is null.
                    lp.Data.Add(new(p.TypeNum, p.ParIndex, p.Text, vi, !p.IsLueckeAvailable(access)));
                }
                positionenLuecken.Add(lp);
            }
            return positionenLuecken;
        }

        /// <summary>
        /// Initialisiert Standardvariablen für eine Position, falls diese in den Positionslücken (ParIndex) Kennwerte enthalten sind.
        /// Wird zu Zwecken der Abwärtskompatibilität für bereits gelochte Positionen verwendet.
        /// Wird an Stellen aufgerufen, an denen LHR in Texte eingefügt wird oder ein Vergabevorschlag im Spiegel angelegt wird
        /// </summary>
        public static void InitializeVariablesForPosition(ILvManagement lvm, Position pos)
        {
            // A null position, a null gap list or an empty gap list returns without any change.
            if (pos == null || pos.Positionsluecken == null || pos.Positionsluecken.Count == 0)
            {
                return;
            }

            foreach (Positionsluecke item in pos.Positionsluecken)
            {
                if (!string.IsNullOrEmpty(item.ParIndex))
                {
                    string index = VariableItemPos.GetIndex(null, pos, item.ParIndex);
                    // Existing variables are kept, so repeated calls add nothing twice; only
                    // missing ones are created, seeded with the gap's current text as their value.
                    if (!pos.Variables.Contains(index))
                    {
                        ParameterDef pd = GetParameterDefFromStorage(lvm, pos, item.ParIndex);
                        // The gap is skipped when the parameter lookup returned null.
                        if (pd != null)
                        {
                            VariableItem vi = new VariableItemPos(pd, null, pos) { Value = (string)item.Text };
                            pos.Variables.Add(vi);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a one-element list for a single text content: SetCount sizes the list to one and
        /// the span write fills that slot without Add. No keyword gap is added, because
        /// kurztextluecken is false.
        /// </summary>
        public static List<LueckenPosition> InitLuecken(DataControl dc, Positionstext pt, int contentId)
        {
            int count = 1;
            List<LueckenPosition> list = new(count);
            CollectionsMarshal.SetCount(list, count);
            CollectionsMarshal.AsSpan(list)[0] = InitLuecke(dc, pt, contentId, false);
            return list;
        }

        /// <summary>
        /// Element positions are read from content 0 of their parent text only; a position whose
        /// content has neither Ausschreiber gaps nor a keyword gap gets no row.
        /// </summary>
        public static List<LueckenPosition> InitLuecken(DataControl dc, ElementPositionCollection positions)
        {
            List<LueckenPosition> positionenLuecken = [];

            foreach (ElementPosition pos in positions)
            {
                PositionstextContent ptc = pos.ParentPt.GetContentObject(0);
                if (ptc.ContainsAusschreiberluecken || ptc.KurztextlueckeExists)
                {
                    positionenLuecken.Add(InitLuecke(dc, pos.ParentPt, 0, true));
                }
            }
            return positionenLuecken;
        }

        /// <summary>
        /// Builds a row from the text alone, with no position data: gaps are derived by parsing the
        /// long text, every fill value starts empty and no cell is read-only.
        /// </summary>
        private static LueckenPosition InitLuecke(DataControl dc, Positionstext pt, int contentId, bool kurztextluecken)
        {
            PositionstextContent ptc = pt.GetContentObject(contentId);
            LueckenPosition lp = InitLueckenPosition(dc, ptc);
            lp.Reference = pt.TextIndex;
            lp.ReferenceDisplay = pt.PrintPosNumber(false, "Z", false);

            //STWL
            if (kurztextluecken && pt.GetContentObject(contentId).KurztextlueckeExists)
            {
                // The keyword gap starts empty and editable.
                lp.Data.Add(new("", false));
            }

            //POSL
            List<Positionsluecke> positionslueckenList = LogicPos.CreatePositionslueckenThroughLangtext((string)ptc.Langtext).ToList();
            foreach (Positionsluecke item in positionslueckenList)
            {
                lp.Data.Add(new(item.TypeNum, item.ParIndex, (LargeString)"", null, false));
            }

            return lp;
        }

        /// <summary>
        /// The unit string is converted with the program's EhAntiSuperscript setting; Data starts
        /// empty and is filled by the caller.
        /// </summary>
        private static LueckenPosition InitLueckenPosition(DataControl dc, PositionstextContent ptc)
        {
            return new LueckenPosition
            {
                Langtext = ptc.Langtext,
                Kurztext = ptc.Kurztext,
                Einheit = (string)EinheitClass.ToString(ptc.Einheit, dc.ConfigPrg.EhAntiSuperscript),
                Data = []
            };
        }

        #endregion INIT


        #region UPDATE ARTIKELTEXTE

        /// <summary>
        /// Update der Positionslücken mittels ElementTemplate
        /// Für den Baukatalogwizard wie auch das Artikel Update.
        /// </summary>
        /// <param name="dc">DataControl</param>
        /// <param name="pos">Änderungsziel</param>
        /// <param name="ie">Element, dessen Template herangezogen wird</param>
        /// <param name="onlyElementPropertyUpdate">ElementTemplates können auf fixem TExt beharren. für die Artikelupdates jedoch nur Elementproperties wichtig sind</param>
        /// <param name="ae"></param>
        public static void UpdatePositionslueckenFromElementTemplate(DataControl dc, Position pos, InsertedElement ie, bool onlyElementPropertyUpdate, AvaError ae)
        {
            // Only a LeistungsPosition whose text was found is updated; any other position is left
            // unchanged.
            Positionstext? pt = dc.Ptm.GetPositionstext(dc.Project, pos, ae);
            if (pt != null && pos is LeistungsPosition lp)
            {
                PositionstextContent ptc = pt.GetContentObject(lp.ContentId);
                if (ptc.KurztextlueckeExists)
                {
                    // The keyword gap's template is looked up under the type number "STWL", the
                    // same marker LueckenFillInfo uses for it.
                    lp.Stichwortluecke = SetLueckeElementTemplate(ie.BaseElement, pt, "STWL", lp.Stichwortluecke, onlyElementPropertyUpdate);
                }
                if (ptc.ContainsAusschreiberluecken)
                {
                    foreach (var item in lp.Positionsluecken)
                    {
                        // Each long-text gap is looked up by its own TypeNum and its text is
                        // overwritten in place.
                        item.Text = (LargeString)SetLueckeElementTemplate(ie.BaseElement, pt, item.TypeNum, (string)item.Text, onlyElementPropertyUpdate);
                    }
                }
            }
        }

        private static string SetLueckeElementTemplate(Element el, Positionstext pt, string typeNum, string lText, bool onlyElementPorpertyUpdate)
        {
            // Templates are keyed by text index and gap type, so one element can carry templates
            // for several texts.
            string key = LueckenTemplate.GetIndex(pt.TextIndex, typeNum);
            if (!el.LueckenTemplates.Contains(key))
            {
                // Without a matching template the current text is returned unchanged.
                return lText;
            }

            LueckenTemplate lt = el.LueckenTemplates[key];
            // Fixed text is applied only when onlyElementPorpertyUpdate is false; with true, a
            // FixedText template matches neither branch and lText is kept.
            if (lt.ContentMode == LueckenTemplate.Mode.FixedText && !onlyElementPorpertyUpdate)
            {
                return lt.Content;
            }
            else if (lt.ContentMode == LueckenTemplate.Mode.ElementProperty)
            {
                // Properties are searched in the order defined, IFC (only when IFC content
                // exists), then free; the first match wins, and no match keeps lText.
                if (el.DefinedProperties.Contains(lt.Content))
                {
                    return el.DefinedProperties[lt.Content].Value;
                }
                else if (el.IfcContent != null && el.IfcContent.Properties.Contains(lt.Content))
                {
                    return el.IfcContent.Properties[lt.Content].Value;
                }
                else if (el.FreeProperties.Contains(lt.Content))
                {
                    return el.FreeProperties[lt.Content].Value;


                }
            }
            return lText;
        }

        #endregion UPDATE ARTIKELTEXTE


        #region SAVE

        /// <summary>
        /// Speichert die Positionslückendaten (und die LueckenKenngrößen) in die Bieterdictionaries (Auslegen von Ausschreibungen und Geboten auf Bieter)
        /// </summary>
        public static void SaveLueckenToBieterDictionaries(List<LueckenPosition> data, PositionCollection posCol, PositionsLueckenDictionary plDic,
            VariableCollection viCol, SortedDictionary<string, PositionCollection> ogUnitedCol)
        {
            foreach (LueckenPosition lp in data)
            {
                // pos receives the target positions (one, or the whole united group) and
                // lueckenFill the gap values collected from the row.
                PrepareLueckeForPosition(lp, posCol, ogUnitedCol, out PositionCollection pos, out LeistungsPosition lueckenFill);

                foreach (Position posI in pos)
                {
                    //Setze die Feldinhlate exklusiv nur für die jeweiligen Positionen
                    plDic.Remove(posI.PosIndex);

                    foreach (Positionsluecke item in lueckenFill.Positionsluecken)
                    {
                        // Each gap is added as a new Positionsluecke built from item and keyed by
                        // the target position's index.
                        plDic.Add(new(item), posI.PosIndex);

                        // This loop runs inside the gap loop, so the variables are written once
                        // per gap; the indexer assignment overwrites the same Index each time, and
                        // when the row has no long-text gaps no variables are written.
                        foreach (VariableItem viter in lueckenFill.Variables)
                        {
                            viCol[viter.Index] = viter;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Speichert die Lückendaten (und die Lückenkenngrößen) in die Projektpositionen (oder mindestens für die ou+) Positionen (Zusammenzählen von Mengen im Projekt der Oberleitungsbehörde)
        /// </summary>
        public static void SaveLueckenToProjectPositions(List<LueckenPosition> data, ref PositionCollection posCol, SortedDictionary<string, PositionCollection> ogUnitedCol)
        {
            foreach (LueckenPosition lp in data)
            {
                PrepareLueckeForPosition(lp, posCol, ogUnitedCol, out PositionCollection pos, out LeistungsPosition lueckenFill);

                foreach (Position posI in pos)
                {
                    // Every target position receives the same Positionsluecken list instance and
                    // the same keyword text.
                    posI.Positionsluecken = lueckenFill.Positionsluecken;
                    posI.Stichwortluecke = lueckenFill.Stichwortluecke;
                    if (posI is LeistungsPosition item) //NS beim OU+ masseige Zuordnung nicht vorhanden
                    {
                        //Lückenkenngrößen
                        foreach (VariableItem viter in lueckenFill.Variables)
                        {
                            // The indexer assignment adds the variable under its Index or replaces
                            // the one already stored there.
                            item.Variables[viter.Index] = viter;
                        }
                    }
                }
            }
        }

        private static void PrepareLueckeForPosition(LueckenPosition lueckenPos,
            PositionCollection posCol, SortedDictionary<string, PositionCollection> ogUnitedCol, out PositionCollection lpColTarget, out LeistungsPosition lpLueckenFill)
        {
            //Aktuelle Lückenbelegung ermitteln
            lpLueckenFill = new LeistungsPosition();
            // The new LeistungsPosition only serves as a container for the collected gaps, keyword
            // text and variables.
            foreach (LueckenFillInfo item in lueckenPos.Data)
            {
                if (item.IsKurztextLuecke)
                {
                    // The keyword value comes from the VariableItem that LueckenFillInfo created,
                    // so it carries the edited value.
                    lpLueckenFill.Stichwortluecke = item.Vi.Value;
                }
                else
                {
                    // TypeNum is split by position: characters 0 and 1 give the gap type through
                    // its short display form and characters 2 and 3 the number, so for example
                    // "XX07" gives number 7. A TypeNum shorter than four characters throws on the
                    // range, and non-digit characters make int.Parse throw.
                    LueckenType t = (LueckenType)AvaEnumType.InitFromShortDisplay(LueckenType.None, item.TypeNum[0..2], out _);
                    int number = int.Parse(item.TypeNum[2..4]);
                    Positionsluecke pl = new(t, number);

                    // Parameter-bound gaps also store the parameter's Kennung and ListId so the
                    // link is kept on save; both branches store the variable's value as the gap
                    // text.
                    if (!string.IsNullOrEmpty(item.Vi.Kennung))
                    {
                        pl.ParKennung = item.Vi.GetParameterDef().Kennung;
                        pl.ParListe = item.Vi.GetParameterDef().ListId;
                        pl.Text = (LargeString)item.Vi.Value;
                    }
                    else
                    {
                        pl.Text = (LargeString)item.Vi.Value;
                    }

                    lpLueckenFill.Positionsluecken.Add(pl);

                    // Only parameter-bound variables are collected; plain long-text variables live
                    // on only as gap text.
                    if (!string.IsNullOrEmpty(item.Vi.Kennung))
                    {
                        lpLueckenFill.Variables.Add(item.Vi);
                    }
                }
            }

            //Ziel der Lücken für die OG+ u+ formulieren; akzeptiere bei unteilbaren LGs keine OGU Gruppen - das werden Einzelpositionen sein
            lpColTarget = [];
            // United rows go to every position listed under ReferenceUnited, the others only to
            // the position at Reference; a missing ReferenceUnited key makes the SortedDictionary
            // indexer throw.
            if (lueckenPos.IsOgUnited)
            {
                foreach (Position p in ogUnitedCol[lueckenPos.ReferenceUnited])
                {
                    lpColTarget.Add(p);
                }
            }
            else
            {
                lpColTarget.Add(posCol[lueckenPos.Reference]);
            }
        }

        #endregion SAVE

        #region HELPER

        /// <summary>
        /// Holt aus dem übergebenen Dictionary alle Positionen, für die Lücken des angegebenen Typs vorhanden sind oder vorhanden sein können
        /// </summary>
        public static PositionCollection PositionsWithAvailableLuecken(ILvManagement lvm,
            Positionsluecke.Access la, PositionsLueckenDictionary lueckenDictionary, PositionCollection posCol)
        {
            // Lvogunited maps a united index to its member positions; the checks below keep only
            // the first member of each group, so a united group appears as one row.
            var Lvogunited = lvm.Positions.GetUnitedOgPosDictionary();
            PositionCollection posluedata = [];//Aufbereiten als positionscollection

            //Die Lengst und Stichworttexte der Lücken holen
            if (lueckenDictionary != null)
            {
                // Positions from the dictionary are kept when the access mode leaves at least one
                // of their gaps editable.
                PositionCollection posLueDict = lueckenDictionary.GetPositionsList(posCol);

                foreach (Position posI in posLueDict)
                {
                    if (AvailablePositionsluecken(la, posI.Positionsluecken).Count > 0 &&
                        (!lvm.GetUnitedOg(posI.Hauptgruppe) || (Lvogunited.ContainsKey(posI.UnitedPosIndex)
                                                                && Lvogunited[posI.UnitedPosIndex].First() == posI)))
                    {
                        posluedata.Add(posI);
                    }
                }
            }

            // In Ausschreiberluecken or All mode, positions whose Stichwort contains an asterisk
            // are added as well, even without dictionary entries; the Contains check keeps them
            // from being added twice.
            if (la == Positionsluecke.Access.Ausschreiberluecken || la == Positionsluecke.Access.All)
            {
                foreach (Position posI in posCol)
                {
                    if (posI.Stichwort != null && posI.Stichwort.Contains('*') && !posluedata.Contains(posI))
                    {
                        if (!lvm.GetUnitedOg(posI.Hauptgruppe) ||
                            (Lvogunited.ContainsKey(posI.UnitedPosIndex) && Lvogunited[posI.UnitedPosIndex].First() == posI))
                        {
                            posluedata.Add(posI);
                        }
                    }
                }
            }

            return posluedata;
        }

        /// <summary>
        /// Fragt den Zugriff auf die Positionslücken ab. 
        /// Falls das aktuelle Programmodul Änderung der Ausschreibung und Lücken der Bieters und der Ausschreibers vorhanden sind, 
        /// wird nachgefragt, in welcher Art die Ausschreibung ausgelegt wird.
        /// </summary>
        public static Positionsluecke.Access GetCurrentLueckenAccess(DataControl dc) => GetCurrentLueckenAccess(dc, null);

        /// <summary>
        /// Derives the mode from the current module; only Anbotlegung and Kostenschaetzung look at
        /// posColLuecken, and only there can a dialog be shown.
        /// </summary>
        public static Positionsluecke.Access GetCurrentLueckenAccess(DataControl dc,
            PositionCollection? posColLuecken)
        {
            Positionsluecke.Access lpluAccess = Positionsluecke.Access.None;
            switch (dc.CurrentModule)
            {
                case ProgramModule.Ausschreibung:
                    lpluAccess = Positionsluecke.Access.Ausschreiberluecken;
                    break;
                case ProgramModule.Anbotlegung:
                case ProgramModule.Kostenschaetzung:
                    lpluAccess = Positionsluecke.Access.All;

                    // Without a collection these two modules stay on All.
                    if (posColLuecken != null)
                    {
                        bool ausluecken = posColLuecken.Any(pos => pos is LeistungsPosition lp && lp.ArePosLueckenAvailable(Positionsluecke.Access.Ausschreiberluecken));
                        bool bieterluecken = posColLuecken.Any(pos => pos is LeistungsPosition lp && lp.ArePosLueckenAvailable(Positionsluecke.Access.Bieterluecken));

                        //anfragen, ob ausschreiber+bieterlücken oder ausschreiber
                        if (bieterluecken && ausluecken)
                        {
                            using FormPoslueckenKind fvk = new();
                            // When both kinds of gaps are present the user picks the mode;
                            // cancelling returns None at once.
                            if (fvk.ShowDialog() == DialogResult.Cancel)
                            {
                                return Positionsluecke.Access.None;//wenn abbruch, dann brich ab
                            }

                            lpluAccess = fvk.SelectedLa;
                        }
                        else if (ausluecken)
                        {
                            // With only one kind present the mode narrows to it without asking;
                            // with neither, All stays.
                            lpluAccess = Positionsluecke.Access.Ausschreiberluecken;
                        }
                        else if (bieterluecken)
                        {
                            lpluAccess = Positionsluecke.Access.Bieterluecken;
                        }
                    }
                    break;
                case ProgramModule.Angebotspruefung:
                    lpluAccess = Positionsluecke.Access.Bieterluecken;
                    break;
                case ProgramModule.Abrechnung:
                case ProgramModule.Debug:
                    lpluAccess = Positionsluecke.Access.All;
                    break;
                // Any other module leaves the mode at None.
                default:
                    //Eingabe der Lückenkenngrößen nur in diesen Programmteilen
                    break;
            }

            return lpluAccess;
        }

        /// <summary>
        /// Returns the list indexes of the gaps the mode may edit: All takes every gap,
        /// Ausschreiberluecken takes Al, Ab and Rw, Bieterluecken takes Bl, Ab and Bo, and None
        /// takes nothing. For example, types [Al, Bl, Ab] with Bieterluecken give [1, 2].
        /// </summary>
        public static List<int> AvailablePositionsluecken(Positionsluecke.Access la, PositionslueckenList plList)
        {
            List<int> ilist = [];
            int index = 0;
            foreach (Positionsluecke item in plList)
            {
                if (la == Positionsluecke.Access.All ||
                    (la == Positionsluecke.Access.Ausschreiberluecken
                    && (item.Typ == LueckenType.Al || item.Typ == LueckenType.Ab || item.Typ == LueckenType.Rw)) ||
                    (la == Positionsluecke.Access.Bieterluecken
                    && (item.Typ == LueckenType.Bl || item.Typ == LueckenType.Ab || item.Typ == LueckenType.Bo)))
                {
                    ilist.Add(index);
                }
                index++;
            }
            return ilist;
        }

        /// <summary>
        /// Splits the parameter index into list and Kennung and resolves the definition through the
        /// LV management, passing the position's Leistungsbuch, or null when pos is null.
        /// </summary>
        private static ParameterDef GetParameterDefFromStorage(ILvManagement lvm, Position? pos, string parIndex)
        {
            ParameterDef.GetListAndKennungFromIndex(parIndex, out string list, out string kennung);
            return ParameterDef.GetParameterFromLvManagement(lvm, pos?.Leistungsbuch, list, kennung);
        }
        #endregion HELPER


        #region INNER CLASSES

        public class LueckenPosition
        {
            /// <summary>
            /// Key into posCol, used on save when IsOgUnited is false.
            /// </summary>
            public string Reference; //für die u+-gruppe (=0) oder die Gruppen-gruppe

            /// <summary>
            /// Key into the united-group dictionary, used on save when IsOgUnited is true.
            /// </summary>
            public string ReferenceUnited; //für die OG+, falls unvereinigt (sonst=0); unvereinigt vorliegende p+ können auch in ok auftreten.

            /// <summary>
            /// Only for display; saving does not read it.
            /// </summary>
            public string ReferenceDisplay;

            public LargeString Langtext;

            public string Kurztext;

            public string Einheit;

            /// <summary>
            /// One entry per gap: the keyword gap first when present, then the long-text gaps in
            /// list order.
            /// </summary>
            public List<LueckenFillInfo> Data;

            public bool IsOgUnited;
        }

        public class LueckenFillInfo
        {
            /// <summary>
            /// Two-letter gap type plus two-digit number, as parsed in PrepareLueckeForPosition, or
            /// "STWL" for the keyword gap.
            /// </summary>
            public string TypeNum;
            public bool IsKurztextLuecke;
            public bool ReadOnly;
            public string ParameterIndex;
            /// <summary>
            /// Holds the edited value; saving reads Value and Kennung from here.
            /// </summary>
            public VariableItem Vi;

            public LueckenFillInfo(string stwl, bool readOnly)
            {
                ReadOnly = readOnly;
                TypeNum = "STWL";
                IsKurztextLuecke = true;
                ParameterIndex = "";
                // The keyword gap gets a fresh VariableItem on the Stichwortluecke definition,
                // whose Value is what saving writes back.
                Vi = new VariableItem(ParameterDef.Stichwortluecke) { Value = stwl };
            }

            public LueckenFillInfo(string typeNum, string parameterIndex, LargeString content, VariableItem? vi, bool readOnly)
            {
                TypeNum = typeNum;
                ReadOnly = readOnly;
                IsKurztextLuecke = false;
                ParameterIndex = parameterIndex;
                // When no parameter variable is passed, content becomes the value of a new
                // Langtextluecke variable; a passed vi keeps its own value and content is ignored.
                Vi = vi ?? new(ParameterDef.Langtextluecke) { Value = (string)content };
            }
        }

        #endregion INNER CLASSES
    }
}
