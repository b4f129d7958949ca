using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
    /// <summary>
    /// All fields are plain strings and are not checked here.
    /// </summary>
    public class Bank
    {
        //
        //Name der Bank
        //
        public string lblbank;

        //
        //Bankleitzahl
        //
        public string brno;

        //
        //Kontonummer
        //
        public string acctno;

        // BIC
        public string bic;

        // IBAN
        public string iban;
    }

    /// <summary>
    /// name1 to name4 hold the address lines in order; lists stay null when absent.
    /// </summary>
    public class Address
    {
        // erste Zeile
        public string name1;
        // zweite Zeile
        public string name2;
        // dritte Zeile
        public string name3;
        // vierte Zeile
        public string name4;

        // Strasse
        public string street;
        // Postleitzahl
        public string pcode;
        // Ort
        public string city;
        // Land
        public string country;

        // Identifikationsnummer
        public string iln;

        // List Katalogzuordnung
        public List<CtlgAssign> listCtlgassign;

        // Ansprechpartner
        public string contact;

        // Telefon
        public string phone;

        // Telefax
        public string fax;

        // EMail
        public string email;

        // Umsatzsteuer-Identifikationsnummer
        public string vatid;

        // Bankverbindung
        public List<Bank> listBank;
    }
}
