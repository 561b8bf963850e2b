using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;


namespace C1.Win.C1Chart.DataBinding {
	/// <summary>
	/// Design-time helpers for listing bindable fields and data sources and for placing drop-down
	/// forms.
	/// </summary>
	internal class DataBindingHelper {
		/// <summary>
		/// Returns the bindable field names of the specified data source.
		/// </summary>
		/// <param name="ctrl">The bound control.</param>
		/// <param name="dataSource">The data source object, or null to use the control's own data source.</param>
		/// <returns>The field names, or null if there are none.</returns>
		public static string[] GetBindableColumns(Control ctrl, object dataSource) {
			ArrayList list = new ArrayList();
			if (ctrl != null) {
				PropertyDescriptorCollection pdParentColl = TypeDescriptor.GetProperties(ctrl);
				PropertyDescriptor pdParent = pdParentColl["DataSource"];
				if (pdParent != null) {
					// A null dataSource falls back to the control's own DataSource property value.
					object ds = (dataSource != null) ? dataSource : pdParent.GetValue(ctrl);
					if (ds != null) {
						// An empty data member asks the binding context for the list of the source
						// itself.
						CurrencyManager cm = (CurrencyManager)ctrl.BindingContext[ds, ""];
						if (cm != null) {
							try {
								PropertyDescriptorCollection pdc = cm.GetItemProperties();
								foreach (PropertyDescriptor pd in pdc) {
									try {
										// Only single, double, date, 16/32/64-bit integer, string
										// and decimal fields are listed. Other types are treated
										// as possible nested lists and searched one level down.
										if (pd.PropertyType == typeof(System.Single)
											|| pd.PropertyType == typeof(System.Double)
											|| pd.PropertyType == typeof(System.DateTime)
											|| pd.PropertyType == typeof(System.Int16)
											|| pd.PropertyType == typeof(System.Int32)
											|| pd.PropertyType == typeof(System.Int64)
											|| pd.PropertyType == typeof(System.String)
											|| pd.PropertyType == typeof(System.Decimal)) {
											list.Add(pd.DisplayName);
										} else {
											// The nested member path is the parent's display name,
											// giving entries such as "Parent.Child".
											CurrencyManager cm2 = (CurrencyManager)ctrl.BindingContext[ds, pd.DisplayName];
											PropertyDescriptorCollection pdc2 = cm2.GetItemProperties();
											foreach (PropertyDescriptor pd2 in pdc2) {
												if (pd2.PropertyType == typeof(System.Single)
													|| pd2.PropertyType == typeof(System.Double)
													|| pd2.PropertyType == typeof(System.DateTime)
													|| pd2.PropertyType == typeof(System.Int16)
													|| pd2.PropertyType == typeof(System.Int32)
													|| pd2.PropertyType == typeof(System.Int64)
													|| pd2.PropertyType == typeof(System.String)
													|| pd2.PropertyType == typeof(System.Decimal)) {
													list.Add(pd.DisplayName + "." + pd2.DisplayName);
												}
											}
										}
									} catch {
										// If the nested lookup throws, a scalar field is still
										// listed under its own name; others are dropped.
										if (pd.PropertyType == typeof(System.Single)
											|| pd.PropertyType == typeof(System.Double)
											|| pd.PropertyType == typeof(System.DateTime)
											|| pd.PropertyType == typeof(System.Int16)
											|| pd.PropertyType == typeof(System.Int32)
											|| pd.PropertyType == typeof(System.Int64)
											|| pd.PropertyType == typeof(System.String)
											|| pd.PropertyType == typeof(System.Decimal)) {
											list.Add(pd.DisplayName);
										}
									}
								}
							} catch {
								// Any failure reading the top-level properties discards all fields
								// found so far.
								list.Clear();
							}
						}
					}
				}
			}
			// Callers get null rather than an empty array when nothing qualifies.
			if (list.Count > 0) {
				return (string[])list.ToArray(typeof(string));
			} else return null;
		}

		/// <summary>
		/// Returns the standard values of the control's DataSource property.
		/// </summary>
		/// <param name="ctrl">The bound control.</param>
		/// <param name="context">The context object.</param>
		/// <returns>The data sources, or null if there are none.</returns>
		public static object[] GetDataSourceValues(Control ctrl, ITypeDescriptorContext context) {
			ArrayList list = new ArrayList();
			if (ctrl != null) {
				PropertyDescriptorCollection pdParentColl = TypeDescriptor.GetProperties(ctrl);
				PropertyDescriptor pdParent = pdParentColl["DataSource"];
				if (pdParent != null) {
					// Candidates come from the DataSource property's type converter, so the
					// context decides what is offered.
					ICollection sources = pdParent.Converter.GetStandardValues(context);
					if (sources != null) {
						list.AddRange(sources);
					}
				}
			}
			if (list.Count > 0) {
				return (object[])list.ToArray(typeof(object));
			} else {
				return null;
			}
		}

		/// <summary>
		/// Ensure that the passed in Form does not extend past the
		/// bounds of the working area for the monitor and that it is
		/// aligned with the specified control.
		/// </summary>
		/// <param name="alignCtl">
		/// Control to align the newly located form with.
		/// </param>
		/// <param name="theForm">The form object.</param>
		public static void PositionDropDownForm(Control alignCtl, Form theForm) {
			if (alignCtl != null) {
				// The form first opens directly below the control's bottom-left corner.
				theForm.Location = alignCtl.PointToScreen(new Point(0, alignCtl.Height));
				Rectangle rcWorkArea = Screen.GetWorkingArea(alignCtl);

				// adjust the left side of the form if it extends past the working area
				Point loc = theForm.Location;
				// Left is corrected before right; a form wider than the work area ends up flush
				// with the right edge.
				if (loc.X < rcWorkArea.Left)
					theForm.Location = new Point(rcWorkArea.Left, theForm.Location.Y);

				// now adjust the right side
				loc = theForm.Location;
				if (loc.X + theForm.Size.Width > rcWorkArea.Right)
					theForm.Location = new Point(rcWorkArea.Right - theForm.Size.Width, theForm.Location.Y);

				// now adjust the bottom by moving it up
				loc = theForm.Location;
				// When it overflows the bottom, the form flips to sit just above the control
				// instead of being clipped. For example, a control at screen Y 700 with a form
				// height of 200 places the form at Y 500.
				if (loc.Y + theForm.Size.Height > rcWorkArea.Bottom) {
					Point parentLoc = alignCtl.PointToScreen(new Point(0, 0));
					theForm.Location = new Point(theForm.Location.X, parentLoc.Y - theForm.Size.Height);
				}
			}
		}
	}
}
