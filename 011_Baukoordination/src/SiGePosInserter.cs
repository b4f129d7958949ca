/*
 * Inserts SiGe lines into a project or template collection so that each Massnahme sits under its
 * Gefaehrdung and each Gefaehrdung under its Leistung, with lines found through index strings
 * built from the Bauteil and the three keywords. InsertPosition places one line: with a spot of -1
 * it looks up the parent it needs and the end of that parent's block, and if the Leistung or
 * Gefaehrdung is missing it creates only that one line and returns. InsertPositionFromTemplate
 * therefore adds missing parent lines from the template before the line itself. InsertPositions
 * writes the three levels of one item in turn and renumbers, and GetTemplateInsertPos computes the
 * same end-of-block position in a template collection without inserting anything.
 */
using Baukoordination.DataTypes;

namespace Baukoordination
{
    public class SiGePosInserter
    {
        /// <summary>
        /// Returns the last line actually inserted; with targetLine -1, a Massnahme whose Leistung
        /// and Gefaehrdung are both missing for currentBt leads to three inserts (Leistung,
        /// Gefaehrdung, then the Massnahme), because InsertPosition adds at most one missing level
        /// per call. With any other targetLine no parent is checked and only templatePos is
        /// inserted at that spot.
        /// </summary>
        public static SiGeItemProjekt? InsertPositionFromTemplate(SiGeTemplate template, SiGeItem templatePos, SiGeItemProjektCollection projectItems, SiGeItem.DataType dt, SiGeBauteil currentBt, int targetLine) 
        {
            SiGeItemProjekt? insertedLine = null; 
            // add needed Parent lines if they are not there, by default at end of page
            if (targetLine == -1)
            {
                // The >= comparison treats ContentType as ordered Leistung, Gefaehrdung,
                // Massnahme, so this branch covers Gefaehrdung and Massnahme lines.
                if (templatePos.CTyp >= SiGeItem.ContentType.Gefaehrdung)
                {
                    // An index with empty Gefaehrdung and Massnahme keywords addresses the
                    // Leistung line of this keyword under currentBt.
                    if (!projectItems.Contains(SiGeItemProjekt.GetIndexProject(currentBt, templatePos.Leistung.Stichwort, "", "", "")))
                    {
                        SiGeItem lPos = template.GetPosition(SiGeItem.GetIndexTemplate(templatePos.Leistung.Stichwort, "", "", ""));
                        insertedLine = InsertPosition(projectItems, lPos, dt, lPos.CTyp, currentBt, targetLine);
                    }
                }
                if (templatePos.CTyp == SiGeItem.ContentType.Massnahme)
                {
                    if (!projectItems.Contains(SiGeItemProjekt.GetIndexProject(currentBt, templatePos.Leistung.Stichwort, templatePos.Gefaehrdung.Stichwort, "", "")))
                    {
                        SiGeItem lPos = template.GetPosition(SiGeItem.GetIndexTemplate(templatePos.Leistung.Stichwort, templatePos.Gefaehrdung.Stichwort, "", ""));
                        // The ?? keeps any Leistung line inserted above when this call inserts
                        // nothing, so the result is always the latest non-null insert.
                        insertedLine = InsertPosition(projectItems, lPos, dt, templatePos.CTyp, currentBt, targetLine) ?? insertedLine;
                    }
                }
            }
            insertedLine = InsertPosition(projectItems, templatePos, dt, templatePos.CTyp, currentBt, targetLine) ?? insertedLine;

            return insertedLine;
        }

        /// <summary>
        /// targetSpot -1 means place by hierarchy; any other value inserts the full line at that
        /// spot without looking for parents or existing lines. Returns null for a null collection
        /// or, in the -1 case, when the Leistung (and Gefaehrdung) already exists and ct adds no
        /// deeper keyword.
        /// </summary>
        public static SiGeItemProjekt? InsertPosition(SiGeItemProjektCollection target, SiGeItem sigeNew, SiGeItem.DataType dt, SiGeItem.ContentType ct, SiGeBauteil? bauteil, int targetSpot)
        {
            SiGeItemProjektCollection? projectItems = target;
            if (projectItems == null)
            {
                return null;
            }

            string? leist = sigeNew.Leistung.Stichwort;
            string? gef=null;
            // gef and mnahm stay null for levels above ct, so one template item can be inserted as
            // a Leistung-only, a Gefaehrdung or a full Massnahme line.
            if (ct >= SiGeItem.ContentType.Gefaehrdung)
            {
                gef = sigeNew.Gefaehrdung.Stichwort;
            }
            string? mnahm = null;
            if (ct >= SiGeItem.ContentType.Massnahme)
            {
                mnahm = sigeNew.Massnahme.Stichwort;
            }
            
            if (targetSpot == -1)
            {
                // first: check if parent Leistung already exists and return
                string checkInd = SiGeItemProjekt.GetIndexProject(bauteil, leist, "", "", "");
                var lLeist = (projectItems.Contains(checkInd) ? projectItems[checkInd] : null);
                // Missing Leistung: only the Leistung line is created and returned, whatever ct
                // asks for, so callers insert again to add deeper levels.
                if (lLeist == null)
                {
                    // get last GID of Leistung
                    targetSpot = projectItems.GetLastSortId();

                    // Parent-only lines get blank Gefaehrdung and Massnahme group ids and, unlike
                    // the full line below, no SetNextFreeMfv call.
                    SiGeItemProjekt lNewLeist = SiGeItem.InitConstructor(sigeNew, dt);
                    lNewLeist.Leistung = new SiGeGroupId { Stichwort = leist };
                    lNewLeist.Gefaehrdung = new SiGeGroupId();
                    lNewLeist.Massnahme = new SiGeGroupId();
                    lNewLeist.Bauteil = bauteil;
                    projectItems.InsertLine(lNewLeist, targetSpot, false);
                    return lNewLeist;
                }
                else if (!string.IsNullOrEmpty(gef))
                {
                    // check if parent - Gefaehrdung already exists and return
                    string checkGef = SiGeItemProjekt.GetIndexProject(bauteil, leist, gef, "", "");
                    var lGef = (projectItems.Contains(checkGef) ? projectItems[checkGef] : null);
                    if (lGef == null)
                    {
                        // target Spot is end Leistung
                        targetSpot = lLeist.Id;
                        // xFor every gef and  massnahme of this Leistung
                        foreach (var con in projectItems.GetListBySortId())
                        {
                            // Ids are compared as sort positions: from the Leistung's own Id on,
                            // the spot moves to each Gefaehrdung or Massnahme line and the scan
                            // stops at the first line of another Leistung or Bauteil. Example
                            // under one Bauteil: L A (10), G A/x (11), M A/x/1 (12), L B (13)
                            // gives targetSpot 12 for a new Gefaehrdung A/y.
                            if(con.Id >= targetSpot)
                            {
                                if(con.CTyp == SiGeItem.ContentType.Gefaehrdung || con.CTyp == SiGeItem.ContentType.Massnahme)
                                {
                                    targetSpot = con.Id;
                                }
                                if(con.Leistung.Stichwort != lLeist.Leistung.Stichwort || !Equals(con.Bauteil, lLeist.Bauteil))
                                {
                                    break;
                                }
                            }
                        }
                        

                        SiGeItemProjekt lNewGef = SiGeItem.InitConstructor(sigeNew, dt);
                        lNewGef.Leistung = new SiGeGroupId { Stichwort = leist };
                        lNewGef.Gefaehrdung = new SiGeGroupId { Stichwort = gef };
                        lNewGef.Massnahme = new SiGeGroupId();
                        lNewGef.Bauteil = bauteil;
                        projectItems.InsertLine(lNewGef, targetSpot, false);
                        return lNewGef;
                    }
                    else if (!string.IsNullOrEmpty(mnahm))
                    {
                        // target Spot is end Gefaehrdung
                        targetSpot = lGef.Id;
                        // xFor every gef and  massnahme of this Leistung
                        foreach (var con in projectItems.GetListBySortId())
                        {
                            if (con.Id >= targetSpot)
                            {
                                if (con.CTyp == SiGeItem.ContentType.Massnahme)
                                {
                                    targetSpot = con.Id;
                                }
                                if (con.Leistung.Stichwort != lLeist.Leistung.Stichwort)
                                {
                                    break;
                                }
                                if (con.Gefaehrdung.Stichwort != lGef.Gefaehrdung.Stichwort)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // The Gefaehrdung already exists and ct carries no Massnahme, so nothing
                        // is inserted.
                        return null;
                    }
                }
                else
                {
                    // The Leistung already exists and ct carries no Gefaehrdung, so nothing is
                    // inserted.
                    return null;
                }
            }

            SiGeItemProjekt lNew = SiGeItem.InitConstructor(sigeNew, dt);
            lNew.Leistung = new SiGeGroupId { Stichwort = leist };
            lNew.Gefaehrdung = new SiGeGroupId { Stichwort = gef };
            lNew.Massnahme = new SiGeGroupId { Stichwort = mnahm };
            lNew.Bauteil = bauteil;
            // Only lines reaching this common path get the next free Mfv value, set before
            // InsertLine adds the line.
            projectItems.SetNextFreeMfv(lNew);
            projectItems.InsertLine(lNew, targetSpot, false);

            return lNew;
        }
        /// <summary>
        /// Computes where sigeNew would go in a template collection without inserting it; -1 means
        /// it cannot be placed because its Leistung (for a Gefaehrdung or Massnahme) or its
        /// Gefaehrdung (for a Massnahme) is missing. Template indexes carry no Bauteil, so the
        /// scans compare keywords only.
        /// </summary>
        public static int GetTemplateInsertPos(SiGeItemCollection target, SiGeItem sigeNew, SiGeItem.DataType dt)
        {
            SiGeItemCollection? items = target;
            if (items == null)
            {
                return -1;
            }

            string leist = sigeNew.Leistung.Stichwort;
            string? gef = null;
            if (sigeNew.CTyp >= SiGeItem.ContentType.Gefaehrdung)
            {
                gef = sigeNew.Gefaehrdung.Stichwort;
            }
            
            // first: check if parent Leistung already exists and return
            int targetSpot = items.GetLastSortId();
            string checkInd = SiGeItem.GetIndexTemplate(leist, "", "", "");
            var lLeist = (items.Contains(checkInd) ? items[checkInd] : null);
            // A new Leistung goes at the last sort Id; any deeper item without its Leistung gets
            // -1.
            if (lLeist == null)
            {
                // return last item if new Leistung would be inserted
                if (sigeNew.CTyp == SiGeItem.ContentType.Leistung)
                {
                    return targetSpot;
                }
                // return -1 because cant be inserted on errorneous sige
                return -1;
            }

            targetSpot = lLeist.Id;
            // check if parent - Gefaehrdung already exists and return
            string checkGef = SiGeItem.GetIndexTemplate(leist, gef, "", "");
            var lGef = (items.Contains(checkGef) ? items[checkGef] : null);
            if (lGef == null)
            {
                // for every entry in order we check end Gefaehrdungsspot and dont leave Leistungsbereich
                if (sigeNew.CTyp == SiGeItem.ContentType.Gefaehrdung)
                {
                    // target Spot is end Leistung
                    // xFor every gef and  massnahme of this Leistung
                    foreach (var con in items.GetListBySortId())
                    {
                        // Same end-of-block scan as in InsertPosition: the last Gefaehrdung or
                        // Massnahme Id of this Leistung, or the Leistung's own Id if it has none.
                        if(con.Id >= targetSpot)
                        {
                            if(con.CTyp == SiGeItem.ContentType.Gefaehrdung || con.CTyp == SiGeItem.ContentType.Massnahme)
                            {
                                targetSpot = con.Id;
                            }
                            if(con.Leistung.Stichwort != lLeist.Leistung.Stichwort)
                            {
                                break;
                            }
                        }
                    }
                    return targetSpot;
                }
                // A Massnahme whose Gefaehrdung is missing cannot be placed.
                return -1;
            }
            
            // if a new lGef was inserted, new massnahme is already teh inserption point
            targetSpot = lGef.Id;
            // Reached when the Gefaehrdung exists: yields its last Massnahme's Id, or the
            // Gefaehrdung's Id if it has none; a Gefaehrdung item that is already present also
            // ends here.
            foreach (var con in items.GetListBySortId())
            {
                if (con.Id >= targetSpot)
                {
                    if (con.CTyp == SiGeItem.ContentType.Massnahme)
                    {
                        targetSpot = con.Id;
                    }
                    if (con.Leistung.Stichwort != lLeist.Leistung.Stichwort)
                    {
                        break;
                    }
                    if (con.Gefaehrdung.Stichwort != lGef.Gefaehrdung.Stichwort)
                    {
                        break;
                    }
                }
            }
      
            return targetSpot;
        }

        
        /// <summary>
        /// Writes sigeNew as three separate lines, Leistung-only, Leistung plus Gefaehrdung, then
        /// full, each at the last sort Id read again after the previous insert, so the -1 parent
        /// search is not used. Returns the last non-null line.
        /// </summary>
        public static SiGeItemProjekt? InsertPositions(SiGeItemProjektCollection target, SiGeItem sigeNew, SiGeItem.DataType dt, SiGeBauteil? bauteil)
        {
            SiGeItemProjekt? lTmpLine = null;
            var lTmpleist = InsertPosition(target, sigeNew, dt, SiGeItem.ContentType.Leistung, bauteil, target.GetLastSortId());
            if (lTmpleist != null)
            {
                lTmpLine = lTmpleist;
            }
            
            var lTmpGef = InsertPosition(target, sigeNew, dt, SiGeItem.ContentType.Gefaehrdung, bauteil, target.GetLastSortId());
            if (lTmpGef != null)
            {
                lTmpLine = lTmpGef;
            }
            
            var lTmpMn = InsertPosition(target, sigeNew, dt, SiGeItem.ContentType.Massnahme, bauteil, target.GetLastSortId());
            if (lTmpMn != null)
            {
                lTmpLine = lTmpMn;
            }
            
            target.ReNumberList();
            
            return lTmpLine;
        }
    }
}
