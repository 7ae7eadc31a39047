internal class AssemblyRef
{
	public AssemblyRef() { }

	public const string BaseResourceName = "Infragistics.Controls.Charts.Strings";

	/// <summary>
	/// The name of the assembly.
	/// </summary>
	internal const string AssemblyName = "LordeDex.Controls.Charts.XamDiagram.v17.2";

	/// <summary>
	/// The product name used in the description table and errors.
	/// </summary>
	internal const string AssemblyProduct = "Infragistics Ultimate";

	/// <summary>
	/// The description used in the description table.
	/// </summary>
	internal const string AssemblyDescriptionBase = "XamDiagram Component for WPF";
}
