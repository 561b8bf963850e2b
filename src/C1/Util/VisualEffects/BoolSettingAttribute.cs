namespace C1.Util.VisualEffects
{
	using System;

	/// <summary>
	/// A yes/no setting of a visual effect property for its value editor; the properties that
	/// carry it (Angle, Transparency) set it to false. Nothing in the library reads it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	internal class BoolSettingAttribute : Attribute
	{
		public BoolSettingAttribute(bool value)
		{
		}
	}
}
