/*
 * Helpers for the circuit editor: snapping a dragged line or point onto connectors, straight wire
 * segments and the grid of visible components while building guide segments, taking undo
 * snapshots, resetting per-component graphics state, and cutting the selection loose from
 * everything outside it before deleting it. The point overload wraps the point in a temporary
 * component and passes it to a list-based overload. The line overload scans Components twice per
 * axis, first for the nearest distance and then for everything at that distance. The delete path
 * runs _f21c2_ first, so connections and references leaving the selection are cleared before the
 * components leave Components.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace GalriVia
{
	public
	partial class FTCircuit
{
    /// <summary>
    /// Sets nearest to the signed offset v-p from the closest entry of pos, and min_abs to its
    /// size, but only when that beats the current min_abs. With more than two entries it
    /// binary-searches, which needs pos sorted ascending; the search stops with low and high
    /// adjacent, and the closer one wins, with ties going to high. Example: pos {0,10,20,30}, v=14
    /// ends with low=1, high=2, giving 4 against -6, so nearest becomes 4 if min_abs was above 4.
    /// </summary>
    private static void _f21ba_(ref double min_abs, ref double nearest, ArrayList pos, int v)
    {
     if (pos.Count>2)
     {
      int low=0,high=(int)pos.Count-1;
      while (low<high-1)
      {
       int mid=(low+high)/2;
       if (v>(int)pos[mid]) low=mid; else high=mid;
      }
      double dist_start=v-(int)pos[low],dist_end=v-(int)pos[high],cand;
      if (Math.Abs(dist_start)<Math.Abs(dist_end)) cand=dist_start; else cand=dist_end;
      if (Math.Abs(cand)<min_abs)
      {
       nearest=cand;
       min_abs=Math.Abs(nearest);
      }
     }
     else foreach (int p in pos)
     {
      double d;
      // With two entries or fewer each one is checked directly; an empty list leaves both refs
      // untouched.
      if ((d=Math.Abs(v-p))<min_abs)
      {
       min_abs=d;
       nearest=v-p;
      }
     }
    }
    /// <summary>
    /// Snaps a vertical or horizontal line (a single point counts as both) by adjusting
    /// offsetX/offsetY, and returns guide segments for what it snapped to. Positions are compared
    /// in a frame shifted by -5 from line coordinates, and guides are shifted back by +5. snapCount
    /// counts only grid snaps, so multipleSnaps means the grid caught both axes. A diagonal line is
    /// left alone and the result is false.
    /// </summary>
    public	bool _f21a9_(Segment line,ref double offsetX,ref double offsetY,out Segment[] horizontalGuides,out Segment[] verticalGuides,double gridSize,double snapDistance,out bool multipleSnaps,SnapPointType snapMode)
	{
		// Out parameters are set before the try so they are assigned even when an exception is
		// swallowed below.
		verticalGuides=horizontalGuides=null;
		int snapCount=0;
		try
		{
			double range=snapDistance;
			if ((snapMode&SnapPointType.Grid)==SnapPointType.Grid) range=gridSize;
			// dx1/dy1 hold the smallest distance found so far and start at range, so nothing
			// farther than range can win; dx/dy are the corrections later added to the offsets.
			double dx1=range,dy1=range,dx=0.0,dy=0.0;
			if (FTCompare.AlmostEqual(line.p1.X,line.p2.X))
			{
				Dictionary<double,double> verticalStart=new Dictionary<double,double>(),verticalEnd=new Dictionary<double,double>();
				// x includes the offset already applied; miny and maxy give the moved line's
				// extent, so every guide covers at least that span.
				double x=line.p1.X+offsetX-5.0,miny=Math.Min(line.p1.Y,line.p2.Y)-5.0,maxy=Math.Max(line.p1.Y,line.p2.Y)-5.0;
				foreach (FTComponent comp in Components)
				{
					// A component with _f2a3f_ set takes its layer from _f2a3b_(). Layers outside
					// 0..255, hidden layers and NA components are skipped, while a missing Layers
					// entry counts as visible.
					int layer=(comp._f2a3f_?comp._f2a3b_().GraphProps.layer:comp.GraphProps.layer);
					if (layer>=0 && layer<=255) if (Layers[layer]==null || Layers[layer].visible) if (comp.objectType!=FTObject.ObjectType.NA)
					{
						double d;
						// First pass: it only finds the nearest distance, from connector origins
						// and from vertical segments of the connector's line that _f267b_ accepts.
						foreach (FTConnector _c in comp) if ((d=Math.Abs(_c.Origin.X-x))<=dx1) dx1=d;
						foreach (FTConnector _c in comp) if (_c.line!=null) foreach (Segment el in _c.line)
						{
							el.Offset(_c.Origin+new SizeD(5.0,5.0));
							if (FTCompare.AlmostEqual(el.p1.X,el.p2.X)) if (_c.line._f267b_(el.p1.X))
							{
								el.Offset(-5.0,-5.0);
								if ((d=Math.Abs(el.p1.X-x))<=dx1) dx1=d;
							}
						}
					}
				}
				if ((snapMode&SnapPointType.Grid)==SnapPointType.Grid && gridSize>0.0)
				{
					// The grid is measured in line coordinates, hence +5. Example: gridSize 10,
					// pos 23 gives gridIndex 2 and gridDelta 3, so dx is -3 and the line moves
					// onto 20, but only if 3 is strictly below every object distance.
					double pos=x+5.0;
					int gridIndex=(int)Math.Round(pos/gridSize);
					double gridDelta=pos-gridIndex*gridSize,gridDist;
					if ((gridDist=Math.Abs(gridDelta))<dx1) {++snapCount;dx1=gridDist;dx=-gridDelta;}
				}
				if (dx1<range)
				{
					// This small tolerance lets the second pass match the winning distance again,
					// even though its keys are rounded to 15 digits.
					dx1+=0.000001;
					foreach (FTComponent comp in Components)
					{
						int layer=(comp._f2a3f_?comp._f2a3b_().GraphProps.layer:comp.GraphProps.layer);
						if (layer>=0 && layer<=255) if (Layers[layer]==null || Layers[layer].visible) if (comp.objectType!=FTObject.ObjectType.NA)
						{
							foreach (FTConnector _c in comp)
							{
								// Second pass: every connector within dx1 adds to a guide keyed by
								// its rounded x, so equal positions share one guide. dx is
								// overwritten by each match, so an object within the tolerance can
								// replace a grid correction.
								double cx=Math.Round(_c.Origin.X,15);
								if (Math.Abs(cx-x)<=dx1)
								{
									dx=cx-x;
									// Start keeps the lowest Y and end the highest, each widened
									// to the moved line's span. A connector that is not below the
									// recorded end skips the end update.
									if (!verticalStart.ContainsKey(cx) || _c.Origin.Y<(double)verticalStart[cx]) verticalStart[cx]=Math.Min(miny,_c.Origin.Y);
									if (verticalEnd.ContainsKey(cx)) if (!(_c.Origin.Y>(double)verticalEnd[cx])) continue;
									verticalEnd[cx]=Math.Max(maxy,_c.Origin.Y);
								}
							}
							foreach (FTConnector _c in comp) if (_c.line!=null)
							{
								double lx=Math.Round(_c.Origin.X,15);
								foreach (Segment el in _c.line)
								{
									el.Offset(_c.Origin+new SizeD(5.0,5.0));
									if (FTCompare.AlmostEqual(el.p1.X,el.p2.X)) if (_c.line._f267b_(el.p1.X))
									{
										el.Offset(-5.0,-5.0);
										lx=Math.Round(el.p1.X,15);
										if (Math.Abs(lx-x)<=dx1)
										{
											double ly1=Math.Min(el.p1.Y,el.p2.Y),ly2=Math.Max(el.p1.Y,el.p2.Y);
											dx=lx-x;
											if (!verticalStart.ContainsKey(lx) || ly1<(double)verticalStart[lx]) verticalStart[lx]=Math.Min(miny,ly1);
											if (!verticalEnd.ContainsKey(lx) || ly2>(double)verticalEnd[lx]) verticalEnd[lx]=Math.Max(maxy,ly2);
										}
									}
								}
							}
						}
					}
					// Each key always has both a start and an end entry, because the first match
					// for a key writes both.
					if (verticalStart.Count>0)
					{
						verticalGuides=new Segment[verticalStart.Count];
						int index=0;
						foreach (double key in verticalStart.Keys)
						{
							double sx=(double)key;
							ref Segment sr=ref verticalGuides[index++];
							sr=new Segment(new PointD(sx+5.0,(double)verticalStart[sx]+5.0),new PointD(sx+5.0,(double)verticalEnd[sx]+5.0));
						}
					}
					// The offset changes only when something lay inside range.
					offsetX+=dx;
				}
			}
			// These are the same steps for a horizontal line, using Y positions and _f267c_.
			if (FTCompare.AlmostEqual(line.p1.Y,line.p2.Y))
			{
				Dictionary<double,double> horizontalStart=new Dictionary<double, double>(),horizontalEnd=new Dictionary<double, double>();
				double y=line.p1.Y+offsetY-5.0,minx=Math.Min(line.p1.X,line.p2.X)-5.0,maxx=Math.Max(line.p1.X,line.p2.X)-5.0;
				foreach (FTComponent comp in Components)
				{
					int layer=(comp._f2a3f_?comp._f2a3b_().GraphProps.layer:comp.GraphProps.layer);
					if (layer>=0 && layer<=255) if (Layers[layer]==null || Layers[layer].visible) if (comp.objectType!=FTObject.ObjectType.NA)
					{
						double d;
						foreach (FTConnector _c in comp) if ((d=Math.Abs(_c.Origin.Y-y))<=dy1) dy1=d;
						foreach (FTConnector _c in comp) if (_c.line!=null) foreach (Segment el in _c.line)
						{
							el.Offset(_c.Origin+new SizeD(5.0,5.0));
							if (FTCompare.AlmostEqual(el.p1.Y,el.p2.Y)) if (_c.line._f267c_(el.p1.Y))
							{
								el.Offset(-5.0,-5.0);
								if ((d=Math.Abs(el.p1.Y-y))<=dy1) dy1=d;
							}
						}
					}
				}
				if ((snapMode&SnapPointType.Grid)==SnapPointType.Grid && gridSize>0.0)
				{
					double pos=y+5.0;
					int gridIndex=(int)Math.Round(pos/gridSize);
					double gridDelta=pos-gridIndex*gridSize,gridDist;
					if ((gridDist=Math.Abs(gridDelta))<dy1) {++snapCount;dy1=gridDist;dy=-gridDelta;}
				}
				if (dy1<range)
				{
					dy1+=0.000001;
					foreach (FTComponent comp in Components)
					{
						int layer=(comp._f2a3f_?comp._f2a3b_().GraphProps.layer:comp.GraphProps.layer);
						if (layer>=0 && layer<=255) if (Layers[layer]==null || Layers[layer].visible) if (comp.objectType!=FTObject.ObjectType.NA)
						{
							foreach (FTConnector _c in comp)
							{
								double cy=Math.Round(_c.Origin.Y,15);
								if (Math.Abs(cy-y)<=dy1)
								{
									dy=cy-y;
									if (!horizontalStart.ContainsKey(cy) || _c.Origin.X<(double)horizontalStart[cy]) horizontalStart[cy]=Math.Min(minx,_c.Origin.X);
									if (horizontalEnd.ContainsKey(cy)) if (!(_c.Origin.X>(double)horizontalEnd[cy])) continue;
									horizontalEnd[cy]=Math.Max(maxx,_c.Origin.X);
								}
							}
							foreach (FTConnector _c in comp) if (_c.line!=null)
							{
								double ly=Math.Round(_c.Origin.Y,15);
								foreach (Segment el in _c.line)
								{
									el.Offset(_c.Origin+new SizeD(5.0,5.0));
									if (FTCompare.AlmostEqual(el.p1.Y,el.p2.Y)) if (_c.line._f267c_(el.p1.Y))
									{
										el.Offset(-5.0,-5.0);
										ly=Math.Round(el.p1.Y,15);
										if (Math.Abs(ly-y)<=dy1)
										{
											double lx1=Math.Min(el.p1.X,el.p2.X),lx2=Math.Max(el.p1.X,el.p2.X);
											dy=ly-y;
											if (!horizontalStart.ContainsKey(ly) || lx1<(double)horizontalStart[ly]) horizontalStart[ly]=Math.Min(minx,lx1);
											if (!horizontalEnd.ContainsKey(ly) || lx2>(double)horizontalEnd[ly]) horizontalEnd[ly]=Math.Max(maxx,lx2);
										}
									}
								}
							}
						}
					}
					if (horizontalStart.Count>0)
					{
						horizontalGuides=new Segment[horizontalStart.Count];
						int index=0;
						foreach (double key in horizontalStart.Keys)
						{
							double ox=(double)key;
							ref Segment sr=ref horizontalGuides[index++];
							sr=new Segment(new PointD((double)horizontalStart[ox]+5.0,ox+5.0),new PointD((double)horizontalEnd[ox]+5.0,ox+5.0));
						}
					}
					offsetY+=dy;
				}
			}
		}
		catch{}
		// Any exception above ends snapping quietly, keeping whatever offsets and guides were
		// already set. The result is true when guides exist or the grid snapped.
		multipleSnaps=snapCount>1;
		if (horizontalGuides==null && verticalGuides==null) return snapCount>0;
		return true;
	}
	/// <summary>
	/// Snaps a screen point: x/zoom, y/zoom is wrapped in a temporary NA component, 12x12 and
	/// centred on the point, with one 10x10 connector, and passed as a one-item list with context.
	/// Afterwards the part of x/zoom below 1/10000 is taken off offsetX; for example, 12.34567
	/// removes 0.00007. For negative values the truncating cast makes this amount negative.
	/// </summary>
	public	bool _f21a9_(double x,double y,double zoom,ref double offsetX,ref double offsetY,out Segment[] horizontalGuides,out Segment[] verticalGuides,double gridSize,double snapDistance,out bool multipleSnaps,SnapPointType snapMode,long context)
	{
		PointD org=new PointD(x/zoom,y/zoom);
		FTComponent snap_comp=new FTComponent(FTObject.ObjectType.NA);
		snap_comp.GraphProps.AddLayer("default");
		snap_comp.GraphProps.Layers[0].Connectors=new FTConnector[1];
		FTConnector _c=new FTConnector(FTObject.MediumType.NA);
		snap_comp.GraphProps.Layers[0].Connectors[0]=_c;
		_c.component=snap_comp;
		_c.layer=snap_comp.GraphProps.Layers[0];
		_c.GraphProps._f2af3_=new PointD(0.0,0.0);
		_c.GraphProps.extent=new SizeD(10.0,10.0);
		snap_comp.GraphProps.origin=org;
		snap_comp.GraphProps.extent=new SizeD(12.0,12.0);
		// Moving by half the extent centres the component, so origin ends at org minus (6,6).
		snap_comp.GraphProps.origin.Offset(-snap_comp.GraphProps.extent.Width/2.0,-snap_comp.GraphProps.extent.Height/2.0);
		snap_comp.GraphProps.UndoOrigin=snap_comp.GraphProps.origin;
		snap_comp.GraphProps.UndoExtent=snap_comp.GraphProps.extent;
		snap_comp.GraphProps._f2715_=snap_comp.GraphProps._f0_;
		snap_comp.GraphProps._f2716_=snap_comp.GraphProps._f1_;
		FTCircuit.ComponentList<FTComponent> comps=new FTCircuit.ComponentList<FTComponent>(1,_f1dc5_);
		comps.Add(snap_comp);
		bool res=_f21a9_(comps,ref offsetX,ref offsetY,out horizontalGuides,out verticalGuides,gridSize,snapDistance,out multipleSnaps,snapMode,context);
		offsetX-=(x/zoom*10000.0-(int)(x/zoom*10000))/10000.0; // better precision...
		offsetY-=(y/zoom*10000.0-(int)(y/zoom*10000))/10000.0;
		return res;
	}
		/// <summary>
		/// Stores a clone as pending undo data only while _f2023_ is NoProtection. A failure leaves
		/// the previous pending_undo_data in place; the parameterless form passes false for
		/// deep_copy.
		/// </summary>
		public	void TakeUndoSnapshot(bool deep_copy)
		{
			try
			{
				if (_f2023_!=_f2022_.NoProtection) return;
				pending_undo_data=new _c102_(Clone(deep_copy,false,true),_f1dc5_);
			} catch {}
		}
		public	void TakeUndoSnapshot() { TakeUndoSnapshot(false); }
		/// <summary>
		/// _f2666_ runs on every component, connector and connector line. For a component where
		/// _f2662_ reports AnimatedHighlighted beforehand, _f2663_ is called with that flag
		/// afterwards, so the check has to come first.
		/// </summary>
		public static void _f21bf_(FTCircuit.ComponentList<FTComponent> comps)
		{
			foreach (FTComponent comp in comps)
			{
				if (comp.GraphProps._f2662_(FTComponent.ComponentGraphics._f2657_.AnimatedHighlighted))
				{
					comp.GraphProps._f2666_();
					comp.GraphProps._f2663_(FTComponent.ComponentGraphics._f2657_.AnimatedHighlighted);
				}
				else comp.GraphProps._f2666_();
				foreach (FTConnector _c in comp)
				{
					if (_c.line!=null) _c.line.GraphProps._f2666_();
					_c.GraphProps._f2666_();
				}
			}
		}
		public	void _f21bf_() { _f21bf_(Components); }
		/// <summary>
		/// Calls _f2711_ on every component's graphics; _f21c1_ does the same with _f2712_.
		/// </summary>
		public	void _f21c0_()
		{
			foreach (FTComponent comp in Components) comp.GraphProps._f2711_();
		}
		public	void _f21c1_()
		{
			foreach (FTComponent comp in Components) comp.GraphProps._f2712_();
		}
	/// <summary>
	/// Cuts the current selection loose from everything outside it and returns it, or null when
	/// nothing is selected. The listed objects are changed in place: links to objects outside the
	/// selection are cleared, and connections crossing the boundary are broken on both ends.
	/// </summary>
	public	FTCircuit.ComponentList<FTComponent> _f21c2_(bool combine_tri_lines,bool include_logo_box_comps)
	{
		FTCircuit.ComponentList<FTComponent> selected=SelectedCircuitComponents();
		if (selected.Count<1) return null;
		// known holds every selected component, its connectors and their lines as keys; only
		// membership is tested.
		Hashtable known=new Hashtable();
		foreach (FTComponent _c in selected)
		{
			known[_c]=_c.ID;
			foreach (FTConnector conn in _c)
			{
				known[conn]=conn.ID;
				if (conn.line!=null) known[conn.line]=conn.line.ID;
			}
		}
		if (combine_tri_lines)
		{
			// combining triangulated lines - BEGIN
			foreach (FTComponent _c in selected)
			{
				try
				{
					// Pass 0 groups connectors from _f2ade_() by rounded X and pass 1 by rounded
					// Y; for example, centres at 9.6 and 10.4 both land on 10. Only positions with
					// exactly two connectors form a pair.
					for (int i=0;i<2;i++)
					{
						List<FTConnector> conns=_c._f2ade_();
						Dictionary<int,List<FTConnector>> byPosition=new Dictionary<int, List<FTConnector>>();
						foreach (FTConnector conn in conns)
						{
							int pos=(int)Math.Round(i==0 ? conn.Center.X : conn.Center.Y);
							if (!byPosition.ContainsKey(pos)) byPosition[pos]=new List<FTConnector>(2);
							byPosition[pos].Add(conn);
						}
						foreach (List<FTConnector> pair in byPosition.Values) if (pair.Count==2)
						{
							if (pair!=null && pair.Count==2)
							{
								FTConnector _c2a=pair[0],_c2b=pair[1];
								try
								{
									// A pair is merged via _f24ad_ when the component is _e133_ or
									// either partner's component is not, and neither partner's
									// component is selected. A failure, such as a partner with no
									// connection, skips only that pair.
									if (_c.objectType==FTObject.ObjectType._e133_
									    || _c2a.connection.component.objectType!=FTObject.ObjectType._e133_
									    || _c2b.connection.component.objectType!=FTObject.ObjectType._e133_)
									{
										if (!known.ContainsKey(_c2a.connection.component)
										    && !known.ContainsKey(_c2b.connection.component)) _c.
										    _f24ad_(_c2a,_c2b);
									}
								} catch {}
							}
						}
					}
				} catch {}
			}
			// combining triangulated lines - END
		}
		foreach (FTComponent _c in selected)
		{
			if (_c._f262c_!=null && !known.ContainsKey(_c._f262c_)) _c._f262c_=null;
			if (_c.OwnerObject!=null && !known.ContainsKey(_c.OwnerObject)) _c.OwnerObject=null;
			foreach (FTConnector conn in _c)
			{
				if (conn._f2b02_!=null && !known.ContainsKey(conn._f2b02_)) conn._f2b02_=null;
				if (conn.connection!=null)
				{
					// A connection survives only if the far component is selected and the wire's
					// line, own or partner's, sits on a layer within 0..255 that is not hidden.
					bool keep=known.ContainsKey(conn.connection.component);
					if (keep)
					{
						FTLine line=conn.line; if (line==null) line=conn.connection.line;
						if (line!=null)
						{
							int lineLayer=line.GraphProps.layer;
							if (lineLayer<0 || lineLayer>255 || (Layers[lineLayer]!=null && !Layers[lineLayer].visible)) keep=false;
							if (line._f262c_!=null && !known.ContainsKey(line._f262c_)) line._f262c_=null;
							foreach (FTComponent.ComponentAttribute ca in line._f2a5e_) if (ca._f2a18_!=null && !known.ContainsKey(ca._f2a18_)) ca._f2a18_=null;
						}
					}
					if (!keep)
					{
						try
						{
							// Connectors with MoGateMapping GC_T_A on components flagged _f26d5_
							// are hidden when their connection is cut, and errors here don't stop
							// the cut.
							if (conn.component._f26d5_ && conn.MoGateMapping=="GC_T_A") conn.GraphProps.visible=false;
							if (conn.connection.component._f26d5_ && conn.connection.MoGateMapping=="GC_T_A") conn.connection.GraphProps.visible=false;
						}
						catch {}
						// The line is dropped from whichever end holds it, own end first. The
						// partner's back link is cleared before conn.connection, because it is
						// reached through that reference.
						if (conn.line!=null) conn.line=null;
						else if (conn.connection.line!=null) conn.connection.line=null;
						conn.connection.connection=null;
						conn.connection=null;
					}
				}
				else
				{
					// An unconnected connector keeps no line.
					if (conn.line!=null) conn.line=null;
				}
			}
			foreach (FTComponent.ComponentAttribute ca in _c._f2a5e_) if (ca._f2a18_!=null && !known.ContainsKey(ca._f2a18_)) ca._f2a18_=null;
		}
		return selected;
	}
    public void _f3fb_() // reset graphics state
    {
     foreach (FTComponent _c in Components)
     {
      _c.GraphProps.state=FTComponent.ComponentGraphics.State.Normal;
      foreach (FTConnector conn in _c)
      {
       conn.GraphProps.state=FTConnector._c145_.State.Normal;
       // Each line's _f1046_ is also set to -1 along with its state.
       if (conn.line!=null) {conn.line.GraphProps.state=FTLine._c124_.State.Normal;conn.line.GraphProps._f1046_=-1;}
      }
     }
    }
	/// <summary>
	/// Resets the state to Normal for components that may not be edited, along with their
	/// connectors and lines. These are components on a layer outside 0..255 or marked non-editable,
	/// and group components for which _f2a3c_(Layers) is false; a missing Layers entry counts as
	/// editable.
	/// </summary>
	public	void _f21c5_()
	{
		foreach (FTComponent _c in Components)
		{
			bool protect=false;
			int layer=(_c._f2a3f_?_c._f2a3b_().GraphProps.layer:_c.GraphProps.layer);
			if (layer<0 || layer>255 || (Layers[layer]!=null && !Layers[layer].editable)) protect=true;
			// protect symbol if it belongs to a locked base symbol
			if (_c.GroupChildren!=null && _c.GroupChildren.Count>0 && !_c._f2a3c_(Layers)) protect=true;
			if (protect)
			{
				_c.GraphProps.state=FTComponent.ComponentGraphics.State.Normal;
				foreach (FTConnector conn in _c)
				{
					conn.GraphProps.state=FTConnector._c145_.State.Normal;
					if (conn.line!=null) conn.line.GraphProps.state=FTLine._c124_.State.Normal;
				}
			}
		}
	}
	/// <summary>
	/// Deletes the selection: _f21c2_ detaches it, then each component is removed from Components.
	/// For cable components, each wire whose _f1045_ maps to an FTLine in the table from _f211c_()
	/// adds that line's _f262c_ to a list that is removed afterwards. It returns null when nothing
	/// was selected or an exception escaped, and any removals made before the exception stay.
	/// </summary>
	public	FTCircuit.ComponentList<FTComponent> _f21c7_(bool include_logo_box_comps)
	{
		try
		{
			FTCircuit.ComponentList<FTComponent> removed=_f21c2_(true,include_logo_box_comps);
			if (removed!=null)
			{
				FTCircuit.ComponentList<FTComponent> shields=new FTCircuit.ComponentList<FTComponent>();
				Hashtable souo_handles=_f211c_(),objects=souo_handles;
				foreach (FTComponent c in removed)
				{
					// coax cable schirmung auch löschen
					try
					{
						if (c.Cable!=null)
						{
							foreach (FTComponent.CableData.CableWire wire in c.Cable.wires) if (wire._f1045_>0 && objects.ContainsKey(wire._f1045_) && objects[wire._f1045_] is FTLine)
							{
								FTLine line=(FTLine)objects[wire._f1045_];
								if (line._f262c_!=null) shields.Add(line._f262c_);
							}
						}
					} catch {}
					// coax cable schirmung auch löschen - END
				   Components.Remove(c);
				}
				// anschließend auch die lines löschen
				foreach (FTComponent lc in shields) Components.Remove(lc);
			}
			return removed;
		} catch {}
		return null;
	}
	/// <summary>
	/// Forwards with 10, 10, 10 and false for the remaining parameters.
	/// </summary>
	public	void _f21c8_(FTCircuit.ComponentList<FTComponent> new_comps,bool add_quotation_mark,bool do_auto_designation,bool consider_project,bool set_layer,bool change_selection,FTProject prj) { _f21c8_(new_comps,add_quotation_mark,do_auto_designation,consider_project,set_layer,change_selection,prj,10,10,10,false); }
}
}
