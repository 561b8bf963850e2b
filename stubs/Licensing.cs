// Stand-in for the licence provider library, which is outside code that can't be had here.
// It accepts no key: every key is answered with a kind that is neither of the two licensed
// kinds, so a licence presented to LicenseChecker never counts as licensed. It holds no key
// and makes none.
using System;
using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// The kinds of licence a key can stand for; a and b are the two licensed kinds.
/// </summary>
internal enum LicenseKinds
{
	/// <summary>No valid licence.</summary>
	None,
	a,
	b
}

/// <summary>
/// What the provider found in a licence key.
/// </summary>
internal class ProviderLicenseInfo
{
	private LicenseKinds kind;
	private bool evaluation;

	internal ProviderLicenseInfo(LicenseKinds kind, bool evaluation)
	{
		this.kind = kind;
		this.evaluation = evaluation;
	}

	/// <summary>
	/// The kind of licence the key stands for.
	/// </summary>
	internal LicenseKinds b
	{
		get { return kind; }
	}

	/// <summary>
	/// True for an evaluation licence.
	/// </summary>
	internal bool i
	{
		get { return evaluation; }
	}
}

/// <summary>
/// The licence provider: checks keys and shows the product's About box.
/// </summary>
internal class ProviderInfo
{
	/// <summary>
	/// Checks a licence key. No key is accepted here.
	/// </summary>
	internal static ProviderLicenseInfo a(string licenseKey)
	{
		return new ProviderLicenseInfo(LicenseKinds.None, false);
	}

	/// <summary>
	/// Shows the About box of the product this assembly is.
	/// </summary>
	internal static void a(object owner)
	{
		Assembly assembly = typeof(ProviderInfo).Assembly;
		AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
		string name = product != null ? product.Product : assembly.GetName().Name;
		MessageBox.Show(name + "\n" + assembly.GetName().Version, "About " + name);
	}
}
