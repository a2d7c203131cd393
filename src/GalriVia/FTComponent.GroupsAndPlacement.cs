/*
 * Adds to FTComponent a set of type tests on the model name in _f261a_, walks over the
 * GroupParent/GroupChildren tree, and geometry for moving, rotating and re-fitting a component
 * together with its group children. Label placement has two routes: a bounded search that steps a
 * 100×20 rectangle past overlapping extents, and a knowledge-base route through TextPositioner
 * that falls back to that search. Other members find the reference and target text boxes inside a
 * group. Others collect numbered, labelled ranges from the "labelN"/"xN1"/"xN2" parameters and
 * from Slots entries, with units chosen by a flag.
 */
using TelriBex;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace GalriVia
{
public partial class FTComponent : FTObject, IEnumerable
{
	/// <summary>
	/// Like the name tests that follow, this returns false when MoName is null and otherwise
	/// matches a fixed substring or prefix; here the substring may appear anywhere in the name.
	/// </summary>
	public bool _f89d_
	{
		get
		{
			if (_f261a_.MoName != null)
			{
				return _f261a_.MoName.Contains("Automotive.Switch.SwitchConfigurable");
			}
			return false;
		}
	}

	/// <summary>
	/// True for any name starting with "Pneu", "Hyd", "ET" or "Digital". For example,
	/// "Hyd.Actuator.Cylinder" gives true and "Mech.FS3.DistanceRule" gives false.
	/// </summary>
	public bool _f2a24_
	{
		get
		{
			if (_f261a_.MoName != null)
			{
				if (!_f261a_.MoName.StartsWith("Pneu") && !_f261a_.MoName.StartsWith("Hyd") && !_f261a_.MoName.StartsWith("ET"))
				{
					return _f261a_.MoName.StartsWith("Digital");
				}
				return true;
			}
			return false;
		}
	}

	public bool _f2a25_
	{
		get
		{
			if (_f261a_.MoName != null)
			{
				return _f261a_.MoName.Contains("FluidicMuscle");
			}
			return false;
		}
	}

	public bool _f2a26_
	{
		get
		{
			if (_f261a_.MoName != null)
			{
				return _f261a_.MoName.Contains("SemiRotaryMotor");
			}
			return false;
		}
	}

	/// <summary>
	/// True when either the SemiRotaryMotor test or the FluidicMuscle test holds.
	/// </summary>
	public bool _f2a27_
	{
		get
		{
			if (!_f2a26_)
			{
				return _f2a25_;
			}
			return true;
		}
	}

	/// <summary>
	/// Prefix match only. "Pneu.Actuator.MultiPositionCylinder" does not start with
	/// "Pneu.Actuator.Cylinder", so it is false here; _f2a29_ adds that prefix.
	/// </summary>
	public bool _f2a28_
	{
		get
		{
			if (_f261a_.MoName != null)
			{
				if (!_f261a_.MoName.StartsWith("Pneu.Actuator.CYL_CONF"))
				{
					return _f261a_.MoName.StartsWith("Pneu.Actuator.Cylinder");
				}
				return true;
			}
			return false;
		}
	}

	public bool _f2a29_
	{
		get
		{
			if (!_f2a28_)
			{
				if (_f261a_.MoName != null)
				{
					return _f261a_.MoName.StartsWith("Pneu.Actuator.MultiPositionCylinder");
				}
				return false;
			}
			return true;
		}
	}

	public bool _f2a2a_
	{
		get
		{
			if (_f261a_.MoName != null)
			{
				return _f261a_.MoName.StartsWith("Pneu.Actuator.MultiPositionCylinder");
			}
			return false;
		}
	}

	public bool _f2a2b_
	{
		get
		{
			if (_f261a_.MoName != null)
			{
				if (!_f261a_.MoName.StartsWith("Hyd.Actuator.CYL_CONF"))
				{
					return _f261a_.MoName.StartsWith("Hyd.Actuator.Cylinder");
				}
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// The two LoadingUnit names are compared for exact equality, so "Hyd.Actuator.LoadingUnit_10"
	/// matches neither of them.
	/// </summary>
	public bool _f2a2c_
	{
		get
		{
			if (!_f2a2b_)
			{
				if (_f261a_.MoName != null)
				{
					if (!(_f261a_.MoName == "Hyd.Actuator.LoadingUnit_1"))
					{
						return _f261a_.MoName == "Hyd.Actuator.LoadingUnit_2";
					}
					return true;
				}
				return false;
			}
			return true;
		}
	}

	public bool _f2a2d_
	{
		get
		{
			if (_f261a_.MoName != null)
			{
				return _f261a_.MoName.StartsWith("Pneu.DirectionalValve");
			}
			return false;
		}
	}

	public bool _f2a2e_
	{
		get
		{
			if (_f261a_.MoName != null)
			{
				return _f261a_.MoName.StartsWith("Hyd.DirectionalValve");
			}
			return false;
		}
	}

	public bool _f2a2f_
	{
		get
		{
			if (_f261a_.MoName != null)
			{
				return _f261a_.MoName.StartsWith("Mech.FS3.DistanceRule");
			}
			return false;
		}
	}

	/// <summary>
	/// Decided by _f2ac6_._fe85_ rather than by the model name; MoName only has to be non-null.
	/// </summary>
	public bool _f2a30_
	{
		get
		{
			if (_f261a_.MoName != null && _f2ac6_ != null)
			{
				return _f2ac6_._fe85_ == "position-sensor-target";
			}
			return false;
		}
	}

	public bool _f2a31_
	{
		get
		{
			if (_f261a_.MoName != null)
			{
				return _f261a_.MoName.StartsWith("ET.Source.WaveformGenerator");
			}
			return false;
		}
	}

	/// <summary>
	/// Both substrings must be present, in any position.
	/// </summary>
	public bool _f2a32_
	{
		get
		{
			if (_f261a_.MoName != null && _f261a_.MoName.Contains("ET.Switch."))
			{
				return _f261a_.MoName.Contains("SwitchManual");
			}
			return false;
		}
	}

	/// <summary>
	/// True for a component that has a children list, even an empty one, whose _f2a33_ flag is off.
	/// </summary>
	public bool _f2a34_
	{
		get
		{
			if (GroupChildren != null)
			{
				return !_f2a33_;
			}
			return false;
		}
	}

	public bool _f2a37_
	{
		get
		{
			if (GraphProps.text_box != null)
			{
				return GraphProps.text_box.text_type == FTComponent.ComponentGraphics.FTTextBox.TextType.Normal;
			}
			return false;
		}
	}

	public bool _f2a38_
	{
		get
		{
			if (GraphProps.text_box != null)
			{
				return GraphProps.text_box._f2771_ != null;
			}
			return false;
		}
	}

	public bool _f2775_
	{
		get
		{
			if (GraphProps.text_box != null)
			{
				return GraphProps.text_box.text_type == FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_;
			}
			return false;
		}
	}

	/// <summary>
	/// Equivalent to _f2a37_ || _f2775_: the text type is either Normal or _e15a_.
	/// </summary>
	public bool _f2a39_
	{
		get
		{
			if (GraphProps.text_box != null)
			{
				if (GraphProps.text_box.text_type != FTComponent.ComponentGraphics.FTTextBox.TextType.Normal)
				{
					return GraphProps.text_box.text_type == FTComponent.ComponentGraphics.FTTextBox.TextType._e15a_;
				}
				return true;
			}
			return false;
		}
	}

	public FTComponent _f2a23_
	{
		get
		{
			return _f2a22_;
		}
		// The backing field is written before the parameter update, and any exception from
		// SetParameter is swallowed, so the assignment stands even if that update fails. Only Logo
		// Switch/OutputQ models get "location" set: 1 for a non-null value, 0 for null.
		set
		{
			_f2a22_ = value;
			try
			{
				if (_f261a_ != null && _f261a_.MoName != null && (_f261a_.MoName.Contains("Digital.Logo.Switch") || _f261a_.MoName.Contains("Digital.Logo.OutputQ")))
				{
					_c132_ componentProps = _f261a_;
					string slot_name = "location";
					int slot_val;
					if (value == null)
					{
						slot_val = 0;
					}
					else
					{
						slot_val = 1;
					}
					componentProps.SetParameter(slot_name, slot_val);
				}
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// Recurses up GroupParent and returns the outermost ancestor; a component with no parent
	/// returns itself.
	/// </summary>
	public FTComponent GetTopGroupParent()
	{
		if (GroupParent == null)
		{
			return this;
		}
		return GroupParent.GetTopGroupParent();
	}

	public FTComponent _f2a3b_()
	{
		return _f2a3b_(this);
	}

	/// <summary>
	/// Carries the outermost ancestor flagged _f2a33_ up the chain; this component's own flag is
	/// never tested. For A→B(flagged)→C(flagged)→D, called on A: comp becomes B, then C, and D has
	/// no parent, so C is returned. If no ancestor is flagged, the caller gets itself back.
	/// </summary>
	private FTComponent _f2a3b_(FTComponent comp)
	{
		if (GroupParent == null)
		{
			return comp;
		}
		if (GroupParent._f2a33_)
		{
			comp = GroupParent;
		}
		return GroupParent._f2a3b_(comp);
	}

	/// <summary>
	/// Non-groups, empty groups and _f2a33_-flagged groups return true. Otherwise the result is
	/// true as soon as a nested group child reports true, or a leaf child lies on a layer 0–255
	/// whose entry is null or editable. Nested children that report false are skipped. layers is
	/// indexed by the child's layer number, so it must cover every value 0–255 that occurs.
	/// </summary>
	public bool _f2a3c_(FTCircuit.DrawingLayer[] layers)
	{
		if (GroupChildren != null && GroupChildren.Count > 0 && !_f2a33_)
		{
			bool result = false;
			foreach (FTComponent item in (IEnumerable<FTComponent>)GroupChildren)
			{
				if (item.GroupChildren != null && item.GroupChildren.Count > 0)
				{
					if (!item._f2a3c_(layers))
					{
						continue;
					}
					return true;
				}
				int layer = item.GraphProps.layer;
				if (layer >= 0 && layer <= 255 && (layers[layer] == null || layers[layer].editable))
				{
					result = true;
					break;
				}
			}
			return result;
		}
		return true;
	}

	/// <summary>
	/// True if any ancestor, not this component itself, has _f2a33_ set; false at the top.
	/// </summary>
	public bool _f2a3f_
	{
		get
		{
			if (GroupParent == null)
			{
				return false;
			}
			if (GroupParent._f2a33_)
			{
				return true;
			}
			return GroupParent._f2a3f_;
		}
	}

	public void _f208a_()
	{
		foreach (FTComponent.ComponentGraphics.GraphicsLayer layer in GraphProps.Layers)
		{
			layer._f2765_();
		}
		if (GraphProps.text_box != null)
		{
			GraphProps.text_box._f2765_();
		}
		if (GraphProps._e13b_ != null)
		{
			GraphProps._e13b_._f20be_ = 0.0;
		}
	}

	/// <summary>
	/// (x, y) is this component's center minus the child's center. For example, centers (50,50) and
	/// (60,50) give (-10,0). The offset is rotated by the negated current rotation of this
	/// component, not by angle, while angle is added to the child's rotation. The recursion keeps
	/// this component's center as the pivot for every descendant.
	/// </summary>
	private void _f2a40_(FTComponent c, double angle)
	{
		double centerX = GraphProps.origin.X + GraphProps.extent.Width / 2.0;
		double centerY = GraphProps.origin.Y + GraphProps.extent.Height / 2.0;
		double childCenterX = c.GraphProps.origin.X + c.GraphProps.extent.Width / 2.0;
		double x = centerX - childCenterX;
		double childCenterY = c.GraphProps.origin.Y + c.GraphProps.extent.Height / 2.0;
		double y = centerY - childCenterY;
		double rotatedX = FTObject.RotateCoordinate(1, 0.0 - GraphProps.rotation, x, y);
		double rotatedY = FTObject.RotateCoordinate(0, 0.0 - GraphProps.rotation, x, y);
		// The child's origin is placed at this center minus the rotated offset minus half the
		// child's size. With an unchanged offset of (-10,0), the child's center lands back at
		// (60,50).
		c.GraphProps.rotation += angle;
		c.GraphProps.origin.X = centerX - rotatedX - c.GraphProps.extent.Width / 2.0;
		c.GraphProps.origin.Y = centerY - rotatedY - c.GraphProps.extent.Height / 2.0;
		if (c.GroupChildren != null)
		{
			foreach (FTComponent item in (IEnumerable<FTComponent>)c.GroupChildren)
			{
				_f2a40_(item, angle);
			}
		}
	}

	public void _f2a43_(FTComponent comp, double _f443_, double _f444_, double _f44b_, double _f445_, double _f446_, bool scale_object, bool rotate_object)
	{
		// The offset from the new group center (_f445_, _f446_) to this component's center is
		// taken from UndoOrigin. It is turned into comp's frame with _f2718_ and _f2715_/_f2716_,
		// then mapped back out with comp's _f0_/_f1_ and rotation. comp's GraphProps must already
		// hold its new scale and rotation, and _f2715_/_f2716_ are divisors, so they must be
		// non-zero.
		double oldCenterX = GraphProps.UndoOrigin.X + GraphProps.extent.Width / 2.0;
		double x = _f445_ - oldCenterX;
		double oldCenterY = GraphProps.UndoOrigin.Y + GraphProps.extent.Height / 2.0;
		double y = _f446_ - oldCenterY;
		double offsetX = FTObject.RotateCoordinate(1, 0.0 - comp.GraphProps._f2718_, x, y);
		double offsetY = FTObject.RotateCoordinate(0, 0.0 - comp.GraphProps._f2718_, x, y);
		double unscaledX = offsetX / comp.GraphProps._f2715_;
		double unscaledY = offsetY / comp.GraphProps._f2716_;
		double scaledX = unscaledX * comp.GraphProps._f0_;
		double scaledY = unscaledY * comp.GraphProps._f1_;
		offsetX = FTObject.RotateCoordinate(1, comp.GraphProps.rotation, scaledX, scaledY);
		offsetY = FTObject.RotateCoordinate(0, comp.GraphProps.rotation, scaledX, scaledY);
		// Scale is rebuilt from _f2715_/_f2716_ rather than multiplied onto the current value. For
		// example, _f2715_ = 2 and _f443_ = 1.5 give _f0_ = 3, however many times this runs.
		if (scale_object)
		{
			GraphProps._f0_ = GraphProps._f2715_ * _f443_;
			GraphProps._f1_ = GraphProps._f2716_ * _f444_;
		}
		if (rotate_object)
		{
			GraphProps.rotation = GraphProps._f2718_ + _f44b_;
		}
		else
		{
			// When rotation is not applied to the object itself, the summed angle is passed
			// through _f29c5_ instead of being used directly.
			GraphProps.rotation = _f29c5_(GraphProps._f2718_ + _f44b_);
		}
		// Places the center at the new group center minus the transformed offset.
		GraphProps.origin.X = _f445_ - offsetX - GraphProps.extent.Width / 2.0;
		GraphProps.origin.Y = _f446_ - offsetY - GraphProps.extent.Height / 2.0;
		if (GroupChildren != null)
		{
			foreach (FTComponent item in (IEnumerable<FTComponent>)GroupChildren)
			{
				// Each child receives comp, not this component, so members of nested groups are
				// all placed relative to the same outer group. The group center is read from
				// comp's current origin and extent.
				double groupCenterX = comp.GraphProps.origin.X + comp.GraphProps.extent.Width / 2.0;
				double groupCenterY = comp.GraphProps.origin.Y + comp.GraphProps.extent.Height / 2.0;
				// Children with OwnerObject set, or any child of a cross-reference object, only have
				// their position carried along. Their own scale and rotation are left alone.
				bool transformChild = item.OwnerObject == null && !is_cross_reference_object;
				item._f2a43_(comp, _f443_, _f444_, _f44b_, groupCenterX, groupCenterY, transformChild, transformChild);
			}
		}
	}

	/// <summary>
	/// Re-fits only _e134_-type groups that have children. It rotates the group to zero about its
	/// center, takes the real extent with all seven flags set as the new origin and extent,
	/// rescales the layer-0 connectors, and then rotates back. Measuring while unrotated keeps the
	/// bounds aligned with the group's own axes.
	/// </summary>
	public void _f2a49_()
	{
		if (objectType != ObjectType._e134_ || GroupChildren == null || GroupChildren.Count <= 0)
		{
			return;
		}
		double centerX = GraphProps.origin.X + GraphProps.extent.Width / 2.0;
		double centerY = GraphProps.origin.Y + GraphProps.extent.Height / 2.0;
		double rotation = GraphProps.rotation;
		if (!FTCompare.AlmostEqual(rotation, 0f))
		{
			_f29c6_(0.0 - rotation, centerX, centerY, true);
		}
		FTComponent.ComponentGraphics.GraphicsLayer._c12f_ type = new FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true);
		RectangleD realExtent = GraphProps.GetRealExtent(type);
		GraphProps.origin = new PointD(realExtent.X, realExtent.Y);
		GraphProps.extent = new SizeD(realExtent.Width, realExtent.Height);
		try
		{
			if (GraphProps.Layers != null && GraphProps.Layers.Length > 0)
			{
				SizeD oldExtent = GraphProps.UndoExtent;
				// Rescaling is skipped when the previous extent has zero width or height, which
				// would be a division by zero. It is also skipped when neither the size nor the
				// sign of either scale axis has changed.
				if (!FTCompare.IsZero(oldExtent.Width) && !FTCompare.IsZero(oldExtent.Height) && GraphProps.Layers[0].Connectors != null && (!FTCompare.AlmostEqual(GraphProps.UndoExtent, GraphProps.extent) || Math.Sign(GraphProps._f0_) != Math.Sign(GraphProps._f2715_) || Math.Sign(GraphProps._f1_) != Math.Sign(GraphProps._f2716_)))
				{
					foreach (FTConnector item in (IEnumerable<FTConnector>)GraphProps.Layers[0].Connectors)
					{
						// For example, old width 40 and new width 60 multiply X by 1.5. If _f0_
						// and _f2715_ differ in sign, the factor becomes -1.5, mirroring the
						// connector. Any exception here is swallowed and the re-fit continues.
						item.GraphProps._f2af3_.X *= realExtent.Width / oldExtent.Width * (double)Math.Sign(GraphProps._f0_) * (double)Math.Sign(GraphProps._f2715_);
						item.GraphProps._f2af3_.Y *= realExtent.Height / oldExtent.Height * (double)Math.Sign(GraphProps._f1_) * (double)Math.Sign(GraphProps._f2716_);
					}
				}
			}
		}
		catch
		{
		}
		if (!FTCompare.AlmostEqual(rotation, 0f))
		{
			_f29c6_(rotation, centerX, centerY, true);
		}
		// Resetting scale to 1 and storing the new extent as UndoExtent makes the next re-fit
		// compare against this state.
		GraphProps._f0_ = (GraphProps._f1_ = 1.0);
		GraphProps.UndoExtent = GraphProps.extent;
	}

	public PointD _f2670_()
	{
		// The default spot is centered below the component: half-width, bottom edge plus 10, with
		// the search stepping downward only.
		return _f2670_(0.5, 1.0, 0.0, 10.0, 0, 1);
	}

	/// <summary>
	/// Counts connectors with _f2b0b_ set: +1 within 10 of top, -1 within 10 of bottom, and middle
	/// ones are ignored. Group children are summed recursively. For top 0 and bottom 100, y = 5
	/// gives +1, y = 95 gives -1 and y = 50 gives 0. Because the top test runs first, a connector
	/// near both edges of a shape under 20 high counts +1.
	/// </summary>
	private int _f29c7_(double top, double bottom)
	{
		int count = 0;
		foreach (FTConnector item in (IEnumerable)this)
		{
			if (item._f2b0b_)
			{
				double y = item.Center.Y;
				if (y < top + 10.0)
				{
					count++;
				}
				else if (y > bottom - 10.0)
				{
					count--;
				}
			}
		}
		if (GroupChildren != null)
		{
			foreach (FTComponent item2 in (IEnumerable<FTComponent>)GroupChildren)
			{
				count += item2._f29c7_(top, bottom);
			}
		}
		return count;
	}

	/// <summary>
	/// Uses the top-level group's _f274e_ rectangle. If more marked connectors sit near the bottom
	/// (negative balance), the label goes above (N); otherwise it goes below. Any exception also
	/// falls back to below.
	/// </summary>
	public PointD _f29c9_()
	{
		try
		{
			FTComponent root = GetTopGroupParent();
			RectangleD realExtent = root.GraphProps._f274e_();
			int balance = _f29c7_(realExtent.Top, realExtent.Bottom);
			if (balance < 0)
			{
				return _f2670_(CompassDirection.N);
			}
		}
		catch
		{
		}
		return _f2670_();
	}

	/// <summary>
	/// Each direction fixes the edge fractions, the offset and the step signs. Any direction not
	/// listed, such as W, S or E, takes the last case: left edge at mid height, 15 units to the
	/// left.
	/// </summary>
	public PointD _f2670_(CompassDirection pos)
	{
		if (pos == CompassDirection.NW)
		{
			return _f2670_(0.0, 0.0, -15.0, 0.0, -1, 0);
		}
		if (pos == CompassDirection.SW)
		{
			return _f2670_(0.0, 1.0, -15.0, 0.0, -1, 0);
		}
		if (pos == CompassDirection.NE)
		{
			return _f2670_(1.0, 0.0, 15.0, 0.0, 1, 0);
		}
		if (pos == CompassDirection.SE)
		{
			return _f2670_(1.0, 1.0, 15.0, 0.0, 1, 0);
		}
		if (pos == CompassDirection.N)
		{
			return _f2670_(0.5, 0.0, 0.0, -10.0, 0, -1);
		}
		return _f2670_(0.0, 0.5, -15.0, 0.0, -1, 0);
	}

	public PointD _f2670_(double _f1a09_, double y_start, double x_offset, double _f3a7_, int _f533_, int _f447_)
	{
		// The start point is the extent corner plus fraction times size plus offset. For extent
		// (0,0,40,20) with the defaults, x = 20 and y = 30.
		RectangleD realExtent = GraphProps.GetRealExtent();
		double x = realExtent.X + realExtent.Width * _f1a09_ + x_offset;
		double y = realExtent.Y + realExtent.Height * y_start + _f3a7_;
		bool free = false;
		long attempts = 0L;
		while (!free)
		{
			// attempts is tested before it is incremented, so at most 101 passes run. After that
			// the last position is returned even if it still overlaps something.
			if (attempts++ > 100)
			{
				break;
			}
			free = true;
			// The 100×20 rectangle is shifted left by 100×(1−fraction): centered at 0.5, starting
			// at x for 1, ending at x for 0. With x = 20 and fraction 0.5, it starts at -30. For
			// upward searches it is moved up by its width, 100.
			RectangleD labelRect = new RectangleD(x - 100.0 * (1.0 - _f1a09_), y, 100.0, 20.0);
			if (_f447_ < 0)
			{
				labelRect.Offset(0.0, 0.0 - labelRect.Width);
			}
			if (_f262c_ != null)
			{
				RectangleD parentExtent = _f262c_.GraphProps.GetRealExtent();
				// On overlap, each axis with a non-zero step sign jumps past the obstacle's far or
				// near edge plus the offset; an axis with sign 0 keeps its value. The pass is then
				// repeated.
				if (parentExtent.IntersectsWith(labelRect))
				{
					if (_f533_ > 0)
					{
						x = parentExtent.X + parentExtent.Width + x_offset;
					}
					else if (_f533_ < 0)
					{
						x = parentExtent.X + x_offset;
					}
					if (_f447_ > 0)
					{
						y = parentExtent.Y + parentExtent.Height + _f3a7_;
					}
					else if (_f447_ < 0)
					{
						y = parentExtent.Y + _f3a7_;
					}
					free = false;
				}
			}
			// The attribute objects in _f2a5e_ are obstacles just like the _f262c_ extent, and all
			// of them are checked in every pass.
			foreach (FTComponent.ComponentAttribute item in (IEnumerable<FTComponent.ComponentAttribute>)_f2a5e_)
			{
				if (item._f2a18_ != null)
				{
					RectangleD attributeExtent = item._f2a18_.GraphProps.GetRealExtent();
					if (attributeExtent.IntersectsWith(labelRect))
					{
						if (_f533_ > 0)
						{
							x = attributeExtent.X + attributeExtent.Width + x_offset;
						}
						else if (_f533_ < 0)
						{
							x = attributeExtent.X + x_offset;
						}
						if (_f447_ > 0)
						{
							y = attributeExtent.Y + attributeExtent.Height + _f3a7_;
						}
						else if (_f447_ < 0)
						{
							y = attributeExtent.Y + _f3a7_;
						}
						free = false;
					}
				}
			}
		}
		return new PointD(x, y);
	}

	public PointD _f2670_(ComponentLibrary _f808_, FTConnector con, out FTComponent.ComponentGraphics.HorizontalAlign _f25b3_, out FTComponent.ComponentGraphics.VerticalAlign _f25b4_, ref double _f3d7_, ref string _f3d57_, bool consider_exceptions, double _f1dc5_)
	{
		FTComponent comp = this;
		// The alignments start at Center, so any fallback to the default search returns with
		// centered alignment.
		_f25b3_ = FTComponent.ComponentGraphics.HorizontalAlign.Center;
		_f25b4_ = FTComponent.ComponentGraphics.VerticalAlign.Center;
		try
		{
			// The positioner is built from domain-kb.xml on first use and kept in _f29cb_ for
			// later calls.
			if (_f29cb_ == null)
			{
				_f29cb_ = new TextPositioner(SharedResources._f2589_(Path.Combine(SharedResources._f257f_, "domain-kb.xml")));
			}
			TextPositioner.FTComponent kbComponent = new TextPositioner.FTComponent();
			kbComponent.domain = ((comp.AutoDesignation != null && comp.AutoDesignation._f2a67_ && comp.AutoDesignation.designating_system == FTComponent.DesignatingSystem.Electric) ? TextPositioner.Domain.ET : TextPositioner.Domain.E);
			kbComponent.width = comp.GraphProps.extent.Width;
			kbComponent.height = comp.GraphProps.extent.Height;
			kbComponent.ID = comp.ID;
			kbComponent.symbolName = comp.DKI.sym_name;
			// Connector data goes to the positioner only when con is given; connectors whose
			// _f2b00_ has _f2ae9_ set are left out.
			if (con != null)
			{
				List<TextPositioner.FTConnector> list = new List<TextPositioner.FTConnector>();
				foreach (FTComponent.ComponentGraphics.GraphicsLayer layer in comp.GraphProps.Layers)
				{
					if (layer.Connectors == null)
					{
						continue;
					}
					foreach (FTConnector item in layer.Connectors)
					{
						if (item._f2b00_ != null && item._f2b00_._f2ae9_)
						{
							continue;
						}
						TextPositioner.FTConnector kbConnector = new TextPositioner.FTConnector();
						kbConnector.ID = item.ID;
						if (item._f1d51_ == MediumType.Electric)
						{
							kbConnector.domain = TextPositioner.Domain.E;
						}
						else if (item._f1d51_ == MediumType._e1d4_)
						{
							kbConnector.domain = TextPositioner.Domain.M;
						}
						else if (item._f1d51_ == MediumType._e1d7_)
						{
							kbConnector.domain = TextPositioner.Domain.M;
						}
						else if (item._f1d51_ == MediumType.Hydraulic)
						{
							kbConnector.domain = TextPositioner.Domain.H;
						}
						else
						{
							kbConnector.domain = TextPositioner.Domain.P;
						}
						// Connector positions are sent as _f2af3_ plus half the component size
						// plus the layer's reference offset.
						kbConnector.x = item.GraphProps._f2af3_.X + kbComponent.width / 2.0 + layer.reference_x;
						kbConnector.y = item.GraphProps._f2af3_.Y + kbComponent.height / 2.0 + layer.reference_y;
						// A connector's own _f2b08_ mapping wins. Otherwise electric and hydraulic
						// connectors get one from the layer name, compared in upper case. Any
						// other name leaves the mapping unset.
						if (!string.IsNullOrEmpty(item._f2b08_))
						{
							kbConnector.MoGateMapping = item._f2b08_;
						}
						else if (kbConnector.domain == TextPositioner.Domain.E)
						{
							if (layer.name.ToUpper() == "EXTSUPL")
							{
								kbConnector.MoGateMapping = "SEL";
							}
							else if (layer.name.ToUpper() == "EXTSUPR")
							{
								kbConnector.MoGateMapping = "SER";
							}
							else if (layer.name.ToUpper() == "APNEUL")
							{
								kbConnector.MoGateMapping = "PL";
							}
							else if (layer.name.ToUpper() == "APNEUR")
							{
								kbConnector.MoGateMapping = "PR";
							}
							else if (layer.name.ToUpper() == "APNEUEML")
							{
								kbConnector.MoGateMapping = "PL";
							}
							else if (layer.name.ToUpper() == "APNEUEMR")
							{
								kbConnector.MoGateMapping = "PR";
							}
						}
						else if (kbConnector.domain == TextPositioner.Domain.H)
						{
							if (layer.name.ToUpper() == "EXTSUPL")
							{
								kbConnector.MoGateMapping = "SEL";
							}
							else if (layer.name.ToUpper() == "EXTSUPR")
							{
								kbConnector.MoGateMapping = "SER";
							}
							else if (layer.name.ToUpper() == "AHYDL")
							{
								kbConnector.MoGateMapping = "HL";
							}
							else if (layer.name.ToUpper() == "AHYDR")
							{
								kbConnector.MoGateMapping = "HR";
							}
							else if (layer.name.ToUpper() == "AHYDEML")
							{
								kbConnector.MoGateMapping = "HL";
							}
							else if (layer.name.ToUpper() == "AHYDEMR")
							{
								kbConnector.MoGateMapping = "HR";
							}
						}
						list.Add(kbConnector);
					}
				}
				kbComponent.connectors = list.ToArray();
			}
			TextPositioner.TextPosition[] anchors = _f29cb_.DetermineTextPositions(kbComponent, _f1dc5_, consider_exceptions);
			if (anchors != null && anchors.Length > 0)
			{
				TextPositioner.TextPosition anchor = anchors[0];
				// The first position is used unless there are several and one carries the ID of
				// con.
				if (con != null && anchors.Length > 1)
				{
					foreach (TextPositioner.TextPosition candidate in anchors)
					{
						if (candidate.ID == con.ID)
						{
							anchor = candidate;
							break;
						}
					}
				}
				if (!double.IsNaN(anchor.x) && !double.IsNaN(anchor.y))
				{
					double x = comp.GraphProps.origin.X;
					double y = comp.GraphProps.origin.Y;
					// Right alignment shifts x by -12 and centered by -6; bottom shifts y by -10
					// and centered by -5. For example, origin (100,200), anchor (30,40) and
					// Right|Bottom give (118,230). A NaN coordinate, no positions, or any
					// exception falls back to the default search.
					if ((anchor.alignment & TextPositioner.Alignment.Left) == TextPositioner.Alignment.Left)
					{
						_f25b3_ = FTComponent.ComponentGraphics.HorizontalAlign.Left;
					}
					else if ((anchor.alignment & TextPositioner.Alignment.Right) == TextPositioner.Alignment.Right)
					{
						x -= 12.0;
						_f25b3_ = FTComponent.ComponentGraphics.HorizontalAlign.Right;
					}
					else
					{
						x -= 6.0;
						_f25b3_ = FTComponent.ComponentGraphics.HorizontalAlign.Center;
					}
					if ((anchor.alignment & TextPositioner.Alignment.Top) == TextPositioner.Alignment.Top)
					{
						_f25b4_ = FTComponent.ComponentGraphics.VerticalAlign.Top;
					}
					else if ((anchor.alignment & TextPositioner.Alignment.Bottom) == TextPositioner.Alignment.Bottom)
					{
						y -= 10.0;
						_f25b4_ = FTComponent.ComponentGraphics.VerticalAlign.Bottom;
					}
					else
					{
						y -= 5.0;
						_f25b4_ = FTComponent.ComponentGraphics.VerticalAlign.Center;
					}
					// The ref string is replaced only when the chosen position carries non-empty
					// text.
					if (!string.IsNullOrEmpty(anchor.text))
					{
						_f3d57_ = anchor.text;
					}
					return new PointD(x + anchor.x, y + anchor.y);
				}
			}
		}
		catch
		{
		}
		return _f2670_();
	}

	/// <summary>
	/// Depth-first search for a box whose text box has _f2775_ set and whose first text line
	/// matches. "Reference" must match exactly; a target is "Target" or ends with either FTConst
	/// suffix. This component is tested before its children, and the first hit wins.
	/// </summary>
	private FTComponent _f29cc_(bool get_target)
	{
		if (GraphProps.text_box != null && GraphProps.text_box._f2775_ && GraphProps.text_box._f276a_ != null && GraphProps.text_box._f276a_.Length > 0)
		{
			if (get_target)
			{
				if (GraphProps.text_box._f276a_[0] == "Target" || GraphProps.text_box._f276a_[0].EndsWith(FTConst._f2f87_) || GraphProps.text_box._f276a_[0].EndsWith(FTConst._f2f89_))
				{
					return this;
				}
			}
			else if (GraphProps.text_box._f276a_[0] == "Reference")
			{
				return this;
			}
		}
		if (GroupChildren != null && GroupChildren.Count > 0)
		{
			foreach (FTComponent item in (IEnumerable<FTComponent>)GroupChildren)
			{
				FTComponent result = item._f29cc_(get_target);
				if (result != null)
				{
					return result;
				}
			}
			// Fallback for a cross-reference object with exactly three children: child 1 is taken
			// as the reference and child 2 as the target, provided both have text boxes.
			if (is_cross_reference_object && GroupChildren.Count == 3)
			{
				FTComponent referenceBox = GroupChildren[1];
				FTComponent targetBox = GroupChildren[2];
				if (referenceBox.GraphProps.text_box != null && targetBox.GraphProps.text_box != null)
				{
					if (!get_target)
					{
						return referenceBox;
					}
					return targetBox;
				}
			}
		}
		return null;
	}

	public FTComponent _f29cd_()
	{
		return _f29cc_(get_target: false);
	}

	public FTComponent _f29ce_()
	{
		return _f29cc_(get_target: true);
	}

	/// <summary>
	/// Returns an empty array unless the model is a DistanceRule. Entries come first from
	/// parameters label1–label6, then from Slots, and the array is sorted with _c131_ at the end.
	/// </summary>
	public _s26_[] _f29cf_(bool _f4f4_)
	{
		List<_s26_> list = new List<_s26_>();
		if (!_f2a2f_)
		{
			return list.ToArray();
		}
		if (_f261a_ != null && _f261a_.MoName != null)
		{
			for (int i = 1; i <= 6; i++)
			{
				string name = "label" + i;
				string text = _f261a_.GetStringParameter(name);
				if (string.IsNullOrEmpty(text))
				{
					continue;
				}
				string name2 = "x" + i + "1";
				string name3 = "x" + i + "2";
				double left = 0.0;
				double right = 0.0;
				FTUnitLength unit = FTUnitLength.Unit_mm;
				ComponentLibrary.ComponentClass.ParameterBase startParam = _f261a_._f9b9_(name2);
				ComponentLibrary.ComponentClass.FTParameterReal startReal = startParam as ComponentLibrary.ComponentClass.FTParameterReal;
				// An entry is added only when both xN1 and xN2 are real parameters. The flag
				// chooses the mo-unit value or the display-unit value of the start. The end is
				// read in that same unit so both ends agree.
				if (startParam != null && startReal != null)
				{
					if (_f4f4_)
					{
						left = startReal.GetMoUnitValue();
						unit = FTConvert.GetFTUnitLength(startParam.moUnit.GetUnitString());
					}
					else
					{
						left = startReal.GetValue(startParam.unit.GetUnitString());
						unit = FTConvert.GetFTUnitLength(startParam.unit.GetUnitString());
					}
					ComponentLibrary.ComponentClass.ParameterBase endParam = _f261a_._f9b9_(name3);
					ComponentLibrary.ComponentClass.FTParameterReal endReal = endParam as ComponentLibrary.ComponentClass.FTParameterReal;
					if (endParam != null && endReal != null)
					{
						right = endReal.GetValue(FTConvert.GetUnitLengthStr(unit));
						// Reversed bounds are swapped only when both are non-negative, so a
						// negative bound keeps its order.
						if (left >= 0.0 && right >= 0.0 && right < left)
						{
							double swap = right;
							right = left;
							left = swap;
						}
						list.Add(new _s26_
						{
							number = i,
							label = text,
							left = left,
							right = right,
							unit = unit
						});
					}
				}
			}
		}
		if (Slots != null)
		{
			try
			{
				int index = 0;
				while (true)
				{
					string key = "label" + index;
					string key2 = "pos_l_" + index;
					string key3 = "pos_r_" + index;
					string key4 = "pos" + index;
					// index is incremented before it is used, so the "label0"/"pos0" entry is
					// stored as number 1. Keys 0–5 are always probed. Beyond that the scan stops
					// at the first index lacking "pos" or "label". A value double.Parse rejects
					// ends the Slots scan, but keeps the entries already added.
					index++;
					if (Slots.ContainsKey(key4) && Slots.ContainsKey(key))
					{
						string slotLabel = Slots[key];
						if (!string.IsNullOrEmpty(slotLabel))
						{
							double pos = -1.0;
							double posLeft = -1.0;
							double posRight = -1.0;
							if (Slots.ContainsKey(key4))
							{
								pos = double.Parse(Slots[key4]);
							}
							if (Slots.ContainsKey(key2))
							{
								posLeft = double.Parse(Slots[key2]);
							}
							if (Slots.ContainsKey(key3))
							{
								posRight = double.Parse(Slots[key3]);
							}
							// A missing or negative side falls back to "posN". For example, label0
							// "A" with pos0 "12" and no side keys gives left = right = 12.
							if (posLeft < 0.0)
							{
								posLeft = pos;
							}
							if (posRight < 0.0)
							{
								posRight = pos;
							}
							if (FTCompare.AlmostEqual(posLeft, posRight) && pos >= 0.0)
							{
								posLeft = posRight = pos;
							}
							if (posLeft >= 0.0 && posRight >= 0.0 && posRight < posLeft)
							{
								double swap = posRight;
								posRight = posLeft;
								posLeft = swap;
							}
							list.Add(new _s26_
							{
								number = index,
								label = slotLabel,
								left = posLeft,
								right = posRight
							});
						}
					}
					else if (index > 6)
					{
						break;
					}
				}
			}
			catch
			{
			}
		}
		_s26_[] result = new _s26_[list.Count];
		list.CopyTo(result);
		Array.Sort(result, new _c131_());
		return result;
	}

	/// <summary>
	/// Returns the highest N such that "label1" through "labelN" all exist without gaps. For
	/// label1, label2 and label4 it returns 2. It returns 0 when none exist or the lookup throws.
	/// </summary>
	public int _f29d5_()
	{
		int result = 0;
		try
		{
			int index = 1;
			while (true)
			{
				string name = "label" + index;
				if (_f261a_._f9b9_(name) != null)
				{
					result = index;
					index++;
					continue;
				}
				break;
			}
		}
		catch
		{
		}
		return result;
	}

	/// <summary>
	/// Same range collection as for distance rules, but for SemiRotaryMotor models and in angle
	/// units. The upper bound comes from _f29d5_, which is re-evaluated on every pass.
	/// </summary>
	public _s24_[] _f29d6_(bool _f4f4_)
	{
		List<_s24_> list = new List<_s24_>();
		if (!_f2a26_)
		{
			return list.ToArray();
		}
		if (_f261a_ != null)
		{
			for (int i = 1; i <= _f29d5_(); i++)
			{
				string name = "label" + i;
				string text = _f261a_.GetStringParameter(name);
				if (string.IsNullOrEmpty(text))
				{
					continue;
				}
				string name2 = "x" + i + "1";
				string name3 = "x" + i + "2";
				double left = 0.0;
				double right = 0.0;
				FTUnitAngle unit = FTUnitAngle.Unit_deg;
				ComponentLibrary.ComponentClass.ParameterBase startParam = _f261a_._f9b9_(name2);
				ComponentLibrary.ComponentClass.FTParameterReal startReal = startParam as ComponentLibrary.ComponentClass.FTParameterReal;
				if (startParam != null && startReal != null)
				{
					if (_f4f4_)
					{
						left = startReal.GetMoUnitValue();
						unit = FTConvert._f2fff_(startParam.moUnit.GetUnitString());
					}
					else
					{
						left = startReal.GetValue(startParam.unit.GetUnitString());
						unit = FTConvert._f2fff_(startParam.unit.GetUnitString());
					}
					ComponentLibrary.ComponentClass.ParameterBase endParam = _f261a_._f9b9_(name3);
					ComponentLibrary.ComponentClass.FTParameterReal endReal = endParam as ComponentLibrary.ComponentClass.FTParameterReal;
					if (endParam != null && endReal != null)
					{
						right = endReal.GetValue(FTConvert._f3000_(unit));
						if (left >= 0.0 && right >= 0.0 && right < left)
						{
							double swap = right;
							right = left;
							left = swap;
						}
						list.Add(new _s24_
						{
							number = i,
							label = text,
							left = left,
							right = right,
							unit = unit
						});
					}
				}
			}
			return list.ToArray();
		}
		return list.ToArray();
	}

	/// <summary>
	/// Same collection for FluidicMuscle models, with length units and the _f29d5_ upper bound.
	/// </summary>
	public _s25_[] _f29d7_(bool _f4f4_)
	{
		List<_s25_> list = new List<_s25_>();
		if (!_f2a25_)
		{
			return list.ToArray();
		}
		if (_f261a_ != null)
		{
			for (int i = 1; i <= _f29d5_(); i++)
			{
				string name = "label" + i;
				string text = _f261a_.GetStringParameter(name);
				if (string.IsNullOrEmpty(text))
				{
					continue;
				}
				string name2 = "x" + i + "1";
				string name3 = "x" + i + "2";
				double left = 0.0;
				double right = 0.0;
				FTUnitLength unit = FTUnitLength.Unit_mm;
				ComponentLibrary.ComponentClass.ParameterBase startParam = _f261a_._f9b9_(name2);
				ComponentLibrary.ComponentClass.FTParameterReal startReal = startParam as ComponentLibrary.ComponentClass.FTParameterReal;
				if (startParam != null && startReal != null)
				{
					if (_f4f4_)
					{
						left = startReal.GetMoUnitValue();
						unit = FTConvert.GetFTUnitLength(startParam.moUnit.GetUnitString());
					}
					else
					{
						left = startReal.GetValue(startParam.unit.GetUnitString());
						unit = FTConvert.GetFTUnitLength(startParam.unit.GetUnitString());
					}
					ComponentLibrary.ComponentClass.ParameterBase endParam = _f261a_._f9b9_(name3);
					ComponentLibrary.ComponentClass.FTParameterReal endReal = endParam as ComponentLibrary.ComponentClass.FTParameterReal;
					if (endParam != null && endReal != null)
					{
						right = endReal.GetValue(FTConvert.GetUnitLengthStr(unit));
						if (left >= 0.0 && right >= 0.0 && right < left)
						{
							double swap = right;
							right = left;
							left = swap;
						}
						list.Add(new _s25_
						{
							number = i,
							label = text,
							left = left,
							right = right,
							unit = unit
						});
					}
				}
			}
			return list.ToArray();
		}
		return list.ToArray();
	}

	/// <summary>
	/// Bounding box of the connector origins. Connectors at (0,0) and (20,10) give (5,5,20,10): the
	/// corner is shifted by 5 but the size is not. With no connectors the result is
	/// (1005,1005,-2000,-2000).
	/// </summary>
	public RectangleD _f29d8_()
	{
		double minX = 1000.0;
		double minY = 1000.0;
		double maxX = -1000.0;
		double maxY = -1000.0;
		foreach (FTConnector item in (IEnumerable)this)
		{
			if (item.Origin.X < minX)
			{
				minX = item.Origin.X;
			}
			if (item.Origin.X > maxX)
			{
				maxX = item.Origin.X;
			}
			if (item.Origin.Y < minY)
			{
				minY = item.Origin.Y;
			}
			if (item.Origin.Y > maxY)
			{
				maxY = item.Origin.Y;
			}
		}
		return new RectangleD(minX + 5.0, minY + 5.0, maxX - minX, maxY - minY);
	}
}
}
