/*
 * Wraps TabTitleBlockTemplateControl in a modal dialog with OK and Cancel buttons, passing the
 * preview attributes, the zoom key and the list of built-in templates straight through to it. When
 * the dialog closes with OK, the inner control's UpdateData runs. FileName then reports either the
 * built-in or the custom template file, depending on the control's UseBuiltInTitleBlockTemplate
 * choice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;
using ValdeVan.EvviVan.Table.Base;

namespace ValdeVan.EvviVan.DrawingFrame.Controls
{
    /// <summary>
    /// Dialog to choose a title block template (built-in or own file); the choice is in
    /// <see cref="FileName"/> after OK.
    /// </summary>
    public class TitleBlockTemplateSelectionDialog : Form
    {
        private readonly TabTitleBlockTemplateControl m_TemplateControl;

        public TitleBlockTemplateSelectionDialog()
        {
            Text = SharedResources.TransProg("~TitleTitleBlockTemplate");
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 480);
            MinimizeBox = false;
            ShowInTaskbar = false;

            m_TemplateControl = new TabTitleBlockTemplateControl { Dock = DockStyle.Fill };
            // Right-to-left flow puts Cancel, which is added first, at the right edge and OK to
            // its left.
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            Button cancel = new Button { Text = SharedResources.TransProg("~ButtonCancel"), DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = SharedResources.TransProg("~ButtonOK"), DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            // The Fill control is added before the bottom panel so that the panel docks first and
            // the template control fills the remaining space.
            Controls.Add(m_TemplateControl);
            Controls.Add(buttons);
            // Enter triggers OK and Escape triggers Cancel; the DialogResult set on each button
            // closes the dialog with that result.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The attributes shown in the template preview.</summary>
        public DrawingFrameAttributeCollection FixedAttributes
        {
            get { return m_TemplateControl.DrawingFrameAttributes; }
            set { m_TemplateControl.DrawingFrameAttributes = value; }
        }

        public Keys ZoomKey
        {
            get { return m_TemplateControl.ZoomKey; }
            set { m_TemplateControl.ZoomKey = value; }
        }

        /// <summary>The chosen template file.</summary>
        public string FileName
        {
            get
            {
                return m_TemplateControl.UseBuiltInTitleBlockTemplate
                    ? m_TemplateControl.BuiltInTitleBlockTemplateFile
                    : m_TemplateControl.CustomTitleBlockTemplateFile;
            }
        }

        public void DefineBuiltInTitleBlockTemplates(List<TitleBlockTemplateItem> templates, TitleBlockTemplateItem defaultSelection)
        {
            m_TemplateControl.DefineBuiltInTitleBlockTemplates(templates, defaultSelection);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a close with OK runs UpdateData, and it runs before the base closing handlers;
            // Cancel or any other close skips it.
            if (DialogResult == DialogResult.OK)
                m_TemplateControl.UpdateData();
            base.OnFormClosing(e);
        }
    }
}
