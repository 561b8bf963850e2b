using System;
using System.Drawing;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Size.
	/// Dual precision size representation.
	/// </summary>
	internal struct DoubleSize
	{
		#region member data
		double width, height;
		#endregion

		#region constructors
		/// <summary>
		/// Size constructor.
		/// </summary>
		/// <param name="width">Width value.</param>
		/// <param name="height">Height value.</param>
		public DoubleSize(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Size constructor.
		/// </summary>
		/// <param name="width">Width value.</param>
		/// <param name="height">Height value.</param>
		public DoubleSize(float width, float height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Size constructor.
		/// </summary>
		/// <param name="width">Width value.</param>
		/// <param name="height">Height value.</param>
		public DoubleSize(double width, double height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Size constructor.
		/// </summary>
		/// <param name="s">Integer size.</param>
		public DoubleSize(Size s)
		{
			this.width = s.Width;
			this.height = s.Height;
		}

		/// <summary>
		/// Size constructor.
		/// </summary>
		/// <param name="s">Float size.</param>
		public DoubleSize(SizeF s)
		{
			this.width = s.Width;
			this.height = s.Height;
		}

		/// <summary>
		/// Size copy constructor.
		/// </summary>
		/// <param name="a">Size to copy.</param>
		public DoubleSize(DoubleSize a)
		{
			this.width = a.width;
			this.height = a.height;
		}
		#endregion

		#region object model
		/// <summary>
		/// Returns a size with Width and Height initialized to 0.
		/// </summary>
		public static DoubleSize Zero()
		{
			return new DoubleSize(0, 0);	// setting Width and Height to 0.
		}

		/// <summary>
		/// Returns the width.
		/// </summary>
		public double GetWidth()
		{
			return this.width;
		}

		/// <summary>
		/// Sets the width.
		/// </summary>
		public void SetWidth(double value)
		{
			this.width = value;
		}

		/// <summary>
		/// Returns the height.
		/// </summary>
		public double GetHeight()
		{
			return this.height;
		}

		/// <summary>
		/// Sets the height.
		/// </summary>
		public void SetHeight(double value)
		{
			this.height = value;
		}

		/// <summary>
		/// Returns whether size is empty.
		/// </summary>
		public bool IsEmpty()
		{
			// Only a size that is exactly zero in both dimensions counts as empty. A tiny nonzero
			// value is not empty.
			return (this.width == 0 && this.height == 0);
		}

		/// <summary>
		/// Convert to integer size.
		/// </summary>
		public Size ToSize()
		{
			// Adding 0.5 before the cast rounds positive values. For example, 2.5 becomes 3.
			// Negative values are truncated toward zero, so -2.7 becomes -2.
			return new Size((int)(this.width+0.5), (int)(this.height+0.5));
		}

		/// <summary>
		/// Convert to float size.
		/// </summary>
		public SizeF ToSizeF()
		{
			// Converting to float can lose precision on large or very fine values.
			return new SizeF((float)this.width, (float)this.height);
		}

		/// <summary>
		/// Convert to a double-precision point.
		/// </summary>
		public DataPoint ToVector()
		{
			return new DataPoint(this.width, this.height);	// double
		}
		#endregion

		#region object overloads

		public bool IsEqualTo(DoubleSize a)
		{
			// This is exact floating-point equality with no tolerance, so values that differ only
			// by rounding compare as unequal.
			return (this.width == a.width) && (this.height == a.height);
		}

		/// <summary>equal comparison override.</summary>
		public bool IsEqualToObject(object a)
		{
			// Objects of any other type, including Size or SizeF, are never equal.
			return (a is DoubleSize) && this.IsEqualTo((DoubleSize)a);
		}
		#endregion
	}
}
