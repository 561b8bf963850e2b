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
	/// c1ReadOnlyCollectionEditor
	/// </summary>
	public class c1ReadOnlyCollectionEditor : System.ComponentModel.Design.CollectionEditor
	{
		public c1ReadOnlyCollectionEditor(Type p0) : base(p0)
		{
		}

		internal ChartGroup GetCurrentObject()
		{
			throw new NotImplementedException();
		}

		internal C1.Win.C1Chart.C1Chart m_chart
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		protected virtual void OnCancelButtonClick(object p0, EventArgs p1)
		{
			throw new NotImplementedException();
		}

		protected virtual void OnDownButtonClick(object p0, EventArgs p1)
		{
			throw new NotImplementedException();
		}

		protected virtual void OnUpButtonClick(object p0, EventArgs p1)
		{
			throw new NotImplementedException();
		}
	}
}
