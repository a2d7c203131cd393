/*
 * Keeps the title block's horizontal and vertical alignment on a DrawingFrame in step with eight
 * radio buttons laid out as a 3x3 grid without a middle-center cell. UpdateView reads HAlign and
 * VAlign into the buttons, and UpdateData writes the checked button back into the TitleBlock. A
 * user click goes through Control_ValueChanged, which runs UpdateData and then UpdateView. The
 * _uiUpdateInProgress flag is raised while UpdateView sets Checked, so those assignments do not
 * feed back into the model. DrawingFrame must be assigned before either update does anything, and
 * the button handlers are only attached once the control has loaded.
 */
using System;

namespace ValdeVan.EvviVan.DrawingFrame.Controls
{
    public partial class TabTitleBlockLocationControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Flag that indicates that am UI update taks is in progress.
        /// It is necessary to avoid dataloss by UI events.
        /// </summary>
        private bool _uiUpdateInProgress = false;

        /// <summary>
        /// Gets/Sets the assigneed drawingframe
        /// </summary>
        public Base.FTDrawingFrame DrawingFrame { get; set; }

        /// <summary>
        /// Builds the designer controls, translates them, then runs the empty InitializeControls;
        /// no event handlers are attached yet.
        /// </summary>
        public TabTitleBlockLocationControl()
        {
            this.InitializeComponent();

            // Must follow InitializeComponent, because the controls to translate only exist after
            // it.
            GalriVia.SharedResources.TranslateControls(this);

            //Initialize all controls
            this.InitializeControls();
        }

        #region Init
        /// <summary>
        /// Initializes all controls
        /// </summary>
        private void InitializeControls()
        {
        }

        /// <summary>
        /// Assing event handers of controls
        /// </summary>
        private void AssignEventHandlers()
        {
            //titleblock location
            this.radioButtonTopLeft.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // All eight buttons share one handler, so the model is updated the same way whichever
            // cell is picked.
            this.radioButtonTopCenter.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            this.radioButtonTopRight.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            this.radioButtonMiddleLeft.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            this.radioButtonMiddleRight.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            this.radioButtonBottomLeft.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            this.radioButtonBottomCenter.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            this.radioButtonBottomRight.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
        }
        #endregion

        /// <summary>
        /// Attaching handlers here and not in the constructor means the designer's initial Checked
        /// state on the bottom-right button never reaches the model.
        /// </summary>
        private void TabTitleBlockLocationControl_Load(object sender, System.EventArgs e)
        {
            this.AssignEventHandlers();
        }
        #region Handling Controls Events

        private void Control_ValueChanged(object sender, System.EventArgs e)
        {
            // Skips the round trip while UpdateView is setting Checked, which would otherwise
            // write the half-updated button state back into the TitleBlock.
            if (this._uiUpdateInProgress == false)
            {
                // Pushes the checked button into the model, then re-reads the model so the buttons
                // show exactly what was stored.
                this.UpdateData();
                this.UpdateView();
            }
        }
        #endregion //Handling Controls Events

        #region Update Controls
        /// <summary>
        /// Update controls in this tab (view -> GUI).
        /// Use UpdateView() if you have to update the GUI without
        /// changing data.
        /// </summary>
        public void UpdateView()
        {
            try
            {
                //Abort if drawingframe is null
                if (this.DrawingFrame == null)
                {
                    // With no DrawingFrame this returns before the flag is raised, so the finally
                    // block only resets a flag that is already false.
                    return;
                }

                //Start UI update.
                this._uiUpdateInProgress = true;

                //Position of layout canvas
                switch (this.DrawingFrame.TitleBlock.HAlign)
                {
                    // Left has all three rows: a VAlign that is neither top nor middle falls
                    // through to bottom left.
                    case Base.HorizontalAlignment.left:
                        //Init Radiobuttons
                        if (this.DrawingFrame.TitleBlock.VAlign == Base.VerticalAlignment.top)
                        {
                            this.radioButtonTopLeft.Checked = true;
                        }
                        else if (this.DrawingFrame.TitleBlock.VAlign == Base.VerticalAlignment.middle)
                        {
                            this.radioButtonMiddleLeft.Checked = true;
                        }
                        else
                        {
                            this.radioButtonBottomLeft.Checked = true;
                        }
                        break;
                    // Center has no middle button, so any VAlign other than top, middle included,
                    // shows as bottom center; for example, center/middle checks
                    // radioButtonBottomCenter.
                    case Base.HorizontalAlignment.center:
                        //Init Radiobuttons
                        if (this.DrawingFrame.TitleBlock.VAlign == Base.VerticalAlignment.top)
                        {
                            this.radioButtonTopCenter.Checked = true;
                        }
                        else
                        {
                            this.radioButtonBottomCenter.Checked = true;
                        }
                        break;
                    case Base.HorizontalAlignment.right:
                        //Init Radiobuttons
                        if (this.DrawingFrame.TitleBlock.VAlign == Base.VerticalAlignment.top)
                        {
                            this.radioButtonTopRight.Checked = true;
                        }
                        else if (this.DrawingFrame.TitleBlock.VAlign == Base.VerticalAlignment.middle)
                        {
                            this.radioButtonMiddleRight.Checked = true;
                        }
                        else //bottom
                        {
                            this.radioButtonBottomRight.Checked = true;
                        }
                        break;
                    // Any HAlign outside left, center and right shows as bottom right, the same
                    // cell the designer checks at start.
                    default:
                        //Default: bottom right
                        this.radioButtonBottomRight.Checked = true;
                        break;
                }
            }
            catch (System.Exception ex)
            {
            }
            finally
            {
                // Runs even after the swallowed exception or the early return, so user clicks are
                // never left blocked by a stuck flag.
                this._uiUpdateInProgress = false;
            }
        }

        /// <summary>
        /// Update data (GUI -> Model)
        /// </summary>
        public void UpdateData()
        {
            // Exceptions are swallowed here, so the TitleBlock keeps whatever part of the change
            // was already written.
            try
            {
                //Abort if drawingframe is null
                if (this.DrawingFrame == null)
                {
                    // Without a DrawingFrame the button state is simply not stored anywhere.
                    return;
                }

                //Update Model witch corresponding control
                //Layout canvas position

                //titleblock location
                if (this.radioButtonTopLeft.Checked == true)
                {
                    this.DrawingFrame.TitleBlock.HAlign = Base.HorizontalAlignment.left;
                    this.DrawingFrame.TitleBlock.VAlign = Base.VerticalAlignment.top;
                }

                if (this.radioButtonTopCenter.Checked == true)
                {
                    this.DrawingFrame.TitleBlock.HAlign = Base.HorizontalAlignment.center;
                    this.DrawingFrame.TitleBlock.VAlign = Base.VerticalAlignment.top;
                }

                if (this.radioButtonTopRight.Checked == true)
                {
                    this.DrawingFrame.TitleBlock.HAlign = Base.HorizontalAlignment.right;
                    this.DrawingFrame.TitleBlock.VAlign = Base.VerticalAlignment.top;
                }

                if (this.radioButtonMiddleLeft.Checked == true)
                {
                    this.DrawingFrame.TitleBlock.HAlign = Base.HorizontalAlignment.left;
                    this.DrawingFrame.TitleBlock.VAlign = Base.VerticalAlignment.middle;
                }

                if (this.radioButtonMiddleRight.Checked == true)
                {
                    this.DrawingFrame.TitleBlock.HAlign = Base.HorizontalAlignment.right;
                    this.DrawingFrame.TitleBlock.VAlign = Base.VerticalAlignment.middle;
                }

                if (this.radioButtonBottomLeft.Checked == true)
                {
                    this.DrawingFrame.TitleBlock.HAlign = Base.HorizontalAlignment.left;
                    this.DrawingFrame.TitleBlock.VAlign = Base.VerticalAlignment.bottom;
                }

                // Bottom center is the only way to store center with a non-top VAlign, which
                // matches how UpdateView maps center back.
                if (this.radioButtonBottomCenter.Checked == true)
                {
                    this.DrawingFrame.TitleBlock.HAlign = Base.HorizontalAlignment.center;
                    this.DrawingFrame.TitleBlock.VAlign = Base.VerticalAlignment.bottom;
                }

                // Bottom right is checked at design time, so before any other choice this block
                // sets right/bottom.
                if (this.radioButtonBottomRight.Checked == true)
                {
                    this.DrawingFrame.TitleBlock.HAlign = Base.HorizontalAlignment.right;
                    this.DrawingFrame.TitleBlock.VAlign = Base.VerticalAlignment.bottom;
                }
            }
            catch (System.Exception ex)
            {
            }
        }
        #endregion
    }
}
