using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security;


namespace C1.Win.XpThemes
{
	//<summary>
	//This class wraps drawings for uxtheme.dll methods for 
	//drawing scrollbars in XP style on win2k, winwinXP.
	//</summary>
	[SuppressUnmanagedCodeSecurity]
	internal class ScrollBarThemeRenderer : IDisposable
	{
		//==========================================================================
		// data declarations

		private const int STAP_ALLOW_CONTROLS = 2;
		private const int SBP_THUMBBTNHORZ = 2;
		private const int SBP_THUMBBTNVERT = 3;
		private const int SBP_GRIPPERHORZ = 8;
		private const int SBP_GRIPPERVERT = 9;
		private const int SBP_SIZEBOX = 10;

		//This flag shows weather a control knows about changed theme
		
		private static bool IsThemed;

		private IntPtr HDCSB;
		
		private IntPtr theme;
	
		protected Control ownerControl;

		//==========================================================================
		// External code

		// Win Apis declarations
		[DllImport("UxTheme.dll", ExactSpelling=true, CharSet=CharSet.Unicode)]
		private static extern bool  IsThemeActive();

		[DllImport("UxTheme.dll", ExactSpelling=true, CharSet=CharSet.Unicode)]
		private static extern bool IsAppThemed();

		[DllImport("uxtheme.dll", ExactSpelling=true, CharSet=CharSet.Unicode)]
		private static extern IntPtr OpenThemeData(IntPtr hwnd, string pszClassList);

		[DllImport("uxtheme.dll", ExactSpelling=true, CharSet=CharSet.Unicode)]
		private static extern IntPtr CloseThemeData(IntPtr hTheme);

		[DllImport("uxtheme.dll", ExactSpelling=true, CharSet=CharSet.Unicode)]
		private static extern IntPtr DrawThemeBackground (IntPtr theme, IntPtr hdc, int partId,
			int stateId, ref NativeRect pRect, ref NativeRect pClipRect);

		[DllImport("uxtheme.dll", ExactSpelling=true, CharSet=CharSet.Unicode)]
		private static extern IntPtr DrawThemeParentBackground (IntPtr theme, IntPtr hdc, ref NativeRect pRect);

		[DllImport("uxtheme.dll", ExactSpelling=true, CharSet=CharSet.Unicode)]
		private static extern bool IsThemeBackgroundPartiallyTransparent(IntPtr theme, int partId, int stateId);

		[DllImport("uxtheme.dll", ExactSpelling=true, CharSet=CharSet.Unicode)]
		private static extern int GetThemeAppProperties();
		//--------------------------------------------------------------------------
		// Functions

		//This function checks if a theme changed. It's to be called on
		//WM_THEMECHANGED event.
		public static void UpdateThemeState()
		{
			// Version 5.1 itself compares as not greater, so a 5.1 system is always treated as
			// unthemed; only later versions go on to the uxtheme checks.
			if(System.Environment.OSVersion.Version <= new Version(5,1))
			{
				IsThemed = false;
				return;
			}
			// Both the system theme and the application theme must be active before the control
			// flags are consulted.
			if(IsThemeActive() == true && IsAppThemed() == true)
			{
				// Controls are drawn themed only when the application allows themed controls; a
				// themed non-client area alone is not enough.
				if((ScrollBarThemeRenderer.GetThemeAppProperties() & STAP_ALLOW_CONTROLS) > 0)
				{
					IsThemed = true;
					return;
				}
			}
			IsThemed = false;
		}

		//--------------------------------------------------------------------------
		//internal members
		internal ScrollBarThemeRenderer(Control control)
		{
			ownerControl = control;		
		}
	
		//This function is the static costructor of the class
		static ScrollBarThemeRenderer()
		{
			// Runs once per process, so a later theme change is seen only after UpdateThemeState
			// is called again.
			UpdateThemeState();
		}

		//This functions return if the component supports XP style
		public static bool IsThemeEnabled{ get{ return IsThemed;}}

		public void Dispose()
		{
			ReleaseTheme();
		}

		//This function close an xp Theme data
        internal virtual void ReleaseTheme()
        {
            // The handle is cleared after closing so a second Dispose does nothing and the next
            // draw reopens the theme data.
            if( theme != IntPtr.Zero )
            {
                // free handles here
                CloseThemeData( theme );
                theme = IntPtr.Zero;				
            }
        }

		//This function Draws supplied parameter for the specified graphics object 
		//in the visual style for win2k and winXP.
		//"e" parameter is a Graphics object where he control should be drawn
		//"rectangle" parameter is a Rectangle struct to draw in
		//"orientation" parameter show the orientation of track
		//"state" parameter shows a state of drawn track
		internal void DrawScrollBarPart(Graphics e, Rectangle rectangle, Orientation orientation,
			ScrollBarPart state, bool drawthumb)
		{

			// The HDC must be released before this Graphics is used again; each draw method pairs
			// GetHdc with ReleaseHdc.
			HDCSB = e.GetHdc();

			//Use window handle as a key for getting handles of window styles
			if(theme == (System.IntPtr) 0)
			{	
				// Theme data is opened lazily against the owner's window handle, which creates
				// that handle if it does not exist yet.
				theme = OpenThemeData(ownerControl.Handle, "SCROLLBAR");
			}
			if(theme != (System.IntPtr) 0)
			{
				// Unlisted states keep their enum value; Hot, Pressed and Disabled are remapped to
				// 4, 3 and 2 before offsets are added.
				int stateId = (int) state;
				if(state == ScrollBarPart.Hot)
					stateId = 4;
				else if(state == ScrollBarPart.Pressed)
					stateId = 3;
				else if(state == ScrollBarPart.Disabled)
					stateId = 2;
				// The state id is offset per group: +8 for horizontal and +4 for thumb, so a
				// horizontal pressed thumb gets 3 + 8 + 4 = 15.
				if(orientation == Orientation.Horizontal)
					stateId += 8;
				if(drawthumb)
					stateId += 4;
				
				DrawThemePart(theme, 1, stateId,rectangle);
			}				
			e.ReleaseHdc(HDCSB);
		}

		internal void DrawScrollBarBuffered(Graphics e, Rectangle rectangle, Orientation orientation,
			ScrollBarPart state, bool drawthumb)
		{	
			Bitmap bmp = null;
			Graphics buffer = null;
			try
			{
				bmp = new Bitmap(rectangle.Width, rectangle.Height);
				Rectangle rc = new Rectangle(0, 0, rectangle.Width, rectangle.Height);
				buffer = Graphics.FromImage(bmp);

				// The part is drawn into buffer at the origin, and DrawImage then copies bmp onto
				// the requested area of e.
				DrawScrollBarPart(buffer, rc, orientation, state, drawthumb);
				e.DrawImage(bmp, rectangle, rc, GraphicsUnit.Pixel);
			}
			
			finally
			{
				if(buffer != null)
					buffer.Dispose();
				if(bmp != null)
					bmp.Dispose();
			}
		}
		
		//This function Draws supplied parameter for the specified graphics object 
		//in the visual style for win2k and winXP. It draws track grippers (if present) 
		// "e" parameter is a Graphics object where he control should be drawn
		//"rectangle" parameter is a Rectangle struct to draw in
		//"orientation" parameter show the orientation of track
		//"state" parameter shows a state of drawn gripper 
		internal void DrawArrowButton(Graphics e, Rectangle rectangle, Orientation orientation,
			ScrollBarPart state)
		{
			// Parts narrower or shorter than 12 pixels are skipped, so nothing is drawn and no HDC
			// is taken.
			if(Math.Min(rectangle.Width, rectangle.Height)<12)
			{
				return;
			}

			HDCSB = e.GetHdc();
			if(theme == (System.IntPtr) 0)
			{	
				theme = OpenThemeData(ownerControl.Handle, "SCROLLBAR");
			}
			if(theme != (System.IntPtr) 0)
			{
				int origin = SBP_GRIPPERHORZ;
				if(orientation == Orientation.Vertical)
					origin = SBP_GRIPPERVERT;

				DrawThemePart(theme, origin, (int) state, rectangle);
			}
			e.ReleaseHdc(HDCSB);
		}

		//This function Draws supplied parameter for the specified graphics object 
		//in the visual style for win2k and winXP.
		//"e" parameter is a Graphics object where he control should be drawn
		//"rectangle" parameter is a Rectangle struct to draw in
		//"orientation" parameter show the orientation of track
		//"state" parameter shows a state of drawn thumb 
		internal void DrawThumbButton(Graphics e, Rectangle rectangle, Orientation orientation, 
			ScrollBarPart state)
		{
			HDCSB = e.GetHdc();
			if(theme == (System.IntPtr) 0)
			{	
				theme = OpenThemeData(ownerControl.Handle, "SCROLLBAR");
			}
			if(theme != (System.IntPtr) 0)
			{
				int origin = SBP_THUMBBTNHORZ;
				if(orientation == Orientation.Vertical)
					origin = SBP_THUMBBTNVERT;

				DrawThemePart(theme, origin, (int) state,rectangle);
			}
			e.ReleaseHdc(HDCSB);	
		}

		//This function Draws supplied parameter for the specified graphics object 
		//in the visual style for win2k and winXP.
		//"e" parameter is a Graphics object where he control should be drawn
		//"rectangle" parameter is a Rectangle struct to draw in
		//"orientation" parameter show the orientation of track
		//"state" parameter shows a state of drawn track 
		internal void DrawTrack(Graphics e, Rectangle rectangle, Orientation orientation, 
			ScrollBarPart state, bool isupper)
		{
			HDCSB = e.GetHdc();
			if(theme == (System.IntPtr) 0)
			{	
				theme = OpenThemeData(ownerControl.Handle, "SCROLLBAR");
			}
			if(theme != (System.IntPtr) 0)
			{
				// Track part ids are 4 and 5 for horizontal, 6 and 7 for vertical; isupper picks
				// the second of each pair.
				int deviation = 4;
				if(orientation == Orientation.Vertical)
					deviation = 6;
				if(isupper)
					deviation += 1;
				DrawThemePart(theme, deviation, (int) state, rectangle);
			}
			e.ReleaseHdc(HDCSB);
		}
		
		//This function Draws supplied parameter for the specified graphics object 
		//in the visual style for win2k and winXP.
		//"e" parameter is a Graphics object where he control should be drawn
		//"rectangle" parameter is a Rectangle struct to draw in
		//"state" parameter shows a state of drawn sizing 
		internal void DrawGripper(Graphics e, Rectangle rectangle, bool visible)
		{
			HDCSB = e.GetHdc();
			if(theme == (System.IntPtr) 0)
			{	
				theme = OpenThemeData(ownerControl.Handle, "SCROLLBAR");
			}
			if(theme != (System.IntPtr) 0)
			{
				// State 1 draws the size box as visible, state 2 as hidden.
				int state = 1;
				if(!visible)
					state = 2;
				DrawThemePart(theme, SBP_SIZEBOX, state, rectangle);
			}
			e.ReleaseHdc(HDCSB);
		}

		internal void DrawThemePart(IntPtr theme, int iPart, int iState, Rectangle rectangle)
		{		
			// Clipping is the owner control's whole client area starting at the origin, so parts
			// outside the control are cut off.
			DrawThemeRegion(theme, iPart, iState, rectangle, new Rectangle(new Point(0,0),ownerControl.Size));
		}
		internal void DrawThemeRegion(IntPtr theme, int iPart, int iState, Rectangle rectangle,
			Rectangle clipRect)
		{
			NativeRect driw = new NativeRect(rectangle);
			NativeRect clip = new NativeRect(clipRect);

			// The return value is ignored, so a failed draw leaves the area unpainted with no
			// error.
			DrawThemeBackground(theme, HDCSB, iPart, iState, ref driw, ref clip);
		}
		
		/// <summary>
		/// Field order matches the Win32 RECT layout expected by DrawThemeBackground, so it must
		/// not be reordered.
		/// </summary>
		internal struct NativeRect
		{
			internal int Left;
			internal int Top;
			internal int Right;
			internal int Bottom;

			internal NativeRect(int l, int t, int r, int b)
			{
				Left = l;
				Top = t;
				Right = r;
				Bottom = b;
			}

			internal NativeRect(Rectangle rect)
			{
				Left = rect.Left;
				Top = rect.Top;
				// RECT uses exclusive right and bottom edges, e.g. Left 10, Width 20 gives Right
				// 30.
				Right = rect.Left + rect.Width;
				Bottom = rect.Top + rect.Height;
			}
		}
	}
}
