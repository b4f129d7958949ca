/*
 * Writes error messages to the console with a prefix chosen by severity; subclasses can override
 * the reporting, output and cancellation hooks.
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
            Fatal = 3,
            /// <summary>
            /// Info equals Null (0) and Error equals Normal (2), so code cannot tell these pairs
            /// apart.
            /// </summary>
            Info = Null,
            Error = Normal
            }
        public virtual void AddError(Severity sev, string s)
            {
            // Null, Info and undeclared values print the message with no prefix, and Error prints
            // "Fehler: " because it equals Normal.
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
        /// <summary>
        /// The base body is empty, so calling this does nothing unless a subclass overrides it.
        /// </summary>
        public virtual void OutputError()
            {

            }
        /// <summary>
        /// No-op unless overridden.
        /// </summary>
        public virtual void ThrowIfCancellationRequested()
            {
            }
        }
    }
