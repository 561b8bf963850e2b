namespace C1.Win.C1Chart
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Win.C1ChartBase;
	using C1.Util.Localization;
	using C1.Util.VisualEffects;

	/// <summary>
	/// FunctionsCollection
	/// </summary>
	internal class FunctionsCollection : System.Collections.CollectionBase
	{
		internal void _draw(Graphics p0, bool p1)
		{
			throw new NotImplementedException();
		}

		internal void Draw(Graphics p0, bool p1)
		{
			throw new NotImplementedException();
		}

		internal void DrawFunctions(Graphics p0, bool p1)
		{
			throw new NotImplementedException();
		}

		internal FunctionBase this[int p0]
		{
			get { throw new NotImplementedException(); }
		}
	}
}
