/*
 * Extends those settings with three more print formats, each with its own default font and colour.
 * The default constructor lets the parent defaults run first and then adds these formats. The copy
 * constructor and Copy carry all parent values along with the three formats.
 */
using LanbeVio.Config.Datatypes;
using System;

namespace LanbeVio.Config.Output
{
    [Serializable]
    public class DruckParamsPositionSiGePruefliste : DruckParamsPositionSiGe
    {
        public PrintFormatObject FLeistungen;
        public PrintFormatObject FGefaehrdungen;
        public PrintFormatObject FMassnahmen;
        

        public DruckParamsPositionSiGePruefliste() : base()
        {
            InitializeDefaultParams();        
        }

        public DruckParamsPositionSiGePruefliste(DruckParamsPositionSiGePruefliste source) : base(source)
        {
            this.FLeistungen = source.FLeistungen;
            this.FGefaehrdungen = source.FGefaehrdungen;
            this.FMassnahmen = source.FMassnahmen;
        }

        public override DruckParams Copy()
        {
            return new DruckParamsPositionSiGePruefliste(this);
        }

        /// <summary>
        /// Sets only the three formats declared here; the parent's own private defaults already ran
        /// through base(), and this method does not touch them.
        /// </summary>
        private void InitializeDefaultParams(){
            this.FLeistungen = new PrintFormatObject("Leistungen", new System.Drawing.Font("Arial", 14, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, 10, 10, 6, 3, 2);
            this.FGefaehrdungen = new PrintFormatObject("Gefahren", new System.Drawing.Font("Arial", 12), System.Drawing.Color.DarkRed, 10, 10, 6, 3, 2);
            this.FMassnahmen = new PrintFormatObject("Massnahmen", new System.Drawing.Font("Arial", 10), System.Drawing.Color.DarkGreen, 10, 10, 6, 3, 2);
        }

        public bool IsEqual(DruckParamsPositionSiGePruefliste dpsm)
        {
            // base.IsEqual picks the DruckParamsPositionSiGe overload, so every parent field,
            // including the ordered list, is compared before the three formats.
            return base.IsEqual(dpsm) &&
                this.FLeistungen.IsEqual(dpsm.FLeistungen) &&
                this.FGefaehrdungen.IsEqual(dpsm.FGefaehrdungen)&&
                this.FMassnahmen.IsEqual(dpsm.FMassnahmen);
        }
    }
}
