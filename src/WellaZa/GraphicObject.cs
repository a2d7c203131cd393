/*
 * Builds a tree of drawable objects: each node has a parent, ordered children, a position relative
 * to its parent, a size and a list of shapes. Interaction state, meaning the mode, the dragged
 * object, the drag start and offset and the rubber band rectangle, is static and so shared by
 * every object. Points are converted between local and absolute coordinates by summing X and Y
 * along the parent chain. Marking, shape building and XML writing recurse through the children,
 * and one post action can be stored and then run once.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Windows.Forms;

namespace WellaZa
{
	public partial class GraphicObject
	{
		public enum Mode
		{
			Default,
			RubberBand,
			Connecting,
			Paginating,
		}
		protected static	Mode	s_mode;
		
		/// <summary>
		/// Any mode change clears the drag offset, and every mode except RubberBand also clears the
		/// rubber rectangle, so an old band is not drawn after the switch.
		/// </summary>
		public static	Mode CurrentMode
		{
			get { return s_mode; }
			set {
				s_dragOffsetX = 0;
				s_dragOffsetY = 0;
				s_mode = value;
				if (s_mode != Mode.RubberBand)
				{
					s_rubberX = 0;
					s_rubberY = 0;
					s_rubberWidth = 0;
					s_rubberHeight = 0;
				}
			}
		}
		
		/// <summary>
		/// Static, so at most one object is dragged at a time; set by SetDraggedObject and cleared
		/// by ClearDraggedObject.
		/// </summary>
		protected static	GraphicObject	s_draggedObject = null;
		private				GraphicObject	m_pre;
		/// <summary>
		/// Parent in the tree, null for the root; add and insert set it.
		/// </summary>
		protected			GraphicObject	Pre
		{
			get { return m_pre; }
			set { m_pre = value; }
		}
		public System.Collections.Generic.List<GraphicObject> Successors { get { return m_succs; } }
		
		
		public System.Collections.Generic.List<GraphicObject.Shape> Shapes { get { return m_shapes; } }
		protected			double	m_x;
		/// <summary>
		/// Relative to the parent's origin; ToAbsolute sums these values up the parent chain.
		/// </summary>
		public double X
		{
			get { return m_x; }
			set { m_x = value; }
		}
		protected			double	m_y;
		public double Y
		{
			get { return m_y; }
			set { m_y = value; }
		}
		public				double	m_width;
		public virtual double Width
		{
			get
			{
				return m_width;
			}
			set
			{
				m_width = value;
			}
		}
		public				double	m_height;
		public virtual double Height
		{
			get { return m_height; }
			set
			{
				m_height = value;
			}
		}
		
		/// <summary>
		/// Absolute point where the current drag or rubber band began, stored by SetDraggedObject.
		/// </summary>
		protected static	double	s_dragStartX = 0;
		protected static	double	s_dragStartY = 0;
		
		/// <summary>
		/// Flags for where a point lies: Inside plus any sides it is within tolerance of, so a
		/// corner is two sides together.
		/// </summary>
		[Flags]
		public enum Positions
		{
			Left	= 1<<0,
			Right	= 1<<1,
			Top		= 1<<2,
			Bottom	= 1<<3,
			
			Inside	= 1<<4,
			
			TopLeft		= Top|Left,	
			TopRight		= Top|Right,
			BottomLeft	= Bottom|Left,
			BottomRight	= Bottom|Right,
		}
		protected static		Positions	s_dragPositions	= (Positions)0;
		/// <summary>
		/// Rubber band in absolute coordinates; UpdateRubberRect keeps width and height
		/// non-negative.
		/// </summary>
		protected static		double		s_rubberX	= 0;
		protected static		double		s_rubberY	= 0;
		protected static		double		s_rubberWidth	= 0;
		protected static		double		s_rubberHeight	= 0;
		
		/// <summary>
		/// Distance moved since the drag began, written by OnMoveDraggedObject and added when
		/// marked objects are drawn; mouse up and mode changes reset it.
		/// </summary>
		protected static		double		s_dragOffsetX	= 0;
		protected static		double		s_dragOffsetY	= 0;
		
		protected			bool		m_hidden		= false;
		public				bool		Hidden
		{
			get { return m_hidden; }
			set
			{
				m_hidden	= value;
			}
		}
		protected			bool		m_marked = false;
		public				bool		Marked
		{
			get { return m_marked; }
			set
			{
				m_marked	= value;
			}
		}
		protected			bool		m_rubberMarked = false;
		protected			bool		RubberMarked
		{
			get { return m_rubberMarked; }
			set { m_rubberMarked = value; }
		}
		
		protected static	bool		s_globalOption = false;
		protected static	bool		GlobalOption
		{
			get { return s_globalOption; }
			set { s_globalOption = value; }
		}
		public static	bool		DragInProgress = false;
		public static	ToolStripStatusLabel	StatusLabel = null;
		
		
		public GraphicPanel m_host = null;
		/// <summary>
		/// The getter reads only the root's m_host, so a value set on a child is not returned by
		/// Host.
		/// </summary>
		public			GraphicPanel	Host
		{
			get { return GetRoot().m_host; }
			set { m_host = value; }
		}
		
		
		/// <summary>
		/// The offset grows down the chain: with root at (10,5) and child at (2,3), the child's
		/// shapes are written with (12,8) plus the starting offset. Returns 0 in every case.
		/// </summary>
		public int WriteXml(System.Xml.XmlWriter writer, double offsetX, double offsetY)
		{
			offsetX	+= this.X;
			offsetY	+= this.Y;
			foreach (Shape shape in m_shapes)
				shape.WriteXml(writer, offsetX, offsetY);
			
			foreach (GraphicObject obj in Successors)
				obj.WriteXml(writer, offsetX, offsetY);
			return 0;
		}
		/// <summary>
		/// Adds X and Y of this object and every ancestor: local (1,1) in a child at (2,3) under a
		/// root at (10,5) gives (13,9).
		/// </summary>
		public void ToAbsolute(ref double x, ref double y)
		{
			for (GraphicObject obj = this; obj != null; obj = obj.Pre)
			{
				x += obj.X;
				y += obj.Y;
			}
		}
		public void ToRelative(ref double x, ref double y)
		{
			for (GraphicObject obj = this; obj != null; obj = obj.Pre)
			{
				x -= obj.X;
				y -= obj.Y;
			}
		}
		/// <summary>
		/// Moves a point from this object's frame into obj2's by adding the difference of their
		/// summed origins: origins (13,9) and (4,4) turn (1,1) into (10,6).
		/// </summary>
		public void ToObjectCoordinates(ref double x, ref double y, GraphicObject obj2)
		{
			double	x1 = x;
			double	y1 = y;
			double	x2 = x;
			double	y2 = y;
			ToAbsolute(ref x1, ref y1);
			obj2.ToAbsolute(ref x2, ref y2);
			x += -x2 + x1;
			y += -y2 + y1;
		}
		/// <summary>
		/// When an object is dragged, the start point is returned in this object's frame by
		/// subtracting this object's absolute origin, whichever object is dragged; otherwise it
		/// stays as stored.
		/// </summary>
		protected GraphicObject getDraggedObject(out double x, out double y,  out Positions pos)
		{
			x	= s_dragStartX;
			y	= s_dragStartY;
			pos	= s_dragPositions;
			if (s_draggedObject != null)
			{
				double	x1 = 0;
				double	y1 = 0;
				ToAbsolute(ref x1, ref y1);
				x	-= x1;
				y	-= y1;
			}
			return s_draggedObject;
		}
		public static bool HasDraggedObject()
		{
			return s_draggedObject != null;
		}
		public static void ClearDraggedObject()
		{
			s_draggedObject	= null;
			s_dragStartX	= 0;
			s_dragStartY	= 0;
			s_dragPositions	= 0;
		}
		/// <summary>
		/// x and y are local to this object and are stored as absolute values, so getDraggedObject
		/// can later convert them into any object's frame.
		/// </summary>
		public void SetDraggedObject(double x, double y, Positions pos)
		{
			s_draggedObject	= this;
			ToAbsolute(ref x, ref y);
			s_dragStartX	= x;
			s_dragStartY	= y;
			s_dragPositions	= pos;
		}
		/// <summary>
		/// Appends the child and makes this object its parent, so the child's X and Y are then read
		/// relative to this object.
		/// </summary>
		public void add(GraphicObject obj)
		{
			m_succs.Add(obj);
			obj.Pre	= this;
		}
		public void insert(int index, GraphicObject obj)
		{
			m_succs.Insert(index, obj);
			obj.Pre	= this;
		}
		public void removeAt(int index)
		{
			m_succs.RemoveAt(index);
		}
		protected double m_boundingBoxTolerance = 3;
		/// <summary>
		/// x and y are local. A point inside the box widened by borderTol on every side is Inside
		/// and also gets a side flag for each edge within borderTol: with width 100, tolerance 3, x
		/// 98 and y 50 the result is Inside|Right. Any point outside the widened box gives 0.
		/// </summary>
		protected Positions getPositions(double x, double y, double borderTol)
		{
			Positions	pos = 0;
			bool inWidth	= x >= -borderTol  &&  x <= Width + borderTol;
			bool inHeight	= y >= -borderTol  &&  y <= Height + borderTol;
			if (inWidth && inHeight)
				pos	|= Positions.Inside;
			
			if (inWidth && inHeight)
			{
				if (x <= borderTol)	pos	|= Positions.Left;
				if (x >= Width-borderTol)		pos	|= Positions.Right;
				if (y <= borderTol)		pos	|= Positions.Top;
				if (y >= Height-borderTol)	pos	|= Positions.Bottom;
			}
			return pos;
		}
		/// <summary>
		/// The base version only forwards the notification to the children.
		/// </summary>
		public virtual void OnRubberMarkedChanged()
		{
			foreach (GraphicObject obj in Successors)
				obj.OnRubberMarkedChanged();
		}
		/// <summary>
		/// Rebuilds the shapes of every child; an object that draws its own shapes overrides this,
		/// builds them and then calls the base.
		/// </summary>
		public virtual void BuildShapes()
		{
			foreach (GraphicObject obj in Successors)
				obj.BuildShapes();
		}
		public void ClearShapes()
		{
			m_shapes.Clear();
		}
		
		/// <summary>
		/// The shape helpers append to this object's list in local coordinates; draw and WriteXml
		/// add the accumulated offset.
		/// </summary>
		public void AddLine(double x1, double y1, double x2, double y2, double penWidth, DashStyle style, Color color, int layer)
		{
			m_shapes.Add(new LineShape(x1, y1, x2, y2, penWidth, style, color, layer));
		}
		public void AddRectangle(double x, double y, double width, double height, DashStyle style, Color color, Color fillColor, int layer)
		{
			m_shapes.Add(new RectShape(x, y, width, height, style, color, fillColor, layer));
		}
		public void AddEllipse(double cx, double cy, double rx, double ry, DashStyle style, Color color, Color fillingColor, int layer)
		{
			m_shapes.Add(new EllipseShape(cx, cy, rx, ry, style, color, fillingColor, layer));
		}
		public void AddText(TextShape box)
		{
			m_shapes.Add(box);
		}
		public void AddText(double x, double y, double width, double height, string txt, string fontName, double fontHeight, FontStyle style, TextShape.Alignment alignment, bool wrap, Color fontColor, Color fillColor, int layer, bool autoSize, bool editable, string key, string format, string tag)
		{
			m_shapes.Add(new TextShape(x, y, width, height, txt, fontName, fontHeight, style, alignment, wrap, fontColor, fillColor, layer, autoSize, editable, key, format, tag));
		}
		/// <summary>
		/// Same as the full overload, with an empty format and a null tag.
		/// </summary>
		public void AddText(double x, double y, double width, double height, string txt, string fontName, double fontHeight, FontStyle style, TextShape.Alignment alignment, bool wrap, Color fontColor, Color fillColor, int layer, bool autoSize, bool editable, string key)
		{
			m_shapes.Add(new TextShape(x, y, width, height, txt, fontName, fontHeight, style, alignment, wrap, fontColor, fillColor, layer, autoSize, editable, key, "", null));
		}
		
		
		public GraphicObject	GetRoot()
		{
			GraphicObject	obj = this;
			while (obj.Pre != null)
				obj = obj.Pre;
			return obj;
		}
		/// <summary>
		/// Clears Marked across the whole tree that holds this object and returns 1 if any mark was
		/// cleared.
		/// </summary>
		public int UnmarkAll()
		{
			return	GetRoot().Unmark();
		}
		/// <summary>
		/// Every child is visited even after a change is found, so all marks are cleared; returns 1
		/// if this object or any descendant was marked, else 0.
		/// </summary>
		public int Unmark()
		{
			int ret = 0;
			if (Marked)
			{
				Marked	= false;
				ret		= 1;
			}
			foreach (GraphicObject obj in Successors)
			{
				if (obj.Unmark() != 0)
					ret = 1;
			}
			return ret;
		}
		
		
		/// <summary>
		/// Created on first access and shared by all objects; after ReleaseSharedResources the next
		/// access creates a new instance.
		/// </summary>
		public static SharedResources SHARED_RESOURCES
		{
			get
			{
				if (SHARED_RESOURCES_ == null)
					SHARED_RESOURCES_ = new SharedResources();
				return SHARED_RESOURCES_;
			}
		}
		public void ReleaseSharedResources()
		{
			if (SHARED_RESOURCES_ != null)
			{
				SHARED_RESOURCES_.DisposeAll();
				SHARED_RESOURCES_	= null;
			}
		}
		private static SharedResources SHARED_RESOURCES_ = null;
		
		
		public delegate int PostActionHandler(object args);
		protected static PostActionHandler POST_ACTION = null;
		protected static object POST_ACTION_ARGS = null;
		/// <summary>
		/// Stores one pending action and its argument, replacing any earlier one; runPostAction
		/// calls it once and then clears the handler.
		/// </summary>
		public void SetPostAction(PostActionHandler action, object args)
		{
			POST_ACTION = action;
			POST_ACTION_ARGS = args;
		}
		/// <summary>
		/// Returns 0 when no action is pending, otherwise the handler's result.
		/// </summary>
		protected int runPostAction()
		{
			if (POST_ACTION == null)
				return 0;
			int ret = POST_ACTION(POST_ACTION_ARGS);
			POST_ACTION	= null;
			return ret;
		}
		
		
		/// <summary>
		/// Child order sets the event order, where the first child to set handled stops the rest,
		/// and the drawing order.
		/// </summary>
		protected System.Collections.Generic.List<GraphicObject> m_succs = new System.Collections.Generic.List<GraphicObject>();
		protected System.Collections.Generic.List<Shape> m_shapes = new System.Collections.Generic.List<Shape>();
		
	}
}
