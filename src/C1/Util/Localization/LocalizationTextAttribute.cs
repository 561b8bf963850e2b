namespace C1.Util.Localization
{
	using System.ComponentModel;

	/// <summary>
	/// The description of a property or event shown by the property grid.
	/// </summary>
	internal class LocalizationTextAttribute : DescriptionAttribute
	{
		public LocalizationTextAttribute(string description)
			: base(description)
		{
		}
	}
}
