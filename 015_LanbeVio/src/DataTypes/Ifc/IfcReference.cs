using LanbeVio.DataTypes.Elements;
using DevExpress.Spreadsheet;
using System;
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Ifc
{
    /// <summary>
    /// Stellt eine Referenz dar, die in IFC-Dateien hinterlegt ist.
    /// </summary>
    public class IfcReference
    {
        public Guid ProjectId;  //die Id des Projekts, in dem diese Referenz Verwendung findet
        public string Reference;    //die hinterlegte Referenz, in Form von ../../refName
        /// <summary>
        /// Category is compared in IsEqual even though it is not part of the index.
        /// </summary>
        public ElementCategory Category; //die Category, die für die gefundene Referenz in der jeweiligen Datei hinterlegt wurde. Sollte immer identisch sein, ist aber nicht Bestandteil des Indexes für die Auflistung diese Referenzen
        public List<string> FilePaths; //Pfade (IFC-Projektpfade) in denen die angegebene Referenz in der entsprechenden Kategorie angegeben wurde
        
        public IfcReference()
        {
            FilePaths = new List<string>();
        }
        public IfcReference(Guid projectId, string reference, ElementCategory category, List<string> filePaths)
        {
            this.ProjectId = projectId;
            this.Reference = reference;
            this.Category = category;
            // The given list is stored as is, so the caller's list and this reference share their
            // contents.
            this.FilePaths = filePaths;
        }

            /// <summary>
            /// Prüft auf Gleichheit
            /// </summary>
            public bool IsEqual(IfcReference air)
        {
            // FilePaths is not compared, so references found in different files still count as
            // equal.
            return this.ProjectId == air.ProjectId && this.Reference == air.Reference && this.Category == air.Category;
        }

        public override string ToString()
        {
            // Format: Reference|ProjectId|Category.
            return $"{Reference}|{ProjectId}|{Category}";
        }
        public bool IsEmpty()
        {
            // A reference with category None counts as empty even when Reference is set.
            return string.IsNullOrEmpty(this.Reference) || Category == ElementCategory.None;
        }
    }
}
