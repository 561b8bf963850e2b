namespace C1.Util.VisualEffects
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using C1.Win.C1Chart;

	/// <summary>
	/// SmartPainterEditorCtrl
	/// </summary>
	internal class SmartPainterEditorCtrl : System.Windows.Forms.UserControl
	{
		internal event EventHandler ElementInfo;

		internal void Init()
		{
			throw new NotImplementedException();
		}

		internal Color[] SampleColors
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		internal event SampleInfoEventHandler SampleInfo;

		internal SmartPainter SmartPainter
		{
			get { throw new NotImplementedException(); }
		}

		internal EffectsEngine SmartPainterEngine
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}
	}
}
