/*
 * Writes text to a stream character by character, indenting each line and escaping reserved
 * characters while in data mode. Indentation is written lazily before the first character of a
 * line, so PushIndent and PopIndent called after NewLine still affect that line, and an empty line
 * gets no indentation. Each '\n' becomes CRLF and resets the column count. Callers switch data
 * mode with SetInDaten around data content.
 */
namespace LanbeVio.FileOperations.Dtr.Gaeb.V2000
{
    using System;
    using System.IO;
    class FileWriter
    {
        private enum WriterState
        {
            Normal = 0,
            Daten = 1,
            Struktur = 2,
        }

        /// <summary>
        /// This class never closes or disposes the writer.
        /// </summary>
        private StreamWriter file;
        private int indent;
        private Boolean newline;
        /// <summary>
        /// Column of the next character, starting at 1 and counting indentation spaces.
        /// </summary>
        private int spalte;
        private WriterState state;

        public FileWriter(StreamWriter file1)
        {
            file = file1;
            newline = true;
            spalte = 1;
        }

        private void WriteChar(char c)
        {
            WriteIndent();

            file.Write(c);
            spalte++;
        }

        private void WriteIndent()
        {
            if (newline)
            {
                for (int i = 0; i < indent; i++)
                {
                    file.Write("  ");
                    spalte += ("  ").Length;
                }
            }
            newline = false;
        }

        public void Write(String s)
        {
            if (s == null)
                return;

            foreach (char c in s)
            {
                Write(c);
            }
        }

        public void Write(char c)
        {
            switch (c)
            {
                // These characters are reserved outside data sections; inside one they become
                // numeric character references, e.g. '#' becomes "&#35;".
                case '#':
                case '[':
                case ']':
                case '|':
                    if (state == WriterState.Normal)
                        WriteChar(c);
                    else
                    {
                        // The reference uses the decimal character code, e.g. '|' becomes
                        // "&#124;".
                        String s = string.Format("&#{0};", (Int32)c);
                        foreach (char c1 in s)
                        {
                            WriteChar(c1);
                        }
                    }
                    break;

                case '\n':
                    NewLine();
                    break;

                default:
                    WriteChar(c);
                    break;
            }
        }

        public void PushIndent()
        {
            indent++;
        }

        public void PopIndent()
        {
            // Calls should pair with PushIndent; a negative level makes WriteIndent write nothing.
            indent--;
        }

        public void SetInDaten(Boolean flag)
        {
            state = flag ? WriterState.Daten : WriterState.Normal;
        }

        public void NewLine()
        {
            file.Write("\r\n");
            newline = true;
            spalte = 1;
        }
    }
}
