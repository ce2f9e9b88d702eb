using System;

namespace Sage.Install.SparrowSDK.CoreObjects
{
	/// <summary>An input dialog shown before the patch runs; its answer becomes the variable VariableName ("[NAME]").</summary>
	[Serializable()]
	public class CustomDialog
	{
		public string DialogType = "";
		public string DialogText = "";
		public string Caption = "";
		public string VariableName = "";
		public string VariableValue = "";
		public bool MustExist;
	}
}
