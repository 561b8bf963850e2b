/*
 * Holds the chart's visual-effect styles as a read-only list that only internal code can fill,
 * with lookup by position or by name, plus a dialog editor for them. The editor saves the effects
 * configuration as a string before the dialog opens. For a web chart, every engine change during
 * editing notifies the chart, and the saved string is reloaded afterwards; OK re-saves the string
 * first, so only Cancel returns to the earlier state. For other charts, the change lock count is
 * raised for the dialog's duration.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// A collection of <see cref="VisualEffectsStyle"/> objects.<br/>
	/// </summary>
	[Editor(typeof(VisualEffectsStyleCollection.Editor), typeof(UITypeEditor))]
	public class VisualEffectsStyleCollection : ReadOnlyCollectionBase
	{
		VisualEffects effects;

		internal VisualEffectsStyleCollection(VisualEffects visualEffects)
		{
			effects = visualEffects;
		}

		internal int Add(VisualEffectsStyle style)
		{
			return InnerList.Add(style);
		}

		/// <summary>
		/// Gets an indexer (in C#) or default property (in Visual Basic).<br/>
		/// </summary>
		[C1.Util.Localization.LocalizationText("Gets style by the specified index.")]
		public VisualEffectsStyle this [int i]
		{
			get 
			{ 
				return (VisualEffectsStyle) InnerList[i]; 
			}
		}
		
		/// <summary>
		/// Gets style by the specified name.
		/// </summary>
		[C1.Util.Localization.LocalizationText("Gets style by the specified name.")]
		public VisualEffectsStyle this[string name]
		{
			get
			{
				// Linear search that returns the first style whose name matches exactly; a missing
				// name throws ArgumentException rather than returning null.
				foreach (VisualEffectsStyle v in InnerList)
					if (v.Name == name)
						return v;
				throw new ArgumentException();
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public class Editor : c1PreorderedReadOnlyCollectionEditor
		{
			VisualEffectsStyleCollection collection = null;
			/// <summary>
			/// Effects configuration captured when the dialog opens; reloaded after a web edit and
			/// on Cancel.
			/// </summary>
			string ConfigurationBeforeModifing ="";
			C1Chart m_chart = null;

			/// <summary>
			/// Constructor
			/// </summary>
			public Editor(System.Type type) : base(type)
			{
			}
			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				if (value is VisualEffectsStyleCollection)
				{
					collection = (value	as VisualEffectsStyleCollection);	
					if (collection != null)
					{
						if (collection.effects != null)
						{
							ConfigurationBeforeModifing = collection.effects.SaveToString();
							m_chart = collection.effects.chart;
							if (m_chart != null)
							{
								if (m_chart.m_isWeb)
									collection.effects.Core.Changed += new EventHandler(OnChartChanged);
								else
									m_chart.ChartChangedLockCount++;
							}
						}	
					}			
				}
				object obj = base.EditValue (context, provider, value);
				if (m_chart != null)
				{
					if (m_chart.m_isWeb)
					{
						if (collection != null)
						{
							if (collection.effects != null)
							{
								if (ConfigurationBeforeModifing != null)
									collection.effects.LoadFromString(ConfigurationBeforeModifing);
								// A newly built delegate for the same instance method compares
								// equal, so this removes the handler added before the dialog
								// opened.
								collection.effects.Core.Changed -= new EventHandler(OnChartChanged);
							}
						}
					}
					else
						m_chart.ChartChangedLockCount--;
				}
				return obj; 
			}
			private void OnChartChanged(object sender, EventArgs e)
			{
				if (m_chart != null)
					m_chart.OnChartChanged();
			}

			protected override void OnOkButtonClick(object sender, EventArgs e)
			{
				base.OnOkButtonClick(sender, e);
				if (m_chart != null && m_chart.m_isWeb)
					ConfigurationBeforeModifing = collection.effects.SaveToString();
			}
			protected override void OnCancelButtonClick(object sender, EventArgs e)
			{
				base.OnCancelButtonClick(sender, e);
				if (collection != null && collection.effects != null)
				{
					if (ConfigurationBeforeModifing != null)
						collection.effects.LoadFromString(ConfigurationBeforeModifing);
				}
			}
		}
	}
}
