using System;
using System.Drawing;
using System.IO;
using System.Linq;
using GalriVia;
using Xunit;

namespace EvviVan.Tests
{
    /// <summary>
    /// What the circuit window's paint shows: images placed on the sheet, through the circuit's
    /// own drawing routine as the paint handler calls it.
    /// </summary>
    public class CircuitPaintTests
    {
        /// <summary>
        /// Draw > Draw image makes a Bitmap object whose one primitive links the file (CircuitWindow.MouseUp.cs);
        /// drawing the circuit paints the picture in its box, a link starting with \ taken from
        /// the program folder (ProgramDirectory).
        /// </summary>
        [Fact]
        public void DrawCircuit_PaintsAPlacedImage()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            using (Bitmap pic = new Bitmap(40, 30))
            {
                using (Graphics g = Graphics.FromImage(pic))
                    g.Clear(Color.Blue);
                pic.Save(Path.Combine(dir, "blue.png"), System.Drawing.Imaging.ImageFormat.Png);
            }
            string root = SharedResources.ProgramDirectory;
            SharedResources.ProgramDirectory = dir;

            FTCircuit circuit = new FTCircuit((ComponentLibrary)null);
            var prim = new FTComponent.ComponentGraphics.GraphicsLayer.Primitive();
            prim._f27b1_("\\blue.png", new PointD(-20, -15), new SizeD(40, 30), true);
            FTComponent comp = new FTComponent(FTObject.ObjectType.Bitmap, null);
            comp.GraphProps._f272d_ = FTComponent.ComponentGraphics.ZLocation.Foreground;
            comp.GraphProps.AddLayer("default");
            comp.GraphProps.AddPrimitives(new[] { prim }, 0, 1);
            comp.GraphProps.origin = new PointD(50, 40);
            comp.GraphProps.extent = new SizeD(40, 30);
            circuit.Components.Add(comp);

            using (Bitmap sheet = new Bitmap(200, 150))
            {
                using (Graphics g = Graphics.FromImage(sheet))
                {
                    g.Clear(Color.White);
                    circuit._f21dd_(g, -1, new SizeD(0, 0), 1.0, false, false, null, null, null);
                }
                SharedResources.ProgramDirectory = root;
                Color mid = sheet.GetPixel(70, 55);
                Assert.True(mid.B > 200 && mid.R < 60 && mid.G < 60, "image centre is " + mid);
                Assert.Equal(Color.White.ToArgb(), sheet.GetPixel(150, 120).ToArgb());
            }
        }

        /// <summary>
        /// The circuit's extent (used to fit the page and the bitmap export) reaches exactly to the
        /// far end of a connection line that runs out beyond its parts.
        /// </summary>
        [Fact]
        public void RealExtent_EndsAtTheFarEndOfAConnectionLine()
        {
            FTCircuit circuit = new FTCircuit((ComponentLibrary)null);
            FTComponent[] parts = new FTComponent[2];
            for (int i = 0; i < 2; i++)
            {
                parts[i] = FTCircuit._f2494_(0, FTConnector._f2b03_._e190_, FTObject.MediumType.Pneumatic, 1, false);
                parts[i].GraphProps.origin = new PointD(100, 50 + 50 * i);
                circuit.Components.Add(parts[i]);
            }
            FTConnector from = parts[0].Cast<FTConnector>().Single(), to = parts[1].Cast<FTConnector>().Single();
            from.Connect(to, new[] { new PointD(0, 0), new PointD(300, 0), new PointD(300, 50) }, false, false);

            RectangleD extent = circuit.GetRealExtent();

            Assert.Equal(from.Origin.X + 300, extent.X + extent.Width, 6);
        }
    }
}
