/*
 * Message type ids in which severities count down from Fatal at zero to DebugWarning at -4, and
 * Progress is the only positive value.
 */
using System;

namespace LanbeVio.DataTypes.Error
{
    public enum MsgTypeId
    {
        Progress = 1,
        Fatal = 0,
        Error = -1,
        Warning = -2,
        Information = -3,
        DebugWarning = -4,

        // Names the billing module (010) uses.
        CrossThreadErrorShowCommonMsg = Error,
        /// <summary>
        /// These aliases share values, so Function_Start, Output_Beginning and Output_Finished all
        /// equal Progress and cannot be told apart.
        /// </summary>
        Function_Start = Progress,
        ImportAdaptAuth = Information,
        Output_Beginning = Progress,
        Output_Finished = Progress,
        Warning_DefaultSpGueltigkeit = Warning,
    }
}
