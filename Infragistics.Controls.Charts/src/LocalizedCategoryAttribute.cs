/*
 * Turns the category name passed in into display text by looking it up in the assembly's
 * resources, without consulting customized strings.
 */
using System;
using System.ComponentModel;
using System.Globalization;

[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
internal sealed class LocalizedCategoryAttribute : CategoryAttribute
{
	public LocalizedCategoryAttribute(string category)
		: base(category) {}

	protected override string GetLocalizedString(string value)
	{
		return SR.GetUncustomizedString((CultureInfo)null, value);
	}
}
