/*
 * A design-time drop-down editor that lets the user pick a data field name from a list. EditValue
 * finds the control behind the edited object, which is either the instance itself or the value of
 * its ParentControl property. It fills a borderless ListBox from GetFieldNames and shows the list
 * through the editor service, and lis_MouseDown closes the drop-down on a click. EditValue stores
 * the provider in _provider before calling GetFieldNames, because GetFieldNames needs it to reach
 * the designer host.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing.Printing;
using C1.Util.Styles.Borders;
using System.Collections;
using C1.Win.C1Chart;
using C1.Win.C1Chart.Designer;
using System.Data;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Summary description for C1DataMemberFieldEditor.
	/// </summary>
	public class C1DataMemberFieldEditor: System.Drawing.Design.UITypeEditor
	{
		private IWindowsFormsEditorService edSvc;
		private ListBox listBox;
		private IServiceProvider _provider;

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Without a context, an instance or a provider, no list is shown and the incoming
			// value is returned unchanged.
			if (context != null && context.Instance != null && provider != null)
			{
				_provider = provider;
				this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				if (edSvc != null)
				{
					this.listBox = new ListBox();
					this.listBox.BorderStyle = BorderStyle.None;
					this.listBox.MouseDown+=new MouseEventHandler(lis_MouseDown);

					Control control = null;

					if (context.Instance is Control) 
						control = (Control)context.Instance;

					// An object that is not a control can still be edited if its ParentControl
					// property holds a control.
					if (control == null) 
					{
						PropertyDescriptorCollection props = TypeDescriptor.GetProperties(context.Instance);
						PropertyDescriptor pd = props["ParentControl"];

						if (pd != null) 
						{
							object o = pd.GetValue(context.Instance);

							if (o is Control) 
								control = (Control)o;
						}
					}

					if (control != null) 
					{
						string[] list = GetFieldNames(control);

						if (list != null) 
							this.listBox.Items.AddRange(list);

						if (value != null)
						{
							// IndexOf gives -1 when the current value is not in the list, which
							// leaves nothing selected.
							this.listBox.SelectedIndex = this.listBox.Items.IndexOf(value);
						}

						edSvc.DropDownControl(this.listBox);
						// Clicking away without choosing keeps the incoming value.
						return this.listBox.SelectedItem != null ? this.listBox.SelectedItem : value;
					}
				}
			}

			return value;
		}

		// Get list of available field names
		private string[] GetFieldNames(Control ctrl) 
		{
			// For a chart with m_webChart set, the names come from that object's designer. If the
			// provider, host or designer is missing, control falls through to the DataSource walk
			// below.
			C1Chart myChart = ctrl as C1Chart;
			if (myChart != null && myChart.m_webChart!=null)
			{
				if (_provider!=null)
				{
					IDesignerHost designerHost = (IDesignerHost)_provider.GetService(typeof(IDesignerHost));
					if (designerHost!=null)
					{
						object o = designerHost.GetDesigner(myChart.m_webChart);
						if (o!=null)
						{
							IDataFieldProvider idfp = o as IDataFieldProvider;
							if (idfp!=null)
							{
								return idfp.GetFieldNames(null);
							}
						}
					}
				}
			}
			else
			{
				IDataFieldProvider idp = ctrl as IDataFieldProvider;
				if (idp != null)
					return idp.GetFieldNames(null);
			}
			// Fallback: read the DataSource property through the control's BindingContext and list
			// the top-level members, plus dotted names such as Orders.Id for members that have
			// item properties of their own.
			ArrayList list = new ArrayList();
			if (ctrl != null) 
			{
				PropertyDescriptorCollection props = TypeDescriptor.GetProperties(ctrl);
				PropertyDescriptor pd = props["DataSource"];

				if (pd != null) 
				{
					object o = pd.GetValue(ctrl);

					if (o != null) 
					{
						CurrencyManager cm = (CurrencyManager)ctrl.BindingContext[o, ""];
						if (cm != null)
						{
							try 
							{
								PropertyDescriptorCollection itemProps = cm.GetItemProperties();
								foreach (PropertyDescriptor itemProp in itemProps) 
								{
									try 
									{
										// When getting a CurrencyManager for this member throws,
										// the catch adds the plain member name instead.
										CurrencyManager cmDescendant = (CurrencyManager)ctrl.BindingContext[o, itemProp.DisplayName];
										PropertyDescriptorCollection descendantItemProps = cmDescendant.GetItemProperties();
										foreach (PropertyDescriptor descendantItemProp in descendantItemProps) 
										{
											list.Add(itemProp.DisplayName + "." + descendantItemProp.DisplayName);
										}
									}
									catch 
									{
										list.Add(itemProp.DisplayName);
									}
								}
							}
							catch 
							{
								// A failure while reading the top-level properties discards
								// partial results, so an empty array is returned.
								list.Clear();
							}
						}
					}
				}
			}
			return (string[])list.ToArray(typeof(string));
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		// Close when list item is clicked
		private void lis_MouseDown(object sender, MouseEventArgs e)
		{
			if (edSvc != null) 
				edSvc.CloseDropDown();
		}
	}
}
