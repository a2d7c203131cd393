/*
 * Builds the XmlElement pieces of a circ document. These are the root, the properties,
 * symbol-graphics and circuit-objects sections, symbols and symbol layers, drawing primitives
 * (lines, rectangles, circles, polylines and text), and placed objects (components, function
 * diagrams, macros and text boxes). Every builder creates its element from the passed XmlDocument,
 * sets attributes through FTXMLHelper.CreateAttribute and returns the element without appending it
 * anywhere, so the caller assembles the tree. Each builder returns null when the document is null
 * or when any exception is thrown while building. Symbol and object idents come from two static
 * counters that all callers share.
 */
using System;
using System.Xml;
using GalriVia;
using static CreateCircFileM2.FTCircFileXMLHelper;

namespace CreateCircFileM2
{
    /// <summary>
    /// ファイル出力用のヘルパークラス
    /// </summary>
    public static class FTCircFileXMLHelper
    {
        #region 定数

        /// <summary>
        /// XMLタグの定義クラス
        /// </summary>
        private class _
        {
            /// <summary>
            /// circファイルのルート
            /// </summary>
            public static string evvivan = "evvivan2";
            /// <summary>
            /// These fields are the tag and attribute names used by every builder below. They are
            /// mutable statics, not constants, so assigning one changes the name written on every
            /// later element.
            /// </summary>
            public static string creator = "creator";
            public static string version = "version";
            public static string file_id = "file-id";
            public static string section = "section";
            public static string type = "type";
            public static string drawing_frame_data = "drawing-frame-data";
            public static string properties = "properties";
            public static string symbol_graphics = "symbol-graphics";
            public static string circuit_objects = "circuit-objects";
            public static string symbol = "symbol";
            public static string ident = "ident";
            public static string width = "width";
            public static string height = "height";
            public static string symbol_layer = "symbol-layer";
            public static string line = "line";
            public static string x1 = "x1";
            public static string y1 = "y1";
            public static string x2 = "x2";
            public static string y2 = "y2";
            public static string pen_width = "pen-width";
            public static string style = "style";
            public static string color = "color";
            public static string fill_color = "fill-color";
            public static string component = "component";
            public static string symbol_ref = "symbol-ref";
            public static string layer_ref = "layer-ref";
            public static string rotation = "rotation";
            public static string text = "text";
            public static string font = "font";
            public static string valign = "valign";
            public static string halign = "halign";
            public static string text_box = "text-box";
            public static string rect = "rect";
            public static string drawing_size = "drawing-size";
            public static string unit = "unit";
            public static string basic_length = "basic-length";
            /// <summary>
            /// The attribute name written on basic-length is the uppercase M, as stored here.
            /// </summary>
            public static string m = "M";
            public static string cx = "cx";
            public static string cy = "cy";
            public static string r = "r";
            public static string circle = "circle";
            public static string polyline = "polyline";
            public static string points = "points";
            public static string func_diag = "func-diag";
            public static string diagram_data = "diagram-data";
            public static string macro = "macro";
        }

        #endregion

        #region ファイル要素出力用関数
        /// <summary>
        /// ルート要素作成
        /// </summary>
        public static XmlElement CreateRootElement(XmlDocument circDoc, string creator, string version)
        {
            // A null document cannot create nodes, so the builder returns null. Every other
            // builder in this class applies the same check.
            if (circDoc is null)
                return null;

            // Any exception from element or attribute creation is swallowed and becomes the null
            // result below. Callers can detect failure only by checking for null.
            try
            {
                // The root tag comes from _.evvivan, whose value is evvivan2. The creator and
                // version arguments are passed to FTXMLHelper.CreateAttribute as the values of the
                // creator and version attributes.
                var evvivan = circDoc.CreateElement(_.evvivan);
                evvivan.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.creator, creator));
                evvivan.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.version, version));
                return evvivan;
            }
            catch (Exception) { }

            return null;
        }

        /// <summary>
        /// プロパティー情報セクション作成
        /// </summary>
        public static XmlElement CreateDefaultPropertiesSection(XmlDocument circDoc)
        {
            if (circDoc is null)
                return null;

            try
            {
                var drawing_frame_data = circDoc.CreateElement(_.section);
                // Although the local is named drawing_frame_data, it holds a section element whose
                // type attribute is properties.
                drawing_frame_data.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.type, _.properties));

                var drawing_size = circDoc.CreateElement(_.drawing_size);
                // Width 210 and height 297 are fixed here, with the millimetre unit from
                // FTUnitLength. No parameter of this method changes them.
                drawing_size.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.width, 210));
                drawing_size.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.height, 297));
                drawing_size.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.unit, FTUnitLength.Unit_mm));
                drawing_frame_data.AppendChild(drawing_size);

                var basic_length = circDoc.CreateElement(_.basic_length);
                // basic-length gets M set to the string 1.5 with the millimetre unit. It is
                // appended after drawing-size, so the section lists the size first.
                basic_length.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.m, "1.5"));
                basic_length.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.unit, FTUnitLength.Unit_mm));
                drawing_frame_data.AppendChild(basic_length);

                return drawing_frame_data;
            }
            catch (Exception) { }

            return null;
        }

        /// <summary>
        /// シンボル図形セクション作成
        /// </summary>
        public static XmlElement CreateSymbolGraphicsSection(XmlDocument circDoc)
        {
            if (circDoc is null)
                return null;

            try
            {
                var symbol_graphics = circDoc.CreateElement(_.section);
                // The section is returned with no children. Symbol elements made by CreateSymbol
                // are added to it only by the caller.
                symbol_graphics.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.type, _.symbol_graphics));

                return symbol_graphics;
            }
            catch (Exception) { }

            return null;
        }
        /// <summary>
        /// 回路オブジェクトセクション作成
        /// </summary>
        public static XmlElement CreateCircuitObjectsSection(XmlDocument circDoc)
        {
            if (circDoc is null)
                return null;

            try
            {
                var circuit_objects = circDoc.CreateElement(_.section);
                // Like the symbol-graphics section, this one is returned empty, ready for the
                // caller to append the object elements built further down.
                circuit_objects.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.type, _.circuit_objects));

                return circuit_objects;
            }
            catch (Exception) { }

            return null;
        }

        /// <summary>
        /// シンボル作成
        /// </summary>
        public static XmlElement CreateSymbol(XmlDocument circDoc, double width, double height, out string ident)
        {
            // The ident is taken before the null check, so the symbol counter advances and ident
            // is set even when the method returns null. Idents run sym1, sym2 and onward.
            ident = GetNewSymbolIdentity();

            if (circDoc is null)
                return null;

            try
            {
                var symbol = circDoc.CreateElement(_.symbol);
                symbol.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.ident, ident));
                symbol.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.width, width));
                symbol.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.height, height));

                return symbol;
            }
            catch (Exception) { }

            return null;
        }

        /// <summary>
        /// シンボルレイヤー作成
        /// </summary>
        public static XmlElement CreateSymbolLayer(XmlDocument circDoc, string layerId)
        {
            if (circDoc is null)
                return null;

            try
            {
                var symbol_layer = circDoc.CreateElement(_.symbol_layer);
                // The layer ident is the caller's layerId as given. No counter is involved, unlike
                // symbol and object idents.
                symbol_layer.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.ident, layerId));

                return symbol_layer;
            }
            catch (Exception) { }

            return null;
        }


        /// <summary>
        /// 線の図形
        /// </summary>
        public static XmlElement CreateLine(XmlDocument circDoc, double x1, double y1, double x2, double y2, double thickness, LineStyle style, System.Drawing.Color color)
        {
            if (circDoc is null)
                return null;

            try
            {
                var line = circDoc.CreateElement(_.line);
                line.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.x1, x1));
                line.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.y1, y1));
                line.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.x2, x2));
                line.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.y2, y2));
                // The segment runs from (x1,y1) to (x2,y2) with thickness as the pen width.
                // FTXMLHelper overloads turn style and color into attribute text.
                line.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.pen_width, thickness));
                line.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.style, style));
                line.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.color, color));

                return line;
            }
            catch (Exception) { }

            return null;
        }

        /// <summary>
        /// 矩形の図形
        /// </summary>
        public static XmlElement CreateRect(XmlDocument circDoc, double x1, double y1, double width, double height, double thickness, LineStyle style, System.Drawing.Color color, System.Drawing.Color fillColor)
        {
            if (circDoc is null)
                return null;

            try
            {
                // The local is named line but holds a rect element. It is placed by its corner
                // x1,y1, sized by width and height, and carries a fill-color beside the outline
                // color.
                var line = circDoc.CreateElement(_.rect);
                line.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.x1, x1));
                line.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.y1, y1));
                line.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.width, width));
                line.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.height, height));
                line.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.pen_width, thickness));
                line.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.style, style));
                line.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.color, color));
                line.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.fill_color, fillColor));

                return line;
            }
            catch (Exception) { }

            return null;
        }

        /// <summary>
        /// 円の図形
        /// </summary>
        public static XmlElement CreateCircle(XmlDocument circDoc, double cx, double cy, double r, double thickness, LineStyle style, System.Drawing.Color color, System.Drawing.Color fillColor)
        {
            if (circDoc is null)
                return null;

            try
            {
                var circle = circDoc.CreateElement(_.circle);
                // A circle is placed by its centre (cx,cy) and radius r rather than by a corner
                // and size.
                circle.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.cx, cx));
                circle.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.cy, cy));
                circle.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.r, r));
                circle.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.pen_width, thickness));
                circle.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.style, style));
                circle.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.color, color));
                circle.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.fill_color, fillColor));

                return circle;
            }
            catch (Exception) { }

            return null;
        }


        /// <summary>
        /// ポリラインの図形
        /// </summary>
        public static XmlElement CreatePolyline(XmlDocument circDoc, string points, double thickness, LineStyle style, System.Drawing.Color color, System.Drawing.Color fillColor)
        {
            if (circDoc is null)
                return null;

            try
            {
                var polyline = circDoc.CreateElement(_.polyline);
                // points is written verbatim as one attribute string. This method neither parses
                // nor checks it.
                polyline.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.points, points));
                polyline.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.pen_width, thickness));
                polyline.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.style, style));
                polyline.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.color, color));
                polyline.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.fill_color, fillColor));

                return polyline;
            }
            catch (Exception) { }

            return null;
        }


        /// <summary>
        /// テキストの図形
        /// </summary>
        public static XmlElement CreateText(XmlDocument circDoc, 
            string content, 
            double x1, 
            double y1, 
            string font, 
            double height, 
            string halign, 
            string valign, 
            string style, 
            System.Drawing.Color color)
        {
            if (circDoc is null)
                return null;

            try
            {
                var text = circDoc.CreateElement(_.text);
                text.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.x1, x1));
                text.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.y1, y1));
                text.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.font, font));
                text.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.height, height));
                text.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.halign, halign));
                text.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.valign, valign));
                // style is written only when it differs from the empty string. Passing empty text
                // leaves the element without a style attribute, while halign and valign are always
                // written.
                if (style != "")
                    text.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.style, style));
                text.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.color, color));

                // The displayed text becomes a text node child rather than an attribute, so
                // XmlDocument escapes characters such as < and & when the document is saved.
                var contentNode = circDoc.CreateTextNode(content);
                text.AppendChild(contentNode);

                return text;
            }
            catch (Exception) { }

            return null;
        }


        /// <summary>
        /// コンポーネントの図形
        /// </summary>
        public static XmlElement CreateComponent(XmlDocument circDoc,
            double x1,
            double y1,
            double width,
            double height,
            string symbol,
            double rotation,
            string layer,
            out string ident)
        {
            // This first ident is replaced, because CreateCircuitObjectsElement assigns its own
            // new ident to the same out parameter. The value returned therefore matches the
            // element's ident attribute, and the object counter advances twice per call. Starting
            // from zero, the outer call takes O00001 and the caller receives O00002.
            ident = GetNewObjectsIdentity();

            if (circDoc is null)
                return null;

            try
            {
                // The component element gets its ident, position, size, optional rotation,
                // optional symbol-ref and a layer-ref from the shared builder.
                var obj = CreateCircuitObjectsElement(circDoc, _.component, x1, y1, width, height, symbol, rotation, layer, out ident);

                return obj;
            }
            catch (Exception) { }

            return null;
        }

        /// <summary>
        /// 油空圧図チップの図形
        /// </summary>
        public static XmlElement CreateFuncDiag(XmlDocument circDoc,
            double x1,
            double y1,
            double width,
            double height,
            string symbol,
            double rotation,
            string layer,
            out string ident)
        {
            // As in CreateComponent, this ident is overwritten by the one the shared builder
            // assigns.
            ident = GetNewObjectsIdentity();

            if (circDoc is null)
                return null;

            try
            {
                var obj = CreateCircuitObjectsElement(circDoc, _.func_diag, x1, y1, width, height, symbol, rotation, layer, out ident);
                // If the shared builder returned null, this call throws a NullReferenceException,
                // and the catch turns it into a null result. This method always writes z-location
                // as background.
                obj.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, "z-location", "background"));

                return obj;
            }
            catch (Exception) { }

            return null;
        }

        /// <summary>
        /// 油空圧図チップの図形に付与されるデータの図形
        /// </summary>
        public static XmlElement CreateDiagramDataElement(XmlDocument circDoc,
            string data)
        {
            if (circDoc is null)
                return null;

            try
            {
                var element = circDoc.CreateElement(_.diagram_data);
                // The data string is wrapped in a CDATA section, so markup characters inside it
                // are kept as written instead of being escaped.
                var cdata = circDoc.CreateCDataSection(data);
                element.AppendChild(cdata);

                return element;
            }
            catch (Exception) { }

            return null;
        }


        /// <summary>
        /// マクロの図形
        /// </summary>
        public static XmlElement CreateMacro(XmlDocument circDoc,
            double x1,
            double y1,
            double width,
            double height,
            string layer,
            out string ident)
        {
            ident = GetNewObjectsIdentity();

            if (circDoc is null)
                return null;

            try
            {
                // Macros pass a null symbol and rotation 0, so the shared builder writes neither
                // symbol-ref nor rotation. layer-ref still falls back to 1 when layer is empty.
                var obj = CreateCircuitObjectsElement(circDoc, _.macro, x1, y1, width, height, null, 0, layer, out ident);

                return obj;
            }
            catch (Exception) { }

            return null;
        }

        /// <summary>
        /// テキストボックスの図形
        /// </summary>
        public static XmlElement CreateTextBox(XmlDocument circDoc,
            double x1,
            double y1,
            double width,
            double height,
            string symbol,
            double rotation,
            string layer,
            out string ident)
        {
            ident = GetNewObjectsIdentity();

            if (circDoc is null)
                return null;

            try
            {
                // This overload writes only the shared circuit-object attributes, with no
                // auto-size or z-location.
                var obj = CreateCircuitObjectsElement(circDoc, _.text_box, x1, y1, width, height, symbol, rotation, layer, out ident);

                return obj;
            }
            catch (Exception) { }

            return null;
        }
        /// <summary>
        /// テキストボックスの図形
        /// </summary>
        public static XmlElement CreateTextBox(XmlDocument circDoc,
            double x1,
            double y1,
            double width,
            double height,
            bool auto_size,
            string symbol,
            double rotation,
            string layer,
            out string ident)
        {
            ident = GetNewObjectsIdentity();

            if (circDoc is null)
                return null;

            try
            {
                var obj = CreateCircuitObjectsElement(circDoc, _.text_box, x1, y1, width, height, symbol, rotation, layer, out ident);
                // auto-size is added after the shared attributes and is the only difference from
                // the shorter overload.
                obj.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, "auto-size", auto_size));

                return obj;
            }
            catch (Exception) { }

            return null;
        }

        /// <summary>
        /// テキストボックスの図形
        /// </summary>
        public static XmlElement CreateTextBox(XmlDocument circDoc,
            double x1,
            double y1,
            double width,
            double height,
            bool auto_size,
            bool background,
            string symbol,
            double rotation,
            string layer,
            out string ident)
        {
            ident = GetNewObjectsIdentity();

            if (circDoc is null)
                return null;

            try
            {
                var obj = CreateCircuitObjectsElement(circDoc, _.text_box, x1, y1, width, height, symbol, rotation, layer, out ident);
                obj.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, "auto-size", auto_size));
                // z-location is background when background is true and foreground otherwise,
                // whereas CreateFuncDiag always writes background.
                obj.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, "z-location", background? "background" : "foreground"));

                return obj;
            }
            catch (Exception) { }

            return null;
        }

        /// <summary>
        /// 部品の図形
        /// </summary>
        public static XmlElement CreateCircuitObjectsElement(
            XmlDocument circDoc,
            string element,
            double x1,
            double y1,
            double width,
            double height,
            string symbol,
            double rotation,
            string layer,
            out string ident)
        {
            // Called directly, this method consumes one object ident. When called through the
            // wrappers above, this assignment replaces the ident they already took.
            ident = GetNewObjectsIdentity();

            if (circDoc is null)
                return null;

            try
            {
                // element is used as the tag name as given. The wrappers pass component,
                // func-diag, macro or text-box.
                var obj = circDoc.CreateElement(element);
                obj.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.ident, ident));
                obj.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.x1, x1));
                obj.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.y1, y1));
                obj.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.width, width));
                obj.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.height, height));
                // rotation is left out when it is exactly 0. Any other value, including a negative
                // one, is written.
                if (rotation != 0)
                    obj.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.rotation, rotation));
                // symbol-ref is written only for a non-null, non-empty symbol. Macros therefore
                // never carry one.
                if (!string.IsNullOrEmpty(symbol))
                    obj.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.symbol_ref, symbol));
                // A null or empty layer falls back to layer-ref 1, so every object element built
                // here carries a layer-ref.
                if (string.IsNullOrEmpty(layer))
                    obj.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.layer_ref, "1"));
                else
                    obj.SetAttributeNode(FTXMLHelper.CreateAttribute(circDoc, _.layer_ref, layer));

                return obj;
            }
            catch (Exception) { }

            return null;
        }
        #endregion


        #region identityの取得

        /// <summary>
        /// Both counters start at 0 and are incremented before use, so the first idents are sym1
        /// and O00001. This class never resets them, so numbering continues across every document
        /// built in the same process.
        /// </summary>
        private static int symbolIdentityNumber = 0;
        private static int objIdentityNumber = 0;

        private static string GetNewSymbolIdentity()
        {
            // There is no padding, so the twelfth symbol ident is sym12.
            symbolIdentityNumber++;
            return "sym" + symbolIdentityNumber;
        }

        private static string GetNewObjectsIdentity()
        {
            objIdentityNumber++;
            // The 00000 format pads to at least five digits. For example, 7 gives O00007, while
            // 123456 gives O123456 with no truncation.
            return "O" + objIdentityNumber.ToString("00000");
        }
        #endregion

    }
}
