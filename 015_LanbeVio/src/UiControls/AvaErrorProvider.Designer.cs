using LanbeVio.DataTypes.Error;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanbeVio.UiControls
{
    /// <summary>
    /// Ein ErrorProvider der einen Counter hat mit der Anzahl der Fehler
    /// initialisiert auf 0
    /// </summary>
    public class AvaErrorProvider : ErrorProvider
    {
        public int Count { get; private set; }

        /// <summary>
        /// Für ein Control aus der VE Collection alle Fehlermeldungen anzeigen
        /// </summary>
        public void SetError(Control c, ErrorDataCollection veCol)
        {
            SetError(c, veCol.PrintErrors());
        }

        /// <summary>
        /// Für ein Control den übergebenen Fehler zeigen
        /// </summary>
        public void SetError(Control c, ValidationError ve)
        {
            SetError(c, ve?.Message ?? "");
        }

        /// <summary>
        /// Für ein Control die übergebene Fehlermeldung zeigen
        /// </summary>
        public new void SetError(Control c, string message)
        {
            if (message == "" && GetError(c) != "")
            {
                // Fehler entfernt
                Count--;
            }
            else if (message == "")
            {
                return;
            }
            else if (GetError(c) == "")
            {
                // Fehler eingetragen
                Count++;
            }
            base.SetError(c, message);
        }

        /// <summary>
        /// Allen Control den Fehler entfernen und den Counter wieder auf 0 setzen
        /// </summary>
        public void ClearError()
        {
            Count = 0;
            base.Clear();
        }


        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

        }
    }
}
