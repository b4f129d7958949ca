/*
 * Read-only view of one error: its ErrorType, two place strings, the error text and IsXml.
 */
#nullable disable
using System;

namespace LanbeVio.DataTypes.Error;

public interface IErrorContent
{
    public ErrorType Type { get; }
    public string Place { get; }
    public string Place2 { get; }
    public string Error { get; }
    public Boolean IsXml { get; }
}
