/*
 * Declares an internal attribute type with no members; applying it only tags the target.
 */
using System;
using System.Xml.XPath;
using System.Drawing.Design;
using System.ComponentModel.Design;

namespace C1.Win.C1ChartBase
{
	internal class ChartMarkerAttribute : System.Attribute {}
}
