/*
 * Fills the SiGe variable set of a TextVariables from the project key data (Kenndaten). It
 * replaces tv.SiGeVariables with project name, the three dates as short date strings and a short
 * client contact. It then lets SetContactVariables add contact variables for each role under that
 * role's key. A null SiGeClass leaves the existing variables untouched.
 */
using LanbeVio.Logics.Parser;

namespace Baukoordination.DataTypes
{
    public class TextVariablesSiGe : TextVariables
    {
        /// <summary>
        /// The variable names under which the values are stored; changing a string changes the name
        /// a value is found under.
        /// </summary>
        private const string KeySgBauvorhaben = "SiGeBauvorhaben";
        private const string KeySgStartDate = "SiGeStartDatum";
        private const string KeySgEndDate = "SiGeEndDatum";
        private const string KeySgBearbeitungsstand = "SiGeBearbeitungsstand";
        private const string KeySgAuftraggeber = "SiGeAuftraggeber";
        private const string KeySgProjektleiter = "SiGeProjektleiter";
        private const string KeySgPlanungskoordinator = "SiGePlanungskoordinator";
        private const string KeySgBaustellenkoordinator = "SiGeBaustellenkoordinator";
        private const string KeySgArbeitsinspektorat = "SiGeArbeitsinspektorat";

        public static void SetSiGe(TextVariables tv, SiGeClass siGe)
        {
            if (siGe == null!)
                return;

            var ki = siGe.Kenndaten;
            // A new collection replaces any earlier one, so no values from a previous call remain.
            tv.SiGeVariables = new VariableCollection
            {
                new VariableItem(KeySgBauvorhaben, ki.Bauvorhaben),
                new VariableItem(KeySgStartDate, ki.StartDate.ToShortDateString()),
                new VariableItem(KeySgEndDate, ki.EndDate.ToShortDateString()),
                new VariableItem(KeySgBearbeitungsstand, ki.BearbeitungsstandDate.ToShortDateString()),
                new VariableItem(KeySgAuftraggeber,
                    LanbeVio.UiControls.FormUtils.GetShortContact(ki.AuftraggeberFirma, ki.AuftraggeberPerson))
            };

            // Each role gets further variables from its company and person; the labour
            // inspectorate has no person, so null is passed for it.
            SetContactVariables(tv.SiGeVariables, KeySgAuftraggeber, ki.AuftraggeberFirma, ki.AuftraggeberPerson);
            SetContactVariables(tv.SiGeVariables, KeySgProjektleiter, ki.ProjektleiterFirma, ki.ProjektleiterPerson);
            SetContactVariables(tv.SiGeVariables, KeySgPlanungskoordinator, ki.PlanungskoordinatorFirma, ki.PlanungskoordinatorPerson);
            SetContactVariables(tv.SiGeVariables, KeySgBaustellenkoordinator, ki.BaustellenkoordinatorFirma, ki.BaustellenkoordinatorPerson);
            SetContactVariables(tv.SiGeVariables, KeySgArbeitsinspektorat, ki.Arbeitsinspektorat, null);
        }
    }
}
