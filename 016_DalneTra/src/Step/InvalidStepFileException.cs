/*
 * RaiseError throws this after reporting an error, to abort reading.
 */
using System;
namespace DalneTra.Step
{
  public class InvalidStepFileException : Exception
  {
    public InvalidStepFileException() : base() { }
  }
}
