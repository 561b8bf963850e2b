namespace C1.Win.C1ChartBase
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Util.Styles;
	using C1.Util.Localization;
	using C1.Win.C1Chart;

	/// <summary>
	/// c1CollectionEditor
	/// </summary>
	public class c1CollectionEditor : System.ComponentModel.Design.CollectionEditor
	{
		public c1CollectionEditor(Type p0) : base(p0)
		{
		}

		internal C1.Win.C1Chart.C1Chart m_chart;

		internal bool m_removeOldItems;

		internal object m_value;

		protected virtual void OnCancelButtonClick(object p0, EventArgs p1)
		{
			throw new NotImplementedException();
		}

		protected virtual void OnEditObjectChanged(object p0)
		{
			throw new NotImplementedException();
		}

		internal void RestoreItems(object p0)
		{
			throw new NotImplementedException();
		}

		internal void SaveItems(object p0)
		{
			throw new NotImplementedException();
		}
	}
}
