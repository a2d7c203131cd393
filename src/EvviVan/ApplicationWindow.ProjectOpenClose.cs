/*
 * Creates, opens and closes projects for the main window, and keeps the document tabs and browsers
 * in step with the list Projects. New-project creation loops on a save dialog until a name is
 * accepted, can move the file into a fresh subfolder, saves an empty project tree, writes its lock
 * file and registers it. Opening checks for an already open copy and the lock file, then starts
 * _f13fc_ and waits on the dialog _f10c9_; the worker handlers below hand the loaded project back
 * through _f6d6_ and close that dialog. After loading, drawing frames are applied, each template
 * circuit is split by ProcessTemplateParsing into page-wide circuits, and lock files are written.
 * _f1419_ undoes the registration when a project is closed.
 */
namespace EvviVan
{
   using System;
   using System.IO;
   using System.Collections;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;

   using GalriVia;
   using GalriVia.Controls;

   public partial class ApplicationWindow : System.Windows.Forms.Form
   {
      #region Helpers
      /// <summary>
      /// Copies the files of sourceFolder into destFolder, creating it if needed, overwriting
      /// existing copies, and optionally recursing into subfolders. A null copy_files copies every
      /// file; otherwise only files whose full path in upper case is a key are copied, so keys must
      /// be upper-cased full paths of the form Directory.GetFiles returns. Any exception ends the
      /// copy with false, and files copied before it stay in place.
      /// </summary>
      private bool CopyFolder( string sourceFolder, string destFolder, bool include_subfolders, Dictionary<string, bool> copy_files )
      {
         try
         {
            if( !Directory.Exists( destFolder ) ) Directory.CreateDirectory( destFolder );
            string[] files = Directory.GetFiles( sourceFolder );
            foreach( string file in files ) if( copy_files == null || copy_files.ContainsKey( file.ToUpper() ) )
            {
               string name = Path.GetFileName( file );
               string dest_file = Path.Combine( destFolder, name );
               File.Copy( file, dest_file, true );
               // Resetting the copy to Normal clears a read-only flag taken over from the source,
               // so a later overwriting File.Copy onto this file is not refused.
               File.SetAttributes( dest_file, FileAttributes.Normal );
            }

            if( include_subfolders )
            {
               string[] folders = Directory.GetDirectories( sourceFolder );
               // A subfolder equal to destFolder, compared case-insensitively, is skipped, so
               // copying C:\A into C:\A\B does not recurse into the copy being made.
               foreach( string folder in folders ) if( destFolder.ToUpper() != folder.ToUpper() )
               {
                  string name = Path.GetFileName( folder );
                  string dest_folder = Path.Combine( destFolder, name );
                  // A failed nested copy returns false at once, and the remaining sibling folders
                  // are not copied.
                  if( !CopyFolder( folder, dest_folder, include_subfolders, copy_files ) ) return false;
               }
            }
            return true;
         }
         catch { return false; }
      }
      #endregion

      #region Events
      #region New Project
      /// <summary>
      /// Repeats the save dialog while the chosen name leads to an existing subfolder; cancelling
      /// the dialog leaves everything unchanged. Once a name is accepted, the new project is saved,
      /// locked and added to Projects, the browsers and the tree.
      /// </summary>
      private void uMenuItemNew_Click( object sender, System.EventArgs e )
      {
         FTFileIO pm = new FTFileIO( _f808_ );
         ProgramFileDialog name_dlg;
         string file_name;
         while( true )
         {
            // A new dialog is built on every pass of the loop because the previous one is disposed
            // after use.
            name_dlg = new ProgramFileDialog( new FTFileIO.GetBitmapFromFileDelegate( pm.RenderFileBitmap ), true,
               SharedResources.TransProg("~TitleNewProject") );
            name_dlg._f310b_ = _f3117_.Bottom;
            name_dlg.SaveDialog.AddExtension = true;
            name_dlg.SaveDialog.DefaultExt = "prj";
            name_dlg.SaveDialog.InitialDirectory = GetInitialDirectory( ".PRJ" );
            name_dlg.SaveDialog.Filter = SharedResources.TransProg("~FileTypeProjectFiles") + " (*.prj)|*.prj|" +
               SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
            name_dlg.SaveDialog.FileName = "noname.prj";
            DialogResult result = name_dlg.ShowDialog( this );
            // The file name is read before Dispose, since the dialog is no longer used after that.
            file_name = name_dlg.SaveDialog.FileName;
            name_dlg.Dispose();
            if( result != DialogResult.OK ) return;

            RememberLastFile( file_name );

            // Check whether the same project was previously opened
            //
            try
            {
               // A project already open from the same path, compared case-insensitively, must be
               // closed first; if _f1419_ refuses, the whole command ends without creating
               // anything.
               foreach( FTProject prj2 in Projects )
                  if( prj2.file_name.ToLower() == file_name.ToLower() )
                  {
                     if( _f1419_( prj2 ) == true ) break;
                     return;
                  }
            }
            catch { }

            // Check whether selected folder isn't empty.
            //
            try
            {
               string dir = Path.GetDirectoryName( file_name );
               // The check for a non-empty folder runs only when SharedSettings._f1153_ is set and
               // the chosen folder exists.
               if( SharedSettings._f1153_ && Directory.Exists( dir ) )
               {
                  bool folder_is_empty = true;
                  try
                  {
                     string[] files = Directory.GetFiles( dir );
                     // Files marked Hidden, System or Temporary are not counted, so a folder
                     // holding only such files counts as empty and the project is saved there
                     // directly.
                     if( files != null && files.Length > 0 ) foreach( string file in files )
                           if( ( File.GetAttributes( file ) &
                              ( FileAttributes.Hidden | FileAttributes.System | FileAttributes.Temporary ) ) == 0 )
                           {
                              folder_is_empty = false;
                              break;
                           }
                  }
                  catch { }

                  if( folder_is_empty == false )
                  {
                     // Delete the lock file and the existing project file.
                     //
                     if( File.Exists( file_name ) )
                     {
                        try
                        {
                           SharedFunc.DeleteLockFile( file_name );
                           File.Delete( file_name );
                        }
                        catch { }
                     }

                     // Create new folder.
                     //
                     string file = Path.GetFileName( file_name );
                     string name = Path.GetFileNameWithoutExtension( file_name );
                     int count = 1;
                     // The subfolder is named after the project, so D:\Work\Pump.prj leads to the
                     // folder D:\Work\Pump.
                     string path = Path.Combine( dir, name );
                     // If that folder already exists, the user is warned and the outer loop shows
                     // the dialog again for a new name.
                     if( Directory.Exists( path ) )
                     {
                        string message = SharedResources.TransProg("~MessageFolderExistsEnterNewName");
                        // The placeholder '#' with the whitespace around it is replaced by the
                        // quoted folder path on a line of its own.
                        message = System.Text.RegularExpressions.Regex.Replace( message, @"\s*'#'\s*",
                           Environment.NewLine + "'" + path + "'" + Environment.NewLine );
                        MessageBox.Show( message, _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                        continue;
                     }
                     else while( true )
                     {
                        if( !Directory.Exists( path ) || Directory.GetFiles( path ).Length < 1 )
                        {
                           // The project file moves into the new folder, so D:\Work\Pump.prj
                           // becomes D:\Work\Pump\Pump.prj.
                           Directory.CreateDirectory( path );
                           file_name = Path.Combine( path, file );
                           break;
                        }
                        count++;
                        path = Path.Combine( dir, name + "_" + count.ToString() );
                     }
                  }
               }
            }
            catch { }

            // Leaves the dialog loop once a name has been accepted.
            break;
         }

         // The in-memory project gets a root tree node whose text is the file name without its
         // extension.
         FTFileIO tr = new FTFileIO( _f808_ );
         tr.ApplicationFullName = _f10a6_;
         tr.DefaultDesignationStandard = _f10a8_;
         FTProject project = new FTProject( file_name );
         project.ProjectTree = new FTTreeNode( null );
         project.ProjectTree.text = Path.GetFileNameWithoutExtension( file_name );

         // In the light edition the designation format, page division and watermark are not set on
         // the tree.
         if( !SharedSettings.IsLight )
         {
            project.ProjectTree.DesignationFormat = new DesignationFormat( true );
            project.ProjectTree.PageDivision = SharedResources.PageDivision;
            project.ProjectTree.Watermark = SharedResources.Watermark;
         }

         project.DisableFileLocking = SharedSettings.DisableFileLocking;

         // The light edition also skips the default scheme, connector and library settings.
         if( !SharedSettings.IsLight )
         {
            project.ProjectTree.SchemeSettings = SharedResources.DefaultSchemeSettings;
            project.ProjectTree.ConnectorSettings = SharedResources.DefaultConnectorSettings;
            project.ProjectTree.LibrarySettings = SharedResources.DefaultLibrarySettings;
         }

         // When SharedSettings.DeleteLockFiles is set, a leftover lock file is removed before
         // saving, so it cannot remain for the new file.
         if( SharedSettings.DeleteLockFiles ) SharedFunc.DeleteLockFile( file_name );
         // If saving fails, an error is shown and no lock file is written, but the project is
         // still registered below.
         if( tr._f3893_( file_name, project, _f11ef_, null ) == false )
            MessageBox.Show( file_name + "\n" + SharedResources.TransProg("~MessageFailedToSaveFile"),
            _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Error );
         else WriteLockFile( file_name, true );

         // The project is added to Projects before the browsers, tree and menus are updated, since
         // the menu updates read the project list.
         Projects.Add( project );
         prj_wnd._f1883_( project );
         if( obj_wnd != null ) obj_wnd._f1883_( project );
         AddProject2Tree( project, project.ProjectTree );
         UpdateWindowMenuItems();
         UpdateProjectToolStripMenu();
      }
      #endregion
      #region Open Project
      /// <summary>
      /// Only a file with the extension .prj, compared case-insensitively, is opened; any other
      /// file chosen through the All Files filter is reported as a failure. The same warning
      /// appears whenever OpenProject returns null, also when the user declines to close an already
      /// open copy or cancels loading.
      /// </summary>
      private void uMenuItemOpen_Click( object sender, System.EventArgs e )
      {
         FTFileIO pm = new FTFileIO( _f808_ );
         ProgramFileDialog file_dlg = new ProgramFileDialog( new FTFileIO.GetBitmapFromFileDelegate( pm.RenderFileBitmap ), false,
            SharedResources.TransProg("~TitleOpenProject") );
         file_dlg._f310b_ = _f3117_.Bottom;
         file_dlg.OpenDialog.AddExtension = true;
         file_dlg.OpenDialog.InitialDirectory = GetInitialDirectory( ".PRJ" );
         file_dlg.OpenDialog.Filter = SharedResources.TransProg("~FileTypeProjectFiles") + " (*.prj)|*.prj;|" +
                           SharedResources.TransProg("~FileTypeAllFiles") + "|*.*";
         DialogResult result = file_dlg.ShowDialog( this );
         string file_name = file_dlg.OpenDialog.FileName;
         file_dlg.Dispose();
         if( result != DialogResult.OK ) return;
         RememberLastFile( file_name );

         bool is_open = false;
         string ext = Path.GetExtension( file_name ).ToUpperInvariant();
         if( ext == ".PRJ" ) is_open = ( OpenProject( file_name ) != null );
         if( is_open == false ) MessageBox.Show( file_name + "\n" + SharedResources.TransProg("~MessageFailedToLoadFile"),
            _f10a6_, MessageBoxButtons.OK, MessageBoxIcon.Warning );
      }

      /// <summary>
      /// Runs the load on the worker: the argument is the object[2] of file name and circuit array
      /// that OpenProject passes. It first tries FTFileIO.OpenProject with a password callback and
      /// progress reporting; if that returns null, FTProjectManager2.CreateProjectFromOldFile
      /// converts the file instead. Any exception, including a bad argument cast, gives a null
      /// result.
      /// </summary>
      private void project_load_worker_DoWork( object sender, DoWorkEventArgs e )
      {
         try
         {
            string file_name = (string)((object[])e.Argument)[0];
            FTCircuit[] circuits = (FTCircuit[])((object[])e.Argument)[1];
            FTFileIO pm = new FTFileIO( _f808_ );
            pm.AskForPasswordFunction = new FTFileIO.AskForPasswordDelegate( AskForPassword_delegated );
            FTProject project = pm.OpenProject( file_name, circuits, sym_lib_graphics, new _c1ca_.SetProgressBarValueDelegate(SetProgressBarValue), false );

            if( project == null )
            {
               project = FTProjectManager2.CreateProjectFromOldFile( file_name, _f808_, SharedSettings.RoundingType,
                              new _c1ca_.SetProgressBarValueDelegate(SetProgressBarValue) );

               // A converted project is discarded when its tree is null, or when it has no
               // circuits and no symbol circuit, e.g. an old file yielding zero circuits opens as
               // a failure.
               if( project.ProjectTree == null ||
                  ( project.ProjectTree.AllCircuits.Count < 1 && project.ProjectTree.SymbolCircuit == null )
                 ) project = null;
            }
            e.Result = project;
         }
         catch { e.Result = null; }
      }

      /// <summary>
      /// On cancel, the wait dialog is closed with Cancel and _f6d6_ keeps the null that
      /// OpenProject put there. Otherwise the result is stored in _f6d6_ before the dialog is
      /// closed with OK, so the value is in place when OpenProject reads it after ShowDialog
      /// returns.
      /// </summary>
      private void project_load_worker_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
      {
         if( e.Cancelled == true )
         {
            if( _f10c9_ != null )
            {
               _f10c9_.DialogResult = DialogResult.Cancel;
               _f10c9_.Close();
            }
            return;
         }

         _f6d6_ = (FTProject)e.Result;
         if( _f10c9_ != null )
         {
            _f10c9_.DialogResult = DialogResult.OK;
            _f10c9_.Close();
         }
      }

      /// <summary>
      /// Returns the opened project, or null when an open copy cannot be closed, the lock check
      /// fails, loading is cancelled, or the loader gives nothing.
      /// </summary>
      private FTProject OpenProject( string file_name )
      {
         // As for a new project, an open copy at the same path is closed first, and a refusal ends
         // the open with null.
         foreach( FTProject prj in Projects )
            if( prj.file_name.ToLower() == file_name.ToLower() )
            {
               if( _f1419_( prj ) == true ) break;
               return null;
            }

         // A lock check that fails stops the open before anything is loaded.
         if( CheckLockFile( file_name ) == false ) return null;

         // Circuits shown in open circuit windows that belong to no project are gathered without
         // duplicates and handed to the loader.
         List<FTCircuit> circ_list = new List<FTCircuit>();
         foreach( CircuitWindow cw in Sheets )
            if( circ_list.Contains( cw._f288_ ) == false && FindOwningProject( cw._f288_ ) == null )
               circ_list.Add( cw._f288_ );
         FTCircuit[] circuits = circ_list.ToArray();

         DialogResult result;
         try
         {
            StopTimerEvents();
            // _f6d6_ is cleared before the worker starts, so a value left from an earlier load
            // cannot be read as this result.
            _f6d6_ = null;
            _f10c9_ = new _c1ca_( SharedResources.TransProg("~TitleWaitWhileLoading") );
            _f13fc_.RunWorkerAsync( new object[2] { file_name, circuits } );
            // The worker can finish before the dialog is shown; the completion handler has then
            // already set DialogResult on the dialog, and that value is used instead of showing
            // it. Otherwise ShowDialog blocks until the handler closes the dialog.
            result = ( _f10c9_.DialogResult == DialogResult.None ) ? _f10c9_.ShowDialog( this ) : _f10c9_.DialogResult;
            _f10c9_ = null;
            if( result != DialogResult.OK ) return null;
         }
         catch { _f6d6_ = null; }
         // The shared field is taken over and cleared, so only this call uses the loaded project.
         FTProject project = _f6d6_;
         _f6d6_ = null;

         // Bring the project to foreground and update interface.
         try
         {
            // All setup below needs a project tree; an exception skips the rest of this block, yet
            // the project is still returned at the end.
            if( project != null && project.ProjectTree != null )
            {
               // Lock the project file.
               //
               WriteLockFile( file_name, false );

               // Layout circuits in single line.
               //
               FTTreeNode root = project.ProjectTree.GetRootNode();
               if( root != null )
               {
                  // The layout is reset first, and the tree layout is rebuilt only when the root
                  // has any circuits.
                  root.ResetLayout();
                  try
                  {
                     if( root.AllCircuits.Count > 0 ) ComponentLibraryWindow.LayoutTree( root, project.file_name, true );
                     UpdateCircuitBrowserWindow();
                  }
                  catch { }
               }

               // Open symbol circuits.
               //
               project.LoadSymbols( _f808_ );
               // Template handling runs only for projects that report templates.
               if( project.HasTemplates )
               {
                  Dictionary<FTCircuit, FTTreeNode> new_circs = new Dictionary<FTCircuit, FTTreeNode>();
                  List<FTCircuit> circs_iterate = new List<FTCircuit>();
                  // Page numbers given to generated circuits start from the project's unnamed
                  // count.
                  int unnamed_count = project.GetUnnamedCount();

                  // Load the drawing frame of the project root.
                  try
                  {
                     // The root drawing frame comes from its frame file, loaded through the cache,
                     // when a file name is set.
                     if( project.ProjectTree.DrawingFrame.file_name != null )
                     {
                        FTFileIO pm = new FTFileIO( _f808_ );
                        FTCircuit master_node = pm.LoadCircuitCached( project.ProjectTree.DrawingFrame.file_name, project.file_name );
                        if( master_node != null ) project.ProjectTree.SetFrameComponents( master_node.Components );
                     }
                  }
                  catch { }

                  // For each circuit with its own frame: a frame file that loads with components
                  // is applied together with its page division; an empty frame file name gives a
                  // default frame; otherwise the frame is reset when AutoFrame is set. Every such
                  // circuit is marked loaded.
                  foreach( FTCircuit circ in project.ProjectTree )
                     if( circ.DrawingFrame.IsInherited == false )
                  {
                     FTFileIO pm = new FTFileIO( _f808_ );
                     FTCircuit circ2 = null;
                     string circ_file = circ.DrawingFrame.file_name;

                     if( circ_file != null && circ_file.Length > 0 && File.Exists( circ_file ) )
                     {
                        circ2 = pm.LoadCircuitCached( circ_file, project.file_name );
                        // When the cached load returns null, a circuit is constructed from the
                        // frame file path instead.
                        if( circ2 == null ) circ2 = new FTCircuit( circ_file, _f808_ );
                     }

                     if( circ2 != null && circ2.Components != null && circ2.Components.Count > 0 )
                     {
                        RectangleD exted = circ.SetDrawingFrameComponents( circ2.Components, circ2.DrawingFrame.Anchor );
                        // The frame file's page division is used only when it differs from a
                        // default PageDivisionData and the circuit's own layout is in Default
                        // mode; it is shifted by the negative left and top of the extent returned
                        // for the frame.
                        if( circ2.PageLayout != null && !FTCompare._f2fbe_( circ2.PageLayout, new PageDivisionData() ) &&
                            circ.PageLayout.Mode == PageDivisionData.DivisionMode.Default )
                           circ.SetPageDivision( circ2.PageLayout, -exted.Left, -exted.Top );
                        circ.SetFrameComponents( circ2.Components );
                     }
                     else if( circ_file == null || circ_file.Length < 1 ) circ.CreateDefaultFrame( 0 );
                     else if( circ.Settings.AutoFrame ) circ.ResetFrame();
                     circ.IsLoaded = true;
                  }

                  // unnamed_count2 counts circuit positions from 1; counter_item keeps the
                  // position of the first template. A template numbered with a positive integer
                  // resets the next page number, e.g. a template at position 3 numbered "7" gives
                  // split pages numbered 7, 8 and so on, placed from position 3.
                  int unnamed_count2 = 0;
                  int counter_item = -1;
                  // One dictionary serves all templates, so interruption marks at the same
                  // connector point share a single guid across every split page.
                  Dictionary<string, string> guids = new Dictionary<string, string>();
                  foreach( FTCircuit circ in project.ProjectTree )
                  {
                     unnamed_count2++;
                     if( !string.IsNullOrEmpty( circ.template ) )
                     {
                        if( counter_item < 0 ) counter_item = unnamed_count2;
                        int unnamed; if( int.TryParse( circ.Number, out unnamed ) && unnamed > 0 ) unnamed_count = unnamed;
                        FTTreeNode node = project.ProjectTree.FindNode( circ );
                        circs_iterate.Add(circ);
                        ProcessTemplateParsing( project, new_circs, ref unnamed_count,
                         guids, circ, node );
                     }
                  }

                  // Each generated circuit is added under its template's node, then moved to
                  // consecutive positions starting at counter_item, in the order the dictionary
                  // enumerates them.
                  foreach( FTCircuit circ2 in new_circs.Keys )
                  {
                     new_circs[circ2].AddCircuit( circ2 );
                     if( counter_item >= 0 ) new_circs[circ2].MoveCircuit( circ2, counter_item++ );
                  }
                  // Templates are removed only after all of them were split, because the loop
                  // above still walks project.ProjectTree. Pages created without a file name then get
                  // generated names.
                  foreach( FTCircuit circ in circs_iterate ) project.RemoveCircuit( circ );
                  foreach( FTCircuit circ in project.ProjectTree ) if( string.IsNullOrEmpty( circ.file_name ) )
                        circ.file_name = project.GenerateCircuitFileName();
               }

               // The project is registered, and each browser is made visible when it has no parent
               // and is hidden.
               Projects.Add( project );
               prj_wnd._f1883_( project );
               if( prj_wnd.Parent == null && !prj_wnd.Visible )
                  prj_wnd.Visible = true;
               if( obj_wnd != null )
               {
                  obj_wnd._f1883_( project );
                  if( obj_wnd.Parent == null && !obj_wnd.Visible )
                     obj_wnd.Visible = true;
               }

               // Unless locking is disabled, each circuit file is locked; a circuit that is not
               // new and fails the lock check closes CurrentProject and makes the open return
               // null.
               foreach( FTCircuit circ in project.ProjectTree )
                  if( !project.DisableFileLocking )
               {
                  if( circ.IsNew == false && CheckLockFile( circ.file_name ) == false )
                  {
                     CloseProject_actionPerformed( null, new EventArgs() );
                     return null;
                  }
                  WriteLockFile( circ.file_name, circ.IsNew );
               }

               UpdateWindowMenuItems();
               UpdateProjectToolStripMenu();
            }
         }
         catch { }
         // The wait dialog reference is cleared here as well as after ShowDialog.
         _f10c9_ = null;

         // _f1323_ and the saved view are applied only for a project with a tree.
         if( project != null && project.ProjectTree != null )
         {
            _f1323_( file_name );
            RestoreProjectView( project );
         }
         return project;
      }

      /// <summary>
      /// Splits a template circuit into vertical strips no wider than a page and creates one
      /// circuit per strip in new_circs, numbered from unnamed_count. First the strip edges are
      /// found; then for each strip, components whose centre lies outside it are removed from the
      /// circuit that ProjectManagerNewCircuit returns, lines leaving the strip get interruption
      /// marks, the rest is moved to the margin, and long single-row links are shortened.
      /// </summary>
      private void ProcessTemplateParsing( FTProject prj, Dictionary<FTCircuit, FTTreeNode> new_circs, 
                           ref int unnamed_count, Dictionary<string, string> guids, FTCircuit circ, FTTreeNode node )
      {
         RectangleD outer_bounds = circ.GetOuterBounds();
         // A margin of 40 units is kept on each axis when the strip contents are moved at the end.
         double offset_xe = 40, offset_ye = 40;

         SchemaSettings settings = circ.Settings.GetSchemaSettings();
         // Strip width is the sheet width less three margins, e.g. a width of 1000 gives 880.
         double max_width = settings.Width - 3 * offset_xe;

         List<double> dividers = new List<double>(); dividers.Add(0);
         double x_max = 0, x_min = 0;
         // Each strip starts at the previous edge with the full width; the scan restarts whenever
         // a rule below pulls x_max left, until no rule applies.
         do
         {
            x_max = x_min + max_width;

            bool restart = true;
            while( restart )
            {
               restart = false;
               foreach( FTComponent co in circ.Components ) if( co.GraphProps.layer >= 1 )
               {
                  RectangleD comp_bounds = co.GetBounds();
                  double xne = comp_bounds.Left, xxe = comp_bounds.Right;
                  // A component that starts in the right half of the strip and extends more than
                  // 20 past its edge moves the cut to its left side, e.g. strip 0–880 and a
                  // component at 500–950 set x_max to 500.
                  if( xne < x_max && xxe - 20 > x_max && xne > x_min + max_width / 2 )
                  {
                     x_max = xne;
                     restart = true;
                     break;
                  }
                  // An in-order component lying inside the strip and ending before the edge pulls
                  // the cut to its right edge; restarts can repeat this for other in-order
                  // components ending earlier.
                  if( xxe < x_max && xne >= x_min && co.GraphProps.in_order == true )
                  {
                     x_max = xxe;
                     restart = true;
                     break;
                  }
                  string nodeID = co.GetAttributeValue( "NodeID" );
                  // A component with a NodeID inside the strip whose partner with the same NodeID
                  // lies beyond the edge moves the cut to the component's left side, so the pair
                  // is kept on one page.
                  if( !string.IsNullOrEmpty( nodeID ) && xxe < x_max && xne >= x_min )
                  {
                     foreach( FTComponent co2 in circ.Components )
                        if( co2.GraphProps.layer >= 1 && co != co2 )
                        {
                           string nodeID2 = co2.GetAttributeValue( "NodeID" );
                           if( !string.IsNullOrEmpty( nodeID2 ) && nodeID == nodeID2 )
                           {
                              RectangleD comp_bounds2 = co2.GetBounds();
                              if( comp_bounds2.Left > x_max && comp_bounds2.Right > x_min )
                                 if( dividers.Count < 1 || xne > dividers[dividers.Count-1] )
                              {
                                 x_max = xne;
                                 restart = true;
                                 break;
                              }
                           }
                        }
                     if( restart ) break;
                  }
               }
            }

            // The found edge becomes both a divider and the left edge of the next strip, e.g.
            // dividers 0, 500, 1380.
            x_min = x_max;
            dividers.Add( x_max );
         }
         while( x_max < outer_bounds.Width );

         // One circuit is created per pair of adjacent dividers, so n dividers give n-1 circuits.
         int count = dividers.Count;
         for( int dc = 1; dc < count; dc++ )
         {
            FTCircuit circ2 = ProjectManagerNewCircuit( circ, prj, prj );
            if( circ2 == null ) continue;
            // The temporary name counts the circuits made so far across all templates, e.g.
            // noname3.circ for the third.
            circ2.file_name = "noname" + ( new_circs.Count + 1 ).ToString() + ".circ";
            circ2.description = circ.description;
            circ2.Number = ( unnamed_count++ ).ToString();
            new_circs.Add( circ2, node );

            // comps holds the circuit's components on layers above 0; generated marks and texts
            // are added to it so the final move covers them too.
            FTCircuit.ComponentList< FTComponent > comps = new FTCircuit.ComponentList< FTComponent >( circ2.Components.Count, circ2.ComponentOrder );
            foreach( FTComponent co in circ2.Components ) if( co.GraphProps.layer > 0 ) comps.Add( co );

            // Remove components not belonging to current division.
            //
            Dictionary<FTComponent, bool> list = new Dictionary<FTComponent, bool>( circ.Components.Count );
            double dz_x_min = dividers[dc-1], dz_x_max = dividers[dc];
            foreach( FTComponent co in comps )
            {
               // A component stays on this page when the centre of its bounds lies within the
               // strip, edges included; e.g. for strip 0–500 a component at 480–540 has its centre
               // at 510 and is removed here.
               RectangleD xtnt = co.GetBounds(); xtnt.Inflate( -1, -1 );
               if( xtnt.Center.X >= dz_x_min && xtnt.Center.X <= dz_x_max ) continue;

               // Add device with all it connections, possibly with descendants.
               list[co.GetDevice()] = true;
               foreach( FTComponent des in co.GetDescendants() ) list[des] = true;
               if( co.GetDevice().Ports != null ) foreach( FTComponent con in co.GetDevice().ConnectedComponents )
                  {
                     list[con] = true;
                     foreach( FTComponent des in con.GetDescendants() ) list[des] = true;
                  }
            }

            // Separate bound connections between divisions.
            //
            foreach( FTComponent co in comps ) if( co.BoundTo != null && list.ContainsKey( co ) )
            {
               if( co.BoundTo is FTComponent && !list.ContainsKey((FTComponent)co.BoundTo) ) list.Remove( co );
               if( co.BoundTo is FTConnector && !list.ContainsKey(((FTConnector)co.BoundTo).component) ) list.Remove( co );
            }

            List< Rectangle > texts = new List< Rectangle >();
            // For each removed component, a line that leads to a component staying on the page
            // gets an interruption mark at the strip edge it crosses.
            foreach( FTComponent co in list.Keys ) // Add interruption marks to connections leaving the division.
            {
               bool first_time = true;
               foreach( FTConnector con in co ) if( con.connection != null )
                  {
                     FTConnector con2 = con;
                     // The line is held at one end of a connection, so when this connector has
                     // none, its partner's line is used.
                     if( con2.connection != null && con2.line == null ) con2 = con2.connection;
                     if( con2.line != null && !list.ContainsKey(con.connection.component) )
                     {
                        FTLine line = con2.line;
                        for( int ln = 1; ln < line.GraphProps.point.Count; ln++ ) if( line.GetSegment(ln).IsHorizontal )
                           {
                              double min = Math.Min( line.GetSegment(ln).p1.X, line.GetSegment(ln).p2.X );
                              double max = Math.Max( line.GetSegment(ln).p1.X, line.GetSegment(ln).p2.X );
                              double x_min2 = dz_x_min, x_max2 = dz_x_max;
                              FTComponent comp = null;

                              double py1 = line.GetSegment(ln).p1.Y;
                              bool x_max_bound_reached = false;
                              // A horizontal segment reaching within 5 units of the right edge
                              // gets a right mark, INTR.
                              if( min < x_max2 + 5 && max > x_max2 - 5 ) // right cross
                              {
                                 // The mark is kept at least 10 units from the segment start, e.g.
                                 // a segment starting at 495 gets its mark at 505 on edge 500.
                                 if( x_max2 - min < 10 ) x_max2 = min + 10;
                                 comp = line.CreateInterruption( circ2, ln, x_max2, py1, Color.Red, line.GraphProps.thickness, line.GraphProps.style, FTComponent.ComponentGraphics.InterruptionType.INTR );
                              }
                              // A segment near the left edge gets a left mark, INTL, at least 10
                              // units before its end, with its text aligned right.
                              if( min < x_min2 + 5 && max > x_min2 - 5 ) // left cross
                              {
                                 if( max - x_min2 < 10 ) x_min2 = max - 10;
                                 comp = line.CreateInterruption( circ2, ln, x_min2, py1, Color.Red, line.GraphProps.thickness, line.GraphProps.style, FTComponent.ComponentGraphics.InterruptionType.INTL );
                                 x_max_bound_reached = true;
                              }

                              if( comp != null )
                              {
                                 comp.IsGenerated = true;
                                 Point pt = line.connector.Center.ToInt();
                                 string sPoint = pt.ToString(); string guid;
                                 // The guid is keyed by the line connector's integer centre, so
                                 // the marks on neighbouring pages for the same point share one
                                 // guid.
                                 if( guids.ContainsKey( sPoint ) ) guid = guids[sPoint];
                                 else { guid = Guid.NewGuid().ToString(); guids.Add( sPoint, guid ); }

                                 comp.SetAttribute( FTConst.CrossDesignationTag, "<?>", guid ); comps.Add( comp );
                                 try
                                 {
                                    // At most one designation text is added per removed component,
                                    // and it is skipped when its area grown by 10 overlaps an
                                    // earlier text on this page.
                                    if( first_time == true )
                                    {
                                       long template_id = comp.GetFirstAttributeFileValue( FTConst.CrossDesignationTag );
                                       FTComponent text = new FTComponent( FTObject.ObjectType.Text, comp.designation_component );

                                       FTComponent.ComponentGraphics.TextHAlign loc = FTComponent.ComponentGraphics.TextHAlign.Left;
                                       FTComponent.ComponentGraphics.TextVAlign vert = FTComponent.ComponentGraphics.TextVAlign.Top;
                                       if( x_max_bound_reached == true ) loc = FTComponent.ComponentGraphics.TextHAlign.Right;

                                       text.GraphProps.origin = comp.GetRelativePoint( x_max_bound_reached ? -1 : 1, -1, 0, -10, 0, -1 );
                                       text.GraphProps.extent.Width = 10; text.GraphProps.extent.Height = 10;

                                       RectangleD reExt = text.GraphProps.GetRealExtent(); Rectangle _curr_ = reExt.ToRectangle(); _curr_.Inflate(10,10);

                                       foreach( Rectangle rr in texts )
                                          if( _curr_.IntersectsWith(rr) ) { first_time = false; break; }

                                       if( first_time == true )
                                       {
                                          text.GraphProps.layer = circ.UseComponentLayer ? comp.GraphProps.layer : circ.TextLayer;
                                          text.GraphProps.text_box = new FTComponent.ComponentGraphics.FTTextBox( new string[] { comp.designation + FTConst.CrossDesignationSuffix },
                                              "Arial", SharedSettings._f118a_, FontStyle.Regular, 0, Color.Black, loc, vert,
                                              FTComponent.ComponentGraphics.FTTextBox.TextType.Designation );
                                       
                                          text.GraphProps.text_box.TemplateIds = new long[] { template_id };
                                          circ2.Components.Add(text); comps.Add(text);
                                          comp.LinkAttributeText( FTConst.CrossDesignationTag, text );
                                          first_time = false;
                                          texts.Add( _curr_ );
                                       }
                                    }
                                 }
                                 catch {}
                                 // Only the first horizontal segment that gets a mark is used, so
                                 // each line gets at most one mark.
                                 break;
                              }
                           }
                     }
                  }
            }

            // Connections are detached on both ends before the component is removed, so no
            // connector still points at a removed component.
            foreach( FTComponent connection in list.Keys ) // Remove components outside the division.
            {
               foreach( FTConnector connector in connection ) if( connector.connection != null )
                  {
                     FTConnector con = connector;
                     if( con.connection != null && con.line == null ) con = con.connection;
                     if( con.line != null ) {
                        if( con.connection != null ) con.connection.connection = null;
                        con.connection = null; con.line = null;
                     };
                  }
               circ2.Components.Remove( connection );
            }

            // Recalculate outline extent.
            RectangleD inner_bounds_curr = circ2.GetOuterBounds();
            // The remaining contents are moved so their outer bounds start at the 40-unit margin.
            FTCircuit.MoveComponents( comps, new PointD( -inner_bounds_curr.X + offset_xe, -inner_bounds_curr.Y + offset_ye ) );

            const double _x_inter_ = 96;
            // A single-row component whose left connector joins a right connector more than 128
            // units to the left is moved left when no obstacle lies in the band between them. The
            // gap then becomes 96, e.g. cx at 400 and cx1 at 100 give move_x = -204, and the line
            // is rebuilt with four points: horizontal to the midpoint, vertical, then horizontal.
            foreach( FTComponent cm in comps ) if( cm.ConnectorRows == 1 )
               {
                  foreach( FTConnector cx in cm ) if( cx.connection != null )
                     {
                        FTConnector cx1 = cx.connection;
                        if( (cx.Center.X - cx1.Center.X) > 128 )
                           if( cx.GetPosition() == FTConnector.Pos.Left && cx1.GetPosition() == FTConnector.Pos.Right )
                           {
                              RectangleD re_crt = cm.GraphProps.GetRealExtent();
                              bool x_inter = true; RectangleD rct = new RectangleD(cx1.Center.X - 5, re_crt.Top - 8, (cx.Center.X - cx1.Center.X) - 10, re_crt.Height + 16);

                              // The obstacle search ignores the component's designation component,
                              // or uses 0 when it has none.
                              long ignore = cx.component.designation_component == null ? 0 : cx.component.designation_component.ID;
                              List< RectangleD > list2 = circ2.GetObstacles( cx, true, false, ignore );
                              foreach( RectangleD rc in list2 ) if( rc.IntersectsWith( rct )) { x_inter = false; break; }
                              if( x_inter == true )
                              {
                                 double move_x = cx1.Center.X - cx.Center.X + _x_inter_;

                                 cm.MoveBy( move_x, 0 );
                                 if( cx.line != null )
                                 {
                                    cx.line.GraphProps.point.Clear(); cx.line.GraphProps.point.Add( new PointD(0,0) );
                                    cx.line.GraphProps.point.Add(new PointD( (cx1.Center.X-cx.Center.X) / 2, 0)); cx.line.GraphProps.point.Add(new PointD( (cx1.Center.X-cx.Center.X) / 2,
                                        (cx1.Center.Y-cx.Center.Y))); cx.line.GraphProps.point.Add(new PointD( (cx1.Center.X-cx.Center.X), (cx1.Center.Y-cx.Center.Y)));
                                 }
                                 else if( cx.connection.line != null )
                                 {
                                    cx.connection.line.GraphProps.point.Clear(); cx.connection.line.GraphProps.point.Add( new PointD(0,0) );
                                    cx.connection.line.GraphProps.point.Add(new PointD( (cx.Center.X-cx1.Center.X) / 2, 0)); cx.connection.line.GraphProps.point.Add(new PointD( (cx.Center.X-cx1.Center.X) / 2,
                                        (cx.Center.Y-cx1.Center.Y))); cx.connection.line.GraphProps.point.Add(new PointD( (cx.Center.X-cx1.Center.X), (cx.Center.Y-cx1.Center.Y)));
                                 }
                              }
                           }
                     }
               }
         }
      }
      #endregion
      #region Window Tabs
      /// <summary>
      /// Returns at once when _f10ec_ is set; _f10de_ is raised while the tabs are rebuilt. Tabs
      /// are made only for circuit windows that CurrentProject's tree reports as its own, tagged
      /// with the file name, and the tab control is hidden when there are none. Afterwards the
      /// names of the source circuits in parts lists are refreshed.
      /// </summary>
      public void UpdateWindowMenuItems()
      {
         try
         {
            if( _f10ec_ ) return;
            _f10de_ = true;
            DocumentTabControl.SuspendLayout();
            DocumentTabControl.TabPages.Clear();
            if( CurrentProject != null && CurrentProject.ProjectTree != null )
            {
               foreach( CircuitWindow cw in Sheets ) if( CurrentProject.ProjectTree._f20a1_( cw._f288_ ) )
               {
                  TabPage page = new TabPage( cw._f288_.Title );
                  page.ToolTipText = cw.Text;
                  page.Tag = cw.FileName;
                  DocumentTabControl.TabPages.Add( page );
               }
            }
            if( DocumentTabControl.TabPages.Count > 0 ) DocumentTabControl.Show(); else DocumentTabControl.Hide();
            DocumentTabControl.ResumeLayout();
            RefreshWindowMenu();
            _f10de_ = false;

            // Refresh the names of the circuits that parts lists refer to.
            //
            try
            {
               FTProject project = CurrentProject;
               if( project != null && project.ProjectTree != null )
               {
                  // Maps each circuit ID to its path in the tree; for a repeated ID the first
                  // circuit wins.
                  Dictionary<long, string> paths = new Dictionary<long, string>();
                  foreach( FTCircuit circ in project.ProjectTree )
                     if( !paths.ContainsKey( circ.ID ) ) paths.Add( circ.ID, project.ProjectTree.GetCircuitPath( circ ) );

                  foreach( FTCircuit circ in project.ProjectTree )
                     if( circ.PartsListSettings.SourceCircuitIds != null && circ.PartsListSettings.SourceCircuitIds.Count > 0 )
                  {
                     List<string> names = new List<string>( circ.PartsListSettings.SourceCircuitIds.Count );
                     // IDs with no circuit in the tree are dropped, so a removed source circuit
                     // changes the count and forces the update.
                     foreach( long id in circ.PartsListSettings.SourceCircuitIds ) if( paths.ContainsKey( id ) ) names.Add( paths[id] );
                     if( circ.PartsListSettings.SourceCircuitNames == null || circ.PartsListSettings.SourceCircuitNames.Count != names.Count )
                     {
                        circ._f215d_ = true;
                        circ.PartsListSettings.SourceCircuitNames = names;
                     }
                     else if( !FTCompare._f2fbf_( circ.PartsListSettings.SourceCircuitNames.ToArray(), names.ToArray() ) )
                     {
                        circ._f215d_ = true;
                        circ.PartsListSettings.SourceCircuitNames = names;
                     }
                  }
               }
            }
            catch { }
         }
         catch { }
      }
      #endregion
      #region Close Project
      /// <summary>
      /// Closes CurrentProject; the result of _f1419_ is not used here.
      /// </summary>
      private void CloseProject_actionPerformed( object sender, System.EventArgs e )
      {
         _f1419_( CurrentProject );
      }

      /// <summary>
      /// Returns true when there is nothing to close, meaning prj is null or has no tree, or once
      /// the project is closed; it returns false when the structured symbol or the project close is
      /// refused, or an exception occurs. New and open use this result to decide whether to go on.
      /// </summary>
      public bool _f1419_( FTProject prj )
      {
         try
         {
            if( prj == null || prj.ProjectTree == null ) return true;

            // Close structured symbol.
            //
            if( ProjectManagerCloseStructuredSymbol( prj, null ) == false ) return false;

            if( ProjectManagerCloseProject( prj ) == true )
            {
               // Lock files are removed and the library entry dropped before the circuit windows
               // are closed.
               RemoveCircuitLockFiles( prj );
               RemoveOwnLockFile( prj.file_name );
               ComponentLibraryWindow.RemoveProject( prj );
               RemoveCircuitWindowsOfProject( prj );

               // This should be done after all circuit windows were closed.
               //
               prj.SetChangedFlag( null );

               prj_wnd._f1419_( prj );
               if( obj_wnd != null ) obj_wnd._f1419_( prj );

               Projects.Remove( prj );
               UpdateWindowMenuItems();
               // Closing the last project also closes the visible project and object browsers.
               if( Projects.Count < 1 )
               {
                  if( prj_wnd.Visible ) CloseProjectBrowser();
                  if( obj_wnd != null && obj_wnd.Visible ) CloseObjectBrowser();
               }
               UpdateProjectToolStripMenu();
               return true;
            }
         }
         catch { }
         return false;
      }

      private void RemoveCircuitWindowsOfProject( FTProject Project )
      {
         try
         {
            if( Project != null && Project.ProjectTree != null )
            {
               // It's important to operate on the copy of the list of opened circuit windows,
               // as method 'CircuitWindow.Close()' raises event that actually removes
               // item from that list.
               ArrayList new_list = (ArrayList)Sheets.Clone();
               // Only windows whose circuit ProjectTree._f20a1_ accepts are closed.
               foreach( CircuitWindow cw in new_list )
                  if( Project.ProjectTree._f20a1_( cw._f288_ ) ) cw.Close();
            }
         }
         catch { }
      }
      #endregion
      #endregion
   }
}
