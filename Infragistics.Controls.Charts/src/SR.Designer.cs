using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using Infragistics.Shared;

internal sealed class SR
{
	private static SR loader;

	private SR()
	{
		string[] resourceBaseNames = AssemblyRef.BaseResourceName.Split(';');
		int resources = 0;
		foreach (string baseName in resourceBaseNames)
		{
			if (baseName != null && baseName.Length > 0)
				resources++;
		}

		this.resources = new ResourceManager[resources];

		Assembly executingAssembly = GetType().Assembly;
		int i = 0;
		foreach (string baseName in resourceBaseNames)
		{
			if (baseName != null && baseName.Length > 0)
				this.resources[i++] = new ResourceManager(baseName, executingAssembly);
		}
	}

	[ThreadStatic]
	private static System.Collections.Generic.Dictionary<Infragistics.Shared.DynamicResourceString.ID, Infragistics.Shared.DynamicResourceString> _dynamicResourceStrings;
	public static Infragistics.Shared.DynamicResourceString GetDynamicResourceString(string name, object[] args, CultureInfo culture)
	{
		//Note: We could have multiple threads trying to get strings at the same time, so we need to lock
		lock (typeof(SR))
		{
			Infragistics.Shared.DynamicResourceString.ID id = new Infragistics.Shared.DynamicResourceString.ID(culture, name, args);
			Infragistics.Shared.DynamicResourceString result = null;
			if (_dynamicResourceStrings == null)
				_dynamicResourceStrings = new System.Collections.Generic.Dictionary<Infragistics.Shared.DynamicResourceString.ID, Infragistics.Shared.DynamicResourceString>();
			else
				_dynamicResourceStrings.TryGetValue(id, out result);

			if (result == null)
			{
				result = new InternalDynamicResourceString(ResourceCustomizerLocator.Customizer, culture, name, args);
				_dynamicResourceStrings.Add(id, result);
			}

			return result;
		}
	}

	private static SR GetLoader()
	{
		if (loader == null)
		{
			//In our case, there will always be Infragistics Resources, but this mechanism is safer - if there is a different number of resources, we shouldn't fail
			lock (typeof(SR))
			{
				if (loader == null)
					loader = new SR();
			}
		}

		return loader;
	}

	public static string GetString(string name) { return GetString((CultureInfo)null, name); }

	public static string GetString(string name, params object[] args) { return GetString((CultureInfo)null, name, args); }

	public static string GetString(CultureInfo culture, string name) { return GetString(culture, name, null); }

	public static string GetString(CultureInfo culture, string name, params object[] args)
	{
		return GetStringHelper(true, culture, name, args);
	}

	private static string GetStringHelper(bool allowCustomizedStrings, CultureInfo culture, string name, params object[] args)
	{
		string result = null;
		if (allowCustomizedStrings)
			result = ResourceCustomizerLocator.Customizer.GetCustomizedString(name);
		if (result == null)
		{
			SR sys = GetLoader();
			if (sys == null)
				return string.Empty;

			result = sys.GetString(name, culture);
			if (result == null)
				result = string.Empty;
		}

		if (args != null && args.Length > 0 && result.Length > 2)
		{
			try
			{
				result = string.Format(null, result, args);
			}
			catch { }
		}

		return result;
	}

	private ResourceManager[] resources;
	private string GetString(string name, CultureInfo culture)
	{
		foreach (ResourceManager resource in resources)
		{
			string result = resource.GetString(name, culture);
			if (result != null)
				return result;
		}

		return null;
	}

	public static string GetUncustomizedString(string name)
	{
		return GetUncustomizedString((CultureInfo)null, name);
	}

	public static string GetUncustomizedString(string name, params object[] args)
	{
		return GetUncustomizedString((CultureInfo)null, name, args);
	}

	public static string GetUncustomizedString(CultureInfo culture, string name)
	{
		return GetUncustomizedString(culture, name, null);
	}

	public static string GetUncustomizedString(CultureInfo culture, string name, params object[] args)
	{
		return GetStringHelper(false, culture, name, args);
	}

	public static object GetObject(string name)
	{
		return GetObject(null, name);
	}

	public static object GetObject(CultureInfo culture, string name)
	{
		SR sys = GetLoader();
		if (sys == null)
			return null;

		return sys.GetObject(name, culture);
	}

	private object GetObject(string name, CultureInfo culture)
	{
		foreach (ResourceManager resource in resources)
		{
			object result = resource.GetObject(name, culture);
			if (result != null)
				return result;
		}

		return null;
	}
}
