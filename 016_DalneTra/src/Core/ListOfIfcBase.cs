namespace DalneTra.Core
{
    /// <summary>
    /// Liste (Ifc: LIST [a..b] OF [UNIQUE] SelectType)
    /// Allgemeine Liste, die von allen IfcListen-Objekten abgeleitet wird.
    /// In diesem Objekt wird der Speicher der Liste und die Methoden zur
    /// Bearbeitung verwaltet (Ähnlich der C#-Listen).
    /// </summary>
    public class ListOfIfcBase
    {
        /// <summary>
        /// The base reports empty whatever it holds; subclasses with storage must override this.
        /// </summary>
        public virtual bool IsEmpty()
        {
            return true;
        }
    }
}
