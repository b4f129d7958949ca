/*
 * Holds five serializable on/off flags, one per level named by the fields OnLv to OnUlg, which can
 * be built all-true, copied from another instance, or compared field by field.
 */
using System;

namespace LanbeVio.DataTypes.Preis.Discount
{
    [Serializable]
    public class AllowedNachlaesse
    {
        public bool OnLv;
        public bool OnHg;
        public bool OnOg;
        public bool OnLg;
        public bool OnUlg;

        /// <summary>
        /// Every flag starts true, so a fresh instance permits all five.
        /// </summary>
        public AllowedNachlaesse()
        {
            OnLv = true;
            OnHg = true;
            OnLg = true;
            OnOg = true;
            OnUlg = true;
        }

        public AllowedNachlaesse(AllowedNachlaesse an)
        {
            OnLv = an.OnLv;
            OnHg = an.OnHg;
            OnOg = an.OnOg;
            OnLg = an.OnLg;
            OnUlg = an.OnUlg;
        }
        public bool IsEqual(AllowedNachlaesse an)
            => OnLv == an.OnLv && OnHg == an.OnHg && OnOg == an.OnOg && OnLg == an.OnLg && OnUlg == an.OnUlg;
    }
}
