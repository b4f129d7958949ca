/*
 * Walks a parsed GAEB bill of quantities depth first and hands each node to an IVisitorAction
 * callback. The path runs from GAEB to award to BoQ, through the entries of the BoQ body, then to
 * the lot groups, and finally to the wage-change items. Category nodes recurse into their own
 * bodies. Level is state shared by all Visit methods: it is set to -1 at each BoQ, raised on
 * entering a category and lowered on leaving it. Subclasses can override the virtual Visit methods
 * to change how single node kinds are handled.
 */
using LanbeVio.FileOperations.Dtr.Gaeb.Def;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Utils
{
    /// <summary>
    /// Wird empfohlen GAEBs immer ueber den LvVisitor zu durchlaufen, so spart man sich die
    ///	Null-Pruefungen.
    ///	<code>
    ///		gaebs.foreach(gaeb){
    ///			LvVisitor visitor = new LvVisitor(iact);
    ///			visitor.visit(gaeb);
    ///		}
    ///	</code>
    /// </summary>
    internal class LvVisitor
    {
        /// <summary>
        /// Callbacks for the walk. The level argument is the category depth: -1 for the BoQ, its
        /// body and entries placed directly in it, 0 inside a top-level category, and so on. Lot
        /// groups and wage-change items get no level.
        /// </summary>
        public interface IVisitorAction
        {
            void Act(BoQ boq, int level);
            void Act(BoQBody boqbody, int level);
            void Act(Remark remark, int level);
            void Act(PerfDescr pdesc, int level);
            void Act(BoQCtgy boqctgy, int level);
            void Leave(BoQCtgy boqctgy, int level);
            void Act(Item item, int level);
            void Act(MarkupItem item, int level);
            void Act(HourItem item, int level);
            void Act(MaterialItem item, int level);
            void Act(MarkupItemOWN item, int level);
            void Act(MarkupItemCTR item, int level);
            void Act(LotGrp lotgrp);
            void Act(WgChangeItem wgitem);
        }

        /// <summary>
        /// Kept as a field rather than passed down, so each Visit method reads the depth left by
        /// the enclosing category.
        /// </summary>
        protected int Level;
        private readonly IVisitorAction _action;

        public LvVisitor(IVisitorAction iAct)
        {
            _action = iAct;
        }

        public void Visit(GAEB gaeb)
        {
            // Nothing is visited unless both award and BoQ exist, so the wage-change part is
            // skipped as well when the BoQ is missing.
            if (gaeb != null && gaeb.award != null && gaeb.award.boq != null)
            {
                this.Visit(gaeb.award.boq);
                this.Visit(gaeb.award.wgchange);
            }
        }

        protected void Visit(BoQ boq)
        {
            // Set here so the depth starts fresh for each BoQ, even when one visitor walks several
            // GAEBs.
            Level = -1;
            if (boq != null)
            {
                _action.Act(boq, Level);
                this.Visit(boq.boqbody);
                // Lot groups are reported only after the whole body, including every nested
                // category, has been walked.
                this.Visit(boq.listLotgrp);
            }
        }

        protected void Visit(BoQBody boqbody)
        {
            if (boqbody != null)
            {
                _action.Act(boqbody, Level);
                this.Visit(boqbody.listObj);
            }
        }

        /// <summary>
        /// Dispatches each entry of the mixed list by runtime type, in the order of the checks
        /// below. An entry of any other type is skipped without a callback.
        /// </summary>
        protected void Visit(List<object> listObj)
        {
            if (listObj != null)
            {
                foreach (var obj in listObj)
                {
                    if (obj is Remark remark)
                    {
                        Visit(remark);
                    }
                    else if (obj is PerfDescr perfDescr)
                    {
                        Visit(perfDescr);
                    }
                    else if (obj is BoQCtgy boqCtgy)
                    {
                        Visit(boqCtgy);
                    }
                    else if (obj is Item item)
                    {
                        Visit(item);
                    }
                    else if (obj is MarkupItem markupItem)
                    {
                        Visit(markupItem);
                    }
                    else if (obj is MastAgrItems mastAgrItems)
                    {
                        Visit(mastAgrItems);
                    }
                    else if (obj is HourItem hourItem)
                    {
                        Visit(hourItem);
                    }
                    else if (obj is MaterialItem materialItem)
                    {
                        Visit(materialItem);
                    }
                    else if (obj is MarkupItemOWN markupItemOWN)
                    {
                        Visit(markupItemOWN);
                    }
                    else if (obj is MarkupItemCTR markupItemCTR)
                    {
                        Visit(markupItemCTR);
                    }
                }
            }
        }

        protected virtual void Visit(Remark remark)
        {
            _action.Act(remark, Level);
        }

        protected virtual void Visit(PerfDescr pdesc)
        {
            _action.Act(pdesc, Level);
        }

        protected virtual void Visit(BoQCtgy boqctgy)
        {
            if (boqctgy != null)
            {
                // Raised before the callback, so the category and everything in its body share the
                // new depth. For example: BoQ -1, top category 0, a sub-category and its items 1.
                // It is lowered after the body so the following siblings get the old depth back.
                Level++;
                _action.Act(boqctgy, Level);
                this.Visit(boqctgy.boqbody);
                Level--;
            }
        }

        protected virtual void Visit(Item item)
        {
            _action.Act(item, Level);
        }

        protected virtual void Visit(MarkupItem item)
        {
            _action.Act(item, Level);
        }

        /// <summary>
        /// MastAgrItems get no callback of their own; their entries are walked at the current
        /// level, as if they stood directly in the surrounding body.
        /// </summary>
        protected virtual void Visit(MastAgrItems item)
        {
            this.Visit(item.listObject);
        }

        protected virtual void Visit(HourItem item)
        {
            _action.Act(item, Level);
        }

        protected virtual void Visit(MaterialItem item)
        {
            _action.Act(item, Level);
        }

        protected virtual void Visit(MarkupItemOWN item)
        {
            _action.Act(item, Level);
        }

        protected virtual void Visit(MarkupItemCTR item)
        {
            _action.Act(item, Level);
        }

        protected virtual void Visit(WgChange wg)
        {
            // Each wage-change entry gets its own callback; a null WgChange or null list produces
            // no calls.
            if (wg != null && wg.listWgchange != null)
            {
                foreach (var wgchange in wg.listWgchange)
                {
                    _action.Act(wgchange);
                }
            }
        }

        protected virtual void Visit(List<LotGrp> listLotGrp)
        {
            if (listLotGrp != null)
            {
                foreach (var lotGrp in listLotGrp)
                {
                    _action.Act(lotGrp);
                }
            }
        }
    }
}
