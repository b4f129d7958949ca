using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
    //
    //  Projekt-Info-Block
    //
    public class PrjInfo
    {

        //Name_Prj
        public string nameprj;

        //Projekt-ID
        public Guid? prjid;

        //Bezeichnung des Projekts, 3.2=Label, 3.3=MLText
        public string lblprj;

        //Beschreibung des Projekts
        public FText descrip;

        //  Waehrung auf die sich alle Preisangaben beziehen.
        // EUR-35318
        public string cur;

        //Label Waehrung.Bei EUR muss hier 'EUR' angegeben werden
        public string curlbl;

        // Angebotsabgabe - Nebenangebot Typ 3249
        public bool? bidcommperm;

        // Angebotsaenderung, Typ 3694
        public Yes? alterbidperm;
        // Zusaetzlicher Vernetzungstext, Typ 3775
        public List<AddText> listAddtext;

        // anstelle PosExtProps
        public uint? upfracdig;

        // Katalogzuordnung
        public List<CtlgAssign> listCtlgassign;

        // Kommunikations-Art, Typ 3695
        public List<Kommunikation> listKomm;
    }
}
