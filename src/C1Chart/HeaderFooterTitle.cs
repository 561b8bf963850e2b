/*
 * Draws a chart header or footer, using the chart's SmartPainterEngine presets for the background
 * and text when they are enabled. If the owner is not a C1Chart, or neither preset is enabled, the
 * base title drawing is used.
 */
namespace C1.Win.C1Chart
{
	using System;
	using System.Drawing;
	using C1.Util.VisualEffects;
	using C1.Win.C1ChartBase;

	internal class HeaderFooterTitle : baseChartTitle
	{
		public HeaderFooterTitle(baseChartStyle c1Style, iChartRect ctrl, CompassEnum compass)
			: base(c1Style, ctrl, (C1.Win.C1ChartBase.CompassEnum)compass)
		{
		}
	
        public override void Draw(Graphics g, Rectangle r)
        {
            C1Chart chart = this.m_owner as C1Chart;

            if (chart != null)
            {
                Rectangle rect = new Rectangle(this.m_location, this.m_size);
                
                // Nothing is drawn for a title with zero or negative size.
                if (rect.Width <= 0 || rect.Height <= 0) return;
                
                // Any style name that does not start with "Header" selects the Footer presets.
                string rootKey = this.Style.GetName().StartsWith("Header") ? "Header" : "Footer";

                PaintPreset pb = chart.SmartPainterEngine.GetPreset(rootKey);
                bool bVisualStyle = (pb != null) ? pb.Enabled : false;

                string textKey = rootKey + ".Text";

                PaintPreset pt = chart.SmartPainterEngine.GetPreset(rootKey + ".Text");
                bool bVisualStyleText = (pt != null) ? pt.Enabled : false;

                if (!(bVisualStyle || bVisualStyleText))
                {
                    base.Draw(g, r);
                    return;
                }

                // The preset background is painted only for an opaque style; without a background
                // preset, the chart style draws the background.
                if (bVisualStyle)
                {
                    if (this.Style.Opaque)
                        chart.SmartPainterEngine.DrawElementBackground(g, this.Style.BackColor, rect, rootKey);
                }
                else
                    this.m_ChartStyle.Draw(g, rect, "", null);

                
                if (bVisualStyleText)
                {
                    // Preset text drawing skips empty text; without a text preset, Paint draws the
                    // text.
                    if (this.Text.Length > 0)
                        chart.SmartPainterEngine.DrawElementText(g, this.Text, this.Style.Font, this.Style.ForeColor, rect, textKey);
                }
                else
                    this.Paint(g, r);
            }
            else
                base.Draw(g, r);
        }
    }
}
