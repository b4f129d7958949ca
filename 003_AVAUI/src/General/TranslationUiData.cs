/*
 * Holds the project position translations and a list of position text translations for the
 * translation dialogs.
 */
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Localization.PosTranslation;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes;

namespace AVAUI.General;

public class TranslationUiData
{
    public ProjectPositionTranslation ProjTranslations;
    public TranslationItemCollection PosTextTranslation;

    public TranslationUiData(ProjectPositionTranslation projTranslation, TranslationItemCollection? posTextTranslation)
    {
        // A null argument yields a new empty object, so ProjTranslations is never null after
        // construction.
        ProjTranslations = projTranslation == null ? new ProjectPositionTranslation() : new ProjectPositionTranslation(projTranslation);

        // A null posTextTranslation leaves the list empty; otherwise each item is added to a new
        // collection.
        var items = new TranslationItemCollection();
        if (posTextTranslation != null)
        {
            foreach (Translation translation in posTextTranslation)
            {
                items.Add(translation);
            }
        }

        PosTextTranslation = items;
    }
}
