/*
 * Replaces the description passed in with the resource string it names. The lookup runs once, on
 * the first read of Description; the result is kept in DescriptionValue, and customized strings
 * are not consulted.
 */
using System;
using System.ComponentModel;
using System.Globalization;

[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
{
	public LocalizedDescriptionAttribute(string description)
		: base(description) {}

	private bool loaded = false;
	public override string Description
	{
		get
		{
			if (!this.loaded)
			{
				this.loaded = true;
				this.DescriptionValue = SR.GetUncustomizedString((CultureInfo)null, base.Description);
			}

			return base.Description;
		}
	}
}
