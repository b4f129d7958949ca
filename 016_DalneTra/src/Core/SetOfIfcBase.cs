namespace DalneTra.Core
{
    /// <summary>
    /// Menge (Ifc: SET[a..b] OF [UNIQUE] SelectType)
    /// Eine allgemeine Menge, die von allen IfcMengen-Objekten abgeleitet wird.
    /// In diesem Objekt wird der Speicher der Menge und die Methoden zur
    /// Bearbeitung verwaltet
    ///
    /// Der Rückwärtszugriff auf eine Menge ist nicht vorgesehen.
    /// </summary>
    public class SetOfIfcBase : ListOfIfcBase
    {
    }
}
