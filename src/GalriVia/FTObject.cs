/*
 * Provides the shared base for drawable objects, together with static geometry and type-name
 * helpers. Each object carries an ID taken from SharedResources at construction, a type tag, a
 * link to another FTObject and a string. Every rotation helper goes through RotateCoordinate,
 * called once for the new x (which = 1) and once for the new y. Rotations about a center first
 * shift the points so that center sits at the origin, then shift them back. Two static lookups
 * translate between an object type plus medium and a fixed set of type names, and back again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GalriVia {
    public abstract class FTObject {
        public enum ObjectType {
            NA,
            Component,
            Line,
            Connector,
            _e133_,
            Terminal,
            TerminalStrip,
            _ea6_,
            _e134_,
            LineEnd,
            Text,
            _e135_,
            _e136_,
            _e137_,
            _e138_,
            Cable,
            _e139_,
            _e13a_,
            Bitmap,
            FunctionalDiagram,
            _e13b_,
            Table,
            _e13c_
        }

        public enum MediumType {
            NA,
            Pneumatic,
            Hydraulic,
            _e16b_,
            Electric,
            Digital,
            Grafcet,
            Mechanical,
            _e1d4_,
            _e1d5_,
            _e1d6_,
            _e1d7_,
            Rotational,
            RotationalLabel
        }

        /// <summary>
        /// Pairs an ID with display text. ToString returns only the text, so anything that calls
        /// ToString sees just the text.
        /// </summary>
        public class ObjectReference {
            public long _f4fb_;

            public string text;

            public ObjectReference(long id, string txt) {
                this._f4fb_ = id;
                this.text = txt;
            }

            public override string ToString() {
                return this.text;
            }
        }

        /// <summary>
        /// A Hashtable that maps each key to a List of ObjectReference instead of a single value.
        /// Add appends to the list for the key and creates the list on first use, so adding under
        /// an existing key never raises the usual duplicate-key error. Values passed to Add must be
        /// ObjectReference, or the cast throws.
        /// </summary>
        public class _c127_ : Hashtable {
            public override void Add(object key, object value) {
                // The indexer yields null for an absent key, and that null is what signals that a
                // new list is needed.
                List<FTObject.ObjectReference> arraylist = (List<FTObject.ObjectReference>)this[key];
                if (arraylist == null) {
                    arraylist = new List<FTObject.ObjectReference>();
                    base.Add(key, arraylist);
                }
                arraylist.Add((FTObject.ObjectReference)value);
            }

            public override bool ContainsKey(object key) {
                return false;
            }
        }

        /// <summary>
        /// True only for objects typed _e138_ or Cable.
        /// </summary>
        public bool _f26ae_ {
            get {
                return this.objectType == FTObject.ObjectType._e138_ || this.objectType == FTObject.ObjectType.Cable;
            }
        }

        /// <summary>
        /// Returns a type name only for _e133_ objects in one of six mediums. Any other type, or a
        /// medium such as Mechanical or Rotational, yields null. _f26b0_ maps each of these names
        /// back to _e133_.
        /// </summary>
        public static string _f26af_(FTObject.ObjectType objectType, FTObject.MediumType domain) {
            if (objectType == FTObject.ObjectType._e133_) {
                switch (domain) {
                    case FTObject.MediumType.Digital: {
                            return "Digital.MultiPin";
                        }

                    case FTObject.MediumType.Electric: {
                            return "ET.Interface.MultiPin";
                        }

                    case FTObject.MediumType.Pneumatic: {
                            return "Pneu.Interface.MultiPin";
                        }

                    case FTObject.MediumType.Hydraulic: {
                            return "Hyd.Interface.MultiPin";
                        }

                    case FTObject.MediumType._e1d6_: {
                            return "Mech.Interface.MultiPin";
                        }

                    case FTObject.MediumType.Grafcet: {
                            return "Grafcet.MultiPin";
                        }
                }
            }
            return null;
        }

        /// <summary>
        /// Inverse of _f26af_ for the six names it produces. Null or any other name falls back to
        /// Component, and the medium is not recovered.
        /// </summary>
        public static FTObject.ObjectType _f26b0_(string name) {
            if (name != null) {
                switch (name) {
                    case "Digital.MultiPin":
                    case "ET.Interface.MultiPin":
                    case "Pneu.Interface.MultiPin":
                    case "Hyd.Interface.MultiPin":
                    case "Mech.Interface.MultiPin":
                    case "Grafcet.MultiPin":
                        return FTObject.ObjectType._e133_;
                }
            }
            return FTObject.ObjectType.Component;
        }

        /// <summary>
        /// Rotates (x, y) about the origin by angle degrees and returns one coordinate: the new x
        /// when which is 1, the new y for any other value. The mapping is (x cos + y sin, -x sin +
        /// y cos), so (1, 0) at 90 degrees becomes (0, -1).
        /// </summary>
        public static double RotateCoordinate(int which, double angle, double x, double y) {
            // Scaling by 1000 and truncating to int lets exact quarter turns skip the trig path,
            // where sin and cos would leave tiny residues such as 6e-17 instead of exact zeros.
            // Because of the truncation, 90.0004 counts as 90. Values such as 450 or -360 are not
            // listed, so they go through Math.Sin and Math.Cos.
            int ret = (int)(angle * 1000.0);
            switch (ret) {
                case 0:
                case 360000: {
                        if (which == 1) {
                            return x;
                        }
                        return y;
                    }

                case 90000:
                case -270000: {
                        if (which == 1) {
                            return y;
                        }
                        return -x;
                    }

                case 180000:
                case -180000: {
                        if (which == 1) {
                            return -x;
                        }
                        return -y;
                    }

                case 270000:
                case -90000: {
                        if (which == 1) {
                            return -y;
                        }
                        return x;
                    }
            }
            // Degrees are converted to radians for the general rotation.
            double sin = Math.Sin(angle * Math.PI / 180);
            double cos = Math.Cos(angle * Math.PI / 180);
            if (which == 1) {
                return x * cos + y * sin;
            }
            return -x * sin + y * cos;
        }

        /// <summary>
        /// Rotates a point about the origin.
        /// </summary>
        public static PointD _f26b3_(double angle, PointD p) {
            return new PointD(FTObject.RotateCoordinate(1, angle, p.X, p.Y), FTObject.RotateCoordinate(0, angle, p.X, p.Y));
        }

        /// <summary>
        /// Shifts p so center_point is the origin, rotates it, then shifts it back. For example, p
        /// (3, 2) about (1, 2) by 90 degrees gives offset (2, 0), which rotates to (0, -2), for a
        /// result of (1, 0).
        /// </summary>
        public static PointD _f26b3_(double angle, PointD p, PointD center_point) {
            double x0 = center_point.X;
            double y0 = center_point.Y;
            double dx = p.X - x0;
            double dy = p.Y - y0;
            return new PointD(FTObject.RotateCoordinate(1, angle, dx, dy) + x0, FTObject.RotateCoordinate(0, angle, dx, dy) + y0);
        }

        /// <summary>
        /// Applies the single-point rotation to each point and returns a new array of the same
        /// length. The input array is not written to.
        /// </summary>
        public static PointD[] _f26b4_(PointD[] points, PointD center_point, double rot) {
            double x0 = center_point.X;
            double y0 = center_point.Y;
            PointD[] pts = new PointD[points.Length];
            int i = 0;
            foreach (PointD p in points) {
                double dx = p.X - x0;
                double dy = p.Y - y0;
                pts[i++] = new PointD(FTObject.RotateCoordinate(1, rot, dx, dy) + x0, FTObject.RotateCoordinate(0, rot, dx, dy) + y0);
            }
            return pts;
        }

        /// <summary>
        /// Returns the four corners of rect rotated about the center of center_rect. The order is
        /// (X, Y), (X, Y + Height), (X + Width, Y + Height), (X + Width, Y). Corners are taken as
        /// offsets from that center, so rect and center_rect may differ.
        /// </summary>
        public static PointD[] _f26b5_(RectangleD rect, RectangleD center_rect, double rot) {
            double x0 = center_rect.X + center_rect.Width / 2.0;
            double y0 = center_rect.Y + center_rect.Height / 2.0;
            double rEx = rect.X - x0;
            double lEx = rEx + rect.Width;
            double bEx = rect.Y - y0;
            double tEx = bEx + rect.Height;
            return new PointD[] {
                new PointD(FTObject.RotateCoordinate(1, rot, rEx, bEx) + x0, FTObject.RotateCoordinate(0, rot, rEx, bEx) + y0),
                new PointD(FTObject.RotateCoordinate(1, rot, rEx, tEx) + x0, FTObject.RotateCoordinate(0, rot, rEx, tEx) + y0),
                new PointD(FTObject.RotateCoordinate(1, rot, lEx, tEx) + x0, FTObject.RotateCoordinate(0, rot, lEx, tEx) + y0),
                new PointD(FTObject.RotateCoordinate(1, rot, lEx, bEx) + x0, FTObject.RotateCoordinate(0, rot, lEx, bEx) + y0)
            };
        }

        /// <summary>
        /// Rotates rect about its own center.
        /// </summary>
        public static PointD[] _f26b5_(RectangleD rect, double rot) {
            return FTObject._f26b5_(rect, rect, rot);
        }

        /// <summary>
        /// Integer variant that rotates about an explicit center. Each rotated coordinate is cast
        /// to int, which truncates toward zero, so 2.7 becomes 2 and -2.7 becomes -2.
        /// </summary>
        public static Point[] _f26b5_(Rectangle rect, PointD c, double rot) {
            double cx = c.X;
            double cy = c.Y;
            double rEx = rect.X - cx;
            double lEx = rEx + rect.Width;
            double bEx = rect.Y - cy;
            double tEx = bEx + rect.Height;
            return new Point[] {
                new Point((int)(FTObject.RotateCoordinate(1, rot, rEx, bEx) + cx), (int)(FTObject.RotateCoordinate(0, rot, rEx, bEx) + cy)),
                new Point((int)(FTObject.RotateCoordinate(1, rot, rEx, tEx) + cx), (int)(FTObject.RotateCoordinate(0, rot, rEx, tEx) + cy)),
                new Point((int)(FTObject.RotateCoordinate(1, rot, lEx, tEx) + cx), (int)(FTObject.RotateCoordinate(0, rot, lEx, tEx) + cy)),
                new Point((int)(FTObject.RotateCoordinate(1, rot, lEx, bEx) + cx), (int)(FTObject.RotateCoordinate(0, rot, lEx, bEx) + cy))
            };
        }

        /// <summary>
        /// Uses the same corner order as the other overloads, but with an explicit center and
        /// results kept as doubles.
        /// </summary>
        public static PointD[] _f26b5_(RectangleD rect, PointD c, double rot) {
            double cx = c.X;
            double cy = c.Y;
            double rEx = rect.X - cx;
            double lEx = rEx + rect.Width;
            double bEx = rect.Y - cy;
            double tEx = bEx + rect.Height;
            return new PointD[] {
                new PointD(FTObject.RotateCoordinate(1, rot, rEx, bEx) + cx, FTObject.RotateCoordinate(0, rot, rEx, bEx) + cy),
                new PointD(FTObject.RotateCoordinate(1, rot, rEx, tEx) + cx, FTObject.RotateCoordinate(0, rot, rEx, tEx) + cy),
                new PointD(FTObject.RotateCoordinate(1, rot, lEx, tEx) + cx, FTObject.RotateCoordinate(0, rot, lEx, tEx) + cy),
                new PointD(FTObject.RotateCoordinate(1, rot, lEx, bEx) + cx, FTObject.RotateCoordinate(0, rot, lEx, bEx) + cy)
            };
        }

        public static Point[] _f26b5_(Rectangle rect, Rectangle center_rect, double rot) {
            // Width / 2 is integer division done before the conversion to double, so odd sizes
            // lose the half: X 0 and Width 5 give a center x of 2, not 2.5.
            double x0 = center_rect.X + center_rect.Width / 2;
            double y0 = center_rect.Y + center_rect.Height / 2;
            return FTObject._f26b5_(rect, new PointD(x0, y0), rot);
        }

        public static Point[] _f26b5_(Rectangle rect, double rot) {
            return FTObject._f26b5_(rect, rect, rot);
        }

        /// <summary>
        /// Rotates a pair of points about their midpoint. For example, (0, 0) and (2, 0) at 90
        /// degrees become (1, 1) and (1, -1).
        /// </summary>
        public static PointD[] _f26b6_(PointD p1, PointD p2, double rot) {
            return FTObject._f26b6_(p1, p2, new PointD((p1.X + p2.X) / 2.0, (p1.Y + p2.Y) / 2.0), rot);
        }

        /// <summary>
        /// Rotates both points about center_point and returns them in input order.
        /// </summary>
        public static PointD[] _f26b6_(PointD p1, PointD p2, PointD center_point, double rot) {
            double x0 = center_point.X;
            double y0 = center_point.Y;
            double dx1 = p1.X - x0;
            double dx2 = p2.X - x0;
            double dy1 = p1.Y - y0;
            double dy2 = p2.Y - y0;
            return new PointD[] {
                new PointD(FTObject.RotateCoordinate(1, rot, dx1, dy1) + x0, FTObject.RotateCoordinate(0, rot, dx1, dy1) + y0),
                new PointD(FTObject.RotateCoordinate(1, rot, dx2, dy2) + x0, FTObject.RotateCoordinate(0, rot, dx2, dy2) + y0)
            };
        }

        /// <summary>
        /// The only constructor, so every object takes its ID from SharedResources._f25a8_ when
        /// created.
        /// </summary>
        public FTObject() {
            this.ID = SharedResources._f25a8_;
        }

        ~FTObject() {
        }

        public long ID;

        public FTObject _f26ab_;

        public string _f26ac_;

        public FTObject.ObjectType objectType;
    }
}
