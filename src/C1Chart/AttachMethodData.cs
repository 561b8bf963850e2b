namespace C1.Win.C1Chart
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using System.Xml.Serialization;
	using C1.Win.C1ChartBase;
	using C1.Util.Localization;
	using C1.Util.VisualEffects;

	/// <summary>
	/// Where a label is attached: X and Y are client pixels for the Coordinate method and data
	/// values of the group GroupIndex for DataCoordinate; DataIndex uses GroupIndex, SeriesIndex
	/// and PointIndex.
	/// </summary>
	[TypeConverter(typeof(c1ChartTypeConverter))]
	public class AttachMethodData
	{
		private ChartLabel m_label;
		private int m_groupIndex;
		private int m_seriesIndex;
		private int m_pointIndex;
		private double m_x;
		private double m_y;

		/// <summary>
		/// Sets the label a change redraws; with null (a data label filled in while drawing)
		/// changes redraw nothing.
		/// </summary>
		internal void SetLabel(ChartLabel p0)
		{
			m_label = p0;
		}

		/// <summary>
		/// Copies the values of another attachment.
		/// </summary>
		internal void CopyFrom(AttachMethodData p0)
		{
			m_groupIndex = p0.m_groupIndex;
			m_seriesIndex = p0.m_seriesIndex;
			m_pointIndex = p0.m_pointIndex;
			m_x = p0.m_x;
			m_y = p0.m_y;
		}

		private void Changed()
		{
			if (m_label != null)
				m_label.NotifyChanges();
		}

		/// <summary>
		/// Gets or sets the index of the chart group the data coordinates or the data index refer
		/// to.
		/// </summary>
		[DefaultValue(0)]
		[XmlAttribute]
		[LocalizationText("Gets or sets the chart group index of the attached data.")]
		public int GroupIndex
		{
			get { return m_groupIndex; }
			set
			{
				if (m_groupIndex != value)
				{
					m_groupIndex = value;
					Changed();
				}
			}
		}

		/// <summary>
		/// Gets or sets the series index of the attached data point (DataIndex method).
		/// </summary>
		[DefaultValue(0)]
		[XmlAttribute]
		[LocalizationText("Gets or sets the series index of the attached data point.")]
		public int SeriesIndex
		{
			get { return m_seriesIndex; }
			set
			{
				if (m_seriesIndex != value)
				{
					m_seriesIndex = value;
					Changed();
				}
			}
		}

		/// <summary>
		/// Gets or sets the point index of the attached data point (DataIndex method).
		/// </summary>
		[DefaultValue(0)]
		[XmlAttribute]
		[LocalizationText("Gets or sets the point index of the attached data point.")]
		public int PointIndex
		{
			get { return m_pointIndex; }
			set
			{
				if (m_pointIndex != value)
				{
					m_pointIndex = value;
					Changed();
				}
			}
		}

		/// <summary>
		/// Gets or sets the X of the anchor: a client pixel (Coordinate) or a data value
		/// (DataCoordinate).
		/// </summary>
		[DefaultValue(0.0)]
		[XmlAttribute]
		[LocalizationText("Gets or sets the X coordinate of the attachment.")]
		public double X
		{
			get { return m_x; }
			set
			{
				if (m_x != value)
				{
					m_x = value;
					Changed();
				}
			}
		}

		/// <summary>
		/// Gets or sets the Y of the anchor: a client pixel (Coordinate) or a data value
		/// (DataCoordinate).
		/// </summary>
		[DefaultValue(0.0)]
		[XmlAttribute]
		[LocalizationText("Gets or sets the Y coordinate of the attachment.")]
		public double Y
		{
			get { return m_y; }
			set
			{
				if (m_y != value)
				{
					m_y = value;
					Changed();
				}
			}
		}
	}
}
