/*
 * Gives the base DynamicResourceString its text through SR.GetString for the given culture, so
 * customized strings are tried before the assembly's resource managers.
 */
using System.Globalization;
using System.Text;
using Infragistics.Shared;

internal sealed class InternalDynamicResourceString : DynamicResourceString
{
	internal InternalDynamicResourceString(ResourceCustomizer customizer, CultureInfo cultureInfo, string resourceName, object[] args)
		: base(customizer, cultureInfo, resourceName, args) { }

	protected override string GetStringFromResource(string resourceName, CultureInfo culture)
	{
		return SR.GetString(culture, resourceName);
	}
}
