/*
 * Holds a list of graphic objects, paints them through an off-screen bitmap and forwards mouse and
 * key events to each visible one. Every handler returns at once while the list is null, keeps the
 * last nonzero value an object returns and repaints if there was one. Drag state lives in static
 * members of GraphicObject. The panel therefore clears the dragged object before mouse-down
 * dispatch and after mouse-up dispatch, so objects can claim it on down and read it on up.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WellaZa{
	public class GraphicPanel :Panel{
		protected List<GraphicObject> m_gobjects = null;
		public void AddObject (GraphicObject obj){
			if (m_gobjects == null)
				m_gobjects = new List<GraphicObject> ();
			
			m_gobjects.Add (obj);
			obj.Host = this;
		}

		public void ClearObjects () { m_gobjects = null; }

		Bitmap buffer;
		~GraphicPanel(){
			if (buffer != null){
				buffer.Dispose();
			}
		}
		
		/// <summary>
		/// When the panel has lost mouse capture while a dragged object is still registered, this
		/// ends the drag, aborts and rebuilds every object, hidden ones too, and repaints; it
		/// returns false only in that case.
		/// </summary>
		private bool CancelPendingDrag () {
			if (m_gobjects == null)
				return true;
			
			if (!Capture && GraphicObject.HasDraggedObject ()){
				GraphicObject.DragInProgress = false;
				Cursor = Cursors.Default;
				
				foreach (GraphicObject gobj in m_gobjects){
					gobj.Abort ();
					gobj.BuildShapes ();
				}
				Invalidate ();
				return false;
			}
			return true;
		}

        /// <summary>
        /// Left empty because OnPaint clears the whole buffer itself, so the window is not erased
        /// first.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs ignore) { 
        }

        protected override void OnPaint(PaintEventArgs e) {
			
			CancelPendingDrag ();
            // Bitmap needs a size of at least 1, so a zero-sized panel still gets a 1x1 buffer.
            if (buffer == null) buffer = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            using (Graphics vGraph = Graphics.FromImage(buffer))
            {
                vGraph.Clear(SystemColors.Window);

                if (m_gobjects != null){
                    foreach (GraphicObject gobj in m_gobjects)
                        gobj.draw (vGraph, 0.0, 0.0, 1.0, 0);
                }
            }

            using (BufferedGraphics vBG = BufferedGraphicsManager.Current.Allocate(e.Graphics, ClientRectangle)) {
                vBG.Graphics.DrawImage(buffer, 0, 0);
                vBG.Render();
            }
        }

        protected override void OnResize (EventArgs eventargs){
            if (buffer != null)
                buffer.Dispose();
            buffer = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            base.OnResize(eventargs);
        }
					
		public void BuildShapes (){
			if (m_gobjects == null)
				return ;
			
			foreach(GraphicObject gobj in m_gobjects)
				if (!gobj.Hidden)
					gobj.BuildShapes ();
		}
		public void Abort (){
			if (m_gobjects == null)
				return ;
			
			foreach(GraphicObject gobj in m_gobjects)
				if (!gobj.Hidden)
					gobj.Abort ();
		}
		
		protected override void OnMouseDown (MouseEventArgs args){
			if (m_gobjects == null)
				return ;
			
			GraphicObject.ClearDraggedObject ();
			
			bool joinCall = false;
			int c = 0;
			
			foreach(GraphicObject gobj in m_gobjects)
				if (!gobj.Hidden){
					int redraw = gobj.OnMouseDown_ (args, ref joinCall);
					if (redraw != 0)
						c = redraw;
				}
			
			if (c != 0)
				Invalidate ();
		}
		
		protected override void OnMouseUp (MouseEventArgs args){
			if (m_gobjects == null)
				return;

			bool joinCall = false;
			int c = 0;
			
			foreach (GraphicObject gobj in m_gobjects)
				if (!gobj.Hidden){
					int redraw = gobj.OnMouseUp_ (args, ref joinCall);
					if (redraw != 0)
						c = redraw;
				}
			
			GraphicObject.ClearDraggedObject ();
			if (c != 0)
				Invalidate ();
			
			GraphicObject.DragInProgress = false;
		}
		
		protected override void OnMouseDoubleClick (MouseEventArgs e){
			if (m_gobjects == null)
				return;
			
			bool joinCall = false;
			int c = 0;
			
			foreach (GraphicObject gobj in m_gobjects)
				if (!gobj.Hidden){
					int redraw = gobj.OnMouseDoubleClick_ (e.X, e.Y, ref joinCall);
					if (redraw != 0)
						c = redraw;
					// Unlike the other handlers, dispatch stops at the first object that sets
					// joinCall.
					if (joinCall)
						break;
				}
			
			if (c != 0)
				this.Invalidate ();
			
			GraphicObject.DragInProgress = false;
		}
		
		protected override void OnMouseMove (MouseEventArgs args){
			if (m_gobjects == null)
				return ;
			
			if (!CancelPendingDrag ())
				return ;

			bool joinCall = false;
			int c = 0;
			
			foreach (GraphicObject gobj in m_gobjects)
				if (!gobj.Hidden){
					int redraw = gobj.OnMouseMove_ (args.X, args.Y, ref joinCall);
					if (redraw != 0)
						c = redraw;
				}
			
			if (c != 0)
				this.Invalidate ();
		}
		
		/// <summary>
		/// Lets other code forward a key press to the objects as if the panel had received it.
		/// </summary>
		public void HandleKeyPress (KeyPressEventArgs e){
			this.OnKeyPress (e);
		}
		
		protected override void OnKeyPress(KeyPressEventArgs e){
			if (m_gobjects == null)
				return ;
			
			bool joinCall = false;
			int c = 0;
			
			foreach (GraphicObject gobj in m_gobjects)
				if (!gobj.Hidden){
					int redraw = gobj.HandleKeyPress (e, ref joinCall);
					if (redraw != 0)
						c = redraw;
				}
			
			if (c != 0)
				this.Invalidate ();
		}
		
		private void InitializeComponent ()
		{
			this.SuspendLayout();
			this.ResumeLayout(false);
		}
    }
}
