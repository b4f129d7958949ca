/*
 * Base control for one numbered line of a Mengenberechnung. InitControl stores the shared objects
 * and takes a snapshot of variable indices. Derived controls override the virtual hooks, which
 * here do nothing or return false or null. Check_VarName checks a name against that snapshot and
 * passes any error to the given AvaError.
 */
using System.Linq;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Project;
using LanbeVio.UiControls;
using LanbeVio.Logics.Validator;

namespace AVALibrary.MbUi;

public class MbLineControl : AvaUserControl
{
	public bool FormIsLoading;

	protected DataControl Dc;
	protected ILvManagement Igm;
	protected Mengenberechnung Mb;
	protected bool ReadOnly;
	private string[] _currentVariables;

	public virtual bool HasError => false;

	public virtual void InitControl(DataControl dc, ILvManagement igm, Mengenberechnung mb, int lineNumber,
		bool readOnly = false)
	{
		Dc = dc;
		Igm = igm;
		Mb = mb;
		ReadOnly = readOnly;
		// The indices come from the line before lineNumber. Only this method sets the array, so
		// Check_VarName depends on InitControl having run first.
		_currentVariables = [.. mb.GetCurrentVariables(lineNumber - 1).Select(x => x.Index)];
	}

	public virtual void SetForm(MbLine mbl)
	{
	}

	public virtual MbLine SaveForm(AvaError ae)
	{
		return null;
	}

	public virtual bool ValidateContent(bool silent)
	{
		return false;
	}

	public virtual void FocusInput()
	{
	}

	protected void Check_VarName(string varName, AvaError ae)
	{
		var error = Validator.CheckVariableName(varName, varName, _currentVariables);

		if (!error.IsEmpty())
		{ ae.OnError(error); }
	}

	public virtual void CommitChanges()
	{
	}
}
