namespace C1.Util.Localization
{
	using System.ComponentModel;

	/// <summary>
	/// The property grid category of a property or event.
	/// </summary>
	internal class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string category)
			: base(category)
		{
		}
	}
}
