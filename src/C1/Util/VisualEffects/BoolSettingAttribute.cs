namespace C1.Util.VisualEffects
{
	using System;

	/// <summary>
	/// A yes/no setting of a visual effect property for its value editor; the properties that
	/// carry it (Angle, Transparency) set it to false.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	internal class BoolSettingAttribute : Attribute
	{
		private bool value;

		public BoolSettingAttribute(bool value)
		{
			this.value = value;
		}

		/// <summary>
		/// The setting.
		/// </summary>
		public bool Value
		{
			get { return value; }
		}
	}
}
