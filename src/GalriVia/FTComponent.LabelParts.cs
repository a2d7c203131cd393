using System;
using System.Collections;
using System.Collections.Generic;

namespace GalriVia
{
    public partial class FTComponent : FTObject, IEnumerable
    {
        /// <summary>
        /// Primitive information of the component; null while none has been assigned. The label
        /// panel (LabelCtrl) collects labels of other components only when it is set and its
        /// south direction is in use.
        /// </summary>
        public PrimInfo prim_info;

        public class PrimInfo
        {
            public bool used_dir_south;
        }

        /// <summary>
        /// One text shown by the component.
        /// </summary>
        public class CPT
        {
            public string label;
        }

        /// <summary>
        /// The texts the component shows in its own text box, one entry per non-empty line; null
        /// when it has no text box or, with only_visible set, when it is hidden.
        /// </summary>
        public CPT[] FindStaticComponentTypeShowingText(bool only_visible)
        {
            if (GraphProps.text_box == null || GraphProps.text_box.Lines == null) return null;
            if (only_visible && !GraphProps.visible) return null;
            List<CPT> parts = new List<CPT>(GraphProps.text_box.Lines.Length);
            foreach (string line in GraphProps.text_box.Lines)
                if (!string.IsNullOrEmpty(line))
                    parts.Add(new CPT() { label = line });
            return parts.ToArray();
        }
    }
}
