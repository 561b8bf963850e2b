using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

namespace C1.Win.C1ChartBase
{
	/// <summary>
	/// A class that provides additional functionality for the std CollectionEditor.
	/// </summary>
	public class c1PreorderedReadOnlyCollectionEditor : CollectionEditor
	{
		/// <summary>
		/// A PropertyGrid control that is used for internal purposes.
		/// </summary>
		protected internal PropertyGrid m_propGrid = null;
		/// <summary>
		/// The chart that is being edited.
		/// </summary>
		protected baseChart m_chart = null;
		/// <summary>
		/// The chart's state before editing. So we can recover it if the user chooses Cancel.
		/// </summary>
		protected string m_savedChart = string.Empty;
		/// <summary>
		/// The initializing constructor.
		/// </summary>
		/// <param name="type">The type of the object that is being edited.</param>
		public c1PreorderedReadOnlyCollectionEditor(System.Type type) : base(type)
		{}
		/// <summary>
		/// Gets a form caption for dialog.
		/// </summary>
		/// <returns>A form caption.</returns>
		protected virtual string getFormCaption()
		{
			return null;
		}

		/// <summary>
		/// Creates the dialog form that contains the PropertyGrid control, etc.
		/// </summary>
		/// <returns>The created dialog form.</returns>
		protected override CollectionForm CreateCollectionForm()
		{
			CollectionForm frm = base.CreateCollectionForm();

			PropertyGrid pg = null;
			string formCaption = getFormCaption();
			if (formCaption != null)
				frm.Text = formCaption;
			
			// Hides add, remove and reorder because the collection is a fixed, pre-ordered list.
			// The buttons are found by their names in the .NET dialog and by their text in Mono's.
			HideButton(frm, "addButton", "Add");
			HideButton(frm, "removeButton", "Remove");
			HideButton(frm, "upButton", "Up");
			HideButton(frm, "downButton", "Dn");
			pg = (PropertyGrid)c1CollectionEditor.FindControl(frm, typeof(PropertyGrid), null, null);
			if (pg != null)
			{
				// Shows the help pane so the localized property descriptions are visible.
				pg.HelpVisible = true;
			}
			((Button)frm.CancelButton).Click += new EventHandler(OnCancelButtonClick);
			((Button)frm.AcceptButton).Click += new EventHandler(OnOkButtonClick);
			return frm;
		}
		private static void HideButton(Control form, string name, string text)
		{
			Control button = c1CollectionEditor.FindControl(form, typeof(Button), name, text);
			if (button != null)
				button.Visible = false;
		}
		/// <summary>
		/// Handles pressing the Cancel button.
		/// </summary>
		/// <param name="sender">The event's sender.</param>
		/// <param name="e">A payload for the event.</param>
		protected virtual void OnCancelButtonClick(object sender, EventArgs e)
		{
			// The saved text is cleared after use so a later close does not load it again.
			if (m_chart != null && m_savedChart.Length > 0)
			{
				m_chart.LoadChartFromString(m_savedChart);
				m_savedChart = string.Empty;
			}
		}
		/// <summary>
		/// Handles pressing the Ok button.
		/// </summary>
		/// <param name="sender">The event's sender.</param>
		/// <param name="e">A payload for the event.</param>
		protected virtual void OnOkButtonClick(object sender, EventArgs e)
		{
			// For a web chart OK stores the accepted state, which EditValue reloads after the
			// dialog, so the edits persist.
			if (m_chart != null && m_chart.m_isWeb)
				m_savedChart = m_chart.SaveChartToString();
		}
		/// <summary>
		/// Opens the editor dialog.
		/// </summary>
		/// <param name="context">Description of a format.</param>
		/// <param name="provider">The service provider.</param>
		/// <param name="value">The value to be edited.</param>
		/// <returns>The new value.</returns>
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
		{
			// The background image reference is kept and put back after the dialog if it changed
			// while editing.
			Image img = null;
			if (m_chart != null)
			{
				m_savedChart = m_chart.SaveChartToString();
				img = m_chart.BackgroundImage;
				// Events stay disabled for the whole dialog on non-web charts; the counter is
				// decremented after it closes so calls must stay paired.
				if (!m_chart.m_isWeb)
					m_chart.ChartChangedLockCount++;
			}
			object obj = base.EditValue (context, provider, value);
			if (m_chart != null)
			{
				if (!ReferenceEquals(img, m_chart.BackgroundImage))
					m_chart.BackgroundImage = img;
				if (m_chart.m_isWeb)
				{
					if (m_savedChart.Length > 0)
					{
						m_chart.LoadChartFromString(m_savedChart);
						m_savedChart = string.Empty;
					}
				}
				else
					m_chart.ChartChangedLockCount--;
			}
			return obj; 
		}
		/// <summary>
		/// Sets an "Expanded" property to false by reflection when the object has one; any failure
		/// is ignored.
		/// </summary>
		internal static void CollapseExpanded(object obj)
		{
			try
			{
				Type type = obj.GetType();
				PropertyInfo pi = type.GetProperty("Expanded");
				if (pi != null)
					pi.SetValue(obj, false, null);
			}
			catch
			{}
		}
		/// <summary>
		/// The collection keeps its items as they are; the dialog only edits their properties.
		/// (Mono's editor would cast the read-only collection to IList.)
		/// </summary>
		protected override object SetItems(object editValue, object[] value)
		{
			return editValue;
		}
		/// <summary>
		/// Disables the "Remove" button.
		/// </summary>
		/// <param name="obj">An object to be removed.</param>
		/// <returns>Always false.</returns>
		protected override bool CanRemoveInstance(object obj)
		{
			return false;
		}
		/// <summary>
		/// Disables the "Add" button.
		/// </summary>
		/// <param name="type">.</param>
		/// <returns>Always false.</returns>
		protected override object CreateInstance(Type type)
		{
			// Returning null means no new item is created, which keeps the list fixed.
			return null;
		}
	}
}
