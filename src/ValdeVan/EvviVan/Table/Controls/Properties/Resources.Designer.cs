namespace ValdeVan.EvviVan.Table.Controls.Properties
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get { if ((object.ReferenceEquals(resourceMan, null))) { global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ValdeVan.EvviVan.Table.Controls.Properties.Resources", typeof(Resources).Assembly); resourceMan = temp; } return resourceMan; }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture { get => resourceCulture; set => resourceCulture = value; }

        internal static global::System.Drawing.Bitmap AlignBottom
        {
            get { object obj = ResourceManager.GetObject("AlignBottom", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap AlignCenter
        {
            get { object obj = ResourceManager.GetObject("AlignCenter", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap AlignLeft
        {
            get { object obj = ResourceManager.GetObject("AlignLeft", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap AlignMiddle
        {
            get { object obj = ResourceManager.GetObject("AlignMiddle", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap AlignRight
        {
            get { object obj = ResourceManager.GetObject("AlignRight", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap AlignTop
        {
            get { object obj = ResourceManager.GetObject("AlignTop", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap Bold
        {
            get { object obj = ResourceManager.GetObject("Bold", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap BottomBorder
        {
            get { object obj = ResourceManager.GetObject("BottomBorder", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap Copy
        {
            get { object obj = ResourceManager.GetObject("Copy", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap Cut
        {
            get { object obj = ResourceManager.GetObject("Cut", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap DeleteColumn
        {
            get { object obj = ResourceManager.GetObject("DeleteColumn", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap DeleteRow
        {
            get { object obj = ResourceManager.GetObject("DeleteRow", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap Fill
        {
            get { object obj = ResourceManager.GetObject("Fill", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap FitToWindow
        {
            get { object obj = ResourceManager.GetObject("FitToWindow", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap FontColor
        {
            get { object obj = ResourceManager.GetObject("FontColor", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap FullBorder
        {
            get { object obj = ResourceManager.GetObject("FullBorder", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap InsertColumnLeft
        {
            get { object obj = ResourceManager.GetObject("InsertColumnLeft", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap InsertColumnRight
        {
            get { object obj = ResourceManager.GetObject("InsertColumnRight", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap InsertRowAbove
        {
            get { object obj = ResourceManager.GetObject("InsertRowAbove", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap InsertRowBelow
        {
            get { object obj = ResourceManager.GetObject("InsertRowBelow", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap Italics
        {
            get { object obj = ResourceManager.GetObject("Italics", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap LeftBorder
        {
            get { object obj = ResourceManager.GetObject("LeftBorder", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap MergeCells
        {
            get { object obj = ResourceManager.GetObject("MergeCells", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap NoBorder
        {
            get { object obj = ResourceManager.GetObject("NoBorder", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap OuterBorder
        {
            get { object obj = ResourceManager.GetObject("OuterBorder", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap Paste
        {
            get { object obj = ResourceManager.GetObject("Paste", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap Redo
        {
            get { object obj = ResourceManager.GetObject("Redo", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap RightBorder
        {
            get { object obj = ResourceManager.GetObject("RightBorder", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap SplitCells
        {
            get { object obj = ResourceManager.GetObject("SplitCells", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap TopBorder
        {
            get { object obj = ResourceManager.GetObject("TopBorder", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap Underline
        {
            get { object obj = ResourceManager.GetObject("Underline", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap Undo
        {
            get { object obj = ResourceManager.GetObject("Undo", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap ZoomIn
        {
            get { object obj = ResourceManager.GetObject("ZoomIn", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }

        internal static global::System.Drawing.Bitmap ZoomOut
        {
            get { object obj = ResourceManager.GetObject("ZoomOut", resourceCulture); return ((global::System.Drawing.Bitmap)(obj)); }
        }
    }
}
