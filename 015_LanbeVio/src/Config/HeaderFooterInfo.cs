/*
 * Holds print header and footer settings and the left and right header text blocks as serializable
 * data, each with a copy constructor and a field-by-field IsEqual. The copy constructors duplicate
 * nested objects and lists, so changes made to a copy do not reach the original, and IsEqual lets
 * callers compare a config against such a snapshot.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos.Text.Image;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.Config {
    [Serializable]
    public class HeaderFooterInfo {
        public string Fusszeile1;
        public string Fusszeile2;
        public string Kopfzeile1;
        public string Kopfzeile2;
        public ImageAttributes LogoHeader;
        public ImageAttributes LogoFooter;
        public decimal FactorOffsetFooter;
        public AvaDateTime PrintDate;
        public bool AutoFillHeader2;

        public HeaderFooterInfo() {
            Kopfzeile1 = "";
            Kopfzeile2 = "";
            Fusszeile1 = "";
            Fusszeile2 = "";
            LogoHeader = new ImageAttributes();
            LogoFooter = new ImageAttributes();
            FactorOffsetFooter = 6m;
            PrintDate = new AvaDateTime(true);
            AutoFillHeader2 = false;
        }

        public HeaderFooterInfo(HeaderFooterInfo hfi) {
            Kopfzeile1 = hfi.Kopfzeile1;
            Kopfzeile2 = hfi.Kopfzeile2;
            Fusszeile1 = hfi.Fusszeile1;
            Fusszeile2 = hfi.Fusszeile2;
            // Logos and the print date are copied, so a logo edited on the copy leaves the original
            // as it was.
            LogoHeader = new ImageAttributes(hfi.LogoHeader);
            LogoFooter = new ImageAttributes(hfi.LogoFooter);
            FactorOffsetFooter = hfi.FactorOffsetFooter;
            PrintDate = new AvaDateTime(hfi.PrintDate);
            AutoFillHeader2 = hfi.AutoFillHeader2;
        }

        /// <summary>
        /// Compares all nine fields, and PrintDate is compared through IsEqual with false as the
        /// second argument. A null argument throws.
        /// </summary>
        public bool IsEqual(HeaderFooterInfo hfi) =>
            Fusszeile1 == hfi.Fusszeile1 && Fusszeile2 == hfi.Fusszeile2 && Kopfzeile1 == hfi.Kopfzeile1 && Kopfzeile2 == hfi.Kopfzeile2 && LogoFooter.IsEqual(hfi.LogoFooter) && LogoHeader.IsEqual(hfi.LogoHeader) &&
            FactorOffsetFooter == hfi.FactorOffsetFooter && PrintDate.IsEqual(hfi.PrintDate, false) && AutoFillHeader2 == hfi.AutoFillHeader2;
    }

    [Serializable]
    public class HeaderTextblockInfo {
        public bool PrintOnSumSheet;
        public bool PrintOnNormalPage;
        public bool PrintTextblockLeft;
        public bool PrintTextblockRight;
        public List<string> HeaderTextblockLeft;
        public List<string> HeaderTextblockRight;

        public HeaderTextblockInfo() {
            PrintOnSumSheet = false;
            PrintOnNormalPage = false;
            PrintTextblockLeft = false;
            PrintTextblockRight  = false;
            HeaderTextblockLeft = new List<string>();
            HeaderTextblockRight = new List<string>();
        }

        /// <summary>
        /// The lists are copied into new lists, so adding or removing lines in the copy leaves the
        /// source unchanged.
        /// </summary>
        public HeaderTextblockInfo(HeaderTextblockInfo hti) {
            PrintOnSumSheet = hti.PrintOnSumSheet;
            PrintOnNormalPage = hti.PrintOnNormalPage;
            PrintTextblockLeft = hti.PrintTextblockLeft;
            PrintTextblockRight = hti.PrintTextblockRight;
            HeaderTextblockLeft = new List<string>(hti.HeaderTextblockLeft);
            HeaderTextblockRight = new List<string>(hti.HeaderTextblockRight);
        }

        /// <summary>
        /// Lines are compared in order, so the same lines in a different order count as unequal; a
        /// null list on either side throws.
        /// </summary>
        public bool IsEqual(HeaderTextblockInfo hti) =>
            PrintOnSumSheet == hti.PrintOnSumSheet && PrintOnNormalPage == hti.PrintOnNormalPage && PrintTextblockLeft == hti.PrintTextblockLeft && PrintTextblockRight == hti.PrintTextblockRight &&
            HeaderTextblockLeft.ToArray().SequenceEqual(hti.HeaderTextblockLeft) && HeaderTextblockRight.ToArray().SequenceEqual(hti.HeaderTextblockRight);
    }
}
