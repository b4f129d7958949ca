/*
 * Imports a fixed-column quantity calculation text file, read in code page 850, into the project's
 * Mengenberechnung for the null group. Run reads the file one line at a time through DoLine and
 * dispatches on the first character to builders for formula, title, comment, position and subtotal
 * lines, and to angle-unit and continuation records. It then reassembles and recalculates the
 * calculation. Catalog formulas call back into this reader through IActionMbFormel while their
 * line is still current, so SetValue and DoArray read from _line. After a position line naming an
 * unknown position, formula, comment and subtotal lines are dropped until the next position line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Properties;

namespace LanbeVio.DataTypes.Mb;

public sealed class MbFileIn : IActionMbFormel, IDisposable {
	#region Fields

	private readonly AvaError _ae;
	private FileStream _fs;
	private StreamReader _sr;
	private string _filePath;

	private readonly LvProjectData _project;
	private readonly Mengenberechnung _currentMb;
	private WinkelMb.WinkelEinheit _currentWinkelEinheit;

	private string _line;
	private int _lineCounter = 0;
	/// <summary>
	/// Keys are the zero-based index of each project AKZ as text, such as "0" or "1", and
	/// DoPosition looks up column values here.
	/// </summary>
	private readonly SortedDictionary<string, string> _akzIdMap = new SortedDictionary<string, string>();

	#endregion

	/// <summary>
	/// Set when the last position line named a position the project lacks, and reset by the next
	/// position line.
	/// </summary>
	private bool _currentPositionNotExisting;

	#region Constructor

	public MbFileIn(LvProjectData project, AvaError ae) {
		_ae = ae;
		_project = project;
		// Initialises the null-group calculation, then keeps it as the target for every imported
		// line.
		_project.InitMengenberechnung(null);
		_currentMb = _project.GetMb((ICalcGroup)null);
		_currentWinkelEinheit = WinkelMb.WinkelEinheit.Altgrad;
		for (int i = 0; i < project.AkzCol.Count; i++) {
			_akzIdMap[i.ToString()] = project.AkzCol[i].Number;
		}
	}

	#endregion

	#region Public Methods

	public void Run(string filePath) {
		_filePath = filePath;
		// A missing file returns without reporting any error.
		if (!File.Exists(filePath))  return;
		try{
			_fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
			_sr = new StreamReader(_fs, Encoding.GetEncoding(850));
			while (DoLine()) {
				MbLine newMb = null;
				switch(_line[0]) {
					case 'G':
						// A G record sets the angle unit for the values that follow: N in column
						// 70 means Neugrad, and anything else means Altgrad.
						_currentWinkelEinheit = GetColumn(70,1) == "N" ? WinkelMb.WinkelEinheit.Neugrad : WinkelMb.WinkelEinheit.Altgrad;
						break;
					case 'H':
					case ' ':
						newMb = DoFormel();
						break;
					case 'T':
						newMb = DoTitel();
						break;
					case 'K':
						newMb = DoKommentar();
						break;
					case 'P':
						newMb = DoPosition();
						break;
					case 'Z':
						newMb = DoTeilErgebnis();
						break;
					case 'F':
						// An F continuation line takes no number of its own. The counter steps
						// back so the line shares the number of the line it extends. Its text is
						// appended only when that line is a free formula under an existing
						// position.
						_lineCounter--;
						newMb = _currentMb.LastOrDefault();
						if(!_currentPositionNotExisting && newMb is MblFormel formel && formel.IsFreieFormel) {
							AddFolgeLine(formel);
						}
						break;
				}
				if(newMb != null) {
					newMb.LineNumber = _lineCounter;
					_currentMb.Add(newMb);
				}
			}
			// The reader closes before reassembly and recalculation. Any exception, including one
			// from those steps, is reported as a fatal error for the file.
			_sr.Close();
			_currentMb.ReAssemble(_ae);
			_currentMb.ReCalculate(_ae);
		} catch(Exception ex) {
			_ae.OnErrorFile(filePath, ErrorType.Fatal, ex.Message);
		}
	}

	#endregion

	#region File Methods

	private MblPosition DoPosition() {
		_currentPositionNotExisting = false;
		// Columns are zero-based: 1-12 hold the position number, 13-16 the AKZ index, and 84-102
		// the result.
		string posNumMb = GetColumn(1, 12);
		Position pos = _project.Positions.FirstOrDefault(x => x.PosIndexWithoutLb == posNumMb);
		if(pos == null) {
			_ae.OnError(posNumMb, ErrorType.Warning, Resources.Position_ausMB_nicht_vorhanden);
			_currentPositionNotExisting = true;
			return null;
		}
		string akzNumberStr = GetColumn(13, 4);
		string akzNumber = "";
		if(!string.IsNullOrEmpty(akzNumberStr)) {
			try {
				// Parsing and reformatting drops leading zeros, so "0003" becomes "3" and matches
				// the map keys. Non-numeric text throws and is reported the same way as an unknown
				// index, and the position is kept without an AKZ.
				string akzNum = Convert.ToInt32(akzNumberStr).ToString();
				if(_akzIdMap.TryGetValue(akzNum, out string akzId)) {
					akzNumber = akzId;
				} else {
					_ae.OnError(posNumMb, ErrorType.Warning, "AKZ-Nummer ungültig");
				}
			} catch {
				_ae.OnError(posNumMb, ErrorType.Warning, "AKZ-Nummer ungültig");
			}
		}
		MblPosition position = new(pos, akzNumber);
		position.SetResult(ConvertUtils.StringToDecimalInternal(GetColumn(84, 19)));
		return position;
	}

	private MbLine DoFormel() {
		if (_currentPositionNotExisting) {
			return null;
		}

		MbLine mb;
		string comment = GetColumn(1, 6).PadRight(6).TrimEnd();
		// Columns 7-9 decide the kind of line. A number selects a catalog formula, with the
		// multiplier at 130-159, the result at 164-182 and the variable at 183-212. Otherwise the
		// line is a free formula, with its text at 10-79, the result at 84-102 and the variable at
		// 103-132.
		if (int.TryParse(GetColumn(7,3), out int nr)) {
			mb = new MblFormel(false);
			MblFormel mbf = (MblFormel) mb;
			mbf.Comment = comment;
			mbf.Formula = Formel.CreateFormel(nr);
			if (mbf.Formula != null) {
				if(GetColumn(130, 30).Trim().Length > 0) {
					mbf.Formula.Multiplikator.Value = ConvertUtils.StringToDecimalInternal(GetColumn(130, 30));
				}
				mbf.FormulaResult = ConvertUtils.StringToDecimalInternal(GetColumn(164, 19));
				mbf.SetVar(GetColumn(183, 30));
				// DoMb drives the SetValue and DoArray callbacks below against this same line, so
				// it must run while _line is still current.
				mbf.Formula.DoMb(this);
			} else {
				// An unknown formula number drops the line, and the error is tagged with the line
				// counter, such as Z0042.
				_ae.OnError("Z" + _lineCounter.ToString("0000"), ErrorType.Error, "Formel " + nr + " konnte nicht initialisiert werden, da diese Nummer unbekannt ist!");
				return null;
			}
		} else {
			mb = new MblFormel(true);
			MblFormel mbf = (MblFormel) mb;
			mbf.Comment = comment;
			((FormelFrei)mbf.Formula).Rechenansatz = GetColumn(10, 70);
			mbf.FormulaResult = ConvertUtils.StringToDecimalInternal(GetColumn(84, 19));
			mbf.SetVar(GetColumn(103, 30));
		}
		return mb;
	}

	/// <summary>
	/// Continuation text from columns 10-79 extends the formula, and columns 1-9 become a new
	/// comment line.
	/// </summary>
	private void AddFolgeLine(IMblFormel mblFormel) {
		mblFormel.FormulaContent += GetColumn(10, 70);
		mblFormel.Comment += Environment.NewLine;
		mblFormel.Comment += GetColumn(1, 9).PadRight(9).TrimEnd();
	}

	private MblKommentar DoKommentar() {
		if (_currentPositionNotExisting) {
			return null;
		}
		MblKommentar mb = new() {
			Comment = _line[1..].Trim()
		};
		return mb;
	}

	private MblTitel DoTitel() {
		// Title (1-60) and title number (63-87) are read with Substring rather than GetColumn.
		// Titles are kept even under an unknown position.
		MblTitel mb = new() {
			Title = _line.Substring(1, 60).Trim(),
			TitleNumber = _line.Substring(63, 25).Trim()
		};
		return mb;
	}

	private MblZwischensumme DoTeilErgebnis() {
		if (_currentPositionNotExisting) {
			return null;
		}
		MblZwischensumme mb = new() {
			Title = GetColumn(1, 60),
			ErgebnisResult = ConvertUtils.StringToDecimalInternal(GetColumn(84, 19))
		};
		mb.SetVar(GetColumn(103, 30));
		return mb;
	}

	#endregion

	#region Automatic Methods for Mb

	public void SetValue(int valueId, string valueName, DecimalMb value) {
		// Each value occupies a 30-character field starting at column 10: valueId 1 reads 10-39,
		// and valueId 2 reads 40-69.
		string text = GetColumn(10 + (valueId - 1) * 30, 30);
		// Non-numeric text becomes a variable reference. Blank text leaves Value and IsSet
		// untouched.
		if(IsVariable(text)) {
			value.VariableId = text.Trim();
		} else if(text.Length > 0) {
            value.Value = ConvertUtils.StringToDecimalInternal(text);
            value.IsSet = true;
		}
	}

	public void SetValue(int valueId, string valueName, IntMb value) {
		string text = GetColumn(10 + (valueId - 1) * 30, 30);
		if(IsVariable(text)) {
			value.VariableId = text;
		} else if(text.Length > 0) {
			value.Value = ConvertUtils.StringToInt(text);
            value.IsSet = true;
		}
	}

	public void SetValue(int valueId, string valueName, WinkelMb value) {
		// The unit defaults to the last G record. A leading A or N overrides it and is stripped,
		// so "N 100" gives 100 in Neugrad. Any other leading letter stays, so that text is treated
		// as a variable.
		value.Einheit = _currentWinkelEinheit;
		string text = GetColumn(10 + (valueId - 1) * 30, 30);
		if(text.Length > 0 && char.IsLetter(text.First())) {
			string letter = text.First().ToString().ToUpper();
			if(letter == "A") {
				value.Einheit = WinkelMb.WinkelEinheit.Altgrad;
				text = text[1..].Trim();
			} else if(letter == "N") {
				value.Einheit = WinkelMb.WinkelEinheit.Neugrad;
				text = text[1..].Trim();
			}
		}
		if(IsVariable(text)) {
			value.VariableId = text.Trim();
		} else if(text.Length > 0) {
			value.Value = ConvertUtils.StringToDecimalInternal(text);
			value.IsSet = true;
		}
	}

	public void SetValue(int valueId, string valueName, CharMb value) {
		if (value == null) {
            value = new CharMb();
		}
		string text = GetColumn(10 + (valueId - 1) * 30, 30);
		// Only the first character is kept, and a blank field gives '\0'.
		value.Value = string.IsNullOrEmpty(text) ? '\u0000' : Convert.ToChar(text[0]);
	}

	public void DoArray(ref WinkelMb[] arr, IntMb size) {
        // An array is created only when none exists and the size is known, and each slot gets a
        // new value object. An existing array is left as it is.
        if (arr == null && size.Value != null) {
            arr = new WinkelMb[(int)size.Value];
            for (int i = 0; i < size.Value; i++) {
                arr[i] = new WinkelMb();
            }
        }
    }

	public void DoArray(ref DecimalMb[] arr, IntMb size) {
        if (arr == null && size.Value != null) {
            arr = new DecimalMb[(int)size.Value];
            for (int i = 0; i < size.Value; i++) {
                arr[i] = new DecimalMb();
            }
        }
    }

	public void DoArray(ref IntMb[] arr, IntMb size) {
        if (arr == null && size.Value != null) {
            arr = new IntMb[(int)size.Value];
            for (int i = 0; i < size.Value; i++) {
                arr[i] = new IntMb();
            }
        }
    }

	public void DoArray(ref CharMb[] arr, IntMb size) {
        if (arr == null && size.Value != null) {
            arr = new CharMb[(int)size.Value];
            for (int i = 0; i < size.Value; i++) {
                arr[i] = new CharMb();
            }
        }
    }

	public bool DoLine() {
		if (_sr.EndOfStream) {
			return false;
		}
		try {
			_line = _sr.ReadLine();
			_lineCounter++;
		} catch (Exception ex) {
			_ae.OnErrorFile(_filePath, ErrorType.Error, ex.Message);
		}
		// An empty line ends the import just like the end of the file, so nothing after it is
		// read.
		if (string.IsNullOrEmpty(_line)) {
			return false;
		}
		// Padding to 213 characters lets every fixed column read, up to the variable field ending
		// at 212, work on short lines.
		_line = _line.PadRight(213);
		return true;
	}

	#endregion

	#region Private Methods

	private string GetColumn(int pos, int length) {
		return _line.Substring(pos, length).Trim();
	}

	/// <summary>
	/// True for non-empty text that does not parse as a decimal, which is treated as a variable
	/// name.
	/// </summary>
	private static bool IsVariable(string s) {
        _ = ConvertUtils.StringToDecimal(s, out bool isCorrect);
        return !(string.IsNullOrEmpty(s) || isCorrect);
    }

	#endregion

	#region IDisposable Support

	public void Dispose() {
	    Dispose(true);
	}

	/// <summary>
	/// Run closes the reader after reading. Dispose also releases the reader and the stream when
	/// reading stopped on an exception.
	/// </summary>
	private void Dispose(bool disposing) {
		if (!disposing)  return;
        _sr?.Dispose();
        _fs?.Dispose();
    }

    #endregion
}
