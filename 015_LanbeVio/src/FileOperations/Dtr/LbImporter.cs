/*
 * Subclasses implement Run, and FinalizeImport then commits the result. FinalizeImport does
 * nothing if Ae already holds errors. Otherwise it points the graphics of each text in LbTexte at
 * Lb.GrafikPath, queues the image copies and stashes the text. It then finds the Leistungsbuch
 * with the same Nummer that the current project already uses and commits Lb to disk. Next it
 * registers Lb in Globals.LbDictionary and, if the project used the old book, switches the project
 * over to Lb. RefreshFormMain tells the caller whether that switch happened.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LanbeVio.FileOperations.Access;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.Logics;

namespace LanbeVio.FileOperations.Dtr
{
    public abstract class LbImporter
    {
        public AvaError Ae;
        public ImportParamsLb Ip;
        public bool RefreshFormMain;
        protected DataControl Dc;
        protected Leistungsbuch Lb;
        public PositionstextCollection LbTexte;

        protected LbImporter(DataControl dc, Leistungsbuch lb, ImportParamsLb ip, AvaError ae)
        {
            Ae = ae;
            Ip = ip;
            Dc = dc;
            Lb = lb;
            LbTexte = [];
        }

        /// <summary>
        /// Returns an int whose meaning is set by each subclass.
        /// </summary>
        public abstract int Run();

        public void FinalizeImport()
        {
            // This is reset first, so it is true only when this call switched the project to the
            // new Lb.
            RefreshFormMain = false;
            if (!Ae.IsSuccessful(false))
            {
                return;
            }

            if (Ip.IsEntwurf)
            {
                Ae.ReportAndLog("LB-Status", MsgTypeId.Information, "Datenträger ist als Entwurf markiert!");
            }
            
            foreach (Positionstext text in LbTexte)
            {
                // Each image found while rewriting the path is handed to Dc.Ptm.QueueImageCopy
                // together with Lb, as a source/target pair.
                ImageAttributeHandler.UpdateGrafikPath(text, Lb.GrafikPath, text.PrintPrefix(false, "Z"), false, Ae, false, null, (source, target) => Dc.Ptm.QueueImageCopy(Lb, source, target));

                Dc.Ptm.AddPosToStash(text);
            }


            // FIND ANY OG OR POSITIONS TIED TO CURRENT PROJECT LB FILE
            Leistungsbuch? preChangeLb = null;
            // Positions are searched first. Obergruppen are checked only if no position references
            // a book with this Nummer. The object found is the one the project holds now, before
            // the commit below.
            Position? prPos = Dc.Project.Positions.FirstOrDefault(pos => pos.Leistungsbuch != null && pos.Leistungsbuch.Nummer == Lb.Nummer);
            if (prPos != null)
            {
                preChangeLb = prPos.Leistungsbuch;
            }
            else
            {
                Obergruppe? og = Dc.Project.Obergruppen.FirstOrDefault(og => og.Leistungsbuch.Nummer == Lb.Nummer);
                if (og != null)
                {
                    preChangeLb = og.Leistungsbuch;
                }
            }

            Ae.Report(90, "Leistungsbuch auf Festplatte anlegen");
            try
            {
                // A replacing commit is used only when the import is flagged as new and the Nummer
                // is already in the dictionary; every other case goes through CommitNewLb.
                if (Ip.IsNewLb && Globals.LbDictionary.Contains(Lb.Nummer))
                {
                    // Blocks until the commit task finishes, so the error check and dictionary
                    // update below see its outcome.
                    Task.Run(() => Dc.Ptm.CommitReplacingLb(Lb, Ae)).GetAwaiter().GetResult();
                }
                else
                {
                    Task.Run(() => Dc.Ptm.CommitNewLb(Lb, Ae)).GetAwaiter().GetResult();
                }

                if (!Ae.IsSuccessful(false))
                {
                    return;
                }

                // The indexer adds the entry or overwrites an existing one with the same Nummer;
                // the index is then rebuilt.
                Globals.LbDictionary[Lb.Nummer] = Lb;
                Globals.LbDictionary.UpdateIndex();

                if (preChangeLb != null)
                {
                    LogicProject.ChangeLbInProjectAutoSolveConflicts(Dc, Dc.Project, preChangeLb, Lb, true, Ae);
                    RefreshFormMain = true;
                }
            }
            catch (Exception e)
            {
                // Exceptions from committing or switching are recorded in Ae and not rethrown, so
                // callers must check Ae after this call.
                Ae.OnError(e);
            }
        }
    }
}
