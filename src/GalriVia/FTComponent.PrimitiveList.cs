using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Text;
#if LINUX
#else
using Microsoft.Win32;
#endif

namespace GalriVia
{
	public partial class FTComponent : FTObject, IEnumerable
	{
	public partial class ComponentGraphics
	{
		public partial class FTTextBox
		{
			public enum TextType
			{
				Normal,
				Machine,
				Machine_long_list,
				TerminalAssignmentDiagram,
				CableMap,
				CableList,
				MachineLoad,
				MachineLoadConsum,
				SwitchingElementsTable,
                FlexList,
                FluidFlagList,
                _e15a_,
                _e15b_,
                _e15c_,
                _e15d_,
                _ea6_,
                Attribute,
                Designation,
                HTML,
                Variable,
                DeviceConnectionList,
                SignalConnectionList
			}
			public struct _s21_
			{
			  public bool _f2086_;
			  public SizeF _f20fa_;
			  public double[][] _f2761_;
			  public double[] scale;
			  public double w; // unscaled size
			  public double h;
			  public double height; // unscaled height
			  public Bitmap _f2762_; // highres bitmap
			}


      public RectangleD _f2781_(PointD point)
      {
        if (Lines == null) return new RectangleD();
        string[] text = Lines;
        try
        {
          using (Graphics g = SharedResources.reference_device == null ? null : SharedResources.reference_device.CreateGraphics())
          {
            PointD pos = point;
            double x2 = pos.X;
            double y2 = pos.Y;
            Font f = SharedResources._f25ba_(g, font_name, Math.Abs(height), _fade_);
            double dx = 0; 
            double dy = 0;
            if (f != null)
            {
              StringFormat sf = new StringFormat();
              if (_f2773_ == HorizontalAlign.Left) sf.Alignment = StringAlignment.Near;
              else if (_f2773_ == HorizontalAlign.Right) sf.Alignment = StringAlignment.Far;
              else sf.Alignment = StringAlignment.Center;
              if (_f2774_ == VerticalAlign.Top) sf.LineAlignment = StringAlignment.Near;
              else if (_f2774_ == VerticalAlign.Center) sf.LineAlignment = StringAlignment.Center;
              else if (_f2774_ == VerticalAlign.Bottom) sf.LineAlignment = StringAlignment.Far;
              int count = text.Length;
              if (_f2776_)
              {
                SizeF ten_chars = g.MeasureString("Wg", f);
                int column_count = 0;
                List<string[]> text_fields = new List<string[]>(count);
                for (int i = 0; i < count; i++)
                {
                  string[] s = text[i].Split('\t');
                  text_fields.Add(s);
                  if (s.Length > column_count) column_count = s.Length;
                }
                float[] columnwidths = new float[column_count];
                for (int i = 0; i < count; i++)
                {
                  double line_width = 0;
                  string[] s = text_fields[i];
                  for (int j = 0; j < s.Length; j++)
                  {
                    string t = s[j];
                    if (t.Length < 1) t = " ";
                    SizeF sz = g.MeasureString(t, f);
                    if (sz.Width > columnwidths[j]) columnwidths[j] = sz.Width;
                    if (sz.Height > line_width) line_width = sz.Height;
                  }
                  dy += line_width;
                }
                try
                {
                  if (PartsListSettings._f20dd_)
                  {
                    int[] fixed_widths = PartsListSettings._f20da_;
                    if (fixed_widths != null && fixed_widths.Length == column_count)
                    {
                      for (int i = 0; i < column_count; i++)
                        if (fixed_widths[i] > 0) columnwidths[i] = fixed_widths[i];
                    }
                  }
                }
				  catch
				  {}

				for (int i = 0; i < column_count; i++) dx += columnwidths[i];
                dy += count * PartsListSettings._f1b12_ * ten_chars.Height;
                dx += column_count * PartsListSettings._f1b13_ * ten_chars.Width;
              }
              else
              {
                for (int i = 0; i < count; i++)
                {
                  string s = text[i];
                  if (string.IsNullOrEmpty(s)) s = " ";
                  SizeF sz = g.MeasureString(s, f);
                  double w = sz.Width;
                  double h = sz.Height;
                  if (w > dx) dx = w;
                  dy += h;
                }
              }
              var cent = point;
              double cx = cent.X;
              double cy = cent.Y;
              double scx = 1.0;
              if ((height >= 0 && _f2773_ == HorizontalAlign.Left) ||
                  (scx < 0 && _f2773_ == HorizontalAlign.Right)) x2 = cx;
              else if ((height >= 0 && _f2773_ == HorizontalAlign.Right) ||
                       (scx < 0 && _f2773_ == HorizontalAlign.Left)) x2 = cx - dx;
              else x2 = (cx - dx / 2);
              if ((height >= 0 && _f2774_ == VerticalAlign.Top) ||
                  (height < 0 && _f2774_ == VerticalAlign.Bottom))  y2 = cy;
              else if ((height >= 0 && _f2774_ == VerticalAlign.Bottom) ||
                       (height < 0 && _f2774_ == VerticalAlign.Top)) y2 = cy - dy;
              else if (height >= 0 && _f2774_ == VerticalAlign.Baseline) y2 = cy - dy * (0.7);
              else if (height < 0 && _f2774_ == VerticalAlign.Baseline) y2 = cy - dy * (0.3);
              else y2 = (cy - dy / 2);
            }
            return new RectangleD(x2, y2, dx, dy);
          }
        }
        catch { }
        return new RectangleD();
      }
	

      public void Draw(Graphics g, PointD ori_point, SizeD box_size,
	                   double _f0_, double _f1_, double rotation, double zoom, System.Drawing.PointF _f2f2_,
	                   Color _f10f5_, bool _f2888_)
      {
	    double minsize = SharedResources.MinFontHeight, maxsize = double.MaxValue;
		double dx1 = ori_point.X, dy1 = ori_point.Y;
		double dx2 = ori_point.X + box_size.Width, dy2 = ori_point.Y + box_size.Height;
	    double h=height;
		    bool use_high_definition = !_f2888_ || g.DpiX >= 200 && g.DpiY >= 200;
			if (!use_high_definition && box_size.Width * box_size.Height * zoom > 100000) use_high_definition = true;
			if (_f2772_ >= 0 && SharedResources._f250e_ != null && _f2772_ != SharedResources._f250e_.PageCount) SharedResources._f250f_ = _f2772_;
		
			if (use_high_definition || !_f2766_(zoom, _f0_, _f1_, rotation, color))
			{
			if (_f33e_ != null) _f33e_.Clear(true);
			SolidBrush eb;
			if (((int)(_f0_ * _f2704_)) != 100)
			{
			  double cx = (dx1 + dx2) / 2;
			  dx1 = cx - (cx - dx1) * _f0_;
			  dx2 = cx - (cx - dx2) * _f0_;
			}
			if (((int)(_f1_ * _f2704_)) != 100)
			{
			  double cy = (dy1 + dy2) / 2;
			  dy1 = cy - (cy - dy1) * _f1_;
			  dy2 = cy - (cy - dy2) * _f1_;
			  h *= _f1_;
			}
			eb = SharedResources._f25c0_(FTCompare.ColorEqual(_f10f5_, Color.Transparent) ? color : _f10f5_);

            double width = (dx2 - dx1);
            double height = (dy2 - dy1);
			double width_abs=float.MaxValue;
			double height_abs=float.MaxValue;
			if(width!=float.MaxValue)width_abs= Math.Abs(width);
			if(height!=float.MaxValue)height_abs= Math.Abs(height);
			bool flip_x=false;// this to flip text after the rotation
			bool flip_y=false;


            bool transformation_needed = false;
            GraphicsState gstate = null;
            Matrix m = null;
            if (!FTCompare.AlmostEqual(rotation, 0.0f) || width < 0 || height < 0)
            {
              m = new Matrix();
              transformation_needed = true;
              PointD[] PP = FTObject._f26b5_(new RectangleD(dx1,dy1,width,height ), rotation);
              var xmin = Math.Min(Math.Min(PP[0].X, PP[1].X), Math.Min(PP[2].X, PP[3].X));
              var xmax = Math.Max(Math.Max(PP[0].X, PP[1].X), Math.Max(PP[2].X, PP[3].X));
              width_abs = Math.Abs(xmax - xmin);
              var ymin = Math.Min(Math.Min(PP[0].Y, PP[1].Y), Math.Min(PP[2].Y, PP[3].Y));
              var ymax = Math.Max(Math.Max(PP[0].Y, PP[1].Y), Math.Max(PP[2].Y, PP[3].Y));
              height_abs = Math.Abs(ymax - ymin);
            } else
            {
              if (width < 0) 
              {
                width = -width;
                dx1 = dx2;
                flip_x = true;
              }
              if (height < 0)
              {
                height = -height;
                dy1 = dy2;
                h = -h;
                flip_y = true;
              }
            }


            double dxp=0, dyp = 0;
            if(_f2776_)
            {
              dxp = PartsListSettings._f1b13_;
              dyp = PartsListSettings._f1b12_;
            }

            if (text_type != TextType.TerminalAssignmentDiagram &&
                text_type != TextType.CableMap &&
                text_type != TextType.CableList &&
                text_type != TextType.SwitchingElementsTable)
			{
			  if (use_high_definition)
              {
                if (transformation_needed)
                {
                  if (!FTCompare.IsZero(rotation)) m.RotateAt((float)(-rotation), new PointF((float)((dx1 + width / 2) * zoom + _f2f2_.X), (float)((dy1 + height / 2) * zoom + _f2f2_.Y)), MatrixOrder.Append);
                  m.Translate((float)(-SharedResources._f2516_.X), (float)(-SharedResources._f2516_.Y), MatrixOrder.Append);									
                  gstate = g.Save();
                  g.Transform = m;
                }
                double dx3 = width_abs / 2;
                double dy3 = height_abs / 2 - height / 2;
                if (_f2773_ == HorizontalAlign.Left) dx3 = (width_abs / 2 - width / 2);
                else if (_f2773_ == HorizontalAlign.Right) dx3 = width + (width_abs / 2 - width / 2);
                if (_f276d_)
                {
                  if(_f2771_ == null)
                  {
                     bool word_style = Lines[0].Contains("\\brdrs\\cellx");
                    _f2771_ = new _c1ce_((int)width, (int)height, word_style);
                    _f2771_._f32c0_(Lines[0]);
                  }
                  if (g.DpiY < 96)
                  {
                    _f2771_.zoom(zoom, false);
                    _f2771_.print(g, (int)((dx1 + width / 2 - width_abs / 2 + dx3) * zoom + _f2f2_.X),
                                 (int)((dy1 + height / 2 - height_abs / 2 + dy3) * zoom + _f2f2_.Y), false, true);
                  } else
                  {
                    if (g.DpiY > 299.0f) _f2771_.zoom(zoom * 96.0 / g.DpiY, true);
                    else _f2771_.zoom(zoom, false);
                    _f2771_.print(g, (int)((dx1 + width / 2 - width_abs / 2 + dx3) * zoom + _f2f2_.X),
                                (int)((dy1 + height / 2 - height_abs / 2 + dy3) * zoom + _f2f2_.Y), false, false);
                  }
                }
                else if (ellipsis)
                     GraphicsLayer.Primitive._f27ed_(g, m, eb, (dx1 + width / 2 - width_abs / 2 + dx3) * zoom + _f2f2_.X,
                                    (dy1 + height / 2 - height_abs / 2 + dy3) * zoom + _f2f2_.Y, width * zoom, height * zoom,
                                    font_name, h * zoom, _f2773_, _f2774_, _fade_, Lines, ref _f277f_, false, true, _f2764_, dxp, dyp,
                                    _f2776_ ? PartsListSettings._f1b14_ : Color.Transparent,
                                    _f2776_ ? PartsListSettings.header_bg_color : Color.Transparent,
                                        new int[] {(int)(width * zoom)});
                  else if(_f2776_)
                        GraphicsLayer.Primitive._f27ed_(g, m, eb, (dx1 + width / 2 - width_abs / 2 + dx3) * zoom + _f2f2_.X,
                                    (dy1 + height / 2 - height_abs / 2 + dy3) * zoom + _f2f2_.Y, width * zoom, height * zoom,
                                    font_name, h * zoom, _f2773_, _f2774_, _fade_, Lines, ref _f277f_, false, PartsListSettings._f20dd_, _f2764_, dxp, dyp,
                                    PartsListSettings._f1b14_ ,PartsListSettings.header_bg_color, PartsListSettings._f20da_);
                  else
                         GraphicsLayer.Primitive._f27ed_(g, m, eb, (dx1 + width / 2 - width_abs / 2 + dx3) * zoom + _f2f2_.X,
                                    (dy1 + height / 2 - height_abs / 2 + dy3) * zoom + _f2f2_.Y, width * zoom, height * zoom,
                                    font_name, h * zoom, _f2773_, _f2774_, _fade_, Lines, ref _f277f_, false, false, _f2764_, dxp, dyp,
                                    Color.Transparent, Color.Transparent, null);

                if (transformation_needed) g.Restore(gstate);
              } else
              {
                SharedResources._f2515_ = null;
                Bitmap bm = new Bitmap((int)(width_abs * zoom) + 1, (int)(height_abs * zoom) + 1);
                using (Graphics bg = Graphics.FromImage(bm))
                {
                  bg.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                  bg.Clear(Color.Transparent);
                  if (transformation_needed)
                  {
                    m.RotateAt((float)(-rotation), new PointF((float)(width_abs / 2 * zoom), (float)(height_abs / 2 * zoom)), MatrixOrder.Append);
                    gstate = bg.Save();
                    bg.Transform = m;
                  }
                  double dx3 = width_abs / 2;
                  double dy3 = height_abs / 2 - height / 2;
                  if (_f2773_ == HorizontalAlign.Left) dx3 = (width_abs / 2 - width / 2);
                  else if (_f2773_ == HorizontalAlign.Right) dx3 = width + (width_abs / 2 - width / 2);
                  if (_f276d_)
                  {
                    if (_f2771_ == null)
                    {
                      bool word_style = Lines[0].Contains("\\brdrs\\cellx");
                      _f2771_ = new _c1ce_((int)width, (int)height, word_style);
                      _f2771_._f32c0_(Lines[0]);
                    }
                    _f2771_.zoom(zoom, false);
                    if (_f2771_._f32b6_ != null)
                      bg.DrawImage(_f2771_._f32b6_, (int)((dx3) * zoom), (int)((dy3) * zoom));
                    else
                    {
                      Bitmap bm2 = _f2771_._f32cf_(g.DpiX, g.DpiY);
                      bm2.MakeTransparent(Color.White);
                      bg.DrawImage(bm2, (int)((dx3) * zoom), (int)((dy3) * zoom));
                      _f2771_._f32b6_ = bm2;
                    }
                  }
                  else if (ellipsis)
                      GraphicsLayer.Primitive._f27ed_(bg, m, eb, (dx3) * zoom, (dy3) * zoom, width * zoom, height * zoom,
                                       font_name, h * zoom, _f2773_, _f2774_, _fade_, Lines, ref _f277f_, false, true, _f2764_, dxp, dyp,
                                       _f2776_ ? PartsListSettings._f1b14_ : Color.Transparent,
                                       _f2776_ ? PartsListSettings.header_bg_color : Color.Transparent,
                                       new int[] { (int)(width * zoom)});
                  else if(_f2776_)
                       GraphicsLayer.Primitive._f27ed_(bg, m, eb, (dx3) * zoom, (dy3) * zoom, width * zoom, height * zoom,
                                       font_name, h * zoom, _f2773_, _f2774_, _fade_, Lines, ref _f277f_, false, PartsListSettings._f20dd_, _f2764_, dxp, dyp,
                                       PartsListSettings._f1b14_, PartsListSettings.header_bg_color, PartsListSettings._f20da_);
                  else
                       GraphicsLayer.Primitive._f27ed_(bg, m, eb, (dx3) * zoom, (dy3) * zoom, width * zoom, height * zoom,
                                       font_name, h * zoom, _f2773_, _f2774_, _fade_, Lines, ref _f277f_, false, false, _f2764_, dxp, dyp,
                                       Color.Transparent, Color.Transparent, null);

                  if (transformation_needed) bg.Restore(gstate);
                  if (flip_x) bm.RotateFlip(RotateFlipType.RotateNoneFlipX);
                  if (flip_y) bm.RotateFlip(RotateFlipType.Rotate180FlipX);
                  if (_f33e_ != null)
                  {
                    _f33e_._f2b7f_(bm, (int)((dx1 + width / 2 - width_abs / 2) * zoom + _f2f2_.X), (int)((dy1 + height / 2 - height_abs / 2) * zoom + _f2f2_.Y));
                    _f33e_.zoom = zoom;
                    _f33e_.color = color;
                    _f33e_._f85f_ = rotation;
                    _f33e_._f860_ = _f0_;
                    _f33e_._f861_ = _f1_;
                    _f33e_.reference_x = (int)(ori_point.X * zoom + _f2f2_.X);
                    _f33e_.reference_y = (int)(ori_point.Y * zoom + _f2f2_.Y);
                  }
                  else
                  {
                    bm.SetResolution(g.DpiX, g.DpiY);
                    g.DrawImage(bm, (int)((dx1 + width / 2 - width_abs / 2) * zoom + _f2f2_.X), (int)((dy1 + height / 2 - height_abs / 2) * zoom + _f2f2_.Y));
                  }
                }
									
              }
              if(_f651_ || (_f2776_ && !FTCompare.ColorEqual(PartsListSettings._f1b14_, Color.Transparent)))
              {
                double rr = SharedResources._f252d_ * zoom;
                Pen mb;
                if(_f2776_)
                  mb = SharedResources.GetPen(zoom, FTCompare.ColorEqual(_f10f5_, Color.Transparent) ? PartsListSettings._f1b14_ : _f10f5_, rr, LineStyle.STY_STDLINE);
                else
                  mb = SharedResources.GetPen(zoom, FTCompare.ColorEqual(_f10f5_, Color.Transparent) ? color : _f10f5_, rr, LineStyle.STY_STDLINE);
                if(!use_high_definition) SharedResources._f2515_ = SharedResources._f250d_ ? _f33e_ : null;
                double width2 = box_size.Width * _f0_;
                double height2 = box_size.Height * _f1_;
                var hlr = new RectangleD((ori_point.X + box_size.Width / 2 - width2 / 2) * zoom + _f2f2_.X
                                  , (ori_point.Y + box_size.Height / 2 - height2 / 2) * zoom + _f2f2_.Y, width2 * zoom, height2 * zoom);
                if (_f277e_)
                {
                  if (FTCompare.AlmostEqual(rotation, 0.0f)) GraphicsLayer.Primitive.DrawEllipse(g, mb, hlr.X, hlr.Y,hlr.Width,hlr.Height);
                  else
                  {
                    double ae = hlr.Width / 2;
                    double af = hlr.Height / 2;
                    double ag = 1.0;
                    double ah = 1.0;
                    double hhlr_cx = hlr.Center.X;
                    double hhlr_cy = hlr.Center.Y;
                    int arc_pts = (int)(SharedResources._f2524_ * zoom * Math.Max(ae, af) / 5 * Math.Max(_f0_, _f1_) * Math.Max(ag, ah));
                    if (arc_pts < 16) arc_pts = 16;
                    double delta = 6.283185307179586 / ((double)arc_pts);
                    double[] ai = new double[arc_pts + 1];
                    double[] aj = new double[arc_pts + 1];
                    double alpha = 0;
                    for (int i = 0; i < arc_pts; i++)
                    {
                      ai[i] = hhlr_cx + ae * Math.Cos(alpha);
                      aj[i] = hhlr_cy - af * Math.Sin(alpha);
                      alpha = alpha + delta;
                    }
                    ai[arc_pts] = ai[0];
                    aj[arc_pts] = aj[0];
                    PointD[] arc_points = new PointD[arc_pts];
                    for (int i = 0; i < arc_pts; i++) arc_points[i] = new PointD(ai[i], aj[i]);
                    arc_points = FTObject._f26b4_(arc_points, hlr.Center, rotation);
                    GraphicsLayer.Primitive.DrawLines(g, mb, arc_points);
                  }
                }
                else
                {
                  if (FTCompare.AlmostEqual(rotation, 0.0f)) GraphicsLayer.Primitive.DrawRectangle(g, mb, hlr);
                  else
                  {
                    var kk = FTObject._f26b5_(hlr, rotation);
                    PointF[] jj = new PointF[] { kk[0]._f24ca_(), kk[1]._f24ca_(), kk[2]._f24ca_(), kk[3]._f24ca_(), kk[0]._f24ca_() };
                    GraphicsLayer.Primitive.DrawLines(g, mb, jj);
                  }
                }
                if (SharedResources.PDF == (System.IntPtr)0) SharedResources._f2515_ = null;
              }
            }
			}
			if(!use_high_definition && _f33e_ != null)
			{
			  _f33e_.Draw(g, (int)(ori_point.X * zoom + _f2f2_.X),
                        (int)(ori_point.Y * zoom + _f2f2_.Y),new RectangleD());
			}else
			{
                if (SharedResources._f2515_ != null)
                {
                  SharedResources._f2515_.Draw(g, 0, 0, new RectangleD());
				  SharedResources._f2515_.Clear(false);
				}
			}
			SharedResources._f250f_ = 0;
			}


		}// FTTextBox
		public partial class GraphicsLayer
		{
		  public string name;
		  public _c12d_ Animations;
		  public _c12e_ Hatching;
		  private Primitive[] primitives;
		  public double reference_x, reference_y, _f286e_, reference_y_before_move;
		  private double _f2870_;
		  private _c14b_ _f33e_ = SharedResources._f250d_ ? new _c14b_() : null;
		  public bool _f2875_;
		  public double _f3dc_;
		  public double _f3dd_;
		  // ui state stuff
		  private RectangleD extent;
		  private bool _f2871_;
		  private double _f2872_, _f2873_, _f2874_;
		  public FTConnector[] _f286b_;
		  public override string ToString()
		  {
		    if (name == null) return "?";
		    return name;
		  }
		  public FTConnector[] Connectors
		  {
		    get { return _f286b_; }
		    set
		    {
		      _f286b_ = value;
		      if(_f286b_!=null)
		      {
		        foreach (FTConnector c in _f286b_)
		        {
		          if (c != null) c.layer = this;
		        }
		      }
		    }
		  }
		  public bool _f286d_(FTConnector con)
		  {
		    if(_f286b_ != null)
		    {
		      foreach(FTConnector c in Connectors)
		      {
		        if (c == con) return true;
		      }
		    }
		    return false;
		  }
		  public bool _f2766_(double zoom, double _f860_, double _f861_, double _f85f_)
		  {
		    if(_f33e_ != null && SharedResources._f250d_ && FTCompare.AlmostEqual(_f33e_.zoom, zoom) && FTCompare.AlmostEqual(_f33e_._f2b6c_, _f0_)
		        && FTCompare.AlmostEqual(_f33e_.l_scale_y, _f1_) && FTCompare.AlmostEqual(_f33e_._f860_, _f860_) && FTCompare.AlmostEqual(_f33e_._f861_, _f861_)
		        && FTCompare.AlmostEqual(_f33e_.l_rot, rotation)) return FTCompare.AlmostEqual(_f33e_._f85f_,_f85f_);
		    return false; 
		  }
		  public void _f2765_()
		  {
		    if (_f33e_ != null) _f33e_.Clear(true);
		    _f2871_ = false;
		  }		

		  public void _f2876_(double _f463a_, bool fill_pie)
		  {
		   _f28bf_();
		   if (Hatching != null)
			{
			 Hatching hatching = new Hatching();
		     FTCircuit circuit = new FTCircuit((ComponentLibrary)null);
		     circuit.Components = new FTCircuit.ComponentList<FTComponent>();
		     FTComponent component = new FTComponent(FTComponent.ObjectType.Component);
		     component.GraphProps.Layers = new GraphicsLayer[1];
		     component.GraphProps.Layers[0] = Clone(true, false);
		     circuit.Components.Add(component);
		     var cct = new ArrayList(1);
		     cct.Add(circuit);
		     FTFileIO exporter = new FTFileIO(null);
		     string ss = exporter._f3897_(cct, true);
		     Segment[] cc = hatching.CreateHatching(ss, Hatching.angle, Hatching.spacing * 4 * _f463a_, fill_pie);
		     Primitive[] ff = new Primitive[cc.Length];
		     for (int i = 0; i < cc.Length; i++)
		     {
		       ff[i] = new Primitive();
		       ff[i].AddLine(cc[i].p1.X,cc[i].p1.Y, cc[i].p2.X ,cc[i].p2.Y,
		                     Hatching.thickness, Hatching.col, Hatching.style, LineCapStyle.CAP_NONE, LineCapStyle.CAP_NONE, true);
		     }
		     AddPrimitives(ff);
		    } 
			_f2765_();
		  }
		  public void _f2876_(HatchingSettings new_hatching_settings, double _f463a_, bool fill_pie)
		  {
		    if(new_hatching_settings == null)
		    {
		      Hatching = null;
		      _f28bf_();
		      return;
		    }
		    if (Hatching == null) Hatching = new _c12e_();
		    Hatching.angle = new_hatching_settings.Angle;
		    Hatching.spacing = FTConvert._f2fe7_(new_hatching_settings.Spacing, FTConvert.GetFTUnitLength(new_hatching_settings.SpacingUnit)) / _f463a_;
		    Hatching.style = new_hatching_settings.LineStyle;
		    Hatching.thickness = new_hatching_settings.LineWidth;
		    Hatching.col = new_hatching_settings.Color;
		    _f2876_(_f463a_, fill_pie);
		  }
		  /// <summary>
		  /// Number of primitives.
		  /// </summary>
		  /// <value> The value representing the number of primitives. </value> 
		  public int get_prim_count
		  {
		    get { if (primitives != null) return primitives.Length; return 0; }
		  }
		  /// <summary>
		  /// Number of primitives in the component - lines treated as 1 primitive.
		  /// </summary>
		  /// <value> The counting number. </value> 
		  public int _f288d_
		  {
		    get
		    {
		      if (primitives == null) return 0;
		      if (primitives.Length == 1) return 1;
		      int count = 0;
		      foreach (Primitive aa in Primitives)
		        if (aa.ShapeKind != Primitive.ShapeType.Line || !aa._f27a2_) count++;
		      return count;
		    }
		  }
		  public int _f288e_
		  {
		    get
		    {
		      if (Connectors != null) return Connectors.Length;
		      return 0;
		    }
		  }
		  public double rotation
		  {
		    get
		    {
		      return _f2870_;
		    }
		    set
		    {
		      _f2870_ = value;
      // store between 0 and 360 degrees
              while (_f2870_ < 0) _f2870_ = 360 + _f2870_;
		      while (_f2870_ > 360) _f2870_ -= 360;
              _f2871_ = false;
		    }
		  }
		  public double _f0_
		  {
		    get
		    {
		      return _f286f_;
		    }
		    set
		    {
		      _f286f_ = value;
		      _f2871_ = false;
		    }
		  }
		  public double _f1_
		  {
		    get
		    {
		      return my_scale_y;
		    }
		    set
		    {
		      my_scale_y = value;
		      _f2871_ = false;
		    }
		  }

		  public Primitive[] Primitives
		  {
		    get
		    {
		      return primitives;
		    }
		  }
		  public bool _f2890_(Primitive prim, int dir)
		  {
		    if (dir > 0)
		    {
		      for (int i = 0; i < get_prim_count - 1; i++)
		        if (prim.Equals(primitives[i]))
		        {
		          primitives[i] = primitives[i + 1];
		          primitives[i + 1] = prim;
		          break;
		        }
		    }
		    else if (dir < 0)
		    {
		      for (int i = 1; i < get_prim_count; i++)
		        if (prim.Equals(primitives[i]))
		        {
		          primitives[i] = primitives[i - 1];
		          primitives[i - 1] = prim; break;
		        }
		    }

		    return true;
		  }
		  /// <summary>
		  /// Resets component to contain no primitives.
		  /// </summary>
		  public void _f2891_()
		  {
		    primitives = null;
		    _f2871_ = false;
		  }
		  public GraphicsLayer Clone(bool copy_primitives, bool new_id)
		  {
		    GraphicsLayer par = (GraphicsLayer)MemberwiseClone();
		    Dictionary<long, int> id_list = null;
		    if (copy_primitives)
		    {
		      par._f33e_ = SharedResources._f250d_ ? new _c14b_() : null;
		      if(primitives != null)
			    {
            if (new_id) id_list = new Dictionary<long, int>(primitives.Length);
		        par.primitives = new Primitive[primitives.Length];
			      for (int i = 0; i < primitives.Length; i++)
			      {
			        par.primitives[i] = primitives[i].Clone();
                if(id_list != null && par.primitives[i]._fac4_ > 0 &&
                   !id_list.ContainsKey(par.primitives[i]._fac4_) && par.primitives[i].ShapeKind == Primitive.ShapeType.Text)
                  id_list.Add(par.primitives[i]._fac4_, i);
              }
			    }
          if (Hatching != null) par.Hatching = Hatching.Clone();
        }
		    if(Connectors != null && Connectors.Length > 0)
		    {
		      FTConnector[] con = new FTConnector[Connectors.Length];
		      par.Connectors = con;
		      int iu = 0;
		      foreach(FTConnector c in Connectors)
		      {
		        FTConnector c2 = c.Clone(new_id);
		        con[iu++] = c2;
		        c2.layer = par;
            if (id_list != null && id_list.ContainsKey(c.ID))
            {
              int het = id_list[c.ID];
              par.primitives[het]._fac4_ = c2.ID;
            }        
		      }
		    }
		    return par;
		  }
		  /// <summary>
		  /// Adds a set of primitives to the component.
		  /// </summary>
		  /// <param name="_f60d_"> GraphicsLayer.Primitive[] _f60d_ </param> 
		  /// <param name="add_count"> int add_count </param> 
		  public bool SetPrimitives(Primitive[] _f60d_, int add_count)
		  {
		    if (primitives == null || primitives.Length < add_count) primitives = new Primitive[add_count];
		    for (int i = 0; i < add_count; i++) primitives[i] = _f60d_[i];
		    _f2871_ = false;
		    return true;
		  }
      public bool SetPrimitives(Primitive[] _f60d_)
      {
        if (_f60d_ != null && _f60d_.Length >= 0)
        {
          primitives = (Primitive[])_f60d_.Clone();
          _f2871_ = false;
          return true;
        }
        return false;
      }
      public bool SetPrimitives(List<Primitive> _f2c9f_)
      {
        if (_f2c9f_ != null && _f2c9f_.Count >= 0)
        {
          primitives = _f2c9f_.ToArray();
          _f2871_ = false;
          return true;
        }
        return false;
      }		  
      public bool AddPrimitives(Primitive[] _f60d_)
		  {
		    if (primitives == null || primitives.Length < 1) return SetPrimitives(_f60d_);
		    Primitive[] newlines = new Primitive[primitives.Length + _f60d_.Length];
		    primitives.CopyTo(newlines, 0);
		    _f60d_.CopyTo(newlines, primitives.Length);
		    primitives = newlines;
		    _f2871_ = false;
		    return true;
		  }
		  public bool _f2894_(Primitive prim) { return AddPrimitives(new Primitive[] { prim }); }
		} // layer
	}
	}
}
