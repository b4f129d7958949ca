/*
 * Default error sink that prints each message to the console with a German severity prefix (none
 * for Null); both methods are virtual for subclasses.
 */
using System;

namespace DalneTra.Step
{
	public class ErrorDescriptor
	{
		public enum Severity
		{
			Null = 0,
			Warning = 1,
			Normal = 2,
			Fatal = 3
		}
		
		public virtual void AddError(Severity sev, string s)
		{
			switch (sev)
			{
				case Severity.Warning:
					Console.Write("Warning: ");
					break;
				case Severity.Normal:
					Console.Write("Fehler: ");
					break;
				case Severity.Fatal:
					Console.Write("Fataler Fehler: ");
					break;
			}

			Console.WriteLine(s);
		}

		public virtual void OutputError()
		{
		}
	}
}
