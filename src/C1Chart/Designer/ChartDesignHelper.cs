/*
 * Helpers for a chart editing UI, built around static state. ChartDesignHelper is a static toolbox
 * with several jobs: it lists the bindable field names of a control's data source, draws grayscale
 * images, legend swatches and rounded rectangles, classifies chart types, supplies the data-column
 * labels for each chart type, and keeps pop-up forms on screen. DropDownEditorContext and
 * ChartTypeDescriptorContext are small ITypeDescriptorContext implementations that let type
 * converters and UI editors run outside a full host. ChartImageResources loads sets of numbered
 * PNG resources through ChartDesignHelper.LoadEmbeddedImages and caches each set in a static
 * field. All shared state is static and is filled on first use: the grayscale attributes, the
 * label arrays with their localization flag, and the image caches.
 */
namespace C1.Win.C1Chart.Designer {
    /// <summary>
    /// Holds no instance state; every member is static, and the static fields are built lazily on
    /// the first call that needs them and then shared by all later callers.
    /// </summary>
    internal class ChartDesignHelper {
        /// <summary>
        /// Returns the names of the fields that can be charted from the control's DataSource, or
        /// null when there are none or the lookup fails as a whole. Fields of type float, double,
        /// DateTime, short, int, long, string or decimal are listed by display name. For any other
        /// field, the method treats the field as a child list and adds one "Parent.Child" name for
        /// each scalar child field. For example, fields Year (int) and Orders (a list whose items
        /// have Amount as a double) give "Year" and "Orders.Amount".
        /// </summary>
        public static string[] GetDataSourceFieldNames(System.Windows.Forms.Control control)
        {
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
            // A null control falls straight through to the final count check and yields null.
            if (control != null)
            {
                // The property is found by the string "DataSource" through TypeDescriptor, so any
                // control type that exposes a property with that name works here, not only one
                // base class.
                System.ComponentModel.PropertyDescriptorCollection properties = System.ComponentModel.TypeDescriptor.GetProperties(control);
                System.ComponentModel.PropertyDescriptor descriptor = properties["DataSource"];
                if (descriptor != null)
                {
                    object dataSource = descriptor.GetValue(control);
                    if (dataSource != null)
                    {
                        // An empty data member asks the binding context for the manager of the
                        // data source itself. The "as" cast leaves manager null when the source is
                        // bound through a PropertyManager, as with a single object rather than a
                        // list, and then no names are gathered.
                        System.Windows.Forms.CurrencyManager manager = control.BindingContext[dataSource, ""] as System.Windows.Forms.CurrencyManager;
                        if (manager != null)
                        {
                            try
                            {
                                // Any exception from reading the item properties or from walking
                                // them, outside the inner per-field try, is handled by the outer
                                // catch, which discards every name already gathered.
                                System.ComponentModel.PropertyDescriptorCollection props = manager.GetItemProperties();
                                foreach (System.ComponentModel.PropertyDescriptor prop in props)
                                {
                                    try
                                    {
                                        // This scalar-type test appears three times in this
                                        // method. A change to the accepted types has to be made in
                                        // all three places, or top-level fields, child fields and
                                        // the error path will disagree.
                                        if (prop.PropertyType == typeof(float) || prop.PropertyType == typeof(double) ||
                                            prop.PropertyType == typeof(System.DateTime) || prop.PropertyType == typeof(short) ||
                                            prop.PropertyType == typeof(int) || prop.PropertyType == typeof(long) ||
                                            prop.PropertyType == typeof(string) || prop.PropertyType == typeof(decimal))
                                        {
                                            arrayList.Add(prop.DisplayName);
                                        }
                                        else
                                        {
                                            // The child manager is looked up with the field's
                                            // display name as the data member. This works only
                                            // where the display name equals the binding name. The
                                            // direct cast throws if the binding context returns a
                                            // non-currency manager, and the inner catch then
                                            // handles the exception.
                                            System.Windows.Forms.CurrencyManager manager2 = (System.Windows.Forms.CurrencyManager)control.BindingContext[dataSource, prop.DisplayName];
                                            System.ComponentModel.PropertyDescriptorCollection props2 = manager2.GetItemProperties();
                                            foreach (System.ComponentModel.PropertyDescriptor prop2 in props2)
                                            {
                                                if (prop2.PropertyType == typeof(float) || prop2.PropertyType == typeof(double) ||
                                                    prop2.PropertyType == typeof(System.DateTime) || prop2.PropertyType == typeof(short) ||
                                                    prop2.PropertyType == typeof(int) || prop2.PropertyType == typeof(long) ||
                                                    prop2.PropertyType == typeof(string) || prop2.PropertyType == typeof(decimal))
                                                {
                                                    // Child names are joined with a dot, the same
                                                    // navigation-path form that BindingContext accepts
                                                    // as a data member.
                                                    arrayList.Add(prop.DisplayName + "." + prop2.DisplayName);
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        // The error path for a single field. Any child names added
                                        // before the failure stay in the list, and the loop moves
                                        // on to the next field. A scalar field reaches here only
                                        // if adding its name threw, and then it is retried once.
                                        if (prop.PropertyType == typeof(float) || prop.PropertyType == typeof(double) ||
                                            prop.PropertyType == typeof(System.DateTime) || prop.PropertyType == typeof(short) ||
                                            prop.PropertyType == typeof(int) || prop.PropertyType == typeof(long) ||
                                            prop.PropertyType == typeof(string) || prop.PropertyType == typeof(decimal))
                                        {
                                            arrayList.Add(prop.DisplayName);
                                            continue;
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                // Clearing the list makes the method report null rather than a
                                // partial field list when the whole enumeration fails.
                                arrayList.Clear();
                            }
                        }
                    }
                }
            }
            // An empty result is reported as null, not as a zero-length array, so callers must
            // test for null.
            if (arrayList.Count > 0)
            {
                return (string[])arrayList.ToArray(typeof(string));
            }
            return null;
        }
        /// <summary>
        /// Asks the TypeConverter of the control's DataSource property for its standard values,
        /// using the caller's context. The result is returned as an object array, or null when the
        /// control, the property or the values are missing or the list is empty.
        /// </summary>
        public static object[] GetStandardDataSourceValues(System.Windows.Forms.Control control, System.ComponentModel.ITypeDescriptorContext context)
        {
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
            if (control != null)
            {
                System.ComponentModel.PropertyDescriptorCollection properties = System.ComponentModel.TypeDescriptor.GetProperties(control);
                System.ComponentModel.PropertyDescriptor descriptor = properties["DataSource"];
                if (descriptor != null)
                {
                    // The values depend on the converter and on the context passed in. For
                    // example, a converter may use the context's Container to find candidate
                    // sources, so a context with no container can yield nothing.
                    System.Collections.ICollection values = descriptor.Converter.GetStandardValues(context);
                    if (values != null)
                    {
                        arrayList.AddRange(values);
                    }
                }
            }
            if (arrayList.Count > 0)
            {
                return (object[])arrayList.ToArray(typeof(object));
            }
            return null;
        }
        /// <summary>
        /// Shared by both DrawGrayscaleImage overloads. Whichever overload runs first builds it,
        /// and it is never rebuilt or disposed afterwards.
        /// </summary>
        private static System.Drawing.Imaging.ImageAttributes grayscaleAttributes = null;
        /// <summary>
        /// Draws the image at (x, y) at its own pixel size through the shared grayscale attributes.
        /// </summary>
        public static void DrawGrayscaleImage(System.Drawing.Graphics graphics, System.Drawing.Image image, int x, int y)
        {
            if (grayscaleAttributes == null)
            {
                grayscaleAttributes = new System.Drawing.Imaging.ImageAttributes();
                // The matrix rows are applied as weights. Each of the output red, green and blue
                // channels becomes 0.3*R + 0.59*G + 0.11*B of the source pixel, so all three
                // channels end up equal. For example, pure red (255,0,0) maps to about (76,76,76),
                // and pure green maps to about (150,150,150). Alpha passes through unchanged.
                float[][] array = new float[6][];
                array[0] = new float[] {
								0.3f,
								0.3f,
								0.3f,
								0f,
						0f};
                array[1] = new float[] {
								0.59f,
								0.59f,
								0.59f,
								0f,
						0f};
                array[2] = new float[] {
								0.11f,
								0.11f,
								0.11f,
								0f,
						0f};
                array[3] = new float[] {
								0f,
								0f,
								0f,
								1f,
						0f,
								0f};
                array[4] = new float[] {
								0f,
								0f,
								0f,
								0f,
						1f,
								0f};
                array[5] = new float[] {
								0f,
								0f,
								0f,
								0f,
						0f,
								1f};
                System.Drawing.Imaging.ColorMatrix matrix = new System.Drawing.Imaging.ColorMatrix(array);
                grayscaleAttributes.SetColorMatrix(matrix);
                // The color key makes pixels that are exactly white fully transparent when drawn,
                // so white image backgrounds do not cover what lies underneath.
                grayscaleAttributes.SetColorKey(System.Drawing.Color.White, System.Drawing.Color.White);
            }
            // The source rectangle is always the whole image in pixels and the destination has the
            // same size, so no scaling takes place.
            graphics.DrawImage(image, new System.Drawing.Rectangle(x, y, image.Width,
                  image.Height), 0, 0, image.Width, image.Height, System.Drawing.GraphicsUnit.Pixel, grayscaleAttributes);
        }
        /// <summary>
        /// The same as the overload above, except that the whole image is stretched or shrunk to
        /// fill the given width and height at (x, y).
        /// </summary>
        public static void DrawGrayscaleImage(System.Drawing.Graphics graphics, System.Drawing.Image image, int x, int y, int width, int height)
        {
            // This block is identical to the one in the other overload. Whichever runs first fills
            // the shared field, so both blocks must build the same matrix and color key.
            if (grayscaleAttributes == null)
            {
                grayscaleAttributes = new System.Drawing.Imaging.ImageAttributes();
                float[][] array = new float[6][];
                array[0] = new float[] {
								0.3f,
								0.3f,
								0.3f,
								0f,
						0f};
                array[1] = new float[] {
								0.59f,
								0.59f,
								0.59f,
								0f,
						0f};
                array[2] = new float[] {
								0.11f,
								0.11f,
								0.11f,
								0f,
						0f};
                array[3] = new float[] {
								0f,
								0f,
								0f,
								1f,
						0f,
								0f};
                array[4] = new float[] {
								0f,
								0f,
								0f,
								0f,
						1f,
								0f};
                array[5] = new float[] {
								0f,
								0f,
								0f,
								0f,
						0f,
								1f};
                System.Drawing.Imaging.ColorMatrix matrix = new System.Drawing.Imaging.ColorMatrix(array);
                grayscaleAttributes.SetColorMatrix(matrix);
                grayscaleAttributes.SetColorKey(System.Drawing.Color.White, System.Drawing.Color.White);
            }
            graphics.DrawImage(image, new System.Drawing.Rectangle(x, y, width, height), 0, 0, image.Width,
                image.Height, System.Drawing.GraphicsUnit.Pixel, grayscaleAttributes);
        }
        /// <summary>
        /// Decides whether a group's legend swatch is drawn as a filled box or as a line with
        /// symbols. Pie, Bar, Area, HiLo, HiLoOpenClose, Candle and Gantt are always filled. Radar
        /// is filled only when its Filled flag is set, and XYPlot only when the group uses 3D and
        /// the plot area's view is in 3D. Every other type is drawn as a line.
        /// </summary>
        public static bool IsFilledChart(ChartGroup group)
        {
            bool result = false;
            switch (group.ChartType)
            {
                case Chart2DTypeEnum.Pie:
                case Chart2DTypeEnum.Bar:
                case Chart2DTypeEnum.Area:
                case Chart2DTypeEnum.HiLo:
                case Chart2DTypeEnum.HiLoOpenClose:
                case Chart2DTypeEnum.Candle:
                case Chart2DTypeEnum.Gantt:
                    {
                        result = true;
                        break;
                    }

                case Chart2DTypeEnum.Radar:
                    {
                        if (group.Radar.Filled)
                        {
                            result = true;
                            break;
                        }

                        break;
                    }

                case Chart2DTypeEnum.XYPlot:
                    {
                        // Both conditions are needed: a group with Use3D on a plot area that is
                        // not currently 3D still counts as a line chart.
                        if (group.Use3D && group._chart._chartarea.GetPlotArea().view3D.Is3D)
                        {
                            result = true;
                            break;
                        }
                        break;
                    }
            }
            return result;
        }
        /// <summary>
        /// Paints one legend entry for a series into the given bounds. A filled chart type gets a
        /// shaded box with a border. Any other type gets a horizontal line in the series line
        /// style, plus two symbols. The backColor argument is not used by this method.
        /// </summary>
        public static void DrawLegendSymbol(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds,
            ChartDataSeries series, ChartGroup group, System.Drawing.Color borderColor, System.Drawing.Color backColor)
        {
            if (IsFilledChart(group))
            {
                // The brush is created for the full bounds before they are shrunk, so gradient or
                // texture fills are laid out against the original rectangle.
                System.Drawing.Brush brush = series.FillStyle.GetBrush(bounds);
                // A negative inflate moves each side inward, so a fifth of the width is removed on
                // the left and on the right. For example, bounds of 20x10 at (0,0) become 12x6 at
                // (4,2).
                bounds.Inflate(-bounds.Width / 5, -bounds.Height / 5);
                graphics.FillRectangle(brush, bounds);
                System.Drawing.Pen pen = new System.Drawing.Pen(borderColor);
                graphics.DrawRectangle(pen, bounds);
                pen.Dispose();
            }
            else
            {
                // The line runs across the full width at the vertical middle. The cast to
                // DashStyle relies on the pattern values lining up numerically with GDI+ dash
                // styles.
                if (series.LineStyle.Pattern != LinePatternEnum.None)
                {
                    System.Drawing.Pen pen = new System.Drawing.Pen(series.LineStyle.Color, series.LineStyle.Thickness);
                    pen.DashStyle = (System.Drawing.Drawing2D.DashStyle)series.LineStyle.Pattern;
                    graphics.DrawLine(pen, bounds.X, bounds.Y + bounds.Height / 2, bounds.X + bounds.Width, bounds.Y + bounds.Height / 2);
                    pen.Dispose();
                }
                // A shape value of zero is treated as no symbol, so only the line, if any, is
                // drawn.
                if ((int)(series.SymbolStyle.Shape) != 0)
                {
                    C1.Win.C1ChartBase.SymbolRenderer drawer = new C1.Win.C1ChartBase.SymbolRenderer((C1.Win.C1ChartBase.SymbolShapeEnum)series.
            SymbolStyle.Shape, series.SymbolStyle.Color, series.SymbolStyle.Size);
                    // The outline is applied only when an outline color is set. Otherwise the
                    // renderer keeps its own default border.
                    if (!series.SymbolStyle.OutlineColor.IsEmpty)
                    {
                        drawer.BorderColor = series.SymbolStyle.OutlineColor;
                        drawer.BorderWidth = series.SymbolStyle.OutlineWidth;
                    }
                    // The symbol size is capped at 12 and the border width at 2, so large series
                    // symbols still fit a small legend swatch. A size of 20 is drawn as 12.
                    if (drawer.Size > 12)
                    {
                        drawer.Size = 12;
                    }
                    if (drawer.BorderWidth > 2)
                    {
                        drawer.BorderWidth = 2;
                    }
                    // Two copies of the symbol are drawn, at one third and two thirds of the width
                    // on the middle line. For bounds 30 wide at x = 0, they fall at x = 10 and x =
                    // 20.
                    drawer.DrawShape(graphics, new System.Drawing.PointF(bounds.X + bounds.Width / 3, bounds.Y + bounds.Height / 2));
                    drawer.DrawShape(graphics, new System.Drawing.PointF(bounds.X + 2 * bounds.Width / 3, bounds.Y + bounds.Height / 2));
                    drawer.ReleaseResources();
                }
            }
        }
        /// <summary>
        /// Returns a new bitmap of the given size, cleared to backColor, with the legend swatch
        /// drawn across its whole area. The caller owns the bitmap and is responsible for disposing
        /// it.
        /// </summary>
        public static System.Drawing.Bitmap CreateLegendBitmap(System.Drawing.Size size, ChartDataSeries series,
            ChartGroup group, System.Drawing.Color borderColor, System.Drawing.Color backColor)
        {
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(size.Width, size.Height);
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap);
            graphics.Clear(backColor);
            DrawLegendSymbol(graphics, new System.Drawing.Rectangle(System.Drawing.Point.Empty, size), series, group,
                borderColor, backColor);
            graphics.Dispose();
            return bitmap;
        }
        /// <summary>
        /// Reports false for Pie, Bubble, HiLo, HiLoOpenClose, Candle and Gantt, and true for every
        /// other chart type, including values added to the enum later.
        /// </summary>
        public static bool SupportsStandardAxes(Chart2DTypeEnum chartType)
        {
            switch (chartType)
            {
                case Chart2DTypeEnum.Pie:
                case Chart2DTypeEnum.Bubble:
                case Chart2DTypeEnum.HiLo:
                case Chart2DTypeEnum.HiLoOpenClose:
                case Chart2DTypeEnum.Candle:
                case Chart2DTypeEnum.Gantt:
                    {
                        return false;
                    }

                default:
                    {
                        return true;
                    }
            }
        }
        /// <summary>
        /// The opposite default to the method above: only XYPlot, Pie, Bar, Area and Gantt return
        /// true, and any other type, including new ones, returns false.
        /// </summary>
        public static bool IsPlainChartType(Chart2DTypeEnum chartType)
        {
            switch (chartType)
            {
                case Chart2DTypeEnum.XYPlot:
                case Chart2DTypeEnum.Pie:
                case Chart2DTypeEnum.Bar:
                case Chart2DTypeEnum.Area:
                case Chart2DTypeEnum.Gantt:
                    {
                        return true;
                    }
            }
            return false;
        }
        /// <summary>
        /// True only when the group has 3D turned on and its chart type is one of the plain types
        /// listed above.
        /// </summary>
        public static bool IsFilled3D(ChartGroup group)
        {
            return group.Use3D && IsPlainChartType(group.ChartType);
        }
        /// <summary>
        /// Set once the label arrays below have been rewritten with localized text, so the rewrite
        /// happens only on the first call to GetAxisLabelNames.
        /// </summary>
        private static bool labelsLocalized = false;
        /// <summary>
        /// The label arrays hold the names of the data columns for each chart type, one entry per
        /// data array. Their parenthesised English words are replaced in place by localized text on
        /// first use.
        /// </summary>
        private static string[] bubbleLabels = new string[]{"X",
					"Y",
					"Y1 (Size)"};
        private static string[] hiLoLabels = new string[]
				{"X",
					"Y (High)",
					"Y1 (Low)"};
        private static string[] hiLoOpenCloseLabels = new string[]
				{"X",
					"Y (High)",
					"Y1 (Low)",
					"Y2 (Open)",
					"Y3 (Close)"};
        private static string[] radarLabels = new string[]
				{"X (Item)",
					"Y (Radius)"};
        private static string[] polarLabels = new string[]
				{"X (Angle)",
					"Y (Radius)"};
        /// <summary>
        /// The default and Gantt labels are never localized; they keep the text written here.
        /// </summary>
        private static string[] defaultLabels = new string[]{"X",
					"Y"};
        private static string[] ganttLabels = new string[]{"X",
					"Y (Start)",
					"Y1 (Finish)"};
        /// <summary>
        /// Returns the data-column labels for a chart type: Bubble, HiLo, HiLoOpenClose and Candle,
        /// Radar, Polar and Gantt each have their own set, and every other type gets "X" and "Y".
        /// The arrays returned are the shared static instances, not copies. Any change a caller
        /// makes to them shows up in every later result.
        /// </summary>
        public static string[] GetAxisLabelNames(Chart2DTypeEnum chartType)
        {
            // Localization is done once per process with the texts found at that time, so a later
            // change of UI language is not reflected.
            if (!labelsLocalized)
            {
                // Only the word in parentheses is localized; the "Y1" prefix stays fixed. For
                // example, if the localizer returns "Size", the entry becomes "Y1 (Size)".
                bubbleLabels[2] = string.Format("Y1 ({0})", C1.Util.Localization.ControlLocalizer.GetString("Size"));
                hiLoLabels[1] = string.Format("Y ({0})", C1.Util.Localization.ControlLocalizer.GetString("High"));
                hiLoLabels[2] = string.Format("Y1 ({0})", C1.Util.Localization.ControlLocalizer.GetString("Low"));
                // HiLoOpenClose reuses the already localized High and Low labels, so these lines
                // must run after the hiLoLabels assignments.
                hiLoOpenCloseLabels[1] = hiLoLabels[1];
                hiLoOpenCloseLabels[2] = hiLoLabels[2];
                hiLoOpenCloseLabels[3] = string.Format("Y2 ({0})", C1.Util.Localization.ControlLocalizer.GetString("Open"));
                hiLoOpenCloseLabels[4] = string.Format("Y3 ({0})", C1.Util.Localization.ControlLocalizer.GetString("Close"));
                radarLabels[0] = string.Format("X ({0})", C1.Util.Localization.ControlLocalizer.GetString("Item"));
                radarLabels[1] = string.Format("Y ({0})", C1.Util.Localization.ControlLocalizer.GetString("Radius"));
                polarLabels[0] = string.Format("X ({0})", C1.Util.Localization.ControlLocalizer.GetString("Angle"));
                // Polar reuses Radar's localized radius label, so this line must follow the
                // radarLabels assignments.
                polarLabels[1] = radarLabels[1];
                labelsLocalized = true;
            }
            switch (chartType)
            {
                case Chart2DTypeEnum.Bubble:
                    {
                        return bubbleLabels;
                    }

                case Chart2DTypeEnum.HiLo:
                    {
                        return hiLoLabels;
                    }

                // Candle charts use the same five columns as HiLoOpenClose and get the same array.
                case Chart2DTypeEnum.HiLoOpenClose:
                case Chart2DTypeEnum.Candle:
                    {
                        return hiLoOpenCloseLabels;
                    }

                case Chart2DTypeEnum.Radar:
                    {
                        return radarLabels;
                    }

                case Chart2DTypeEnum.Polar:
                    {
                        return polarLabels;
                    }

                case Chart2DTypeEnum.Gantt:
                    {
                        return ganttLabels;
                    }
            }
            return defaultLabels;
        }
        /// <summary>
        /// Opens the form just below the control, keeping it inside the working area of the screen
        /// that holds the control. A null control leaves the form where it is.
        /// </summary>
        public static void PositionFormBelow(System.Windows.Forms.Control control, System.Windows.Forms.Form form)
        {
            if (control != null)
            {
                // The form's top-left corner goes to the control's bottom-left corner in screen
                // coordinates.
                form.Location = control.PointToScreen(new System.Drawing.Point(0, control.Height));
                System.Drawing.Rectangle rectangle = System.Windows.Forms.Screen.GetWorkingArea(control);
                if (form.Location.X < rectangle.Left)
                {
                    form.Location = new System.Drawing.Point(rectangle.Left, form.Location.Y);
                }
                // The right-edge check runs after the left-edge check. A form wider than the
                // working area therefore ends up aligned to the right edge, with its left side off
                // screen.
                if (form.Location.X + form.Size.Width > rectangle.Right)
                {
                    form.Location = new System.Drawing.Point(rectangle.Right - form.Size.Width,
                        form.Location.Y);
                }
                // If the form would extend past the bottom, it is moved above the control instead.
                // For example, with the control's top at screen y 700, its height 20, the form's
                // height 200 and the working area's bottom at 800, the first try is y 720, and 720
                // + 200 = 920 > 800, so y becomes 700 - 200 = 500. The new top is not checked
                // against the top of the screen.
                if (form.Location.Y + form.Size.Height > rectangle.Bottom)
                {
                    System.Drawing.Point point = control.PointToScreen(new System.Drawing.Point(0, 0));
                    form.Location = new System.Drawing.Point(form.Location.X, point.Y - form.Size.Height);
                }
            }
        }
        /// <summary>
        /// Moves the form so that it lies within the working area of the control's screen. Each
        /// edge is corrected in turn: left, then right, then top, then bottom.
        /// </summary>
        public static void KeepFormInWorkingArea(System.Windows.Forms.Control control, System.Windows.Forms.Form form)
        {
            System.Drawing.Rectangle workingArea = System.Windows.Forms.Screen.GetWorkingArea(control);
            if (form.Location.X < workingArea.Left)
            {
                form.Location = new System.Drawing.Point(workingArea.Left, form.Location.Y);
            }
            // Because the right edge is checked after the left edge, a form wider than the area
            // ends up right-aligned. In the same way, a form taller than the area ends up
            // bottom-aligned.
            if (form.Location.X + form.Size.Width > workingArea.Right)
            {
                form.Location = new System.Drawing.Point(workingArea.Right - form.Size.Width, form.Location.Y);
            }
            if (form.Location.Y < workingArea.Top)
            {
                form.Location = new System.Drawing.Point(form.Location.X, workingArea.Top);
            }
            if (form.Location.Y + form.Size.Height > workingArea.Bottom)
            {
                form.Location = new System.Drawing.Point(form.Location.X, workingArea.Bottom - form.Size.Height);
            }
        }
        /// <summary>
        /// Limits value to the range [min, max]. The lower bound is tested first, so if min &gt;
        /// max, values below min return min. For example, Clamp(5, 10, 0) returns 10.
        /// </summary>
        public static int Clamp(int value, int min, int max)
        {
            if (value < min)
            {
                return min;
            }
            if (value > max)
            {
                return max;
            }
            return value;
        }
        /// <summary>
        /// Writes each image in the list to a PNG file named baseName-index.png, relative to the
        /// current directory when baseName has no path. This is the same name-index.png pattern
        /// that LoadEmbeddedImages reads back.
        /// </summary>
        public static void SaveImageListToFiles(System.Windows.Forms.ImageList imageList, string baseName)
        {
            for (int i = 0; i < imageList.Images.Count; i++)
            {
                string fileName = string.Format("{0}-{1}.png", baseName, i);
                imageList.Images[i].Save(fileName, System.Drawing.Imaging.ImageFormat.Png);
            }
        }
        /// <summary>
        /// Loads count images from manifest resources named
        /// "C1.Win.C1Chart.Designer2.Images.name-0.png", "name-1.png" and so on. The result is all
        /// or nothing: a single missing resource or any exception returns null, not a partial
        /// array. A count of 0 returns an empty array.
        /// </summary>
        public static System.Drawing.Image[] LoadEmbeddedImages(System.Reflection.Assembly assembly, string name,
            int count)
        {
            try
            {
                System.Drawing.Image[] images = new System.Drawing.Image[count];
                string rootNamespace = "C1.Win.C1Chart";
                // The namespace part of the resource name is fixed here rather than derived from
                // the assembly. Resource names must match this exact prefix.
                string prefix = rootNamespace + ".Designer2." + ("Images." + name) + "-";
                for (int i = 0; i < count; i++)
                {
                    System.IO.Stream stream = assembly.GetManifestResourceStream(prefix + i.ToString() +
                        ".png");
                    // Stops at the first missing index. For example, with count 6 and only -0 to
                    // -4 embedded, the method returns null.
                    if (stream == null)
                    {
                        return null;
                    }
                    images[i] = new System.Drawing.Bitmap(stream);
                    stream.Close();
                }
                return images;
            }
            catch
            {
                // Callers use null to mean that the set is unavailable; the caching getters in
                // ChartImageResources then try to load it again on their next call.
                return null;
            }
        }
        /// <summary>
        /// Replaces the contents of the image list with the given images in order, using 24-bit
        /// color. A null array leaves the list as it was, which matches the null that
        /// LoadEmbeddedImages returns on failure.
        /// </summary>
        public static void FillImageList(System.Windows.Forms.ImageList imageList, System.Drawing.Image[] images)
        {
            if (images == null)
            {
                return;
            }
            imageList.Images.Clear();
            imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            for (int i = 0; i < images.Length; i++)
            {
                imageList.Images.Add(images[i]);
            }
        }
        /// <summary>
        /// Fills and then outlines a rectangle with rounded corners of the given radius, using
        /// anti-aliasing. A null brush skips the fill and a null pen skips the outline. The
        /// caller's smoothing mode is restored before the method returns.
        /// </summary>
        public static void DrawRoundedRectangle(System.Drawing.Graphics graphics, System.Drawing.Brush brush, System.Drawing.Pen
            pen, System.Drawing.RectangleF rect, int radius)
        {
            System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
            // Each corner arc is drawn inside a square whose side is twice the radius.
            int diameter = radius * System.Convert.ToInt32(2);
            // The path goes clockwise: the top-left arc starts at 180 degrees, then come the top
            // edge, the top-right arc at 270 degrees, the right edge, the bottom-right arc at 0
            // degrees, the bottom edge and the bottom-left arc at 90 degrees. Each arc sweeps 90
            // degrees. For the rectangle (0,0,100,50) with radius 10, the top edge runs from x =
            // 10 to x = 90.
            graphicsPath.AddArc(rect.Left, rect.Top, diameter, diameter, 180f, 90f);
            graphicsPath.AddLine(rect.Left + radius, rect.Top, rect.Right - radius, rect.Top);
            graphicsPath.AddArc(rect.Right - diameter, rect.Top, diameter, diameter, 270f, 90f);
            graphicsPath.AddLine(rect.Right, rect.Top + radius, rect.Right, rect.Bottom - radius);
            graphicsPath.AddArc(rect.Right - diameter, rect.Bottom - diameter, diameter, diameter, 0f, 90f);
            graphicsPath.AddLine(rect.Right - radius, rect.Bottom, rect.Left + radius, rect.Bottom);
            graphicsPath.AddArc(rect.Left, rect.Bottom - diameter, diameter, diameter, 90f, 90f);
            graphicsPath.AddLine(rect.Left, rect.Bottom - radius, rect.Left, rect.Top + radius);
            // The current smoothing mode is saved so that anti-aliasing applies only to this shape
            // and not to later drawing on the same Graphics.
            System.Drawing.Drawing2D.SmoothingMode smoothingMode = graphics.SmoothingMode;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            if (brush != null)
            {
                graphics.FillPath(brush, graphicsPath);
            }
            if (pen != null)
            {
                graphics.DrawPath(pen, graphicsPath);
            }
            graphics.SmoothingMode = smoothingMode;
            graphicsPath.Dispose();
        }
        /// <summary>
        /// Collects every image the chart shows in one array: the chart label images at indexes 0
        /// to count-1, then the header image at count and the footer image at count+1. For example,
        /// three labels give an array of length 5. Entries are the images themselves, or null where
        /// none is set.
        /// </summary>
        public static System.Drawing.Image[] GetChartImages(C1Chart chart)
        {
            ChartLabels labels = chart.ChartLabels;
            int count = labels.Count;
            System.Drawing.Image[] array = new System.Drawing.Image[count + 2];
            for (int i = 0; i < count; i++)
            {
                array[i] = labels[i].Image;
            }
            array[count] = chart.Header.Image;
            array[count + 1] = chart.Footer.Image;
            return array;
        }
        /// <summary>
        /// Applies an array laid out as GetChartImages returns it. The array is ignored when it is
        /// null or when its length is not the current label count plus 2, for example after labels
        /// were added or removed since it was captured.
        /// </summary>
        public static void SetChartImages(C1Chart chart, System.Drawing.Image[] images)
        {
            if (images != null)
            {
                ChartLabels labels = chart.ChartLabels;
                int count = labels.Count;
                if (images.Length == count + 2)
                {
                    for (int i = 0; i < count; i++)
                    {
                        // Images are compared by reference and assigned only where they differ, so
                        // unchanged entries do not trigger their property setters.
                        if (labels[i].Image != images[i])
                        {
                            labels[i].Image = images[i];
                        }
                    }
                    if (chart.Header.Image != images[count])
                    {
                        chart.Header.Image = images[count];
                    }
                    if (chart.Footer.Image != images[count + 1])
                    {
                        chart.Footer.Image = images[count + 1];
                    }
                }
            }
        }
    }
    /// <summary>
    /// Serves both as the type-descriptor context and as the editor service when a UITypeEditor is
    /// run outside a host. Modal dialogs are shown owned by the form passed in. The drop-down
    /// methods do nothing, and the context reports no container, instance or property.
    /// </summary>
    internal class DropDownEditorContext : System.Windows.Forms.Design.IWindowsFormsEditorService, System.ComponentModel.ITypeDescriptorContext
    {
        private System.Windows.Forms.Form ownerForm;
        public DropDownEditorContext(System.Windows.Forms.Form owner)
        {
            this.ownerForm = owner;
        }
        /// <summary>
        /// Answers only for IWindowsFormsEditorService, returning itself. Every other service
        /// request gets null, so an editor that needs other services receives nothing here.
        /// </summary>
        public object GetService(System.Type serviceType)
        {
            if (serviceType == typeof(System.Windows.Forms.Design.IWindowsFormsEditorService))
            {
                return this;
            }
            return null;
        }
        /// <summary>
        /// The dialog is shown modally with the stored form as its owner, and its result is passed
        /// back to the editor.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.Form dialog)
        {
            return dialog.ShowDialog(this.ownerForm);
        }
        /// <summary>
        /// Both drop-down methods are empty, so a control an editor asks to show in a drop-down is
        /// never displayed. Only editors that use ShowDialog can present UI through this context.
        /// </summary>
        public void CloseDropDown()
        {
        }
        public void DropDownControl(System.Windows.Forms.Control control)
        {
        }
        System.ComponentModel.IContainer System.ComponentModel.ITypeDescriptorContext.Container
        {
            get { return null; }
        }
        object System.ComponentModel.ITypeDescriptorContext.Instance
        {
            get { return null; }
        }
        System.ComponentModel.PropertyDescriptor System.ComponentModel.ITypeDescriptorContext.PropertyDescriptor
        {
            get { return null; }
        }
        public void OnComponentChanged()
        {
        }
        /// <summary>
        /// Always returns true, which allows every change that an editor asks to make.
        /// </summary>
        public bool OnComponentChanging()
        {
            return true;
        }
    }
    /// <summary>
    /// Type-descriptor context built either from a ChartDesigner or from a component; the
    /// constructor chosen sets exactly one of the two fields. Services are available only in the
    /// designer form, and a container only in the component form.
    /// </summary>
    internal class ChartTypeDescriptorContext : System.ComponentModel.ITypeDescriptorContext
    {
        private ChartDesigner designer;
        private System.ComponentModel.IComponent component;
        public ChartTypeDescriptorContext(ChartDesigner chartDesigner)
        {
            this.designer = chartDesigner;
        }
        public ChartTypeDescriptorContext(System.ComponentModel.IComponent owner)
        {
            this.component = owner;
        }
        /// <summary>
        /// With the component form, the component's site supplies the container; with the designer
        /// form, the result is null.
        /// </summary>
        System.ComponentModel.IContainer System.ComponentModel.ITypeDescriptorContext.Container
        {
            get
            {
                if (component != null)
                {
                    return component.Site.Container;
                }
                return null;
            }
        }

        object System.ComponentModel.ITypeDescriptorContext.Instance
        {
            get { return null; }
        }

        System.ComponentModel.PropertyDescriptor System.ComponentModel.ITypeDescriptorContext.PropertyDescriptor
        {
            get { return null; }
        }

        public void OnComponentChanged()
        {
        }

        public bool OnComponentChanging()
        {
            return true;
        }

        /// <summary>
        /// Service requests are forwarded to the designer's GetServiceInstance. An instance built
        /// from a component returns null for every service.
        /// </summary>
        public object GetService(System.Type serviceType)
        {
            if (designer != null)
            {
                return designer.GetServiceInstance(serviceType);
            }
            return null;
        }
    }
    /// <summary>
    /// Caches for the image sets embedded in the executing assembly. Each getter loads its set on
    /// the first call and returns the same array afterwards. If loading fails, the field stays null
    /// and the next call tries again. The names and counts passed to LoadEmbeddedImages must match
    /// the embedded resource names exactly.
    /// </summary>
    internal class ChartImageResources {
        private static System.Reflection.Assembly assembly;
        /// <summary>
        /// The executing assembly is looked up once and reused by every getter.
        /// </summary>
        private static System.Reflection.Assembly GetAssembly() {
            if (assembly == null) {
                assembly = System.Reflection.Assembly.GetExecutingAssembly();
            }
            return assembly;
        }
        /// <summary>
        /// One field per image set, each filled only by its own getter.
        /// </summary>
        private static System.Drawing.Image[] treeImages;
        private static System.Drawing.Image[] chartTypeImages;
        private static System.Drawing.Image[] lineImages;
        private static System.Drawing.Image[] xyImages;
        private static System.Drawing.Image[] barImages;
        private static System.Drawing.Image[] areaImages;
        private static System.Drawing.Image[] stockImages;
        private static System.Drawing.Image[] pieImages;
        private static System.Drawing.Image[] polarImages;
        private static System.Drawing.Image[] ganttImages;
        private static System.Drawing.Image[] stepImages;
        private static System.Drawing.Image[] columnImages;
        private static System.Drawing.Image[] doughnutImages;
        private static System.Drawing.Image[] cylinderImages;
        private static System.Drawing.Image[] coneImages;
        private static System.Drawing.Image[] pyramidImages;
        /// <summary>
        /// Loads resources "Tree-0.png" to "Tree-14.png". A missing file makes this method return
        /// null.
        /// </summary>
        public static System.Drawing.Image[] GetTreeImages() {
            if (treeImages == null) {
                treeImages = C1.Win.C1Chart.Designer.ChartDesignHelper.LoadEmbeddedImages(GetAssembly(), "Tree", 15);
            }
            return treeImages;
        }
        /// <summary>
        /// Filled by GetToolbarImages from a single strip image, unlike the numbered sets.
        /// </summary>
        private static System.Drawing.Image[] toolbarImages;
        public static System.Drawing.Image[] GetChartTypeImages() {
            if (chartTypeImages == null) {
                chartTypeImages = C1.Win.C1Chart.Designer.ChartDesignHelper.LoadEmbeddedImages(GetAssembly(), "ChartTypes", 14);
            }
            return chartTypeImages;
        }
        public static System.Drawing.Image[] GetLineImages() {
            if (lineImages == null) {
                lineImages = C1.Win.C1Chart.Designer.ChartDesignHelper.LoadEmbeddedImages(GetAssembly(), "Line", 6);
            }
            return lineImages;
        }
        public static System.Drawing.Image[] GetXYImages() {
            if (xyImages == null) {
                xyImages = C1.Win.C1Chart.Designer.ChartDesignHelper.LoadEmbeddedImages(GetAssembly(), "XY", 7);
            }
            return xyImages;
        }
        public static System.Drawing.Image[] GetBarImages() {
            if (barImages == null) {
                barImages = C1.Win.C1Chart.Designer.ChartDesignHelper.LoadEmbeddedImages(GetAssembly(), "Bar", 6);
            }
            return barImages;
        }
        public static System.Drawing.Image[] GetAreaImages() {
            if (areaImages == null) {
                areaImages = C1.Win.C1Chart.Designer.ChartDesignHelper.LoadEmbeddedImages(GetAssembly(), "Area", 6);
            }
            return areaImages;
        }
        public static System.Drawing.Image[] GetStockImages() {
            if (stockImages == null) {
                stockImages = C1.Win.C1Chart.Designer.ChartDesignHelper.LoadEmbeddedImages(GetAssembly(), "Stock", 3);
            }
            return stockImages;
        }
        public static System.Drawing.Image[] GetPieImages() {
            if (pieImages == null) {
                pieImages = C1.Win.C1Chart.Designer.ChartDesignHelper.LoadEmbeddedImages(GetAssembly(), "Pie", 4);
            }
            return pieImages;
        }
        public static System.Drawing.Image[] GetPolarImages() {
            if (polarImages == null) {
                polarImages = C1.Win.C1Chart.Designer.ChartDesignHelper.LoadEmbeddedImages(GetAssembly(), "Polar", 6);
            }
            return polarImages;
        }
        public static System.Drawing.Image[] GetGanttImages() {
            if (ganttImages == null) {
                ganttImages = C1.Win.C1Chart.Designer.ChartDesignHelper.LoadEmbeddedImages(GetAssembly(), "Gantt", 2);
            }
            return ganttImages;
        }
        public static System.Drawing.Image[] GetStepImages() {
            if (stepImages == null) {
                stepImages = C1.Win.C1Chart.Designer.ChartDesignHelper.LoadEmbeddedImages(GetAssembly(), "Step", 3);
            }
            return stepImages;
        }
        public static System.Drawing.Image[] GetColumnImages() {
            if (columnImages == null) {
                columnImages = C1.Win.C1Chart.Designer.ChartDesignHelper.LoadEmbeddedImages(GetAssembly(), "Col", 6);
            }
            return columnImages;
        }
        public static System.Drawing.Image[] GetDoughnutImages() {
            if (doughnutImages == null) {
                doughnutImages = C1.Win.C1Chart.Designer.ChartDesignHelper.LoadEmbeddedImages(GetAssembly(), "Doughnut", 4);
            }
            return doughnutImages;
        }
        public static System.Drawing.Image[] GetCylinderImages() {
            if (cylinderImages == null) {
                cylinderImages = C1.Win.C1Chart.Designer.ChartDesignHelper.LoadEmbeddedImages(GetAssembly(), "Cyl", 6);
            }
            return cylinderImages;
        }
        public static System.Drawing.Image[] GetConeImages() {
            if (coneImages == null) {
                coneImages = C1.Win.C1Chart.Designer.ChartDesignHelper.LoadEmbeddedImages(GetAssembly(), "Con", 6);
            }
            return coneImages;
        }
        public static System.Drawing.Image[] GetPyramidImages() {
            if (pyramidImages == null) {
                pyramidImages = C1.Win.C1Chart.Designer.ChartDesignHelper.LoadEmbeddedImages(GetAssembly(), "Pyr", 6);
            }
            return pyramidImages;
        }
        /// <summary>
        /// Builds the toolbar images by cutting one strip resource into pieces through an
        /// ImageList. The result is then cached like the other sets.
        /// </summary>
        public static System.Drawing.Image[] GetToolbarImages() {
            if (toolbarImages == null) {
                System.Windows.Forms.ImageList list = new System.Windows.Forms.ImageList();
                System.IO.Stream stream = GetAssembly().GetManifestResourceStream("C1.Win.C1Chart.Designer2.Images.toolbar.png");
                System.Drawing.Image image = new System.Drawing.Bitmap(stream);
                // The loaded bitmap is copied into a second bitmap, and the copy is the one added
                // to the list.
                System.Drawing.Image image2 = new System.Drawing.Bitmap(image);
                stream.Close();
                list.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
                // The pixel at the top-left corner of the strip sets the transparent color for
                // every toolbar image.
                list.TransparentColor = ((System.Drawing.Bitmap) image2).GetPixel(0, 0);
                if (image2 != null) {
                    // AddStrip cuts the strip into images whose width is the list's ImageSize
                    // width, which is not changed here. Each image is then copied out of the list
                    // into the cached array.
                    list.Images.AddStrip(image2);
                    toolbarImages = new System.Drawing.Image[list.Images.Count];
                    for (int i = 0; i < toolbarImages.Length; i++) {
                        toolbarImages[i] = list.Images[i];
                    }
                }
            }
            return toolbarImages;
        }
        private static System.Drawing.Image[] toolbarButtonImages;
        /// <summary>
        /// Loads resources "ToolbarButton-0.png" and "ToolbarButton-1.png" and caches the pair like
        /// the other numbered sets.
        /// </summary>
        public static System.Drawing.Image[] GetToolbarButtonImages() {
            if (toolbarButtonImages == null) {
                toolbarButtonImages = C1.Win.C1Chart.Designer.ChartDesignHelper.LoadEmbeddedImages(GetAssembly(), "ToolbarButton", 2);
            }
            return toolbarButtonImages;
        }
    }
}
