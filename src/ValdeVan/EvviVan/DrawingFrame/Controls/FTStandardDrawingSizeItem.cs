/*
 * Holds a paper size with a name, a width, a height and a length unit. The values are set once in
 * the constructor and are read-only after that. ToString formats them for display.
 */
using System.Drawing.Printing;
using System.Windows.Forms;
using GalriVia;

namespace ValdeVan.EvviVan.DrawingFrame.Controls
{
	public class FTStandardDrawingSizeItem
	{
		public string Name { get; private set; }
		public double Width { get; private set; }
		public double Height { get; private set; }
		public FTUnitLength Unit { get; private set; }

		public FTStandardDrawingSizeItem(
			string name,
			double width,
			double height,
			FTUnitLength unit)
		{
			this.Name = name;
			this.Width = width;
			this.Height = height;
			this.Unit = unit;
		}

		public override string ToString()
		{
			// The name is used as a key for translation, so the text follows the current language.
			// For example, a width of 210 and a height of 297 give ": 210 x 297 " followed by the
			// unit text.
			string str = SharedResources.TransProg(this.Name);
			str += string.Format(
				": {0} x {1} {2}",
				this.Width,
				this.Height,
				FTConvert.GetUnitLengthStr(this.Unit));

			return str;
		}
	}
}
