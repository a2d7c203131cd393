using System.Drawing;
using System.Drawing.Imaging;
using GalriVia;
using Xunit;

namespace EvviVan.Tests
{
    public class CopyTextTests
    {
        /// <summary>
        /// Edit > Copy draws the selection into a metafile (ApplicationWindow._f13ae_). Mono's metafile
        /// graphics have no resolution; the text font made for them kept its height instead of
        /// an endless one (which blanked the sheet for the rest of the session).
        /// </summary>
        [Fact]
        public void FontForMetafileGraphics_KeepsItsHeight()
        {
            float size = 0;
            using (var screen = new Bitmap(10, 10))
            using (Graphics sg = Graphics.FromImage(screen))
            {
                Metafile mf = new Metafile(sg.GetHdc(), EmfType.EmfOnly, "copy");
                sg.ReleaseHdc();
                using (Graphics g = Graphics.FromImage(mf))
                    size = SharedResources._f25ba_(g, "Arial", 10, FontStyle.Regular).Size;
            }
            Assert.Equal(10f, size);
        }
    }
}
