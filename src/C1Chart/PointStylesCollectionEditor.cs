using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Provides PointStylesCollection editor for C1Chart control designer.
	/// </summary>
	internal class PointStylesCollectionEditor : C1.Win.C1ChartBase.c1CollectionEditor
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PointStylesCollectionEditor"/> class. 
		/// </summary>
		public PointStylesCollectionEditor()
			: base(typeof(PointStylesCollection))
		{
		}

		/// <summary>
		/// Determines whether instance of the input type can be removed from the collection. 
		/// </summary>
		protected override bool CanRemoveInstance(object value)
		{
			// Only on runtimes older than 2.0 does the editor remove the item from the collection
			// itself; on later ones true is returned and the base editor does the removal.
			if (Environment.Version.Major < 2 && (m_value is PointStylesCollection && value is PointStyle))
			{
				PointStylesCollection col = (PointStylesCollection)m_value;
				col.Remove((PointStyle)value);
			}
			return true;
		}

		/// <summary>
		/// Creates an instance of input type. 
		/// </summary>
		protected override object CreateInstance(Type itemType)
		{
			if (m_value != null)
			{
				PointStylesCollection col = (PointStylesCollection)m_value;
				// New PointStyle items are added to the live collection at once, so the Add,
				// wiring and notify logic runs for them too.
				if (itemType.Equals(typeof(PointStyle)))
				{
					PointStyle ps = new PointStyle();
					col.Add(ps);
					return ps;
				}
			}
			return base.CreateInstance(itemType);
		}
		
		public override object EditValue(ITypeDescriptorContext context, 
			IServiceProvider provider, object value)
		{	
			// Disable refresh during Collection Edit, because the preview need the
			// correct uneffect value to draw
			C1Chart chart = null;
			// Redraws are held off by raising updateLockCount for the whole dialog, and only for
			// non-web charts; the same check restores the count afterwards.
			if (context != null)
			{
				ChartData cd  = context.Instance as ChartData;
				if (cd != null)
				{
					chart = cd._chart;
					if (!chart.m_isWeb)
						chart.UpdateDepth++;
				}
			}
			//Commit the changes
			SaveItems(value);
			object edited = base.EditValue (context, provider, value);
			//restore the state of refresh
			if (chart != null && !chart.m_isWeb)
				chart.UpdateDepth--;
			return edited;
		}

		/// <summary>
		/// Called when the object value being edited is changed. 
		/// </summary>
		protected override void OnEditObjectChanged(object value)
		{
			if (value != null  && value is PointStylesCollection)
			{
				PointStylesCollection psc = (PointStylesCollection)value;
				psc.NotifyDataChanged();
			}
		}

		/// <summary>
		/// Occurs when the Cancel button in collection editor dialog is clicked.
		/// </summary>
		protected override void OnCancelButtonClick(object sender, EventArgs e)
		{
			//Cancel the changes
			RestoreItems(m_value);
		}
	}
}
