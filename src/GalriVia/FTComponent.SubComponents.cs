using System;
using System.Collections;
using System.Collections.Generic;

namespace GalriVia
{
    public partial class FTComponent : FTObject, IEnumerable
    {
        /// <summary>
        /// When set, the circuit's clean-up (FTCircuit._f24ab_) connects each free connector of
        /// this component to a free connector of another component lying on the same spot.
        /// </summary>
        public bool AutoConnect;

        /// <summary>
        /// The main component this sub-component belongs to (null for a main component).
        /// </summary>
        public FTComponent RefMasterComponent;

        /// <summary>
        /// ID of the main component this secondary symbol is assigned to (0 if none).
        /// </summary>
        public long MasterRef;

        /// <summary>
        /// Connects the free connector of this component to a free connector of the same medium
        /// of another component of comps that lies at the same position. True if a connection
        /// was made.
        /// </summary>
        public bool TryConnect(FTConnector connector, FTCircuit.ComponentList<FTComponent> comps)
        {
            if (connector == null || connector.connection != null || connector.component != this) return false;
            List<FTConnector> at = connector._f2b0f_(comps);
            if (at != null)
                foreach (FTConnector other in at)
                    if (other.connection == null && other._f1d51_ == connector._f1d51_ &&
                        connector.Connect(other, null, true, true) != null)
                        return true;
            return false;
        }

        /// <summary>
        /// Writes text as the designation of the connector and shows it in the connector's label
        /// text object (created when the connector has none), with the given text height. Without
        /// a custom distance the label is put 8 units outside the connector, on the side it faces.
        /// </summary>
        public static void PositionConnectorTextbox(FTCircuit circ, FTConnector con, string text, bool display, double text_height, bool custom_text_distance, bool overlined)
        {
            try
            {
                if (circ == null || con == null || con.component == null) return;
                FTComponent comp = con.component;
                con.designation = text;
                FTComponent label = con._f2b02_;
                bool place = !custom_text_distance;
                if (label == null)
                {
                    label = new FTComponent(FTObject.ObjectType.Text, comp._f2a23_);
                    label.GraphProps.extent.Width = 0d;
                    label.GraphProps.extent.Height = 0d;
                    label.GraphProps.layer = comp.GraphProps.layer;
                    label.GraphProps.text_box = new ComponentGraphics.FTTextBox(new string[] { comp.designation + "." + con.designation + "." + FTConst._f2f83_ },
                        "Arial", text_height, System.Drawing.FontStyle.Regular, 0d, System.Drawing.Color.Black,
                        ComponentGraphics.HorizontalAlign.Center, ComponentGraphics.VerticalAlign.Center, ComponentGraphics.FTTextBox.TextType._e15a_);
                    label.GraphProps.text_box._f276c_ = new long[] { con.ID };
                    circ.Components.Add(label);
                    con._f2b02_ = label;
                    label.OwnerObject = con;
                    place = true;
                }
                if (place)
                {
                    PointD pos = con.Center;
                    FTConnector.Pos side = con._f2b27_(true);
                    if (side == FTConnector.Pos.Left) { pos.Offset(-8d, 0d); label.GraphProps.text_box._f2773_ = ComponentGraphics.HorizontalAlign.Right; }
                    else if (side == FTConnector.Pos.Right) { pos.Offset(8d, 0d); label.GraphProps.text_box._f2773_ = ComponentGraphics.HorizontalAlign.Left; }
                    else if (side == FTConnector.Pos.Top) { pos.Offset(0d, -8d); label.GraphProps.text_box._f2774_ = ComponentGraphics.VerticalAlign.Bottom; }
                    else { pos.Offset(0d, 8d); label.GraphProps.text_box._f2774_ = ComponentGraphics.VerticalAlign.Top; }
                    label.GraphProps.origin = pos;
                }
                label.GraphProps.text_box.Lines = new string[] { text };
                label.GraphProps.text_box.height = text_height;
                label.GraphProps.visible = display;
                label.GraphProps._f2740_();
            }
            catch { }
        }

        public partial class _c143_
        {
            /// <summary>
            /// The value the measuring display shows (its parameter's value in model units); set
            /// to 0 when a measuring tip is removed.
            /// </summary>
            public double _f28e8_
            {
                get { return param.GetMoUnitValue(); }
                set { param.SetValue(value, ""); }
            }
        }
    }
}
