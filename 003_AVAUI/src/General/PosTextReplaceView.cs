namespace AVAUI.General
{
    /// <summary>
    /// A row of the position list in <see cref="FormTexteErsetzen"/>; its members name the grid's
    /// columns.
    /// </summary>
    public class PosTextReplaceView
    {
        public bool? Aktiv { get; set; }
        public bool Editable { get; set; }
        public string Position { get; set; }
        public string Type { get; set; }
        public string PosIndex { get; set; }
        public string Stichwort { get; set; }
        public string EH { get; set; }
    }
}
