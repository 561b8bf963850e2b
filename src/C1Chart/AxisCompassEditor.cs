using System;
using System.Windows.Forms;
using System.Reflection;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Editor for choosing the compass position of an axis.
	/// </summary>
	public class  AxisCompassEditor : BaseEnumEditor
	{
		/// <summary>
		/// Gets the name of the compass value.
		/// </summary>
		/// <param name="o">The compass value.</param>
		/// <returns>The name of the value, or an empty string.</returns>
		protected override string stringFromObject(object o)
		{
			if ( o == null )
				return "";

			return Enum.GetName(typeof(CompassEnum), o);

		}

		Type enumType = null;

		/// <summary>
		/// Parses a compass value from its name.
		/// </summary>
		/// <param name="s">The name of the value.</param>
		/// <returns>The compass value.</returns>
		protected override object objectFromString(string s)
		{
			// enumType is set only once FillListBox has seen an Axis instance; until then
			// CompassEnum is used. Parsing ignores case.
			return Enum.Parse(this.enumType==null ? typeof(CompassEnum) :this.enumType, s, true);
		}


		/// <summary>
		/// Creates a new instance of the AxisCompassEditor class.
		/// </summary>
		public AxisCompassEditor() : base()
		{
		}


		/// <summary>
		/// Fills the list box with the compass positions allowed for the axis.
		/// </summary>
		/// <param name="box">The list box to fill.</param>
		/// <param name="context">The type descriptor context.</param>
		protected override void FillListBox(ListBox box, System.ComponentModel.ITypeDescriptorContext context)
		{
			Type t = context.Instance.GetType();
			// The type is matched by its full name, so subclasses of Axis get the full list.
			if (t.ToString().Equals("C1.Win.C1Chart.Axis"))
			{
				this.enumType = t.Assembly.CreateInstance("C1.Win.C1Chart.CompassEnum").GetType();
				object instance = context.Instance;
				// getAxisCompassEditorInfo writes its two results back into parm, read after
				// Invoke as isY and isReverse.
				MethodInfo mi = t.GetMethod("getAxisCompassEditorInfo");
				object[] parm = {false, false};
				mi.Invoke(instance, parm);
				bool isY = (bool)parm[0];
				bool isReverse = (bool)parm[1];

				string[] items = null;

				// A Y axis gets two choices, East and West when reversed and North and South
				// otherwise; an X axis gets all four.
				if (isY)
				{
					if (isReverse)
					{
						items = new string[]{"East","West"};
					}
					else
					{ 
						items = new string[]{"North","South"};
					}
				}
				else //AxisX
				{
					items = new string[]{"North","South","East","West"};
				}

				box.Items.AddRange(items);
			}
			else
				box.Items.AddRange(new string[]{"North","South","East","West"});
		}

	}

}
