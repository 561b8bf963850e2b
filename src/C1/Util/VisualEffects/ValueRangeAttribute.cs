namespace C1.Util.VisualEffects
{
	using System;

	/// <summary>
	/// The range a visual effect property's value editor offers.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	internal class ValueRangeAttribute : Attribute
	{
		private double minimum;
		private double maximum;

		public ValueRangeAttribute(double minimum, double maximum)
		{
			this.minimum = minimum;
			this.maximum = maximum;
		}

		/// <summary>
		/// The smallest value.
		/// </summary>
		public double Minimum
		{
			get { return minimum; }
		}

		/// <summary>
		/// The largest value.
		/// </summary>
		public double Maximum
		{
			get { return maximum; }
		}
	}
}
