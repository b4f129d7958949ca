/*
 * Holds a VergabeArt, three AvaDateTime values and two KriteriumCollection instances. VergabeArt
 * is a closed set of named instances built on AvaEnumType and listed in AllTypes. The copy
 * constructor rebuilds the criterion collections by entry type, while IsEqual compares only Art
 * and the dates.
 */
using System;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Project.Kenndaten
{
    [Serializable]
    public class Vergabebestimmungen
    {
        /// <summary>
        /// Values start at 1, so default(KriteriumType), which is 0, matches none of the named
        /// members.
        /// </summary>
        public enum KriteriumType
        {
            Eignung = 1,
            Zuschlag = 2,
            Vergabebestimmung = 3,
        }

        public class VergabeArt : AvaEnumType
        {
            #region Constructors

            /// <summary>
            /// Private, so the static properties below are the only way to obtain a VergabeArt;
            /// displayName is passed to the base twice.
            /// </summary>
            private VergabeArt(String name, String displayName)
                : base(name, displayName, displayName) { }

            #endregion
            #region Properties

            /// <summary>
            /// Builds a new list on each read, with None first and the other seven values in a
            /// fixed order.
            /// </summary>
            public override List<AvaEnumType> AllTypes =>
            [
                None,
                OffenesVerfahren,
                NichtOffenesVerfahren,
                Verhandlungsverfahren,
                Rahmenvereinbarung,
                DynamischesBeschaffungssystem,
                WettbewerblicherDialog,
                Direktvergabe,
            ];
            /// <summary>
            /// Each of these properties constructs a new instance on every access, so two reads of
            /// the same property give distinct objects.
            /// </summary>
            public static VergabeArt None => new("None", "Nicht gewählt");
            public static VergabeArt OffenesVerfahren => new("OffenesVerfahren", "Offenes Verfahren");
            public static VergabeArt NichtOffenesVerfahren => new("NichtOffenesVerfahren", "Nicht offenes Verfahren");

            public static VergabeArt Verhandlungsverfahren => new("Verhandlungsverfahren", "Verhandlungsverfahren");

            public static VergabeArt Rahmenvereinbarung => new("Rahmenvereinbarung", "Rahmenvereinbarung");
            public static VergabeArt DynamischesBeschaffungssystem => new("DynamischesBeschaffungssystem", "Dynamisches Beschaffungssystem");

            public static VergabeArt WettbewerblicherDialog => new("WettbewerblicherDialog", "Wettbewerblicher Dialog");
            public static VergabeArt Direktvergabe => new("Direktvergabe", "Direktvergabe");

            #endregion
        }

        #region Fields

        public VergabeArt Art;
        public AvaDateTime Bekanntmachtung;
        public AvaDateTime Eroeffnungstermin;
        public AvaDateTime Zuschlagsfrist;
        public KriteriumCollection Eignungskriterien;
        public KriteriumCollection Zuschlagskriterien;

        #endregion
        #region Constructors

        /// <summary>
        /// Dates here use the parameterless AvaDateTime constructor, unlike the AvaDateTime(false)
        /// used by the other types in this namespace.
        /// </summary>
        public Vergabebestimmungen()
        {
            Art = VergabeArt.None;
            Bekanntmachtung = new AvaDateTime();
            Eroeffnungstermin = new AvaDateTime();
            Zuschlagsfrist = new AvaDateTime();
            Eignungskriterien = new KriteriumCollection();
            Zuschlagskriterien = new KriteriumCollection();
        } 
        /// <summary>
        /// Art is shared by reference; each date is rebuilt from its source.
        /// </summary>
        public Vergabebestimmungen(Vergabebestimmungen vb)
        {
            Art = vb.Art;
            Bekanntmachtung = new AvaDateTime(vb.Bekanntmachtung);
            Eroeffnungstermin = new AvaDateTime(vb.Eroeffnungstermin);
            Zuschlagsfrist = new AvaDateTime(vb.Zuschlagsfrist);
            Eignungskriterien = new KriteriumCollection();
            // Only Eignungskriterium entries are copied into Eignungskriterien and only
            // ZuschlagsKriterium entries into Zuschlagskriterien; an entry of any other Kriterium
            // type is dropped from the copy.
            foreach(Kriterium kr in vb.Eignungskriterien)
            {
                if(kr is Eignungskriterium eig)
                    Eignungskriterien.Add(new Eignungskriterium(eig));
            }
            Zuschlagskriterien = new KriteriumCollection();
            foreach(Kriterium kr in vb.Zuschlagskriterien)
            {
                if (kr is ZuschlagsKriterium zus)
                    Zuschlagskriterien.Add(new ZuschlagsKriterium(zus));
            }
        }

        /// <summary>
        /// Compares Art with == and the dates through the static AvaDateTime.IsEqual; the criterion
        /// collections take no part.
        /// </summary>
        public bool IsEqual(Vergabebestimmungen vb)
        {
            return (Art == vb.Art) && 
                AvaDateTime.IsEqual(Bekanntmachtung, vb.Bekanntmachtung) &&
                AvaDateTime.IsEqual(Eroeffnungstermin, vb.Eroeffnungstermin) &&
                AvaDateTime.IsEqual(Zuschlagsfrist, vb.Zuschlagsfrist);
        }

        #endregion
    }
}
