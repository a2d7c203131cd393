/*
 * Holds the attribute store, connector queries, cloning and a scale-application routine for
 * FTComponent, plus part of its nested ComponentGraphics. Attributes live in the _f2ad1_ list and
 * are found by a linear scan on name, where the first match wins. A text component is linked to
 * the attribute "~DimensionValueString": _f2ad5_ creates it, and _f2aa7_ moves it after the
 * owner's geometry is rescaled. Connector queries enumerate the component itself, which yields
 * FTConnector items. ComponentGraphics._f2711_ stores undo values, including _f2715_ and _f2716_,
 * and _f2aa7_ divides the current _f0_ and _f1_ by them, so the snapshot has to be taken before
 * the scale changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace GalriVia
{
	//FTComponent ==================================================================================================

	public partial class FTComponent : FTObject, IEnumerable
	{
		/// <summary>
		/// Plain data holder. Clone gives the clone a fresh, empty instance whenever a new ID is
		/// requested.
		/// </summary>
		public class _c128_
		{
			public long _f26e0_;
			public double _f26e1_;
			public FTComponent[] rulers;
		}

        /// <summary>
        /// Moves the scale change made since the last _f2711_ snapshot into the layer 0 primitives,
        /// then sets _f0_ and _f1_ back to the snapshot values. The box, the measured extent and
        /// any linked dimension text are then adjusted to match. Any exception is caught and
        /// ignored.
        /// </summary>
        public void _f2aa7_()
		{
			try
			{
				if (GraphProps.Layers != null && GraphProps.Layers.Length > 0)
				{
					// The scale is the ratio of the current factor to the snapshot factor. For
					// example, _f0_ = -2 with _f2715_ = 1 gives scaleX = -2, a flip plus doubling,
					// and absScaleX = 2.
					double scaleX = GraphProps._f0_ / GraphProps._f2715_;
					double scaleY = GraphProps._f1_ / GraphProps._f2716_;
					double absScaleX = Math.Abs(scaleX);
					double absScaleY = Math.Abs(scaleY);
					// Layer 0 is replaced by its Clone result before the primitives are edited in
					// place.
					GraphProps.Layers[0] = GraphProps.Layers[0].Clone(true, false);
					ComponentGraphics.GraphicsLayer.Primitive[] primitives = GraphProps.Layers[0].Primitives;
					if (primitives.Length > 0)
					{
						int last = primitives.Length - 1;
						// When the last primitive is an arc, lines are expected at indexes 0 and
						// 1, and the arc itself is handled separately from them.
						if (primitives[last].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Arc)
						{
							double signY = (double)Math.Sign(scaleY);
							if (primitives.Length > 1 && primitives[0].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line)
							{
								primitives[0].x1 *= scaleX;
								primitives[0].y1 *= scaleY;
								primitives[0].x2 *= scaleX;
								primitives[0].y2 *= scaleY;
							}
							// The length check keeps a two-primitive layout from scaling index 1
							// as a line, because there index 1 is the arc itself.
							if (primitives.Length > 2 && primitives[1].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line)
							{
								primitives[1].x1 *= scaleX;
								primitives[1].y1 *= scaleY;
								primitives[1].x2 *= scaleX;
								primitives[1].y2 *= scaleY;
							}
							// Both angles go through _c1b1_._f30f3_ with the absolute scales only.
							// A negative Y scale is handled separately below.
							primitives[last].StartAngle = _c1b1_._f30f3_(primitives[last].StartAngle, absScaleX * 1d, absScaleY * 1d);
							primitives[last].end = _c1b1_._f30f3_(primitives[last].end, absScaleX * 1d, absScaleY * 1d);
							// Under a Y flip the sweep is mirrored: start becomes 360 minus the
							// old end, and end becomes 360 minus the old start. For example, start
							// 30 and end 90 become 270 and 330.
							if (signY < 0d)
							{
								double start = primitives[last].StartAngle;
								primitives[last].StartAngle = 360d - primitives[last].end;
								primitives[last].end = 360d - start;
							}
							if (primitives.Length > 2)
							{
								PointD center;
								// If both lines are horizontal at the same y (within 1e-8), the
								// center is the midpoint of their end x values. For example,
								// (0,5)-(2,5) and (10,5)-(8,5) give (5,5). Otherwise the center
								// comes from _c1b1_._f30e1_ applied to the two segments.
								if (Math.Abs(primitives[0].y1 - primitives[1].y1) < 1E-08 && Math.Abs(primitives[0].y2 - primitives[0].y1) < 1E-08 && Math.Abs(primitives[1].y2 - primitives[1].y1) < 1E-08)
								{
									center = new PointD((primitives[0].x2 + primitives[1].x2) / 2.0, (double)primitives[0].y2);
								}
								else
								{
									center = _c1b1_._f30e1_(new Segment((double)primitives[0].x1, (double)primitives[0].y1, (double)primitives[0].x2, (double)primitives[0].y2), new Segment((double)primitives[1].x1, (double)primitives[1].y1, (double)primitives[1].x2, (double)primitives[1].y2));
								}
								primitives[last].r1 = primitives[last]._f2797_ = FTCompare.Distance(center, new PointD((double)primitives[0].x2, (double)primitives[0].y2));
								primitives[last].x1 = center.X;
								primitives[last].y1 = center.Y;
							}
							else
							{
								// Without both lines there is no center to derive, so the radii
								// are simply scaled by the absolute factors.
								primitives[last].r1 *= absScaleX;
								primitives[last]._f2797_ *= absScaleY;
							}
						}
						else
						{
							// This layout has three lines, and the endpoints of all three are
							// scaled.
							if (primitives[2].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line)
							{
								if (primitives.Length > 2)
								{
									primitives[0].x1 *= scaleX;
									primitives[0].x2 *= scaleX;
									primitives[0].y1 *= scaleY;
									primitives[0].y2 *= scaleY;
									primitives[1].x1 *= scaleX;
									primitives[1].x2 *= scaleX;
									primitives[1].y1 *= scaleY;
									primitives[1].y2 *= scaleY;
									primitives[2].x1 *= scaleX;
									primitives[2].x2 *= scaleX;
									primitives[2].y1 *= scaleY;
									primitives[2].y2 *= scaleY;
								}
							}
							else
							{
								// Here index 2 is a shape given by x1,y1 plus w,h, so its position
								// and size are scaled instead of a second endpoint.
								if (primitives.Length > 2)
								{
									primitives[0].x1 *= scaleX;
									primitives[0].x2 *= scaleX;
									primitives[0].y1 *= scaleY;
									primitives[0].y2 *= scaleY;
									primitives[1].x1 *= scaleX;
									primitives[1].x2 *= scaleX;
									primitives[1].y1 *= scaleY;
									primitives[1].y2 *= scaleY;
									primitives[2].x1 *= scaleX;
									primitives[2].w *= scaleX;
									primitives[2].y1 *= scaleY;
									primitives[2].h *= scaleY;
								}
							}
						}
						// Resetting to the snapshot factors means a second call without a new
						// scale change computes a ratio of 1.
						GraphProps._f0_ = GraphProps._f2715_;
						GraphProps._f1_ = GraphProps._f2716_;
						GraphProps.Layers[0]._f2765_();
						PointD origin = GraphProps.origin;
						SizeD extent = GraphProps.extent;
						// The box is scaled about its center. For example, origin.X 0, width 10
						// and absScaleX 2 give origin.X = 0 + 5 - 10 = -5 and width 20, so the
						// center stays at 5.
						GraphProps.origin.X = GraphProps.origin.X + GraphProps.extent.Width / 2.0 - GraphProps.extent.Width / 2.0 * absScaleX;
						GraphProps.origin.Y = GraphProps.origin.Y + GraphProps.extent.Height / 2.0 - GraphProps.extent.Height / 2.0 * absScaleY;
						GraphProps.extent.Width *= absScaleX;
						GraphProps.extent.Height *= absScaleY;
						// Rotation and scale are cleared only while GetRealExtent runs, so the
						// extent is measured unrotated and unmirrored. They are restored right
						// afterwards.
						double rotation = GraphProps.rotation;
						double mirrorX = GraphProps._f0_;
						double mirrorY = GraphProps._f1_;
						GraphProps.rotation = 0.0;
						GraphProps._f0_ = 1.0;
						GraphProps._f1_ = 1.0;
						
						RectangleD realExtent = GraphProps.GetRealExtent();
						
						GraphProps._f0_ = mirrorX;
						GraphProps._f1_ = mirrorY;
						GraphProps.rotation = rotation;
						double diffWidth = GraphProps.extent.Width - realExtent.Width;
						double diffHeight = GraphProps.extent.Height - realExtent.Height;
						// When the measured extent differs from the box, _f274d_ receives half the
						// difference plus the gap between the origin and the measured corner. The
						// origin shifts by half the difference, and the extent is replaced by the
						// measured one.
						if (!FTCompare.IsZero(diffWidth) || !FTCompare.IsZero(diffHeight))
						{
							double offsetX = GraphProps.origin.X - realExtent.X;
							double offsetY = GraphProps.origin.Y - realExtent.Y;
							GraphProps._f274d_(diffWidth / 2.0 + offsetX, diffHeight / 2.0 + offsetY, false);
							GraphProps.origin.X += diffWidth / 2.0;
							GraphProps.origin.Y += diffHeight / 2.0;
							GraphProps.extent = realExtent.Extent;
						}
						FTComponent dimensionText = _f2651_("~DimensionValueString");
						if (dimensionText != null && GraphProps.Layers != null && GraphProps.Layers.Length > 0)
						{
							// The text is first turned back by -rotation about the old center. The
							// code then checks whether it sits nearer the origin.Y edge or the
							// origin.Y + height edge of the old box.
							dimensionText._f29c6_(-GraphProps.rotation, origin.X + extent.Width / 2.0, origin.Y + extent.Height / 2.0, true);
							if (Math.Abs(origin.Y - dimensionText.GraphProps.origin.Y + dimensionText.GraphProps.extent.Height / 2.0) < Math.Abs(origin.Y + extent.Height - dimensionText.GraphProps.origin.Y + dimensionText.GraphProps.extent.Height / 2.0))
							{
								// Near-edge case. textY is where that edge lands after scaling
								// about the center; for example, origin.Y 0, height 10 and
								// absScaleY 2 give -5. The shift then removes any difference from
								// the new origin.Y.
								double textY = origin.Y + extent.Height / 2.0 - extent.Height / 2.0 * absScaleY;
								dimensionText._f29c6_(GraphProps.rotation, origin.X + extent.Width / 2.0, origin.Y + extent.Height / 2.0, true);
								dimensionText._f29c6_(-GraphProps.rotation, GraphProps.origin.X + GraphProps.extent.Width / 2.0, GraphProps.origin.Y + GraphProps.extent.Height / 2.0, true);
								dimensionText.GraphProps.origin.Y -= textY - GraphProps.origin.Y;
							}
							else
							{
								// Far-edge case. With the same numbers textY = 5 + 10 = 15. The
								// new origin -5 and new height 20 give a shift of 15 + 5 - 20 = 0
								// when no extent correction occurred.
								double textY = origin.Y + extent.Height / 2.0 + extent.Height / 2.0 * absScaleY;
								dimensionText._f29c6_(GraphProps.rotation, origin.X + extent.Width / 2.0, origin.Y + extent.Height / 2.0, true);
								dimensionText._f29c6_(-GraphProps.rotation, GraphProps.origin.X + GraphProps.extent.Width / 2.0, GraphProps.origin.Y + GraphProps.extent.Height / 2.0, true);
								dimensionText.GraphProps.origin.Y -= textY - GraphProps.origin.Y - GraphProps.extent.Height;
							}
							// The text is rotated by the component's rotation about the new
							// center, restoring its orientation.
							dimensionText._f29c6_(GraphProps.rotation, GraphProps.origin.X + GraphProps.extent.Width / 2.0, GraphProps.origin.Y + GraphProps.extent.Height / 2.0, true);
						}
					}
				}
			}
			catch
			{
			}
		}

        /// <summary>
        /// Returns the column and row labels of the page division that contain the component's
        /// reference point, joined by a tab. With a null division both labels are empty. Each axis
        /// has its own try block, so a failure on one axis leaves only that label empty.
        /// </summary>
        public static string _f2aaf_(FTComponent comp, PageDivisionData division)
		{
			string result = "";
			string result2 = "";
			if (division != null)
			{
				try
				{
					// The reference point is the horizontal center, except for text boxes aligned
					// left or right, which use that edge.
					double x = comp.GraphProps.origin.X + comp.GraphProps.extent.Width / 2.0;
					if (comp.objectType == ObjectType.Text && comp.GraphProps.text_box != null)
					{
						if (comp.GraphProps.text_box._f2773_ == ComponentGraphics.HorizontalAlign.Left)
						{
							x = comp.GraphProps.origin.X;
						}
						else
						{
							if (comp.GraphProps.text_box._f2773_ == ComponentGraphics.HorizontalAlign.Right)
							{
								x = comp.GraphProps.origin.X + comp.GraphProps.extent.Width;
							}
						}
					}



					// Boundaries are inclusive, so a point exactly on a boundary takes the lower
					// interval. For example, boundaries {0,100,200} with labels {"1","2"} give "1"
					// for x = 100 and "2" for x = 150.
					for (int i = 1; i < division._f25c8_.Length; i++)
					{
						if (x >= division._f25c8_[i - 1] && x <= division._f25c8_[i])
						{
							result = division._f25c9_[i - 1];
							break;
						}
					}
				}
				catch
				{
				}
				try
				{
					double y = comp.GraphProps.origin.Y + comp.GraphProps.extent.Height / 2.0;
					if (comp.objectType == ObjectType.Text && comp.GraphProps.text_box != null)
					{
						if (comp.GraphProps.text_box._f2774_ == ComponentGraphics.VerticalAlign.Top)
						{
							y = comp.GraphProps.origin.Y;
						}
						else
						{
							if (comp.GraphProps.text_box._f2774_ == ComponentGraphics.VerticalAlign.Bottom)
							{
								y = comp.GraphProps.origin.Y + comp.GraphProps.extent.Height;
							}
						}
					}
					// Same interval search on the row boundaries, using the vertical reference
					// chosen above (top, bottom or center).
					for (int j = 1; j < division._f25c6_.Length; j++)
					{
						if (y >= division._f25c6_[j - 1] && y <= division._f25c6_[j])
						{
							result2 = division._f25c7_[j - 1];
							break;
						}
					}
				}
				catch
				{
				}
			}
			// The tab is always present, so an unmatched position yields just "\t".
			return result + "\t" + result2;
		}

        /// <summary>
        /// Recomputes the division label via _f2aaf_ and stores it in _f56a_. Returns true only
        /// when the label is new or differs from the stored one.
        /// </summary>
        public bool _f2ab2_(PageDivisionData division, string description)
		{
			string text = FTComponent._f2aaf_(this, division);
			if (_f56a_ == null || _f56a_ != text)
			{
				_f56a_ = text;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns null when Slots is null, the key is missing or the lookup throws.
		/// </summary>
		public string	_f2ac7_		(string slot)		{ try { if (Slots != null && Slots.ContainsKey(slot)) return Slots[slot]; } catch { }	return null; }
		/// <summary>
		/// Creates Slots on first use and overwrites an existing key instead of adding a duplicate.
		/// </summary>
		public void		_f2ac8_		(string slot, string str)	{ try { if (Slots == null) Slots = new Dictionary<string, string>(); if (Slots.ContainsKey(slot)) Slots[slot] = str; else Slots.Add(slot, str); } catch { } }
		/// <summary>
		/// Backed by _f2ac6_, which is created on the first set; until then the getter reports
		/// false.
		/// </summary>
		public bool		_f2a0e_	{ get { if (_f2ac6_ != null) return _f2ac6_._f2a0e_; else return false; } set { if (_f2ac6_ == null) _f2ac6_ = new _c134_(); _f2ac6_._f2a0e_ = value; } }

		/// <summary>
		/// Collects layer names starting with "B", but only when DKI.sym_name equals "CONFDV". On
		/// any exception the partial list is cleared, so the result is empty rather than
		/// incomplete.
		/// </summary>
		public string[]	_f2ac9_		()					
		{ 
			List<string> ret = new List<string>();

			try
			{
				if (DKI.sym_name == "CONFDV")
				{
					foreach (ComponentGraphics.GraphicsLayer layer in GraphProps.Layers)
					{
						if (layer.name.StartsWith("B"))
							ret.Add(layer.name);
					}
				}
			}
			catch { ret.Clear(); }

			return ret.ToArray();
		}

		/// <summary>
		/// True when any parameter has popup "slider", "wheel" or "scope" and is an
		/// FTParameterReal. In addition, either no "use_F_const" parameter exists or
		/// _f261a_._f2a07_("use_F_const") returns true. Exceptions yield false.
		/// </summary>
		public bool		_f2acc_		()					
		{ 
			try
			{
				if (_f261a_		!= null && _f261a_.Parameter != null) 
				{
					foreach (ComponentLibrary.ComponentClass.ParameterBase p in _f261a_.Parameter.Values) 
						if (p.popup != null)
							if (p.popup == "slider" || p.popup == "wheel" || p.popup == "scope")
								if (p is ComponentLibrary.ComponentClass.FTParameterReal && (!_f261a_.Parameter.ContainsKey("use_F_const") || _f261a_._f2a07_("use_F_const")))
										return true;
				}
			}
			catch { }
			return false; 
		}

		/// <summary>
		/// Number of attributes, which is 0 while the list has not been created.
		/// </summary>
		public int _f2ad2_ { get { if (_f2ad1_ != null) return _f2ad1_.Count; return 0; } }

		/// <summary>
		/// This method adds or sets an attribute of the FT component
		/// </summary>
		/// <param name="name_str">The name of the attribute</param>
		/// <param name="value_str">Value to set</param>
		/// <param name="comment_str">Comment for the attribute</param>
		/// <returns>Returns an FTComponent.ComponentAttribute instance</returns>
		public FTComponent.ComponentAttribute	SetAttribute	(string name_str, string value_str, string comment_str)
		{
			// Names stay unique: an existing attribute is updated in place and the same instance
			// is returned. A new one is appended only when no name matches. When the list is
			// created here the scan is skipped, since it is empty.
			if (_f2ad1_ == null)
				_f2ad1_ = new List<FTComponent.ComponentAttribute>(1);
			else 
				foreach (ComponentAttribute a in _f2ad1_) 
					if (a.name == name_str) 
					{
						a.value = value_str; 
						a.comment = comment_str; 
						return a;
					}
					
			ComponentAttribute attribute = new ComponentAttribute(name_str, value_str, comment_str);
			_f2ad1_.Add(attribute);
			return attribute;
		}







		public FTComponent.ComponentAttribute	SetAttribute	(string name_str, string value_str, string comment_str, bool removable)
		{
            // The flag stored in _f2a19_ marks the attribute for bulk removal by _f264e_.
            FTComponent.ComponentAttribute attribute = SetAttribute(name_str, value_str, comment_str);
			if (attribute != null)
				attribute._f2a19_ = removable;
		    return attribute;
		}

		public FTComponent.ComponentAttribute	SetAttribute(string name_str, string value_str, string comment_str, string translation)
		{
            // Stores the translation text in _f2a15_ on the created or updated attribute.
            FTComponent.ComponentAttribute attribute = SetAttribute(name_str, value_str, comment_str);
			if (attribute != null)
				attribute._f2a15_ = translation;
		    return attribute;
		}
		/// <summary>
		/// Falls back to DKI.GetAttributeValue when the component's own value is null or empty.
		/// Returns null if either lookup throws.
		/// </summary>
		public string	_f2ad4_		(string name_str)	{ try { string v = GetAttributeValue(name_str); if (String.IsNullOrEmpty(v)) v = DKI.GetAttributeValue(name_str); return v; } catch { } return null; }
		
		/// <summary>
		/// This method returns the value of the specified attribute
		/// </summary>
		/// <param name="name_str">The name of the attribute</param>
		/// <returns>Returns the value of the specified attribute</returns>
		public string		GetAttributeValue	(string name_str) 
		{
				// The first attribute with the name wins. A missing attribute and one whose value
				// is null both return null.
				if (_f2ad1_  != null)
					foreach (ComponentAttribute a in _f2ad1_) 
						if (a.name == name_str) 
							return a.value;
			return null; 
		}
		public string				_f2650_		(string name_str) 	{ if (_f2ad1_  != null) foreach (ComponentAttribute a in _f2ad1_) if (a.name == name_str) return a.comment;  return null; }
		public FTComponent			_f2651_		(string name_str)	{ if (_f2ad1_  != null) foreach (ComponentAttribute a in _f2ad1_) if (a.name == name_str) return a._f2a18_;  return null; }
		/// <summary>
		/// Unlike the lookups above, this iterates _f2a5e_. It matches either the name or a
		/// non-null id, and returns -1 when nothing matches.
		/// </summary>
		public Int64				_f2652_		(string name_str)	{ foreach (ComponentAttribute a in _f2a5e_) if (a.name == name_str || a.id != null && a.id == name_str) return a.ID; return -1; }

		
		/// <summary>
		/// This method assigns a text component to an existing attribute
		/// </summary>
		/// <param name="name_str">The name of the attribute</param>
		/// <param name="text_comp">A FTComponent of type FTObject.ObjectType.Text</param>
		/// <returns>Returns true on success and false on failure</returns>
		public bool		_f262b_		(string name_str, FTComponent text_comp) 	
		{ 
			// Only links an attribute that already exists. The text component's OwnerObject is set
			// to this, and false is returned if no attribute has the name.
			if (_f2ad1_  != null)
				foreach (ComponentAttribute a in _f2ad1_) 
					if (a.name == name_str) 
					{
						a._f2a18_ = text_comp;
						text_comp.OwnerObject = this;
						return true;
					}
			return false; 
		}

		/// <summary>
		/// Returns the text component already linked through "~DimensionValueString". Otherwise it
		/// builds a new text placed from layer 0's third primitive and links it.
		/// </summary>
		public FTComponent _f2ad5_(double font_height)
		{
			FTComponent owner = this;
			FTComponent dimensionText = owner._f2651_("~DimensionValueString");
			if (dimensionText != null)
			{
				return dimensionText;
			}
			double centerX = owner.GraphProps.origin.X + owner.GraphProps.extent.Width / 2.0;
			double centerY = owner.GraphProps.origin.Y + owner.GraphProps.extent.Height / 2.0;
			double signY = (double)Math.Sign(owner.GraphProps._f1_);
			double offsetX = 0.0;
			double offsetY = 0.0;
			// With fewer than three primitives both offsets stay 0, and the text is placed at the
			// center plus the font-based offset only.
			if (owner.GraphProps.Layers != null && owner.GraphProps.Layers.Length > 0 && owner.GraphProps.Layers[0].get_prim_count > 2)
			{
				ComponentGraphics.GraphicsLayer.Primitive[] primitives = owner.GraphProps.Layers[0].Primitives;
				if (primitives[2].ShapeKind == ComponentGraphics.GraphicsLayer.Primitive.ShapeType.Line)
				{
					// The line's y sets the vertical offset. signY is flipped for a negative y so
					// the font offset below points the same way as offsetY.
					offsetY = (double)primitives[2].y1 * signY;
					if (primitives.Length > 2 && primitives[2].y1 < 0)
					{
						signY *= -1.0;
					}
				}
				else
				{
					// The middle of the sweep is used, adding 360 when the arc wraps. For example,
					// start 300 and end 60 give (300 + 60 + 360) / 2 = 360.
					double midAngle = ((primitives[2].StartAngle < primitives[2].end) ? (primitives[2].StartAngle + primitives[2].end) : (primitives[2].StartAngle + primitives[2].end + 360d)) / 2.0;
					PointD arcPoint = primitives[2]._f2817_(midAngle, 1.0, 1.0);
					// The point from _f2817_ for that angle is added to the arc's x1,y1 to get the
					// offset.
					offsetY = (arcPoint.Y + primitives[2].y1) * signY;
					// This leaves signY equal to the sign of offsetY, or 0 when offsetY is 0.
					signY *= Math.Sign(offsetY * signY);
					offsetX = arcPoint.X + primitives[2].x1;
				}
			}
			dimensionText = new FTComponent(FTObject.ObjectType.Text, owner._f2a22_);
			ComponentGraphics.HorizontalAlign horizontal_align = ComponentGraphics.HorizontalAlign.Center;
			ComponentGraphics.VerticalAlign vertical_align = ComponentGraphics.VerticalAlign.Center;
			// Vertical placement adds two thirds of the font height in the signY direction, then
			// subtracts font_height / 2.6. With font height 3 and signY 1 this is +2 - 1.15.
			dimensionText.GraphProps.origin = new PointD(centerX + offsetX, centerY + offsetY + font_height * 2.0 / 3.0 * signY - font_height / 2.6);
			dimensionText.GraphProps.extent.Width = 10.0;
			dimensionText.GraphProps.extent.Height = 10.0;
			dimensionText.GraphProps.layer = owner.GraphProps.layer;
			string[] text = new string[]
			{
				owner.designation + ".~DimensionValueString"
			};
			dimensionText.GraphProps.text_box = new ComponentGraphics.FTTextBox(text, "Arial", font_height, FontStyle.Regular, 0.0, Color.Black, horizontal_align, vertical_align, FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_);
			// If the owner has no "~DimensionValueString" attribute, linking fails, and the next
			// call builds another text.
			owner._f262b_("~DimensionValueString", dimensionText);
			// The new text is turned to the owner's rotation about the owner's center.
			dimensionText._f29c6_(owner.GraphProps.rotation, centerX, centerY, false);
			return dimensionText;
		}

		/// <summary>
		/// This method removes the specified attribute
		/// </summary>
		/// <param name="name_str">The name of the attribute</param>
		/// <returns>Return true if the specified attribute was removed</returns>
		public bool	_f264d_(string name_str) 	
		{ 
			// Only the first match is removed. Returning right after Remove also avoids continuing
			// a foreach over a modified List, which would throw.
			if (_f2ad1_  != null) 
				foreach (ComponentAttribute a in _f2ad1_) 
					if (a.name == name_str) 
					{
						_f2ad1_.Remove(a); 
						return true;
					}
			return false; 
		}

		/// <summary>
		/// Removes every attribute whose _f2a19_ flag is set. Returns true if at least one was
		/// removed.
		/// </summary>
		public bool _f264e_()
		{
			bool result = false;
			if (_f2ad1_ != null)
			{
				bool found;
				// The scan restarts after each removal because a List cannot be modified during
				// its foreach. The loop ends on a pass that finds nothing.
				do
				{
					found = false;
					foreach (ComponentAttribute componentAttribute in _f2ad1_)
					{
						if (componentAttribute._f2a19_)
						{
							_f2ad1_.Remove(componentAttribute);
							result = (found = true);
							break;
						}
					}
				}
				while (found);
			}
			return result;
		}

		/// <summary>
		/// Sets the selection state on this component and its linked objects. A text component with
		/// _f2a20_ &gt; 0 changes only itself.
		/// </summary>
		public void	_f266f_(ComponentGraphics.State new_state, FTCircuit.ObjectTypeFilter sel_types, bool selection_active_layer_only, int selection_layer = 0) 	
		{ 
			GraphProps.state = new_state;

			if (objectType == ObjectType.Text && _f2a20_ > 0) 
				return;

			// _f262c_ and connector-linked objects receive the filter arguments through _f2a4b_,
			// while _f2ad3_ items and attribute texts only get the state field.
			if (_f262c_ != null) _f262c_._f2a4b_(new_state, sel_types, selection_active_layer_only, selection_layer);
			if (_f2ad3_ != null) foreach (FTComponent o in _f2ad3_) o.GraphProps.state = new_state;

			foreach (FTComponent.ComponentAttribute a in _f2a5e_) 
				if (a._f2a18_ != null) 
					a._f2a18_.GraphProps.state = new_state;

			foreach (FTConnector con in this) 
				if (con._f2b02_ != null) 
					con._f2b02_._f2a4b_(new_state, sel_types, selection_active_layer_only, selection_layer);
		}
        /// <summary>
        /// Collects the same linked objects that _f266f_ updates. An exception stops collection and
        /// returns what was gathered so far.
        /// </summary>
        public FTCircuit.ComponentList<FTComponent> _f2ad6_()
		{
			FTCircuit.ComponentList<FTComponent> list = new FTCircuit.ComponentList<FTComponent>();

			try
			{
				if (_f262c_ != null) list.Add(_f262c_);
				if (_f2ad3_ != null) foreach (FTComponent o in _f2ad3_) list.Add(o);
				foreach (ComponentAttribute a in _f2a5e_) if (a._f2a18_ != null) list.Add(a._f2a18_);
				foreach (FTConnector con in this) if (con._f2b02_ != null) list.Add(con._f2b02_);
			}
			catch { }

			return list;
		}
        /// <summary>
        /// Same as _f2ad6_ but also walks GroupChildren recursively, adding each child's linked objects.
        /// </summary>
        public FTCircuit.ComponentList<FTComponent> _f2ad7_()
		{
			FTCircuit.ComponentList<FTComponent> list = new FTCircuit.ComponentList<FTComponent>();

			try
			{
				if (_f262c_ != null) list.Add(_f262c_);
				if (_f2ad3_ != null) foreach (FTComponent o in _f2ad3_) list.Add(o);
				foreach (ComponentAttribute a in _f2a5e_) if (a._f2a18_ != null) list.Add(a._f2a18_);
				foreach (FTConnector con in this) if (con._f2b02_ != null) list.Add(con._f2b02_);
				// Each group child adds its own linked objects and, recursively, those of its
				// children. The children themselves are not added.
				if (GroupChildren != null) foreach (FTComponent o in GroupChildren) list.AddRange(o._f2ad7_());
			}
			catch { }

			return list;
		}

		/// <summary>
		/// This is the clone method implementation of FTComponent
		/// </summary>
		/// <param name="copy_primitives">
		/// Set to true if the primitives of the graphical representation 
		/// should be to copied by value. If false, shallow copies will be 
		/// used for the graphical primitives.
		/// </param>
		/// <param name="new_id">
		/// Set to true if each clone instance should get a
		/// new unique object ID. If false, the ID of the object
		/// will be copied from the original
		/// </param>
		/// <returns>
		/// Returns a clone of this instance
		/// </returns>
		public FTComponent	Clone(bool copy_primitives, bool new_id, bool include_this_id)
		{	
			// MemberwiseClone shares every reference field with the original; the steps below
			// replace the ones that need their own copy.
			FTComponent c = (FTComponent)this.MemberwiseClone();
			if (new_id) 
			{
				// A new ID comes from SharedResources._f25a8_, and a present _c128_ is replaced by
				// an empty one.
				c.ID = SharedResources._f25a8_;
				if (_f26e2_ != null) c._f26e2_ = new _c128_();
			}
			c.AutoDesignation			= AutoDesignation.Clone();
			c.GraphProps = GraphProps.Clone(copy_primitives, new_id); 

			
            // When include_this_id is false, DKI, parameters, terminal, cable and attribute
            // references stay shared with the original.
            if (include_this_id) 
			{
				c.DKI = DKI.Clone(new_id);
				c._f261a_ = _f261a_.Clone();
				if (Terminal != null) c.Terminal = Terminal.Clone();
				if (TerminalStrip != null) c.TerminalStrip = TerminalStrip.Clone();
				if (_e139_ != null) c._e139_ = _e139_.Clone();
				if (Cable != null) c.Cable = Cable.Clone();
				if (_f2ad1_ != null)
				{
					c._f2ad1_ = new List<FTComponent.ComponentAttribute>(_f2ad1_.Count);
					// Each attribute is cloned with the same new_id choice, and the list is
					// created with the original's capacity.
					foreach (ComponentAttribute ca in _f2ad1_) c._f2ad1_.Add(ca.Clone(new_id));
				}
				if (_f2ac6_ != null) c._f2ac6_ = _f2ac6_.Clone();
			}
			if (_e13c_  != null) c._e13c_ = _e13c_.Clone();
			// The original and the clone point to each other through _f26ab_.
			_f26ab_ = c; 
			c._f26ab_ = this;
			// Each connector enumerated from the clone is reassigned to it as owner.
			foreach (FTConnector con in c) con.component = c;
			c.changed = false;
			return c; 
		}

		public int	_f2ad8_	{ get { int count = 0; foreach (FTConnector con in this) count++; return count; } }
		/// <summary>
		/// Counts connectors whose _f1d51_ equals the given medium.
		/// </summary>
		public int	_f2ad9_(FTObject.MediumType kind) { int count = 0; foreach (FTConnector con in this) if (con._f1d51_ == kind) count++; return count; }
		/// <summary>
		/// Attaches only to a layer that is one of this component's layers by reference and whose
		/// AddConnector succeeds. Any exception yields false.
		/// </summary>
		public bool	AddConnector(FTComponent.ComponentGraphics.GraphicsLayer layer, FTConnector con)
		{
			try
			{
				foreach (FTComponent.ComponentGraphics.GraphicsLayer lay in GraphProps.Layers)
				{
					if (lay == layer && layer.AddConnector(con))
					{
						con.component = this;
						return true;
					}
				}
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// This method removes a connector from the component
		/// </summary>
		/// <param name="con">The connector to be removed</param>
		/// <returns>Returns true on success and false on failure</returns>
		public bool	_f2ada_(FTConnector con)
		{
			try
			{
				FTComponent.ComponentGraphics.GraphicsLayer layer = con.layer;

				// The partner's back link is cleared first, so no connector is left pointing at
				// the removed one.
				if (con.connection != null)
					con.connection.connection = null;

				if (layer.Connectors != null)
				{
					List<FTConnector> l = new List<FTConnector>(layer.Connectors.Length);
					l.AddRange(layer.Connectors);
					l.Remove(con);
					// The layer's array is rebuilt without the connector, and set to null when it
					// would be empty.
					if (l.Count == 0) layer.Connectors = null;
					else
					{
						layer.Connectors = new FTConnector[l.Count];
						l.CopyTo(layer.Connectors);
					}
					l = null;
				}

				con.connection = null;
				con.component = null;
			}
			catch
			{
				return false;
			}

			return true;
		}

		public FTConnector	_f2adb_()	{ foreach (FTConnector con in this) if (con._f2b0b_) return con; return null; }


		public List<FTConnector>  _f2adc_() { List<FTConnector> c = new List<FTConnector>(); foreach (FTConnector con in this) { c.Add(con); } return c; }
		public List<FTConnector>  _f2add_() { List<FTConnector> c = new List<FTConnector>(); foreach (FTConnector con in this) if (con._f2b0b_) c.Add(con); return c; }
		public List<FTConnector>  _f2ade_() { List<FTConnector> c = new List<FTConnector>(); foreach (FTConnector con in this) if (con.connection != null) c.Add(con); return c; }

		/// <summary>
		/// For a connector of this component with a MoGateMapping, returns the connected connectors
		/// grouped with it. A null gal_cons returns every connected connector, and an unmatched
		/// connector gets an empty list.
		/// </summary>
		public List<FTConnector>  _f2adf_(FTConnector con, List<string> gal_cons)
		{
			// is the provided connector mapped to an LUT?
			if (con.MoGateMapping != null && con.component == this)
			{
				// do we have any mapping info on how LUTs are mapped to block io-cons?
				if (gal_cons == null)
					return _f2ade_();

				// for each line with all connections to a same LUT
				foreach (string line in gal_cons)
				{
					// is the 'con' mapped to the LUT represented by the current line?
					List<string> LUT_mappings = new List<string>(line.Split(" \t".ToCharArray()));
					
					// The first line whose space- or tab-separated tokens include the mapping
					// decides the group. For example, line "A B" with mapping "A" returns
					// connected connectors mapped to A or B.
					if (LUT_mappings.Contains(con.MoGateMapping))
					{
						List<FTConnector> cons = new List<FTConnector>();

						foreach (FTConnector crs_con in this)
						{
							if (crs_con.connection != null && crs_con.MoGateMapping != null)
							{
								if (LUT_mappings.Contains(crs_con.MoGateMapping))
									cons.Add(crs_con);
							}
						}
						return cons;

				    }
				}
			}

			// an empty list (rather than null) is better for alot of function calls
			return new List<FTConnector>();
		}

		/// <summary>
		/// Medium of the first connector, or NA when the component has none.
		/// </summary>
		public FTObject.MediumType	_f2ae0_()	{ foreach (FTConnector con in this) return con._f1d51_; return FTObject.MediumType.NA; }
		public FTConnector[]	_f2ae1_(bool list_also_virtual_inherited_cons, bool normal_position)
		{ 
			// Store current settings
			double rotation_set	= GraphProps.rotation;
			double mirror_x_set		= GraphProps._f0_;
			double mirror_y_set		= GraphProps._f1_;

			// Rotation and mirroring are cleared only while the list is built and sorted with
			// FTCircuit._c110_, then restored below.
			if (normal_position)
			{
				// Set change and store new settings
				GraphProps.rotation = 0.0f;
				GraphProps._f0_ = GraphProps._f1_ = 1.0f;
			}

			List<FTConnector> list = new List<FTConnector>();
			
			try
			{
				// Connectors whose _f2b00_ has _f2ae9_ set are skipped unless
				// list_also_virtual_inherited_cons is true.
				foreach (FTConnector con in this) if (list_also_virtual_inherited_cons || con._f2b00_ == null || !con._f2b00_._f2ae9_) list.Add(con);
				list.Sort(new FTCircuit._c110_());
			}
			catch
			{
			}

			if (normal_position)
			{
				// Restore setting
				GraphProps.rotation = rotation_set;	
				GraphProps._f0_		= mirror_x_set;
				GraphProps._f1_		= mirror_y_set;
			}

			return list.ToArray(); 
		}

		public FTConnector	_f2ae2_(string name) 
		{	
			// The name must be "layer.connector" with exactly one dot, for example "L1.A".
			// Anything else returns null.
			string[] name_arr = name.Split('.');
			if (name_arr.Length == 2)
			{
				string con_layer = name_arr[0];
				string con_name  = name_arr[1];
				foreach (ComponentGraphics.GraphicsLayer layer in GraphProps.Layers) if (layer.Connectors != null && layer.name == con_layer) foreach (FTConnector con in layer.Connectors) if (con.name == con_name) return con;
			}

			return null;
		}

		public FTConnector	_f2ae4_(string con_ident) 		{ foreach (FTConnector con in this) if (con._f2b08_ == con_ident) return con; return null; }
		public FTConnector	_f2ae5_()						{ foreach (FTConnector con in this) if (con._f2b00_ != null && con._f2b00_._f2ae9_) return con; return null; }
		/// <summary>
		/// Includes connectors whose _f2b00_ has either _f8e1_ set or _f2ae9_ true; _f2ae7_ answers
		/// the same test as a bool.
		/// </summary>
		public List<FTConnector>	_f2ae6_()						{ List<FTConnector> cons = new List<FTConnector>(); foreach (FTConnector con in this) if (con._f2b00_ != null) if (con._f2b00_._f8e1_ != null || con._f2b00_._f2ae9_) cons.Add(con); return cons; }
		public bool				_f2ae7_()						{ foreach (FTConnector con in this) if (con._f2b00_ != null) if (con._f2b00_._f8e1_ != null || con._f2b00_._f2ae9_) return true; return false; }
		/// <summary>
		/// Looks up the connector identified "GC_T_A", only when _f26d5_ is set.
		/// </summary>
		public FTConnector	_f2ae8_()						{ if (_f26d5_) return _f2ae4_("GC_T_A"); else return null; }
		
		#region == Nested type: ComponentGraphics ======================================================================

		public partial class ComponentGraphics 
		{
			public const double _f2703_ = 0.01;
			public const double _f2704_ = 100;
			public const int _f271c_ = 18;

			public System.Collections.ArrayList _f2705_;    //undo info
			public FTComponent.ComponentGraphics   _f2706_;    //undo symbol
			public PointD			origin;			//position in the diagram of bottom left corner of symbol before mirroring
			public PointD			UndoOrigin;		//undo origin
			public SizeD			extent;			//extent of the symbol
			public SizeD			UndoExtent;		//undo extent
			public List<FTComponent.ComponentGraphics.GraphicsLayer> animation_layers;		//list of animation layers
			public _c129_[]			_f270e_;		//various properties of the symbol
			private RectangleD		_f2713_;		//symbol extent before mirroring and rotation
			public FTCircuit._cfa_	_e13b_;
			public List<string>		_f2714_;//symbol path
			public double			rotation;		//symbol rotation
			public double			_f2718_;		//undo rotation
			public bool				_f271a_;		//right state
			public bool				_f271b_;		//bottom state
			public bool				_f111a_;		//symbol has shared animation class
			public State			state;			//selection state
			public State			_f2656_;		//undo selection state
			private _f271d_			_f271e_;		//animation state
			public int				_f2720_;		//index to layer with animation class
			public _f2723_			_f272e_;		//id link change state
			public _c12b_			_f272f_ = null;	//MoGate properties
			public ADJUSTMENTTYPE	dock			= ADJUSTMENTTYPE.ADJ_NONE;
			public int				snap_left		= 0;
			public int				snap_top		= 0;
			public int				snap_right		= 0;
			public int				snap_bottom		= 0;
			public ConnectorStyle			_f10fa_ = ConnectorStyle.Normal;
			private int				_f265e_ = 0;
			public GraphicsLayer[]			Layers			= null;
			public FTTextBox		text_box		= null;

			/// <summary>
			/// Follows the _f2706_ chain and returns its last element, or this when there is none.
			/// </summary>
			public ComponentGraphics _f270f_() { if (_f2706_ == null) return this; else return _f2706_._f270f_(); }

			public PointD center { get { return new PointD(origin.X+(extent.Width/2f), origin.Y + (extent.Height / 2f)); } }
			public double bottom { get { return origin.Y + extent.Height; } }
			public double right { get { return origin.X + extent.Width; } }

			public PointD _f2710_ { get { return new PointD(UndoOrigin.X + UndoExtent.Width / 2f, UndoOrigin.Y + UndoExtent.Height / 2f); } }
            
			/// <summary>
			/// Saves box, scale, state and rotation into the undo fields, plus each layer's
			/// reference point and the states of connector lines. _f26aa_ is then called on those
			/// lines. Layers must be non-null here.
			/// </summary>
			public void		_f2711_()
			{
				UndoOrigin = origin;
				UndoExtent = extent;
				_f2715_ = _f0_;
				_f2716_ = _f1_;
				_f2656_ = state;
				_f2718_ = rotation;

				foreach (GraphicsLayer l in Layers)
				{
					l._f286e_ = l.reference_x;
					l.reference_y_before_move = l.reference_y;
					if (l.Connectors != null)
					{
						foreach (FTConnector o in l.Connectors)
						{
							o.GraphProps._f2656_ = o.GraphProps.state;
							if (o.line != null && o.line.GraphProps.point != null)
							{
								o.line.GraphProps._f2655_ = o.line.GraphProps._f1046_;
								o.line.GraphProps._f2656_ = o.line.GraphProps.state;
								o.line._f26aa_();
							}
						}
					}
				}
			}
            
			/// <summary>
			/// Puts back the box, scale factors, rotation and layer reference points saved by
			/// _f2711_, then calls _f26a9_ on each connector line that has points.
			/// </summary>
			public void		_f2712_()
			{
				extent			= UndoExtent;
				origin			= UndoOrigin;
				_f0_            = _f2715_;
				_f1_            = _f2716_;
				rotation		= _f2718_;

				foreach (GraphicsLayer l in Layers)
				{
					l.reference_x = l._f286e_;
					l.reference_y = l.reference_y_before_move;
					if (l.Connectors != null)
						foreach (FTConnector o in l.Connectors)
							if (o.line != null && o.line.GraphProps.point != null)
								o.line._f26a9_();
				}
			}

			/// <summary>
			/// Normalizes rotation into 0..360. For example, -90 gives 270 and 450 gives 90, while
			/// 360 itself stays 360.
			/// </summary>
			public double	_f2717_ { get { double retval = rotation; while (retval <	 0) { retval += 360.0f; } while (retval > 360.0f) { retval -= 360.0f; } return retval; } }

			/// <summary>
			/// Acts only on a real change. Switching to _e13e_ calls _f2765_ on every layer.
			/// </summary>
			public _f271d_	_f271f_ { get { return _f271e_; } set { if (_f271e_ != value) { _f271e_ = value; if (_f271e_ == _f271d_._e13e_) if (Layers != null && Layers.Length > 0) foreach (GraphicsLayer l in Layers) l._f2765_(); } } }
			/// <summary>
			/// Backed by _f272f_, which is created on the first set; the getter reports false until
			/// then.
			/// </summary>
			public bool		_f2724_ { get { if (_f272f_ != null) return _f272f_._f2724_; else return false; } set { if (_f272f_ == null) _f272f_ = new _c12b_(); _f272f_._f2724_ = value; } }
		}

		#endregion
	}
}
