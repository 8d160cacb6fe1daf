/*
 * Declares a void callback type that takes a single FunctionForm argument.
 */
namespace GalbeRo.UI.MetroForms.Controls
{
	public delegate void OpenFunctionInMainformDelegate(FunctionForm function);
}
