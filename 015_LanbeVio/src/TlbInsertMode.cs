/*
 * Values start at 1, so the zero default matches no member.
 */
namespace LanbeVio;

public enum TlbInsertMode
{
    LbTexte = 1,
    At2File = 2,
    IgnoreErgaenzungsLb = 3
}
