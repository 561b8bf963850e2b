//
// ChartBorder.cs
//

using System;
using System.Drawing;
using System.ComponentModel;
using C1.Win.C1ChartBase;

using C1.Util.Localization;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Border class represents the border properties of a chart element.
	/// </summary>
	[TypeConverter(typeof(c1ChartTypeConverter))]
	public class Border
	{
		/// <summary>
		/// The owner style holds every border value. This wrapper stores only the Rounding object.
		/// </summary>
		private baseChartStyle _owner;
		private Rounding _rounding;

		internal Border(baseChartStyle owner)
		{
			_owner = owner;
			// Rounding is created once and shares the same owner, so the Rounding property always
			// returns the same instance.
			_rounding = new Rounding(_owner);
		}
	
		/// <summary>
		/// Gets and sets the border style.
		/// </summary>
		[LocalizationText("Gets or sets the border style")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public BorderStyleEnum BorderStyle
		{
			get
			{
				// Converts between two enums of the same name by numeric value, so their members
				// must keep identical values.
				return (BorderStyleEnum)_owner.Border.BorderStyle;
			}
			set
			{
				_owner.Border.BorderStyle = (C1.Win.C1ChartBase.BorderStyleEnum)value;
			}
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBorderStyle()
		{
			return _owner.ShouldSerializeBorderStyle();
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderStyle()
		{
			_owner.ResetBorderStyle();
		}

		/// <summary>
		/// Gets and sets the border color.
		/// </summary>
		[LocalizationText("Gets or sets the border color")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color Color
		{
			get
			{
				return _owner.Border.Color;
			}
			set
			{
				_owner.Border.Color = value;
			}
		}
		public bool ShouldSerializeColor()
		{
			// Transparent is treated as the default colour and is not serialized.
			return !_owner.Border.Color.Equals(Color.Transparent);
		}

		/// <summary>
		/// Gets and sets the border thickness.
		/// </summary>
		[DefaultValue(1)]
		[LocalizationText("Gets or sets the border thickness")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int Thickness
		{
			get
			{
				return _owner.Border.Thickness;
			}
			set
			{
				_owner.Border.Thickness = value;
			}
		}

		/// <summary>
		/// Gets the rounding properties.
		/// </summary>
		[LocalizationText("Gets the border rounding.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Rounding Rounding
		{
			get
			{
				return _rounding;
			}
		}
	}
}
