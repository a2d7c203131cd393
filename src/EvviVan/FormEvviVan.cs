/*
 * Walks the form's project trees, where each FTTreeNode holds a list of FTCircuit objects and a
 * list of child folder nodes, to prepare circuits for printing, clear link selections, set
 * connector text-box heights, lay out test circuits, hit-test circuits at a point, collect
 * selected circuits, find, delete or replace circuits by file name, and sort folders. Most
 * routines recurse depth-first, checking a node's own circuits before its subfolders, and
 * file-name lookups compare names without extension and ignore case. The path-guided add and
 * delete strip one separator-delimited segment per tree level and match it against the node text.
 * Small helpers mimic C string functions over null-terminated char pointers.
 */
using System;
using System.IO;

using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;


using System.Runtime.InteropServices;

using System.Windows.Forms;

using System.Media;



using Microsoft.Win32;


using BitMiracle.LibTiff;
using BitMiracle.LibJpeg;

using System.Messaging;

using GalriVia;

namespace EvviVan
{
    public partial class FormEvviVan : Form
    {
        #region FTCircuit
        /// <summary>
        /// Clears the file name and path on every circuit in the tree before preparing it for
        /// print, so afterwards none of them can be matched by the file-name lookups below, which
        /// reject an empty name. Each circuit gets its own new empty-named FTProject.
        /// </summary>
        private void prepareCircuitForPrint(FTTreeNode tree)
        {
            if (tree != null && tree.Circuits != null)
            {
                foreach (FTCircuit CC in tree.Circuits)
                {
                    FTProject dummy_proj = new FTProject("");
                    CC.FF_file_name = "";
                    CC.FF_file_path = "";

                    FTCircuit.prepareForPrint(CC, dummy_proj, ParentWnd.ck_print_graph);
                }
            }
            // Recurses into subfolders whether or not this node holds circuits.
            if (tree != null && tree.Folders != null)
                foreach (FTTreeNode Proj in tree.Folders)
                    prepareCircuitForPrint(Proj);
        }

        /// <summary>
        /// Clears linksSelected on every component of the circuits enumerated from the node;
        /// components whose ComponentLinks is null are skipped.
        /// </summary>
        private void UnSelectAll(FTTreeNode tree)
        {
            if (tree == null) return;
            foreach (FTCircuit CC in tree)
            {
                foreach (FTComponent SC in CC.Components)
                    if (SC.ComponentLinks != null) SC.ComponentLinks.linksSelected = false;
            }
        }

        /// <summary>
        /// Only components whose COSY_component is an FTConnector and that have a text box get the
        /// new height; all others are left unchanged.
        /// </summary>
        private void SetHeightTxB(FTTreeNode tree, double height)
        {
            if (tree == null) return;
            foreach (FTCircuit CC in tree)
            {
                foreach (FTComponent SC in CC.Components)
                    if (SC.COSY_component != null &&
                        (SC.COSY_component is FTConnector) &&
                        SC.GraphProps.text_box != null)
                        SC.GraphProps.text_box.height = height;
            }
        }

        /// <summary>
        /// Replaces the start node with its "01_SY" subfolder; for example, a node with text "Proj"
        /// is searched for Path.Combine("Proj", "01_SY"). The caller's node must not be null,
        /// because its text is read before the null check that stops processing when no such folder
        /// exists.
        /// </summary>
        private void CreateTestProject(FTTreeNode tree)
        {
            tree = tree.FindFolder(Path.Combine(tree.text, "01_SY"), tree.text);
            if (tree == null) return;
            foreach (FTCircuit CC in tree)
            {
                CC.resetZoom();
                // The ladder layout runs only when the raw description contains "~" and the text
                // returned by SharedResources.TransProg contains "5/".
                if (CC.description.Contains("~") && SharedResources.TransProg(CC.description).Contains("5/"))
                    FTCircuit.LayoutStandardLadder(CC.Components);

                // Runs after resetZoom and before zoomDimensions, so the dimensions are computed
                // from the reset grid.
                FTCircuit.ResetTestGrid(CC.Components, null, false);
                FTCircuit.zoomDimensions(CC.Components);
            }

        }

        /// <summary>
        /// Returns the first circuit whose draw_rect contains the point, searching this node's
        /// circuits before its subfolders. Page nodes are never descended into, and child folders
        /// that are pages are skipped. The tree argument must not be null.
        /// </summary>
        private FTCircuit FindCircuitWithPoint(Point point, FTTreeNode tree)
        {

            if (tree.Circuits != null)
            {
                foreach (FTCircuit CC in tree.Circuits)
                {
                    if (CC.CircuitGraphics.draw_rect.Contains(point)) return CC;
                }
            }
            if (!tree.IsPage && tree.Folders != null)
            {
                foreach (FTTreeNode tn in tree.Folders)
                {
                    if (!tn.IsPage)
                    {
                        FTCircuit CC = FindCircuitWithPoint(point, tn);
                        if (CC != null) return CC;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same search as FindCircuitWithPoint, except that a circuit found in the _f6cf_
        /// collection is passed over and the search continues to the next candidate.
        /// </summary>
        private FTCircuit FindCircuitWithPointNotRegistered(Point point, FTTreeNode tree)
        {

            if (tree.Circuits != null)
            {
                foreach (FTCircuit CC in tree.Circuits)
                {
                    if (CC.CircuitGraphics.draw_rect.Contains(point) && !_f6cf_.Contains(CC)) return CC;
                }
            }
            if (!tree.IsPage && tree.Folders != null)
            {
                foreach (FTTreeNode tn in tree.Folders)
                {
                    if (!tn.IsPage)
                    {
                        FTCircuit CC = FindCircuitWithPointNotRegistered(point, tn);
                        if (CC != null) return CC;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same traversal as FindCircuitWithPoint, but hit-tests each circuit's Menu_Rect instead
        /// of its draw_rect.
        /// </summary>
        private FTCircuit FindCircuitWithPointMenuItem(Point point, FTTreeNode tree)
        {

            if (tree.Circuits != null)
            {
                foreach (FTCircuit CC in tree.Circuits)
                {
                    if (CC.CircuitGraphics.Menu_Rect.Contains(point)) return CC;
                }
            }
            if (!tree.IsPage && tree.Folders != null)
            {
                foreach (FTTreeNode tn in tree.Folders)
                {
                    if (!tn.IsPage)
                    {
                        FTCircuit CC = FindCircuitWithPointMenuItem(point, tn);
                        if (CC != null) return CC;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a new list on every call, so it returns an empty list when nothing is selected.
        /// The node's own selected circuits come first, followed by those from each non-page
        /// subfolder in folder order.
        /// </summary>
        private List<FTCircuit> FindCircuitSelected(FTTreeNode tree)
        {
            List<FTCircuit> list = new List<FTCircuit>();
            if (tree.Circuits != null)
            {
                foreach (FTCircuit CC in tree.Circuits)
                {
                    if (CC.CircuitGraphics.state == FTComponent.ComponentGraphics.State.Selected) list.Add(CC);
                }
            }
            if (!tree.IsPage && tree.Folders != null)
            {
                foreach (FTTreeNode tn in tree.Folders)
                {
                    if (!tn.IsPage) list.AddRange(FindCircuitSelected(tn));
                }
            }
            return list;
        }

        private static Boolean DeleteCircFromTreeFileName(string _FF_, FTTreeNode tree, string sym_path)  
                                   //In case of ApplSymbolsDir, sym_path is given, ful_path: 00_FTDraw/01_SY/Sym1/Sym2_in.xml
                                   // If sym_path not given, search in the whole tree. Return True if found.
        {
            // An empty or null path switches to a search of the whole tree that only deletes,
            // because it passes no replacement circuit.
            if (String.IsNullOrEmpty(sym_path)) return DeleteCircFromFileNameTree(_FF_, tree, null);
            if (sym_path == null || sym_path.Length < 1) return false;
            try
            {
                // The first segment must equal this node's text, ignoring case. On a match, the
                // first circuit whose base file name equals _FF_ is removed and the method returns
                // at once, so the list is not enumerated again after the change.
                String[] ws = sym_path.Split(Path.DirectorySeparatorChar); // SY, Sym1, Sym2_in.xml
                if (ws[0].ToUpper() == tree.text.ToUpper())
                { // found proj directory
                    if (tree.Circuits != null)
                    {   // found circuit in proj dir, search circuit
                        foreach (FTCircuit CC in tree.Circuits)
                        {
                            if (Path.GetFileNameWithoutExtension(CC.file_name).ToLower() == _FF_.ToLower())
                            {
                                return tree.Circuits.Remove(CC);
                            }
                        }
                    }
                    if (tree.Folders != null)
                    { // circuit not yet found, search recursively in subfolders
                        foreach (FTTreeNode tn in tree.Folders)
                        {
                            // Drops the matched segment and its separator before recursing; for
                            // example, "SY\Sym1\Sym2_in.xml" becomes "Sym1\Sym2_in.xml". A
                            // single-segment path makes Substring throw, and the catch turns that
                            // into false.
                            if (DeleteCircFromTreeFileName(_FF_, tn, sym_path.Substring(ws[0].Length + 1))) return true;
                        }
                    }

                }
            }
            catch
            {
                // delete error is no problem. Proly circuit not found in this sym dir.
            }
            return false;
        }

        /// <summary>
        /// The last path segment must equal the text of the folder that receives the circuit. For
        /// example, with "SY\Sym1" the node "SY" recurses with "Sym1", and the child folder "Sym1"
        /// then takes the circuit.
        /// </summary>
        private static Boolean AddCircFromTreeFileName(FTCircuit sym_circ, FTTreeNode tree, string sym_path)
        {
            // Sym_circ contains symbol circuit, circuit, tree shall be folder dir where circuit is added.
            if (sym_path == null || sym_path.Length < 1) return false;
            try
            {
                if (sym_circ == null || sym_circ.Components == null) return false;
                String[] ws = sym_path.Split(Path.DirectorySeparatorChar); // SY, Sym1, Sym2_in.xml
                if (ws[0].ToUpper() == tree.text.ToUpper())
                { // found proj directory
                    if (ws.Length == 1)
                    { // last element of path= circuit -> add
                        try
                        { // remove old symbol circuit if present
                            if (tree.Circuits != null)
                            {
                                foreach (FTCircuit CC in tree.Circuits)
                                {
                                    // Removal sits inside the condition, and the loop breaks right
                                    // after it, so only the first circuit with the same base name
                                    // is replaced and the modified list is not enumerated further.
                                    if (Path.GetFileNameWithoutExtension(CC.file_name).ToLower() == Path.GetFileNameWithoutExtension(sym_circ.file_name).ToLower()
                                    && tree.Circuits.Remove(CC))
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }


                        // If AddComponent returns false, control falls through to the subfolder
                        // search with the remaining path.
                        if (tree.AddComponent(sym_circ)) return true;
                    }
                    if (tree.Folders != null)
                    {
                        foreach (FTTreeNode tn in tree.Folders)
                        {
                            if (AddCircFromTreeFileName(sym_circ, tn, sym_path.Substring(ws[0].Length + 1))) return true;
                        }
                    }

                }
            }
            catch
            {
                // dir error is no problem. Proly circuit dir not found in this sym dir.
            }
            return false;
        }

        /// <summary>
        /// Searches the entire tree without a path. In each node, at most the first circuit whose
        /// base name matches _FF_ is removed, and sym_circ, when given, is added to that same node.
        /// Every subfolder is still visited after a hit, so the result is true if any level
        /// succeeded.
        /// </summary>
        private static Boolean DeleteCircFromFileNameTree(string _FF_, FTTreeNode tree, FTCircuit sym_circ)     //Search circuit by file name in tree, delete if found
        {
            if (_FF_ == null || _FF_.Length < 1) return false;
            Boolean yes = false;
            try
            {
                if (tree.Circuits != null)
                {   // found circuits in proj dir, search circuit

                    foreach (FTCircuit CC in tree.Circuits)
                    {
                        try
                        {
                            // Skips circuits whose file name is null or has an invalid file-name
                            // character after its first position.
                            if (CC.file_name == null || CC.file_name.IndexOfAny(Path.GetInvalidFileNameChars()) > 0)
                                continue;
                            if (Path.GetFileNameWithoutExtension(CC.file_name).ToLower() == _FF_.ToLower())
                                if (tree.Circuits.Remove(CC))
                                {
                                    // The loop stops only when no replacement was requested or the
                                    // replacement was added.
                                    if (sym_circ == null || tree.AddComponent(sym_circ))
                                    {
                                        yes = true;
                                        break;
                                    }
                                }
                        }
                        catch
                        {
                        }
                    }
                }

                if (tree.Folders != null)
                { // circuit not yet found, search recursively in subfolders
                    foreach (FTTreeNode tn in tree.Folders)
                    {
                        if (DeleteCircFromFileNameTree(_FF_, tn, sym_circ)) yes = true;
                    }
                }
            }
            catch
            {
            }
            return yes;
        }

        /// <summary>
        /// Depth-first search that returns the first circuit whose base file name equals _FF_. The
        /// exact comparison and the case-insensitive one return the same circuit, so in effect the
        /// match ignores case. Any exception abandons this node's search and returns null, and the
        /// caller then moves on to the next sibling folder.
        /// </summary>
        private FTCircuit FindFileNameInTreeIni(string _FF_, FTTreeNode tree)
        {
            
            if (_FF_ == null || _FF_.Length < 1) return null;
            try
            {
                if (tree.Circuits != null)
                {   // found circuits in proj dir, search circuit

                    foreach (FTCircuit CC in tree.Circuits)
                    {
                        if (Path.GetFileNameWithoutExtension(CC.file_name) == _FF_) return CC;
                        if (Path.GetFileNameWithoutExtension(CC.file_name).ToLower() == _FF_.ToLower()) return CC;
                    }
                }

                if (tree.Folders != null)
                { // circuit not yet found, search recursively in subfolders
                    foreach (FTTreeNode tn in tree.Folders)
                    {
                        FTCircuit tm = FindFileNameInTreeIni(_FF_, tn);
                        if (tm != null) return tm; 
                    }
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Search order is the _f6cb_ project tree, then _f6ca_, then the FTProject of each tab
        /// page in tab order except _f6ca_, which has already been searched. The first hit wins.
        /// </summary>
        public FTCircuit findCircuitInAllProjectsByFileName(string _FF_)
        {
            
            if (_FF_ == null || _FF_.Length < 1) return null;
            
            if (_f6cb_ != null)
            {
                FTCircuit found = FindFileNameInTreeIni(_FF_, _f6cb_.ProjectTree);
                if (found != null) return found;
            }

            if (_f6ca_ != null) 
            {
                FTCircuit found = FindFileNameInTreeIni(_FF_, _f6ca_.ProjectTree);
                if(found != null) return found;
            }
            foreach (TabPage tpage in Tabs.TabPages)
            {
                if (tpage.Tag != null
                    && tpage.Tag is FTProject
                    && tpage.Tag != _f6ca_)
                {
                    FTProject project = (FTProject)tpage.Tag;

                    if (project.ProjectTree != null)
                    {
                        FTCircuit found = FindFileNameInTreeIni(_FF_, project.ProjectTree);
                        if (found != null) return found;
                    }
                }
            }
            return null;
        }
        #endregion
        #region FTTreeNode

        /// <summary>
        /// Sorts this node's circuits and folders with their comparers, then recurses into each
        /// folder in its new order. An exception stops the remaining sorting silently.
        /// </summary>
        private void SortTree(FTTreeNode tree) // sort circuits and folders, then subfolders recursively
        {
            try
            {
                if (tree.Circuits != null) tree.Circuits.Sort(new FTCircuit._FTCircuitComparer());
                if (tree.Folders != null)
                {
                    tree.Folders.Sort(new FTTreeNode._FTTreeNodeComparer());
                    foreach (FTTreeNode tn in tree.Folders) SortTree(tn);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region External calls and slow routines replaced by own C# funtions
        /// <summary>
        /// Copies the null-terminated text into a managed string and returns a pointer into the
        /// same buffer at the offset of the first match. For example, p pointing at "abcde" with s
        /// "cd" gives p + 2. An empty s returns p, and no match returns null.
        /// </summary>
        private unsafe char* strstr(char* p, string s)
        {
            string x = new string(p);
            if (x.Contains(s)) return (p + x.IndexOf(s));
            return null;
        }

        /// <summary>
        /// Counts the characters before the terminating null by building a managed string from
        /// them.
        /// </summary>
        private unsafe int strlen(char* p)
        {
            string x = new string(p);
            return x.Length;
        }

        /// <summary>
        /// Returns 0 only when the first n characters of both strings are equal; every other case,
        /// including either string being shorter than n, returns n rather than a signed difference.
        /// For example, "abc" against "abd" gives 0 for n = 2 and 3 for n = 3, and n = 0 gives 0.
        /// </summary>
        private unsafe int strncmp(char* p, string s, int n)
        {
            if (s.Length < n) return n;
            string x = new string(p);
            if (x.Length < n)
            {
                return n;
            }

            if (x.Substring(0, n) == s.Substring(0, n)) return 0;
            return n;
        }

        /// <summary>
        /// Uses the ordinal, case-sensitive string equality operator: it returns 0 for equal
        /// strings, including two nulls, and 1 otherwise, without giving any ordering.
        /// </summary>
        private int _stricmp(string x1, string x2)
        {
            if (x1 == x2) return 0;
            return 1;
        }
        #endregion External calls and slow routines replaced by own C# funtions


    }// System.Windows.Forms.Form
}// Namespace
