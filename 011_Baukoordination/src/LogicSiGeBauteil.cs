using Baukoordination.DataTypes;
using System.Collections.Generic;
using System.Linq;

namespace Baukoordination
{
    public class LogicSiGeBauteil
    {
        private readonly SiGeClass eb;
        public LogicSiGeBauteil(SiGeClass siGe) => eb = siGe;

        /// <summary>
        /// Filter alle Postionen *und deren ParentEbenen* nach der zu übergebene Bauteil-Eigenschaften
        /// </summary>
        /// <param name="projectItems">die Quell-ProjectItemsListe</param>
        public static SiGeItemProjektCollection GetListSiGePosByBauteil(SiGeItemProjektCollection projectItems, SiGeBauteil bt)
        {
            // Without a component filter, the same collection is returned, not a copy.
            if (bt == null)
                return projectItems;
            SiGeItemProjektCollection pmpiFilter = new();
            // Only Massnahme items whose component matches by IsEqual start a chain; the ToList
            // snapshot fixes the set first.
            foreach (SiGeItemProjekt posItem in projectItems.Where(d => d.CTyp == SiGeItem.ContentType.Massnahme && d.Bauteil != null && d.Bauteil.IsEqual(bt)).ToList())
            {
                // Walks up until GetParent returns null, so each match brings all its parent
                // levels. Contains keeps parents shared by several matches from being added twice.
                for (SiGeItemProjekt item = posItem; item != null; item = LogicSiGeItemProjekt.GetParent(item, projectItems))
                {
                    if (!pmpiFilter.Contains(item))
                        pmpiFilter.Add(item);
                }
            }
            return pmpiFilter;
        }

        public void AddFirstBauteil(SiGeBauteil newBt)
        {
            // Ist and Soll lists both get the component so they stay in step.
            eb.ProjectItems.AddBauteilToAllItems(newBt);
            eb.ProjectItemsFuture.AddBauteilToAllItems(newBt);
            eb.Bauteile.Add(newBt);
        }

        /// <summary>
        /// Checkt die zu löschenden Bauteile, ob sie noch in einer SiGePosition verwendet werden
        /// </summary>
        /// <param name="sb">Bauteil</param>
        /// <returns>true, wenn Bauteil verwendet wird, sonst false</returns>
        public bool IsBauteilInUse(SiGeBauteil sb)
        {
            // Compares by reference, unlike the IsEqual match used in the filter.
            return eb.ProjectItems.Any(pi => pi.Bauteil == sb) || eb.ProjectItemsFuture.Any(pi => pi.Bauteil == sb);
        }

        /// <summary>
        /// Loescht alle Bauteile und entfernt die Bauteile aus den SiGePositionen (Ist & Soll)
        /// </summary>
        public void RemoveAllBauteile()
        {
            eb.ProjectItems.RemoveBauteilFromAllItems();
            eb.ProjectItemsFuture.RemoveBauteilFromAllItems();
            eb.Bauteile.Clear();
        }

        /// <summary>
        /// Fuegt das neue Bauteil hinzu und kopiert die SiGePositionen des Original-Bauteils (originalBt) auf das neue Bauteil (newBt)
        /// </summary>
        public void CopyBauteil(SiGeBauteil originalBt, SiGeBauteil newBt)
        {
            eb.Bauteile.Add(newBt);
            eb.ProjectItems.CopyToNewBauteil(originalBt, newBt);            
            eb.ProjectItemsFuture.CopyToNewBauteil(originalBt, newBt);
        }

        /// <summary>
        /// Entfernt das Bauteil, und alle Positionen, welche das zu entfernd Bauteil besitzen
        /// </summary>
        public void RemoveAllPositionsWithBauteil(SiGeBauteil bt)
        {
            eb.Bauteile.Remove(bt);
            eb.ProjectItems.RemovePositionsWithBauteil(bt);
            eb.ProjectItemsFuture.RemovePositionsWithBauteil(bt);
        }
    }
}
