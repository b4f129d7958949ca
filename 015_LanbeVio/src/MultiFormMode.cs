/*
 * Form modes; New comes first, so it is the zero default.
 */
#nullable disable
namespace LanbeVio;

public enum MultiFormMode
{
    New,
    Edit,
    EditSpecial,
    Copy,	
    View
}
