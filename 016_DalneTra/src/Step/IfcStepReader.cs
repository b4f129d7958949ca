/*
 * Reads ISO 10303-21 (STEP) text one character at a time through a line buffer and a column
 * cursor, skipping comments and print-control directives between tokens. The read flow is
 * OpenStream, ReadKeyIso and FindDataSection. Then, for each instance, come ReadInstanceInfo,
 * ReadEntityBegin, the attribute and list readers and ReadEntityEnd, until ReadInstanceInfo
 * returns false at ENDSEC. The attribute readers share the FoundEndOfEntity flag: once a closing
 * delimiter or a recovery skip sets it, later reads in that instance return without consuming
 * input. Errors go to the ErrorDescriptor with the line number, and RaiseError also throws
 * InvalidStepFileException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DalneTra.Step
{
	public class IfcStepReader 
	{
		public int nesting;
		/// <summary>
		/// Set when SkipInstance consumed the instance's ';', so ReadEntityEnd must not look for it
		/// again; ReadEntityBegin clears it.
		/// </summary>
		protected bool FoundSemicolon;
		/// <summary>
		/// End-of-attributes flag, passed by ref as bfoundend from the ReadNext* wrappers and
		/// ReadListBegin; while true, attribute and list readers return at once.
		/// </summary>
		protected bool FoundEndOfEntity;

		public long FileId {get; private set;}

		/// <summary>
		/// Starts empty so the first peek loads the first line; ReadLine strips line ends, so line
		/// breaks never appear as characters.
		/// </summary>
		private string sline = string.Empty;          // aktuelle inputline
		/// <summary>
		/// When not empty, it is put in brackets before each error message.
		/// </summary>
		protected string Progressinfo = string.Empty; // Error messages add

		/// <summary>
		/// A comment longer than this is treated as broken: ReadComment skips the rest of the
		/// instance and reports it.
		/// </summary>
		private const int MaxCommentLength = 1024;
		private const int MaxFaultyInput = 512; // maximale Länge des von einem Fehler betroffenen input um in einen Error eingehängt zu werden

		private const char StringDelim = '\'';

		/// <summary>
		/// Number of lines read so far, which is also the 1-based number of the current line; while
		/// it is 0, AddError leaves out the line prefix.
		/// </summary>
		private int zeile;   // aktuelle Inputzeile  
		private int spalte;  // aktuelle Inputspalte, wo der nächste char Beginnt

		private StreamReader sreader;
		private readonly ErrorDescriptor errdesc;

		/// <summary>
		/// When true, a '$' or '*' in a mandatory attribute or list produces a warning.
		/// </summary>
		private readonly bool testRequired;
		private string aktentityname;
		/// <summary>
		/// 1-based position of the attribute being read, used in messages; reset by ReadEntityBegin
		/// and advanced by the ReadNext* and ReadListBegin calls before each read.
		/// </summary>
		private int nraktattrib;

		//-------------------------- Constructor ----------------------
		public IfcStepReader(ErrorDescriptor errdesc, bool testRequired)
		{
			this.errdesc = errdesc;
			this.testRequired = testRequired;
		}

		/// <summary>
		/// Opens the file for reading with shared read access. On failure it reports a fatal error
		/// with the low 16 bits of HResult, but returns false rather than throwing.
		/// </summary>
		public bool OpenStream(string path)
		{
			try
			{
				FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
				sreader = new StreamReader(fs);
				return true;
			}
			catch (Exception e)
			{
				AddError(ErrorDescriptor.Severity.Fatal, RStepErrNr.FileOpen, path, e.HResult & 0xffff, e.Message);
			}
			return false;
		}

		public void CloseStream()
		{
			sreader?.Close();
		}


		public void SetProgressInfo(string info)
		{
			Progressinfo = info;
		}
		public void IncrementAktAttrib()
		{
			nraktattrib++;
		}

		public void ResetProgressInfo()
		{
			Progressinfo = string.Empty;
		}

		//-----------------------------------------------------------------------------
		// ReadKeyIso: Den Text "ISO-10303-21" aus der ersten Zeile des STEP-Files
		// lesen

		public void ReadKeyIso()
		{
			ReadTokenSeparator();
			string be = GetKeyword();
			// Separators are skipped first; anything other than this exact keyword is fatal and
			// throws, while a missing ';' is only a warning.
			if (be != "ISO-10303-21")
			{
				RaiseError(ErrorDescriptor.Severity.Fatal, RStepErrNr.KeyISO, be);
			}
			ReadSemicolon();
		}

		//----------------------------------------------------------------------
		// FindDataSection: sucht und positioniert ab dem Filepointer nach dem String
		// DATA.
		//----------------------------------------------------------------------

		public bool FindDataSection()
		{
			SetProgressInfo("DATA section");

			char c;
			// The loop ends by returning after "DATA;" or, at end of input, by the exception
			// raised in GetNextLine.
			while ((c = PeekNextChar()) >=0)
			{
				// Literals and comments are consumed whole, so a "DATA;" inside them is not
				// matched.
				if (c == StringDelim)
				{
					GetLiteralStr();
				}
				else if (c == '/')
				{
					ReadComment();
				}
				else if (c == 'D')
				{
					// Matches D, A, T, A, optional whitespace and ';'. On a partial match such as
					// "DATE", the letters already read stay consumed and scanning resumes at the
					// mismatching character.
					IgnoreNextChar();
					c = PeekNextChar();
					if (c == 'A')
					{
						IgnoreNextChar();
						c = PeekNextChar();
						if (c == 'T')
						{
							IgnoreNextChar();
							c = PeekNextChar();
							if (c == 'A')
							{
								IgnoreNextChar();
								SkipWhitespace();
								c = PeekNextChar();
								if (c == ';')
								{
									IgnoreNextChar();
									return true;
								}
							}
						}
					}
				}
				else
				{
					IgnoreNextChar();
				}
			}
			return false;
		}

		//==============================================================

		public bool ReadInstanceInfo(out long fileId, out string entityName)
		{
			fileId = -1;
			entityName = string.Empty;
			// ENDSEC; ends the instance list: false comes back with fileId -1 and an empty name.
			if (FoundEndSecKywd())
			{
				return false;
			}
			ReadTokenSeparator();
			char c = PeekNextChar();
			// Text before the next '#' is skipped and reported, and reading continues at that '#'.
			if (c != '#')
			{
				FindStartOfInstance(out string be);
				AddError(ErrorDescriptor.Severity.Normal, RStepErrNr.StartOfInstance, be);
			}
			IgnoreNextChar(); // '#'
			ReadTokenSeparator();
			// For "#42 = IFCWALL(", this yields 42 and GetStandardKeyword below yields IFCWALL,
			// leaving '(' for ReadEntityBegin.
			fileId = ReadIfcFileId();
			ReadTokenSeparator();
			c = PeekNextChar();
			// Without '=', the instance is skipped through its ';' and true is returned with an
			// empty name, so an empty name means nothing is left to read for this instance.
			if (c != '=')
			{
				string sbuf = SkipInstance();
				AddError(ErrorDescriptor.Severity.Normal, RStepErrNr.InstanceEqualSign, fileId, sbuf);
			}
			else
			{
				IgnoreNextChar();
				ReadTokenSeparator();
				c = PeekNextChar();
				// A '(' here starts a complex entity, which is reported and skipped in the same
				// way.
				if (c == '(')
				{
					string sbuf = SkipInstance();
					AddError(ErrorDescriptor.Severity.Normal, RStepErrNr.InstanceComplexEntity, fileId, sbuf);
				}
				else
				{
					bool userdefined = false;
					// A user-defined "!NAME" is reported, but its name is still returned.
					if (c == '!')
					{
						userdefined = true;
						IgnoreNextChar();
						ReadTokenSeparator();
					}
					entityName = GetStandardKeyword();
					if (userdefined)
					{
						AddError(ErrorDescriptor.Severity.Normal, RStepErrNr.InstanceUserDefined, fileId, entityName);
					}
				}
			}
			return true;
		}

		private bool FoundEndSecKywd()
		{
			// Characters matched before a mismatch stay consumed: "ENDX" leaves the cursor at 'X'.
			ReadTokenSeparator();
			if (PeekNextChar() == 'E')
			{
				IgnoreNextChar();
				if (PeekNextChar() == 'N')
				{
					IgnoreNextChar();
					if (PeekNextChar()== 'D')
					{
						IgnoreNextChar();
						if (PeekNextChar() == 'S')
						{
							IgnoreNextChar();
							if (PeekNextChar() == 'E')
							{
								IgnoreNextChar();
								if (PeekNextChar() == 'C')
								{
									IgnoreNextChar();
									SkipWhitespace();
									if (PeekNextChar() == ';')
									{
										IgnoreNextChar();
										return true;
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Caps text kept for error messages: the append that reaches MaxFaultyInput also adds
		/// "...", and later appends are dropped. At length 511, appending 'x' gives 512 plus "...",
		/// 515 in all.
		/// </summary>
		private void SbAppend(ref StringBuilder sb, char c)
		{
			if (sb.Length < MaxFaultyInput)
			{
				sb.Append(c);
				if (sb.Length >= MaxFaultyInput)
				{
					sb.Append("...");
				}
			}
		}

		/// <summary>
		/// Same cap, but a long string appended just below the limit can carry the buffer past 512
		/// before "..." is added.
		/// </summary>
		private void SbAppend(ref StringBuilder sb, string s)
		{
			if (sb.Length < MaxFaultyInput)
			{
				sb.Append(s);
				if (sb.Length >= MaxFaultyInput)
				{
					sb.Append("...");
				}
			}
		}

		/// <summary>
		/// Consumes input up to, but not including, the next '#'. Skipped text, with literals kept
		/// and comments dropped, is collected for the error message.
		/// </summary>
		private void FindStartOfInstance(out string sbuf)
		{
			StringBuilder stemp = new StringBuilder();
			bool found = false;
			while(!found)
			{
				char c = PeekNextChar();
				switch (c)
				{
					case '#':
						found = true;
						break;
					case StringDelim:
						string s = GetLiteralStr();
						SbAppend(ref stemp, s);
						break;
					case '/':
						ReadComment();
						break;
					default:
						IgnoreNextChar();
						SbAppend(ref stemp, c);
						break;
				}
			}
			sbuf = stemp.ToString();
		}

		protected void GetNextLine()
		{
			// Loops so that empty lines are skipped; at end of stream it raises a fatal Eof error,
			// which throws, so sline is never left null.
			while (spalte == sline.Length )
			{
				sline = sreader.ReadLine();
				if (sline == null)
				{
					RaiseError(ErrorDescriptor.Severity.Fatal, RStepErrNr.Eof, zeile);
				}
				else
				{
					zeile++;
					spalte = 0;
				}
			}
		}

		/// <summary>
		/// Returns the character at the cursor without moving it, loading the next non-empty line
		/// when the current one is used up.
		/// </summary>
		protected char PeekNextChar()
		{
			char c = '\0';
			if(spalte >= sline.Length)
			{
				GetNextLine();
			}
			if (spalte < sline.Length)
			{
				c = sline[spalte]; // Achtung: aktuelles sline
			}
			return c;
		}

		/// <summary>
		/// Like PeekNextChar, but moves the cursor past the returned character.
		/// </summary>
		protected char GetNextChar()
		{
			char c = '\0';
			if (spalte >= sline.Length)
			{
				GetNextLine();
			}
			if (spalte < sline.Length)
			{
				c = sline[spalte++];
			}
			return c;
		}

		protected void IgnoreNextChar()
		{
			if (spalte >= sline.Length)
			{
				GetNextLine();
			}
			if (spalte < sline.Length)
			{
				spalte++;
			}
			return;
		}
		


		/// <summary>
		/// Line ends are crossed too, because the peek loads the next line when needed.
		/// </summary>
		protected void SkipWhitespace()
		{
			bool found = false;
			while (!found)
			{
				if (char.IsWhiteSpace(PeekNextChar()))
				{
					IgnoreNextChar();
					continue;
				}
				found = true;	
			}
		}


		public void ReadSemicolon()
		{
			SkipWhitespace();
			char c = PeekNextChar();
			if (c == ';')
			{
				IgnoreNextChar();
			}
			else
			{
				// Nothing is consumed when the ';' is missing.
				AddError(ErrorDescriptor.Severity.Warning, RStepErrNr.SemicolonExpected, c);
			}
		}

		protected long ReadIfcFileId()
		{ //FileId einlesen, muss unmmittelbar auf '#' folgen		
			if (spalte >= sline.Length)
			{
				GetNextLine();
			}
			StringBuilder sbuf = new StringBuilder();
			// Only digits on the current line are taken; with none, or more than a long holds,
			// TryParse fails and 0 is returned.
			while (spalte < sline.Length && char.IsDigit(sline[spalte]))
			{ 
				sbuf.Append(sline[spalte]);
				spalte++;
			}
			bool d = long.TryParse(sbuf.ToString(), out long fileid);
			return fileid;
		}

		//----------------------------------------------------------------------
		// ReadTokenSeparator: read next significant character while skipping STEP
		// STEP Separators and STEP Whitespaces
		//----------------------------------------------------------------------
		public void ReadTokenSeparator(ref string comments)
		{  
			char c = PeekNextChar();

			// read as much Whitespace as available
			while (c > 0)
			{
				SkipWhitespace();
				c = PeekNextChar();
				if (c == '/')
				{
					string s = ReadComment();
					if (comments != null)
					{
						comments += "/*";
						comments += s;
						comments += "*/\n";
					}
				}
				else if (c == '\\')
				{
					ReadPcd();
				}
				else
				{
					return;
				}
			}
		}

		/// <summary>
		/// Passing null makes the comment text be dropped.
		/// </summary>
		public void ReadTokenSeparator()
		{
			string s = null;
			ReadTokenSeparator(ref s);
		}

		private string ReadComment()
		{
			StringBuilder sbuf = new StringBuilder();
			char c = PeekNextChar();
			if (c == '/')
			{
				IgnoreNextChar();
				c = PeekNextChar();
				if (c == '*')
				{
					IgnoreNextChar();
					SkipWhitespace();
					bool found = false;
					while (!found && sbuf.Length <= MaxCommentLength)
					{
						c = GetNextChar();
						if (c == '*')
						{
							c = PeekNextChar();
							if (c == '/')
							{
								IgnoreNextChar();
								found = true;
							}
							else
							{
								sbuf.Append('*');
							}
						}
						else
						{
							sbuf.Append(c);
						}
					}
					// Past MaxCommentLength characters the comment counts as unterminated: the
					// rest of the instance is skipped and reported.
					if (sbuf.Length > MaxCommentLength)
					{
						string s = SkipInstance();
						AddError(ErrorDescriptor.Severity.Normal, RStepErrNr.MaxCommentLength, MaxCommentLength, sbuf.ToString(), s);
					}
				}
			}
			return sbuf.ToString();
		}

		/// <summary>
		/// Consumes a \F\ or \N\ directive and returns true. Otherwise a warning is given with the
		/// characters seen; the backslash, and an F or N, stay consumed.
		/// </summary>
		private bool ReadPcd()
		{
			StringBuilder sbuf = new StringBuilder();
			bool bRet = false;
			char c = GetNextChar();
			sbuf.Append(c);
			if (c == '\\')
			{
				c = PeekNextChar();
				sbuf.Append(c);
				if (c == 'F' || c == 'N')
				{
					IgnoreNextChar();
					c = PeekNextChar();
					if (c == '\\')
					{
						IgnoreNextChar();
						bRet = true;
					}
					else
					{
						sbuf.Append(c);
					}
				}
			}
			if (!bRet)
			{
                AddError(ErrorDescriptor.Severity.Warning, RStepErrNr.PrintControlDirective, sbuf.ToString());
			}
			return bRet;
		}

		/// <summary>
		/// Keywords use uppercase letters, digits, '_' and '-', with '!' allowed only first (i is
		/// the 1-based position). Whitespace, ';', '(', '/' or '\' end it unconsumed, and any other
		/// character is reported and left unread. "ISO-10303-21;" yields "ISO-10303-21" with ';'
		/// next.
		/// </summary>
		public string GetKeyword()
		{
			int i = 1;
			StringBuilder sbuf = new StringBuilder();
			bool found = false;
			while (!found)
			{
				char c = PeekNextChar();
				if (char.IsWhiteSpace(c) || c == ';' || c == '(' || c == '/' || c == '\\')
				{
					found = true;
				}
				else if (char.IsUpper(c) || char.IsDigit(c) || c == '_' || c == '-' || (c == '!' && i == 1))
				{//character-list
					sbuf.Append(c);
					i++;
					IgnoreNextChar();
					PeekNextChar();
				}
				else
				{
					string s = sbuf.ToString() + c;
					AddError(ErrorDescriptor.Severity.Normal, RStepErrNr.InvalidCharacterInKeyword, c, s);
					found = true;
				}
			}
			return sbuf.ToString();
		}

		/// <summary>
		/// Recovery skip that consumes everything through the next ';' outside literals, sets both
		/// end flags and returns the skipped text without the ';'.
		/// </summary>
		public string SkipInstance()
		{
			StringBuilder sbuf = new StringBuilder();

			bool found = false;
			char c;
			while (!found && (c = PeekNextChar()) > 0)
			{
				switch (c)
				{
					case StringDelim:
						string s = GetLiteralStr();
						sbuf.Append(s);
						break;
					case ';':
						GetNextChar();
						FoundEndOfEntity = true;
						FoundSemicolon = true;
						found = true;
						break;
					default:
						sbuf.Append(GetNextChar());
						break;
				}
			}
			return sbuf.ToString();
		}

		/// <summary>
		/// Each quote toggles the inside state, so a doubled quote stays inside, and a quote right
		/// after \S\ does not toggle. At the first other character seen outside, the outer quotes
		/// are stripped and the raw text is returned: 'it''s' gives it''s.
		/// </summary>
		private string GetLiteralStr()
		{
			StringBuilder sbuf = new StringBuilder();
			if (PeekNextChar() == StringDelim)
			{
				sbuf.Append(GetNextChar());
				bool hochkomma = true;
				char c;
				while ((c = PeekNextChar()) > 0)
				{
					if (c == StringDelim)
					{
						if (!sbuf.ToString().EndsWith("\\S\\"))
						{
							hochkomma = !hochkomma;
						}
					}
					else if(!hochkomma)
					{
						if (sbuf.Length > 1)
						{
							sbuf.Remove(sbuf.Length - 1, 1);
							sbuf.Remove(0, 1);
						}
						break;
					}

					sbuf.Append(GetNextChar());
				}
			}
			return sbuf.ToString();
		}

		/// <summary>
		/// Records id and name for messages, clears the counter and end flags and consumes the
		/// opening '(' with the separators after it. A missing '(' is only a warning, and reading
		/// goes on from the current character.
		/// </summary>
		public void ReadEntityBegin(long id, string name)
		{
			FileId = id;
			aktentityname = name;
			nraktattrib = 0;
			FoundEndOfEntity = false;
			FoundSemicolon = false;
			nesting = 0;
			SkipWhitespace();
			if (PeekNextChar() == '(')
			{
				// skip starting bracket
				IgnoreNextChar();
				ReadTokenSeparator();
			}
			else
			{
				AddError(ErrorDescriptor.Severity.Warning, RStepErrNr.OpenInstance, aktentityname);
			}
		}

		/// <summary>
		/// Once the instance is marked ended, every further attribute read of it returns nothing.
		/// </summary>
		private void AddOpenListError()
		{
			string sbuf = SkipInstance();
			AddError(ErrorDescriptor.Severity.Normal, RStepErrNr.OpenList, aktentityname, nraktattrib, sbuf);
			FoundEndOfEntity = true;
			FoundSemicolon = true;
		}

		/// <summary>
		/// Consumes the instance's closing ')' and ';', returning at once if a skip already ate the
		/// ';'. A ';' alone is accepted silently; a ')' without ';' or any other character gives a
		/// warning and leaves that character unread.
		/// </summary>
		public void ReadEntityEnd()
		{
			if (FoundSemicolon)
			{
				return;
			}
			bool found = false;
			char c;
			while ((c = PeekNextChar()) > 0 && !found)
			{
				if (c == ')')
				{
					IgnoreNextChar();
					SkipWhitespace();
					c = PeekNextChar();
					if (c == ';')
					{
						IgnoreNextChar();
					}
					else
					{
						AddError(ErrorDescriptor.Severity.Warning, RStepErrNr.SemicolonExpected, c);
					}
					found = true;
				}
				else if (c == ';')
				{
					IgnoreNextChar(); //';' überlesen
					found = true;
				}
				else
				{
					AddError(ErrorDescriptor.Severity.Warning, RStepErrNr.EndOfInstance, c);
					found = true;
				}
			}
		}

		/// <summary>
		/// Returns true after consuming '('. A '$' or '*' marks an unset list: false is returned,
		/// and bfoundend says whether it was the last attribute. Any other character skips the rest
		/// of the instance and ends it.
		/// </summary>
		private bool ReadListBegin(RStepOccurrence occur, RStepDelimiter delim, ref bool bfoundend)
		{
			ReadTokenSeparator();
			char c = PeekNextChar();
			if (c == '(')
			{
				IgnoreNextChar();
				ReadTokenSeparator();
				return true;
			}
			if (c == '$' || c == '*')
			{
				IgnoreNextChar();
				if (testRequired && occur == RStepOccurrence.Mandatory)
				{
					AddError(ErrorDescriptor.Severity.Warning, RStepErrNr.MandatoryAttribute, aktentityname, nraktattrib);
				}
				bfoundend = ReadEnityDelimiter(delim);
			}
			else
			{
				AddOpenListError();
				bfoundend = true;
			}
			return false;
		}

		/// <summary>
		/// Counts the list as the next attribute and keeps the delimiter result in the shared end
		/// flag.
		/// </summary>
		public bool ReadListBegin(RStepOccurrence occur, RStepDelimiter delim)
		{
			if (FoundEndOfEntity)
			{
				return false;
			}
			IncrementAktAttrib();
			return ReadListBegin(occur, delim, ref FoundEndOfEntity);
		}

		/// <summary>
		/// The last element's delimiter check left the closing ')' unread; GetNextChar consumes it.
		/// The delimiter after the list then decides: for "(1,2),#5)" the comma gives false, and
		/// more attributes follow.
		/// </summary>
		public bool ReadListEndList(RStepDelimiter delim)
		{
			if (FoundEndOfEntity)
			{
				return true;
			}
			GetNextChar();
			ReadTokenSeparator();
			return ReadEnityDelimiter(delim);
		}

		public void ReadListEnd(RStepDelimiter delim)
		{
			// Same as ReadListEndList, but the result goes into the shared end flag.
			FoundEndOfEntity = ReadListEndList(delim);
		}

		//-------------------------------------------------------------------------
		// ReadEnityDelimiter
		public bool ReadEnityDelimiter(RStepDelimiter delim)
		{
			// Returns false after consuming ',' (another attribute follows) and true when the list
			// ends. With KommaParen a ')' is left unread for ReadListEndList or ReadEntityEnd.
			if (FoundEndOfEntity)
			{
				return true;
			}
			ReadTokenSeparator();
			char c = PeekNextChar();
			if (c == ',')
			{
				IgnoreNextChar();
				return false;
			}
			if (delim == RStepDelimiter.KommaParen)
			{
				if (c == ')')
				{
                    return true;
				}
			}

			string extrainput;
			// Other text is collected and warned about; a ',' after it still continues, while ')'
			// or ';' ends the list.
			c = CheckRemainingInput(out extrainput);
			if (!string.IsNullOrEmpty(extrainput))
			{
				AddError(ErrorDescriptor.Severity.Warning, RStepErrNr.Delimiter, extrainput);
			}
			if (c == ',')
			{
				IgnoreNextChar();
				ReadTokenSeparator();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Skips characters until ',', ')' or ';' and returns that character unconsumed, with the
		/// skipped text in extrainput. A ';' is added to extrainput and returned as ')', so the
		/// caller ends the list and ReadEntityEnd consumes the ';'. "x;" gives "x;" and ')'.
		/// </summary>
		private char CheckRemainingInput(out string extrainput)
		{
			string need = ",);";
			StringBuilder sbuf = new StringBuilder();
			SkipWhitespace();
			char c = PeekNextChar();
			if (need.IndexOf(c) < 0)
			{
				while (need.IndexOf(c) < 0)
				{
					sbuf.Append(c);
					IgnoreNextChar();
					c = PeekNextChar();
				}
			}
			if (c == ';')
			{
				sbuf.Append(c);
				c = ')';
			}
			extrainput = sbuf.ToString();
			return c;
		}

		/// <summary>
		/// Takes letters of any case, digits and '_', stopping unconsumed at anything else:
		/// "IFCWALL(" yields "IFCWALL".
		/// </summary>
		private string GetStandardKeyword()
		{
			StringBuilder sbuf = new StringBuilder();
			char c;
			while ((c = PeekNextChar()) > 0)
			{
				if (!char.IsLetter(c) && !char.IsDigit(c) && c != '_')
				{
					break;
				}
				sbuf.Append(c);
				IgnoreNextChar();
			}
			return sbuf.ToString();
		}

		/// <summary>
		/// Reads one attribute as text, then its delimiter, setting bfoundend from
		/// ReadEnityDelimiter. A quoted value is returned decoded and counts as found even when
		/// empty. Returns false when the entity already ended, when the value is '$', '*' or empty,
		/// or when a leading '(' forces a skip of the rest of the instance.
		/// </summary>
		public bool ReadAttrib(RStepOccurrence occur, RStepDelimiter delim, out string sbuf, ref bool bfoundend)
		{
			bool found = false;
			sbuf = string.Empty;
			if (FoundEndOfEntity)
			{
				return false;
			}

			string need = ",;";
			if (delim == RStepDelimiter.KommaParen)
				need += ")";
			int openRound = 0;

			ReadTokenSeparator(); //kommentar and/or end of line kommen nicht ind den ouput
			char c = PeekNextChar();
			if (c == StringDelim)
			{
			    sbuf = DecodeStepString(GetLiteralStr());
				found = true;
			}
			else if (c == '(')
			{
				string be=SkipInstance();
				AddError(ErrorDescriptor.Severity.Normal, RStepErrNr.AttribOpenParen, aktentityname, nraktattrib, be);
			}
			else
			{
				StringBuilder stemp = new StringBuilder();
				// A '(' clears the stop set so ',' and ')' inside nested parentheses are kept;
				// when the nesting closes, ',' (and ')' with KommaParen) stop the value again.
				// "IFCREAL(1.5)," gives "IFCREAL(1.5)".
				while (need.IndexOf(c) < 0)
				{
				    if (c == StringDelim)
				    {
					    // A quoted part becomes quote, decoded text, quote, with the closing quote
					    // appended below: IFCLABEL('it''s') becomes IFCLABEL('it's').
					    stemp.Append(c);
					    stemp.Append(DecodeStepString(GetLiteralStr()));
				    }
				    else
				    {
				        if (c == '(')
				        { //( im attribut
					        openRound++;
					        need = "";
				        }
				        else if (c == ')')
				        {
					        if (openRound > 0)
					        {
						        openRound--;
					        }
					        if (openRound == 0)
					        {
						        need = ",";
						        if (delim == RStepDelimiter.KommaParen)
						        {
							        need += ")";
						        }
					        }
				        }
					    IgnoreNextChar();
				    }
					stemp.Append(c);
				    c = PeekNextChar();
				}
				sbuf = stemp.ToString();
				found = true;

				// An unset value counts as not found, but its delimiter is still read below.
				if (sbuf == "$" || sbuf == "*" || sbuf == "")
				{
					if (testRequired && occur == RStepOccurrence.Mandatory)
					{
						AddError(ErrorDescriptor.Severity.Warning, RStepErrNr.MandatoryAttribute, aktentityname, nraktattrib);
					}
					found = false;
				}
			}
			bfoundend = ReadEnityDelimiter(delim);
			return found;
		}

		public bool ReadNextAttrib(RStepOccurrence occur, RStepDelimiter delim, out string sbuf)
		{
			IncrementAktAttrib();
			return ReadAttrib(occur, delim, out sbuf, ref FoundEndOfEntity);
		}

		public bool ReadNextEnum(RStepOccurrence occur, RStepDelimiter delim, out string sbuf)
		{
			// Enumeration values are written between dots; trimming makes .TRUE. into TRUE.
			if (ReadNextAttrib(occur, delim, out sbuf))
			{
				sbuf = sbuf.Trim('.');
				return true;
			}
			return false;
		}

        //--------------------- ReadFileId ------------------
        public bool ReadFileId(RStepOccurrence occur, RStepDelimiter delim, out long fileid, ref bool bfoundend)
        {
            bool bRet = false;
			fileid = 0;
            if (FoundEndOfEntity == true)
			{
				return false;
			}

            ReadTokenSeparator();      //kommentar and/or end of line kommen nicht ind den ouput
            // The '#' of a reference is consumed, so ReadAttrib returns only the digits. A value
            // that is unset, missing or not a number gives false with fileid 0.
            if (PeekNextChar() == '#')
			{
                IgnoreNextChar();
			}

			if (ReadAttrib(occur, delim, out string s, ref bfoundend)
				&& long.TryParse(s, out fileid))
			{
				bRet = true;
			}
			return bRet;
        }

        public bool ReadNextFileId(RStepOccurrence occur, RStepDelimiter delim, out long fileid)
        {
            IncrementAktAttrib();
            return ReadFileId(occur, delim, out fileid, ref FoundEndOfEntity);
        }

        //--------------------- ReadIdOrTypeName ------------------
        public int ReadIdOrTypeName(RStepOccurrence occur, RStepDelimiter delim, out string sbuf, ref bool bfoundend)
        {
			int iRet = 0;
            sbuf = string.Empty;
            // Returns 0 and reports the end when the entity already ended.
            if (FoundEndOfEntity)
            {
				bfoundend = true;
				return 0;
			}

			ReadTokenSeparator();
			char c = PeekNextChar();
            // Returns 1 for a reference, whose text keeps the '#', for example "#12". Returns 2
            // for a typed value, reading only its name, such as IFCLABEL from IFCLABEL('x'), with
            // '(' and the delimiter left unread. Otherwise it returns 0 after consuming '$' or '*'
            // and the delimiter.
            if (c == '#')
            {
                if (ReadAttrib(occur, delim, out sbuf, ref bfoundend))
                {
					iRet = 1;
                }
            }
            else if (Char.IsLetter(c))
            {
                sbuf = GetStandardKeyword();
				iRet = 2;
			}
            else
            {
				if (c == '$' || c == '*')
				{
                    IgnoreNextChar();
					if (testRequired && occur == RStepOccurrence.Mandatory)
					{
						AddError(ErrorDescriptor.Severity.Warning, RStepErrNr.MandatoryAttribute, aktentityname, nraktattrib);
					}
				}
				bfoundend = ReadEnityDelimiter(delim);
			}
			return iRet;
		}

        public int ReadNextIdOrTypeName(RStepOccurrence occur, RStepDelimiter delim, out string sbuf)
        {
            IncrementAktAttrib();
            return ReadIdOrTypeName(occur, delim, out sbuf, ref FoundEndOfEntity);
        }


		/// <summary>
		/// Decodes STEP escapes: '' and \\ become single characters and lone quotes are dropped.
		/// \P?\ selects the ISO 8859 part used by \S\ and \X\ (default part 1), \S\c gives c+128 in
		/// that part and \X\hh gives one byte in it. \X2\ and \X4\ runs give UTF-16BE and UTF-32BE
		/// text up to \X0\. Other backslashes are dropped.
		/// </summary>
		public string DecodeStepString(string s)
		{
			Encoding enc = Encoding.GetEncoding("iso-8859-1");

			StringBuilder builder = new StringBuilder();

			int slen = s.Length;
			int i = 0;
			while (i < slen)
			{
				char c = s[i];
				if(c=='\'')
				{
					// A single quote or backslash at the end of the string is not read past.
					if(i+1<slen && s[i+1]=='\'')
					{
                        builder.Append(c);
                        i += 2;
                    }
                    else
					{
						i++; // Hochkomma ignorieren
					}
				}
                else if (c == '\\')
                {
                    if (i + 1 < slen && s[i + 1] == '\\')
                    {
                        builder.Append(c);
                        i += 2;
                    }
                    else if (i + 3 < slen && s[i + 1] == 'P' && s[i + 2] != 0 && s[i + 3] == '\\')
                    {
                        string charset_start = "ABCDEFGHI";
                        char pk = s[i + 2];
                        int pos = charset_start.IndexOf(pk) + 1;
                        if (pos > 0)
                        {
                            enc = Encoding.GetEncoding("iso-8859-" + pos.ToString());
                        }
                        i += 4;
                    }
                    else if (i + 3 < slen && s[i + 1] == 'S' && s[i + 2] == '\\') // HighCode
                    {
                        // For \S\D, 'D' is 0x44, plus 128 gives byte 0xC4, which is Ä in ISO
                        // 8859-1.
                        byte b = (byte)(s[i + 3] + 128);
                        byte[] sb = { b };
                        builder.Append(enc.GetChars(sb));
                        i += 4;
                    }
                    else if (i + 2 < slen && s[i + 1] == 'X' && s[i + 2] == '\\')
                    {
                        i += 3;
                        // Two hex digits follow \X\: \X\E9 gives byte 0xE9, which is é in ISO
                        // 8859-1.
                        builder.Append(ParseHex1(ref i, s, enc));
                    }
                    else if (i + 3 < slen && s[i + 1] == 'X' && s[i + 2] == '2' && s[i + 3] == '\\')
                    {
                        i += 4;
                        builder.Append(ParseHexN(ref i, s, 2, Encoding.GetEncoding("unicodeFFFE")));
                    }
                    else if (i + 3 < slen && s[i + 1] == 'X' && s[i + 2] == '4' && s[i + 3] == '\\')
                    {
                        i += 4;
                        builder.Append(ParseHexN(ref i, s, 4, Encoding.GetEncoding("utf-32BE")));
                    }
                    else
                    {
                        i++;
                    }
                }
                else
				{
					builder.Append(c);
					i++;
				}
			}
			return builder.ToString();
		}

        private string ParseHex1(ref int ipos, string s, Encoding enc)
        {
            StringBuilder result = new StringBuilder();
            byte[] hex1 = new byte[1];
            if (ipos < s.Length - 1)
            {
                hex1[0] = FromHex(s[ipos]);
                hex1[0] <<= 4;
                hex1[0] |= FromHex(s[ipos + 1]);
                result.Append(enc.GetChars(hex1, 0, 1));
                ipos += 2;
            }
            return result.ToString();
        }


        /// <summary>
        /// Hex digits are read in groups of 2*hexn, and each full group becomes one character of
        /// enc, until \X0\ (consumed), another backslash or the end of the string. A partial last
        /// group is dropped.
        /// </summary>
        private string ParseHexN(ref int ipos, string s, int hexn, Encoding enc)
        {
            int slen = s.Length;
            StringBuilder result = new StringBuilder();
            byte[] bytes = new byte[hexn];
            int count = 0;
            int jj;


            while (ipos < slen)
            {
                char c = s[ipos];
                if (c == '\\')
                {
                    if (++ipos >= slen || s[ipos] != 'X')
                    {
                        break;
                    }
                    if (++ipos >= slen || s[ipos] != '0')
                    {
                        break;
                    }
                    if (++ipos >= slen || s[ipos] != '\\')
                    {
                        break;
                    }
                    ipos++;
                    break;
                }
                if (count == 0)
                {
                    for (jj = 0; jj < hexn; jj++)
                    {
                        bytes[jj] = 0;
                    }
                }
                // Digit k of a group goes into byte k/2, high nibble first: with hexn 2, "00E4"
                // gives bytes 0x00 and 0xE4, which UTF-16BE decodes as ä.
                jj = count / 2;

                bytes[jj] <<= 4;
                bytes[jj] |= FromHex(c);
                count++;

                if (count == hexn + hexn)
                {
                    result.Append(enc.GetChars(bytes, 0, hexn));
                    count = 0;
                }
                ipos++;
            }
            return (result.ToString());
        }

        private byte FromHex(int c)
        {
            // Characters that are not hex digits count as 0.
            byte val = 0;
            if (c >= '0' && c <= '9')
            {
                val = (byte)(c - '0');
            }
            else if (c >= 'A' && c <= 'F')
            {
                val = (byte)(10 + c - 'A');
            }
            else if (c >= 'a' && c <= 'f')
            {
                val = (byte)(10 + c - 'a');
            }
            return val;
        }


        /// <summary>
        /// Builds "Zeile n: [progress] message" from the format for errnr. If the args do not fit
        /// that format, a generic unknown-error text is used instead. Nothing is thrown, and
        /// without an ErrorDescriptor the message is dropped.
        /// </summary>
        public void AddError(ErrorDescriptor.Severity severity, RStepErrNr errnr, params object[] args)
		{
			string cerr = ErrNrFormat(errnr);

			StringBuilder sb = new StringBuilder();
			if (zeile > 0)
			{
				sb.Append(string.Format("Zeile {0}: ",zeile));
			}

			if (!string.IsNullOrEmpty(Progressinfo))
			{ 
				sb.Append('[');
				sb.Append(Progressinfo);
				sb.Append(']');
				sb.Append(' ');
			}

			try
			{
				sb.Append(string.Format(cerr, args));
			}
			catch (Exception)
			{
				sb.Append(string.Format("Unbekannter Fehler {0}", errnr));
			}

			errdesc?.AddError(severity, sb.ToString());
		}

		public void RaiseError(ErrorDescriptor.Severity severity, RStepErrNr errnr, params object[] args)
		{
			// After reporting, this always throws, so no code after a RaiseError call runs;
			// GetNextLine relies on this for end of file.
			AddError(severity, errnr, args);
			throw new InvalidStepFileException();
		}

		protected string ErrNrFormat(RStepErrNr errnr)
		{
			string cerr;
			// Each case gives a German composite format whose placeholders take the args passed at
			// the matching AddError call, in order; numbers without a case get a fixed text that
			// names the number.
			switch(errnr)
            {
#region StepReadErrors
				case RStepErrNr.FileOpen:
					cerr = "Fehler beim Öffnen von {0}\nError code: {1}\n[ {2} ]";
					break;
				case RStepErrNr.ReadException:
					cerr = "Nicht wiederherstellbares Problem beim Lesen. Lesen abgebrochen.";
					break;

				case RStepErrNr.KeyISO:
					cerr = "Fehlerhafte Kennung am Dateianfang: [{0}]. \"ISO-10303-21;\" erwarted.";
					break;
				case RStepErrNr.HeaderSection:
					cerr = "HEADER-Section nicht gefunden.";
					break;
				case RStepErrNr.HeaderSectionEntry:
					cerr = "Unbekannter Eintrag in HEADER-Section: {0}. Überlesen ...:\n {1}";
					break;
				case RStepErrNr.FileSchema:
					cerr = "FileSchema [{0}] unbekannt oder nicht unterstützt.";
					break;
				case RStepErrNr.Eof:
					cerr = "Unerwartetes Dateiende.";
					break;
				case RStepErrNr.StartOfInstance:
					cerr = "'#<id>' erwartet! Überlesen von ungültigen Daten: \"{0}\"";
					break;
				case RStepErrNr.InstanceUserDefined:
					cerr = "Illegaler Eintrag(UserDefined): #{0} = !{1}";
					break;
				case RStepErrNr.InstanceUnknownEntity:
					cerr = "Unbekannter Eintrag: #{0} = {1}";
					break;
				case RStepErrNr.InstancesIllegal:
					cerr = "{0} illegale Eintraege!";
					break;
				case RStepErrNr.InstanceEqualSign:
					cerr = "Eintrag #{0}: '=' erwartet. Datenverlust der restlichen Zeile: [{1}]";
					break;
				case RStepErrNr.InstanceComplexEntity:
					cerr = "Eintrag #{0}: Komplexer Eintrag illegal. Datenverlust der restlichen Zeile: [{1}]";
					break;
				case RStepErrNr.OpenInstance:
					cerr = "Fehlende \"(\" beim Lesen von {0}.";
					break;
				case RStepErrNr.OpenList:
					cerr = "Fehlende \"(\" beim Lesen von {0} Attribut {1}. Datenverlust der restlichen Zeile: [{2}]";
					break;
				case RStepErrNr.MandatoryAttribute:
					cerr = "Lesen von {0}: Verpflichtendes Attribut {1} fehlt.";
					break;
				case RStepErrNr.SemicolonExpected:
					cerr = "';' erwartet.";
					break;
				case RStepErrNr.EndOfInstance:
					cerr = "');' erwartet, gefunden '{0}'";
					break;
				case RStepErrNr.Delimiter:
					cerr = "')' erwartet, gefunden '{0}'";
					break;
				case RStepErrNr.InvalidCharacterInKeyword:
					cerr = "Ungültiges Zeichen '{0}' in \"{1}\".";
					break;
				case RStepErrNr.PrintControlDirective:
					cerr = "\"{0}\": Print control directive erwartet.";
					break;
				case RStepErrNr.MaxCommentLength:
					cerr = "Max. Kommentarlänge[{0}] überschritten:\n{1}\nDatenverlust der restlichen Zeile: [{2}]";
					break;
				case RStepErrNr.AttribOpenParen:
					cerr = "Unerwartete '(' beim Lesen von {0} Attribut {1}. Datenverlust der restlichen Zeile: [{2}]";
					break;
				case RStepErrNr.AttribUnknown:
					cerr = "Unbekanntes Attribut {0}. Datenverlust der restlichen Zeile: [{1}]";
					break;
#endregion StepReadErrors
				default:
					cerr = String.Format("Unbekannter Fehler {0}", errnr);
					break;
			}

			return cerr;
		}
	}
}
