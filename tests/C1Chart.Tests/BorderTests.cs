namespace C1Chart.Tests
{
	using System.Drawing;
	using C1.Util.Styles;
	using C1.Util.Styles.Borders;
	using Xunit;

	public class BorderTests
	{
		static readonly Color Line = Color.FromArgb(128, 128, 128);
		static readonly Rectangle Box = new Rectangle(4, 4, 60, 40);
		const int Thickness = 3;

		static Bitmap Render(Border border)
		{
			Bitmap bmp = new Bitmap(Box.Right + 4, Box.Bottom + 4);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(Color.White);
				border.Render(g, Box);
			}
			return bmp;
		}

		// 'B' background, 'S' the border colour, 'H' lighter and 'D' darker than it.
		static char Kind(Color c)
		{
			if (c.ToArgb() == Color.White.ToArgb()) return 'B';
			if (c.ToArgb() == Line.ToArgb()) return 'S';
			return c.GetBrightness() > Line.GetBrightness() ? 'H' : 'D';
		}

		/// <summary>
		/// Samples, in order: the outer row of the top side, the rows 4 and 7 below the top edge
		/// (the gap and the inner line of a double border, else inside), the outer row of the
		/// bottom side, and the innermost pixel of the top-right corner (where a mitred corner
		/// gives way to the right side), then a pixel well inside.
		/// </summary>
		[Theory]
		[InlineData(BorderStyleEnum.None, "BBBBB")]
		[InlineData(BorderStyleEnum.Empty, "BBBBB")]
		[InlineData(BorderStyleEnum.Solid, "SBBSS")]
		[InlineData(BorderStyleEnum.Double, "SBSSS")]
		[InlineData(BorderStyleEnum.Raised, "HBBDH")]
		[InlineData(BorderStyleEnum.Inset, "DBBHD")]
		[InlineData(BorderStyleEnum.RaisedBevel, "HBBDD")]
		[InlineData(BorderStyleEnum.InsetBevel, "DBBHH")]
		[InlineData(BorderStyleEnum.Groove, "DHBHH")]
		[InlineData(BorderStyleEnum.Fillet, "HDBDD")]
		public void EachStyleDrawsItsBand(BorderStyleEnum style, string expected)
		{
			using (Bitmap bmp = Render(AnyBorder.Create(style, Line, Thickness)))
			{
				int x = Box.X + Box.Width / 2;
				string got = new string(new char[] {
					Kind(bmp.GetPixel(x, Box.Top)),
					Kind(bmp.GetPixel(x, Box.Top + 4)),
					Kind(bmp.GetPixel(x, Box.Top + 7)),
					Kind(bmp.GetPixel(x, Box.Bottom - 1)),
					Kind(bmp.GetPixel(Box.Right - 1, Box.Top + Thickness - 1)) });
				Assert.Equal(expected, got);
				Assert.Equal('B', Kind(bmp.GetPixel(x, Box.Top + Box.Height / 2)));
			}
		}

		[Fact]
		public void DashedLeavesGapsAlongTheSide()
		{
			using (Bitmap bmp = Render(AnyBorder.Create(BorderStyleEnum.Dashed, Line, Thickness)))
			{
				int line = 0, gap = 0;
				for (int x = Box.X + 8; x < Box.Right - 8; x++)
				{
					if (Kind(bmp.GetPixel(x, Box.Top + 1)) == 'B') gap++;
					else line++;
				}
				Assert.True(line > 0 && gap > 0, "line " + line + ", gap " + gap);
				Assert.Equal('B', Kind(bmp.GetPixel(Box.X + Box.Width / 2, Box.Top + Box.Height / 2)));
			}
		}

		[Fact]
		public void RoundedCornerIsCutOnlyWhereSet()
		{
			// Only the top-left corner is rounded: its outer corner pixel stays background while
			// the square top-right corner is drawn.
			using (Bitmap bmp = Render(AnyBorder.Create(BorderStyleEnum.Solid, Line, Thickness, 12, 0, 0, 0)))
			{
				Assert.Equal('B', Kind(bmp.GetPixel(Box.Left, Box.Top)));
				Assert.Equal('S', Kind(bmp.GetPixel(Box.Right - 1, Box.Top)));
				Assert.Equal('S', Kind(bmp.GetPixel(Box.Left + Box.Width / 2, Box.Top + 1)));
			}
		}
	}
}
