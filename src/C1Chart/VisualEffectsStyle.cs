namespace C1.Win.C1Chart
{
	using System;
	using C1.Util.VisualEffects;

	/// <summary>
	/// The visual effects of one chart element (Default, Header, Header.Text, Footer,
	/// Footer.Text): its settings are the element's preset once it has values of its own (see
	/// SmartPainter.LoadPreset), else the chart's.
	/// </summary>
	public class VisualEffectsStyle : SmartPainter
	{
		internal VisualEffectsStyle(VisualEffects owner, string name)
			: base(owner.Core)
		{
			PresetName = name;
			Changed += new EventHandler(OnStyleChanged);
		}

		/// <summary>
		/// Gets the name of the chart element the style belongs to.
		/// </summary>
		public string Name
		{
			get { return PresetName; }
		}

		private void OnStyleChanged(object sender, EventArgs e)
		{
			Core.Update();
		}
	}
}
