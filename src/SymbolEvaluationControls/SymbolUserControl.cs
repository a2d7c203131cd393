/*
 * Defines list items that pair display text with an optional tag or bitmap, and a drop-down list
 * that draws each item itself: a scaled image on the left and translated text beside it. Each
 * item's text comes from ToString, so a plain list still shows it. The combo box only draws items
 * whose exact type is ImageItemString. When AnimateSelectedImage is on and the box has focus, the
 * selected item's image is drawn with inverted colours. Before each selection change it raises
 * OnBeforeTextIndexChanged, then records the old and current indices.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace SymbolEvaluationControls
{
    public class ImageStringObject
    {
        string text;
        object tag;

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public ImageStringObject(string text, object tag)
        {
            this.text = text;
            this.tag = tag;           
        }

        /// <summary>
        /// Returning Text lets list controls that call ToString show the item's text.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }

    }
    public class ImageItemString
    {
        string text;
        Bitmap bmp;
        object tag;

        public Bitmap BMP
        {
            get { return bmp; }
            set { bmp = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }         

        public ImageItemString(string t, Bitmap b)
        {
            text = t;
            bmp = b;
        }

        /// <summary>
        /// Chains to the two-argument constructor so text and bitmap are set before the tag.
        /// </summary>
        public ImageItemString(string t, Bitmap b, object obj)
            : this(t, b)
        {
            tag = obj;
        }


        public override string ToString()
        {
            return text;
        }

    }

    /// <summary>
    /// ImageAreaProportion is a percentage of the item width set aside for the image; the default
    /// of 50 gives half the width.
    /// </summary>
    public class ImageComboBox : ComboBox
    {
        private Dictionary<string, string> dicTranslations;

        public bool AnimateSelectedImage { get; set; }

        public double ImageAreaProportion { get; set; }

        /// <summary>
        /// When false, items are drawn as text only.
        /// </summary>
        public bool ShowImages { get; set; } = true;

        public Dictionary<string, string> TranslationDictionary { set { dicTranslations = value; } }

        public event EventHandler<TextIndexChangedArgs> OnBeforeTextIndexChanged;

        /// <summary>
        /// Both start at -1, the combo box value for no selection.
        /// </summary>
        int oldSelectedIndex = -1;
        int currentSelectedIndex = -1;
        public int OldIndex
        {
            get { return oldSelectedIndex; }
        }
        public ImageComboBox()
        {
            ImageAreaProportion = 50;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            // OwnerDrawFixed makes the control call OnDrawItem for every item, and DropDownList
            // stops the user typing free text.
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        public ImageComboBox(List<ImageItemString> items) : this()
        {
            this.Items.AddRange(items.ToArray());
            
        }

        public void Add(List<ImageItemString> items)
        {
            this.Items.AddRange(items.ToArray());
        }



        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= this.Items.Count)
            {
                return;
            }
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;

          
            ImageItemString ii;
            // The exact type test skips subclasses and other objects: they are left undrawn, not
            // even their background.
            if (typeof(ImageItemString) == this.Items[e.Index].GetType())
            {
                ii = this.Items[e.Index] as ImageItemString;
            }
            else
            {
                return;
            }

            
            e.DrawBackground();

            // Equality means the focus rectangle is drawn only when Focus is the sole state flag.
            if (e.State == DrawItemState.Focus)
                e.DrawFocusRectangle();

            using (SolidBrush brush = new SolidBrush(e.ForeColor))
            {
                // Text height is measured with the default control font, not the item font, and
                // used to centre the text vertically in the item bounds.
                SizeF sz = e.Graphics.MeasureString(ii.Text, Control.DefaultFont);
                if (ii.BMP == null || !ShowImages)
                {
                    
                    SizeF szAvail = e.Graphics.MeasureString(ii.Text, e.Font, e.Bounds.Width);
                    e.Graphics.DrawString(getTranslation(ii.Text), e.Font, brush, new PointF(5, (float)(e.Bounds.Height / 2 + e.Bounds.Y - (int)(sz.Height / 2))));
                }
                else
                {
                    
                    // The text starts 5 pixels right of the image zone. Bounds.Width / 100 is
                    // integer division, so a width of 250 gives 2 * 50 = 100 pixels and text at x
                    // 105, while any width under 100 gives a zone of 0.
                    e.Graphics.DrawString(getTranslation(ii.Text), e.Font, brush, new PointF(((int)(e.Bounds.Width / 100 * ImageAreaProportion)) + 5, (float)(e.Bounds.Height / 2 + e.Bounds.Y - (int)(sz.Height / 2))));

                    int oldZoneWidth = (int)(e.Bounds.Width / 100 * ImageAreaProportion);
                    // With no room for an image the text alone stays drawn.
                    if (oldZoneWidth <= 0)
                        return;
                    Rectangle rect = e.Bounds;
                    
                    // The bitmap's size defines the target zone the image is fitted into.
                    using (Bitmap bmp = new Bitmap(oldZoneWidth, rect.Height))
                    {
                       
                        double xProp = (double)bmp.Width / (double)ii.BMP.Width;
                        double yProp = (double)bmp.Height / (double)ii.BMP.Height;

                        // The smaller ratio keeps the aspect ratio and fits both sides: a 40x40
                        // image in a 100x20 zone gives ratios 2.5 and 0.5, so 0.5, a 20x20 image
                        // with extraWidth (100 - 20) / 2 = 40 and extraHeight 0.
                        double proportion = xProp < yProp ? xProp : yProp;


                        int newImageHeight = System.Convert.ToInt32(ii.BMP.Height * proportion);
                        int newImageWidth = System.Convert.ToInt32(ii.BMP.Width * proportion);
                        int extraWidth = System.Convert.ToInt32((bmp.Width - ii.BMP.Width * proportion) / 2);
                        int extraHeight = System.Convert.ToInt32((bmp.Height - ii.BMP.Height * proportion) / 2);

                        Image modifiedImage = ii.BMP;

                        if (this.AnimateSelectedImage)
                        {
                            if (this.Focused)
                            {
                                if (((e.State & DrawItemState.Focus) == DrawItemState.Focus) ||
                        ((e.State & DrawItemState.Selected) == DrawItemState.Selected))
                                {
                                    // If inversion throws, the original bitmap is drawn instead.
                                    try
                                    {
                                        modifiedImage = NegativeImage(ii.BMP) as Bitmap;
                                    }
                                    catch
                                    {
                                        modifiedImage = ii.BMP;
                                    }
                                }
                            }
                        }
                        e.Graphics.DrawImage(modifiedImage,
                            new Rectangle(e.Bounds.X + extraWidth, e.Bounds.Y + extraHeight, newImageWidth, newImageHeight));
                            
                    }

                    
                }
            }
        }


        /// <summary>
        /// Returns the mapped text when a dictionary is set and has the key, otherwise the text
        /// unchanged.
        /// </summary>
        string getTranslation(string s)
        {
            if (dicTranslations == null)
                return s;

            if (dicTranslations.ContainsKey(s))
            {
                return dicTranslations[s];
            }
            else
                return s;


        }





        protected virtual void OnBeforeSelectedIndexChanged(TextIndexChangedArgs e)
        {
            if (OnBeforeTextIndexChanged != null)
            {
                OnBeforeTextIndexChanged(this, e);
            }
        }


        /// <summary>
        /// The event is raised before the fields shift, so it carries OldIndex as it stood then;
        /// afterwards OldIndex holds the index current before this change and currentSelectedIndex
        /// the new one.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            OnBeforeSelectedIndexChanged(new TextIndexChangedArgs(OldIndex));
            oldSelectedIndex = currentSelectedIndex;
            currentSelectedIndex = this.SelectedIndex;

            base.OnSelectedIndexChanged(e);
        }



        Image NegativeImage(Image source)
        {
            Bitmap image = new Bitmap(source.Width, source.Height);
            using (Graphics g = Graphics.FromImage(image))
            {
                // Each colour channel is scaled by -1 and then 1 is added, giving 1 - c for red,
                // green and blue, while alpha is kept, so every pixel is inverted.
                float[][] colorMatrixElements = {
    new float[] {-1,  0,  0,  0, 0},
    new float[] {0, -1,  0,  0, 0},
    new float[] {0,  0, -1,  0, 0},
    new float[] {0,  0,  0,  1, 0},
    new float[] {1,  1,  1,  0, 1} 
};       

                ColorMatrix colorMatrix = new ColorMatrix(colorMatrixElements);
       
                ImageAttributes attributes = new ImageAttributes();
                attributes.SetColorMatrix(colorMatrix);

                // Drawing the whole source rectangle through the attributes writes the inverted
                // pixels into a new bitmap of the same size.
                g.DrawImage(source, 
new Rectangle(0, 0, source.Width, source.Height), 
0, 0, source.Width, source.Height, 
GraphicsUnit.Pixel, attributes);
            }
            return image;
        }

    }
}
