using System;

namespace LanbeVio
{
    /// <summary>
    /// Carries either a full position-text selection or only a Lg/Ulg pair; which fields are set
    /// depends on the constructor used, the others stay at their defaults.
    /// </summary>
    public class PositionstextAuswahlEventArgs : EventArgs
    {
        public DataTypes.Pos.Positionstext Pt;
        public int ContentId;
        public DataTypes.Pos.Enums.ContentOrigin Origin;
        public DataTypes.Pos.Position Pos;
        public string Lg, Ulg;
        public DataTypes.Lb.LeistungsbuchCollection UsedLbs;
        public PositionstextAuswahlEventArgs(DataTypes.Pos.Positionstext pt, int altPos, DataTypes.Pos.Enums.ContentOrigin origin, DataTypes.Pos.Position pos, DataTypes.Lb.LeistungsbuchCollection usedLbs)
        {
            Pt = pt;
            // The altPos argument is stored as ContentId, so handlers read it under that name.
            ContentId = altPos;
            Origin = origin;
            Pos = pos;
            UsedLbs = usedLbs;
        }
        /// <summary>
        /// Lg and Ulg are the only fields set here; Pt, Pos, UsedLbs stay null and ContentId stays
        /// zero, so handlers must check which form they received.
        /// </summary>
        public PositionstextAuswahlEventArgs(string lg, string ulg)
        {
            // nur Langtext und ULangtext auswählen (für StLB)
            Lg = lg;
            Ulg = ulg;
        }
    }
    /// <summary>
    /// Contains an argument for use while creating an Event by a Positionslucke Event
    /// </summary>
    public class PositionslueckeEventArgs : EventArgs
    {
        /// <summary>
        /// the Position slot which be event is created on
        /// </summary>
        public readonly DataTypes.Pos.Text.Luecke.Positionsluecke Pl;
        /// <summary>
        /// number which specifies if an appendix lükce is choosen
        /// </summary>
        public int Nummer;
        /// <summary>
        /// Creates an EventArgument for Usage in a Positionslueckeevent
        /// </summary>
        /// <param name="pl">the slot on which tthe event is occoured</param>
        public PositionslueckeEventArgs(DataTypes.Pos.Text.Luecke.Positionsluecke pl, int nummer)
        {
            // Pl is readonly, while Nummer stays a public field that handlers may overwrite after
            // construction.
            Pl = pl;
            Nummer = nummer;
        }
    }

    /// <summary>
    /// Class used for single-parameter PropertyAsked events
    /// </summary>
    public class EventArgsTyped<T> : EventArgs
    {
        /// <summary>
        /// Readonly only fixes the reference; if T is a reference type, its contents can still
        /// change through Value.
        /// </summary>
        public readonly T Value;
        public EventArgsTyped(T value)
        {
            Value = value;
        }
    }

    /// <summary>
    /// Class used for events carrying an existing and a new value
    /// </summary>
    public class EventArgsTypedUpdate<T> : EventArgs
    {
        /// <summary>
        /// Both values are passed in by the raiser; this class never compares them or checks them
        /// for null.
        /// </summary>
        public readonly T ExistingValue;
        public readonly T NewValue;
        public EventArgsTypedUpdate(T existingValue, T newValue)
        {
            ExistingValue = existingValue;
            NewValue = newValue;
        }
    }

    /// <summary>
    /// EventArgs for the LeaveApplication Event
    /// </summary>
    public class LeaveApplicationEventArgs : EventArgs
    {
        /// <summary>
        /// CLoseMode with which the closing is initiated
        /// </summary>
        public readonly ProgramCloseMode CloseMode;
        /// <summary>
        /// Should the User be asked if he wants to save unsaved changes
        /// </summary>
        public readonly bool AskSaveChanges;
        /// <summary>
        /// Set to cancel the leaving
        /// </summary>
        public bool Cancel;
        /// <summary>
        /// Initialize with the close mode and the flag whether the user should be asked to save any unsaved changes
        /// </summary>
        public LeaveApplicationEventArgs(ProgramCloseMode closeMode = ProgramCloseMode.Close, bool leaveRequestNeedsConfirmation = true)
        {
            var askSaveChanges = leaveRequestNeedsConfirmation;
            // Cancel is not set here and starts false, so leaving goes ahead unless a handler sets
            // it to true.
            CloseMode = closeMode;
            AskSaveChanges = askSaveChanges;
        }
    }

    /// <summary>
    /// Carries the position texts that were chosen, inserted or changed.
    /// </summary>
    public class PositionstextEventArgs : EventArgs
    {
        public readonly List<LanbeVio.DataTypes.Pos.Positionstext> PtList;

        public PositionstextEventArgs(LanbeVio.DataTypes.Pos.Positionstext pt)
        {
            PtList = pt == null ? new() : new() { pt };
        }

        public PositionstextEventArgs(IEnumerable<LanbeVio.DataTypes.Pos.Positionstext> pts)
        {
            PtList = pts?.ToList() ?? new();
        }
    }
}
