/*
 * Handles menu, toolbar and combo box events of the main window: two text exports of component and
 * connector designations, lock files that mark drawing files as open, editing of user drawing
 * frames, page renumbering, and choosing the layer and title. Both exports pick either the active
 * sheet's circuit alone or every circuit of its owning project, filter the components, build text
 * lines and write them through a save dialog. Lock files sit beside a drawing with the extension
 * .lck. WriteLockFile records each one it writes in AllLockFiles, RemoveOwnLockFile deletes one
 * only if its text still equals LockFileContent, and _f16a8_ walks AllLockFiles to remove them
 * all. Each of the six lock methods checks SharedSettings._f1151_ first and, when it is false,
 * returns at once without touching any file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.IO;
using System.Messaging;
using System.Security;
using System.Windows.Forms;
using System.Management;
using System.Xml;
using GalriVia;
using GalriVia.Controls;

namespace EvviVan
{
public partial class ApplicationWindow : System.Windows.Forms.Form
{
/// <summary>
/// Exports one line per visible, designated connector in the form "component name:connector
/// designation", for example "K1:13". The project is the one that owns the active sheet's circuit,
/// falling back to CurrentProject. Any exception ends the handler without a message.
/// </summary>
private void MenuItemExport_Click(object sender,EventArgs e)
{
	try {
		FTProject Project=(ActiveSheet!=null && ActiveSheet._f288_!=null) ? FindOwningProject(ActiveSheet._f288_) : null;
		if (Project==null) Project=CurrentProject;
		string FileName="";
		List<FTCircuit> Circuits=new List<FTCircuit>();
		// The active circuit is exported on its own when it is not in that project's tree or there
		// is no project tree. Otherwise every circuit in the tree is exported and the project's
		// file name seeds the suggested output name. If neither case applies, Circuits stays empty
		// and no dialog appears.
		if (ActiveSheet!=null && ActiveSheet._f288_!=null && (Project==null || Project.ProjectTree==null || !Project.ProjectTree._f20a1_(ActiveSheet._f288_))) {
			FileName=ActiveSheet._f288_.file_name; Circuits.Add(ActiveSheet._f288_);
		}
		else if (Project!=null && Project.ProjectTree!=null) {
			FileName=Project.file_name;
			foreach (FTCircuit c in Project.ProjectTree) Circuits.Add(c);
		}
		
		// IgnoreNonPrinted is always false here, so components on a hidden layer are always
		// skipped.
		bool IgnoreNonPrinted=false;
		List<string> Lines=new List<string>();
		foreach (FTCircuit c in Circuits) {
		// Circuits with _f2009_ set contribute nothing.
		if (c._f2009_!=false) continue;
		FTCircuit.DrawingLayer[] Layers=c.Layers;
		foreach (FTComponent o in c.Components) {
			// The double negation reads as (!_f64d_)!=false, so only components with _f64d_ true
			// are exported.
			if (!o._f64d_!=false) continue;
			if (o._f2a3f_ || o._f2a34_ || o._f26ca_ || o._f26cc_) continue;
			int obj_layer=o.GraphProps.layer;
			// When a layer table is present, only layers 1 to 255 pass, and a layer whose entry
			// exists but is not visible is skipped; a null entry counts as visible. When Layers is
			// null, no layer test is made.
			if (Layers!=null && (obj_layer<=0 || obj_layer>255 || obj_layer<1 || (!IgnoreNonPrinted && Layers[obj_layer]!=null && !Layers[obj_layer].visible))) continue;
			if (o.is_cross_reference_object || o.objectType==FTObject.ObjectType.FunctionalDiagram || o.objectType==FTObject.ObjectType.LineEnd) continue;
				// Invisible components are skipped, except terminal strips and _e139_ objects,
				// whose connectors can still be listed.
				if (!o.GraphProps.visible && o.objectType!=FTObject.ObjectType.TerminalStrip && o.objectType!=FTObject.ObjectType._e139_) continue;
 			// Iterating o enumerates its connectors; a connector is listed only if it is visible
 			// and has a designation.
 			foreach (FTConnector conn in o) {
			if (!conn.GraphProps.visible || string.IsNullOrEmpty(conn.designation)) continue;
				bool include_address;
				// With AutoDesignation._f2a67_ set, the name comes from _f2a75_ instead of the plain
				// designation.
				string name=o.AutoDesignation._f2a67_ ? o._f2a75_(false,c,c,Project,out include_address) : o.designation;
				Lines.Add(name+":"+conn.designation);
			}
		}
		}
				
		// When no lines were collected, no dialog opens and no file is written.
		if (Lines.Count>0) {
			FTFileIO tb=new FTFileIO(_f808_);
			ProgramFileDialog dlg =new ProgramFileDialog(new FTFileIO.GetBitmapFromFileDelegate(tb.RenderFileBitmap),true);
			// The suggested name is the source file's name with .txt, so "Press1.prj" becomes
			// "Press1.txt"; when FileName is empty it is just ".txt".
			dlg.SaveDialog.FileName=Path.GetFileNameWithoutExtension(FileName)+".txt";
			dlg._f310b_=GalriVia.Controls._f3117_.Bottom;
			dlg.SaveDialog.AddExtension=true;
			dlg.SaveDialog.Filter=SharedResources.TransProg("~FileTypeTextFiles")+" (*.txt;*.csv)|*.txt;*.csv|"+SharedResources.TransProg("~FileTypeAllFiles")+"|*.*";
			// The chosen path is read before Dispose, and the dialog is disposed whatever the
			// result.
			DialogResult r=dlg.ShowDialog(this); string FileName2=dlg.SaveDialog.FileName; dlg.Dispose();
			// Only OK writes; File.WriteAllLines overwrites an existing file and writes one entry
			// per line.
			if (r==DialogResult.OK) File.WriteAllLines(FileName2,Lines.ToArray());
		}
	}
	catch {}
}
/// <summary>
/// Builds a semicolon-separated list with the header
/// Index;BMK;Ort;Objekt;BlattNr;Symbolart;Beschreibung. It has one row per component, one per
/// visible designated connector, and one per connected line that has a designation. Circuit
/// selection and the layer and visibility filters match MenuItemExport_Click, but _f64d_ is not
/// tested and more object kinds are dropped.
/// </summary>
private void MenuItemExport2_Click(object sender,EventArgs e)
{
	try {
		FTProject Project=(ActiveSheet!=null && ActiveSheet._f288_!=null) ? FindOwningProject(ActiveSheet._f288_) : null;
		if (Project==null) Project=CurrentProject;
		string FileName="";
		List<FTCircuit> Circuits=new List<FTCircuit>();
		if (ActiveSheet!=null && ActiveSheet._f288_!=null && (Project==null || Project.ProjectTree==null || !Project.ProjectTree._f20a1_(ActiveSheet._f288_))) {
			FileName=ActiveSheet._f288_.file_name; Circuits.Add(ActiveSheet._f288_);
		}
		else if (Project!=null && Project.ProjectTree!=null) {
			FileName=Project.file_name;
			foreach (FTCircuit c in Project.ProjectTree) Circuits.Add(c);
		}
		
		bool IgnoreNonPrinted=false;
		List<string> Lines=new List<string>();
		// idx numbers the rows only after sorting, starting at 1.
		int idx=1;
		foreach (FTCircuit c in Circuits) {
		if (c._f2009_!=false) continue;
		FTCircuit.DrawingLayer[] Layers=c.Layers;
		foreach (FTComponent o in c.Components) {
			if (o._f2a3f_ || o._f2a34_ || o._f26ca_ || o._f26cc_) continue;
			int obj_layer=o.GraphProps.layer;
			if (Layers!=null && (obj_layer<=0 || obj_layer>255 || obj_layer<1 || (!IgnoreNonPrinted && Layers[obj_layer]!=null && !Layers[obj_layer].visible))) continue;
			if (o.is_cross_reference_object || o.objectType==FTObject.ObjectType.FunctionalDiagram || o.objectType==FTObject.ObjectType.LineEnd) continue;
			// Components with an OwnerObject are left out, so only top-level components get rows.
			if (o.OwnerObject!=null) continue;
				if (!o.GraphProps.visible && o.objectType!=FTObject.ObjectType.TerminalStrip && o.objectType!=FTObject.ObjectType._e139_) continue;
				// Objects of type _e134_ count only when _f2a33_ is set. Terminals, texts, tables
				// and objects with _f2a36_ are never listed, and their connectors are skipped too.
				if (o.objectType==FTObject.ObjectType._e134_ && !o._f2a33_) continue;
				if (o.objectType==FTObject.ObjectType.Terminal || o.objectType==FTObject.ObjectType.Text || o.objectType==FTObject.ObjectType.Table || o._f2a36_) continue;
				bool include_address;
				string name=o.AutoDesignation._f2a67_ ? o._f2a75_(false,c,c,Project,out include_address) : o.designation;
				// An empty _f56a_ becomes "-\t-", so descr_parts[0] is "-". Only the text before
				// the first tab goes into the Ort column, which keeps the column count fixed.
				string descr=o._f56a_;
				if (string.IsNullOrEmpty(descr)) descr="-\t-";
				string[] descr_parts=descr.Split(new char[]{'\t'});
				// Symbolart defaults to "Haupt" and becomes "untergeordnet" for an auto
				// designation with _f801_ above 0. It becomes "Neben" whenever _f26ff_ is set, and
				// this wins over both because it is tested last.
				string type="Haupt";
				if (o.AutoDesignation._f2a67_ && o.AutoDesignation._f801_>0) type="untergeordnet";
				if (o._f26ff_) type="Neben";
				// This row has six tab-separated fields; after sorting, the tabs become semicolons
				// and the index adds a seventh column. Field 3 is c._f2107_, the BlattNr value the
				// sort uses.
				Lines.Add(name+"\t"+descr_parts[0]+"\tSymbol\t"+c._f2107_+"\t"+type+"\t"+(o.DKI.description ?? ""));
			foreach (FTConnector conn in o) {
			if (!conn.GraphProps.visible || string.IsNullOrEmpty(conn.designation)) continue;
				// The medium label defaults to "pneumatisch", and any medium not named in the
				// checks below keeps it.
				string type2="pneumatisch";
				if (conn._f1d51_==FTObject.MediumType.Hydraulic) type2="hydraulisch";
				if (conn._f1d51_==FTObject.MediumType.Electric) type2="elektrisch";
				if (conn._f1d51_==FTObject.MediumType._e1d4_) type2="elektrisch (Marke)";
				if (conn._f1d51_==FTObject.MediumType.Digital) type2="digital";
				// Connector rows put "name:connector" in BMK, leave Ort and Beschreibung empty and
				// carry the component's Symbolart.
				Lines.Add(name+":"+conn.designation+"\t\tAnschluss ("+type2+")\t"+c._f2107_+"\t"+type+"\t");
				// A line row is added for each exported connector that touches a designated line,
				// so one line reached from two such connectors gets one row per connector.
				if (conn.line!=null && !string.IsNullOrEmpty(conn.line.designation)) {
				Lines.Add(conn.line.designation+"\t\tLeitung\t"+c._f2107_+"\t\t"+(conn.line.DKI.description ?? ""));
				}
			}
		}
		}
				
		if (Lines.Count>0) {
			FTFileIO tb=new FTFileIO(_f808_);
			ProgramFileDialog dlg =new ProgramFileDialog(new FTFileIO.GetBitmapFromFileDelegate(tb.RenderFileBitmap),true);
			dlg.SaveDialog.FileName=Path.GetFileNameWithoutExtension(FileName)+".txt";
			dlg._f310b_=GalriVia.Controls._f3117_.Bottom;
			dlg.SaveDialog.AddExtension=true;
			dlg.SaveDialog.Filter=SharedResources.TransProg("~FileTypeTextFiles")+" (*.txt;*.csv)|*.txt;*.csv|"+SharedResources.TransProg("~FileTypeAllFiles")+"|*.*";
			DialogResult r=dlg.ShowDialog(this); string FileName2=dlg.SaveDialog.FileName; dlg.Dispose();
			if (r==DialogResult.OK) {
				// Rows are ordered by their BlattNr field through FTCompare._f2fb6_ values, then
				// by the whole row text with string.CompareTo, which is culture-sensitive. A
				// comparison that throws counts as equal.
				Lines.Sort(delegate (string x,string y) {
					try {
						if (x==null && y==null) return 0; else if (x==null) return -1; else if (y==null) return 1;
						string[] p1=x.Split("\t".ToCharArray());
						string[] p2=y.Split("\t".ToCharArray());
						// Rows built above have six fields unless a value contains a tab, so the
						// sheet comparison normally applies; rows with fewer than four fields fall
						// back to text order.
						if (p1.Length>3 && p2.Length>3) {
						int res=FTCompare._f2fb6_(p1[3]).CompareTo(FTCompare._f2fb6_(p2[3]));
						if (res!=0) return res;
						}
						return x.CompareTo(y);
					} catch {}
					return 0;
				});
				// The capacity of Lines.Count+1 leaves room for the header row.
				List<string> Lines2=new List<string>(Lines.Count+1); Lines2.Add("Index;BMK;Ort;Objekt;BlattNr;Symbolart;Beschreibung");
				foreach (string l in Lines) {
					int old_idx=idx++;
					// For example, the third sorted row "K1\t-\tSymbol\t2\tHaupt\t" becomes
					// "3;K1;-;Symbol;2;Haupt;".
					string l2=old_idx.ToString()+";"+l.Replace("\t",";");
					Lines2.Add(l2);
				}
				File.WriteAllLines(FileName2,Lines2.ToArray());
			}
		}
	}
	catch {}
}
private void MenuItemSortComponents_Click(object sender,EventArgs e)
{
}
private void MenuItemFindReplace_Click(object sender,EventArgs e)
{
}
private void MenuItemReRenumerate_Click(object sender,EventArgs e)
{
}
private void MenuItemRenoveUnusedReferenceData_Click(object sender,EventArgs e)
{
}
private void MenuItemCheckDesignations_Click(object sender,EventArgs e)
{
}
private void MenuItemUpdateCrossReferences_Click(object sender,EventArgs e)
{
}
/// <summary>
/// After the dialog closes with OK, every open sheet whose circuit has _f2023_ equal to None is
/// marked changed; other sheets are left as they are.
/// </summary>
private void MenuItemDefineLineTypes_Click(object sender,EventArgs e)
{
	try {
		ViewQuantityValuesDlg d=new ViewQuantityValuesDlg(); DialogResult r=d.ShowDialog();
		if (r==DialogResult.OK) {
			foreach (CircuitWindow dida in Sheets) {
				if (dida._f288_!=null && dida._f288_._f2023_==FTCircuit._f2022_.None) dida._f288_.SetChangedFlag();
			}
		}
	} catch {}
}
private void MenuItemParts_Click(object sender,EventArgs e)
{
	// Each click inverts SharedSettings._f111d_; nothing else is updated here.
	SharedSettings._f111d_=!SharedSettings._f111d_;
}
private void MenuItemCAMTool_Click(object sender,EventArgs e)
{
}
private void MenuItemRemoveObsoleteTableEntries_Click(object sender,EventArgs e)
{
}
private void MenuItemRemoveOldSymbols_Click(object sender,EventArgs e)
{
}
private void MenuItemRemoveOldFrames_Click(object sender,EventArgs e)
{
}
private void MenuItemCheckIllegalSymbols_Click(object sender,EventArgs e)
{
}
private void MenuItemUpdate_Click(object sender,EventArgs e)
{
// Without an active sheet holding a circuit, the click does nothing.
if (ActiveSheet!=null && ActiveSheet._f288_!=null) UpdateCircuit(ActiveSheet._f288_,true);
}
public void UpdateCircuit(FTCircuit circ,bool dida_page)
{
}
private void MenuItemGrafcetSymbolStyle_Click(object sender,EventArgs e)
{
	try {
		// Runs only when the Grafcet feature is available and a sheet with a circuit is active.
		if (SharedResources._f24ff_(SharedResources._f24f9_.Grafcet)) {
		if (ActiveSheet!=null && ActiveSheet._f288_!=null) {
			GrafcetDesignationDialog d=new GrafcetDesignationDialog();
			FTCircuit._f2013_ t=ActiveSheet._f288_._f2014_;
			// Each radio button mirrors one _f2013_ value. On OK, radioButton3 is checked first,
			// then radioButton2, and anything else maps to Individual.
			d.radioButton1.Checked=t==FTCircuit._f2013_.Individual;
			d.radioButton3.Checked=t==FTCircuit._f2013_.Description;
			d.radioButton2.Checked=t==FTCircuit._f2013_._e7e_;
			DialogResult r=d.ShowDialog();
			if (r==DialogResult.OK) {
				if (d.radioButton3.Checked) ActiveSheet._f288_._f2014_=FTCircuit._f2013_.Description;
				else if (d.radioButton2.Checked) ActiveSheet._f288_._f2014_=FTCircuit._f2013_._e7e_;
				else ActiveSheet._f288_._f2014_=FTCircuit._f2013_.Individual;
				// Only an actual change sets _f215d_ and redraws all views of the sheet, so OK
				// without a change leaves the circuit untouched.
				if (t!=ActiveSheet._f288_._f2014_) { ActiveSheet._f288_._f215d_=true; ActiveSheet.InvalidateAllViews(false); }
			}
		}
		}
	} catch {}
}
private void MenuFEsimulate_Click(object sender,EventArgs e)
{
}
private void MenuItemlistNYI_Click(object sender,EventArgs e)
{
}
/// <summary>
/// Returns an XML document with an EvviVan root carrying creator and version, and a lock-file child
/// carrying the current user and machine names. RemoveOwnLockFile compares the text exactly, so a
/// lock counts as this process's own only while the user, the machine, _f10a6_ and _f10a8_ produce
/// the same string.
/// </summary>
private String LockFileContent
{
get {
	try {
		XmlDocument xmlDoc=new XmlDocument();
		XmlElement root=xmlDoc.CreateElement("EvviVan");
		root.SetAttribute("creator",_f10a6_);
		root.SetAttribute("version",_f10a8_);
		xmlDoc.AppendChild(root);
		XmlElement file=xmlDoc.CreateElement("lock-file");
		file.SetAttribute("user",Environment.UserName);
		file.SetAttribute("machine",Environment.MachineName);
		root.AppendChild(file);
		return xmlDoc.OuterXml;
	} catch {}
	// This plain text is used if building the XML throws. RemoveOwnLockFile compares against this
	// same property, so writing and removing use the same form.
	return "This file is currently in use by user '"+Environment.UserName+"' on machine '"+Environment.MachineName+"'.";
}
}
/// <summary>
/// Accepts either a drawing path or a lock path, because ChangeExtension leaves a .lck path
/// unchanged. Deletes the file only when its whole text equals LockFileContent, then drops the
/// lower-cased path from AllLockFiles. A lock written by another user or machine stays, and
/// exceptions are ignored.
/// </summary>
private void RemoveOwnLockFile(String file)
{
	if (SharedSettings._f1151_==false) return;
	try {
		file=Path.ChangeExtension(file,".lck");
		if (!String.IsNullOrEmpty(file) && File.Exists(file)) {
			String content=File.ReadAllText(file);
			if (!String.IsNullOrEmpty(content)) {
				String expected=LockFileContent;
				if (content==expected) { File.Delete(file); if (AllLockFiles.ContainsKey(file.ToLower())) AllLockFiles.Remove(file.ToLower()); return; }
			}
		}
	} catch {}
}
/// <summary>
/// Returns whether the caller may open file. Own locks are deleted first, so only a lock left by
/// another user or machine, or one with different content, leads to a prompt.
/// </summary>
private bool CheckLockFile(String file)
{
	// With locking off (_f1151_ false) opening is always allowed, while WriteLockFile and
	// ReleaseLockFile return false.
	if (SharedSettings._f1151_==false) return true;
	try {
		if (file==null) return true;
		String file2=Path.ChangeExtension(file,".lck");
		RemoveOwnLockFile(file2);
		if (File.Exists(file2)) {
			String content=File.ReadAllText(file2);
			// Off the UI thread no dialog is shown, so an existing lock is passed over and true is
			// returned.
			if (InvokeRequired==false) {
				try {
					XmlDocument xmlDoc=new XmlDocument();
					// XmlResolver is null, so loading the lock text resolves no external
					// resources.
					xmlDoc.XmlResolver=null;
					xmlDoc.LoadXml(content);
					if (xmlDoc.DocumentElement.Name=="EvviVan") {
						XmlNodeList nodes=xmlDoc.GetElementsByTagName("lock-file");
						if (nodes!=null && nodes.Count>0) {
						// Values from the first lock-file element fill the #UserName# and
						// #MachineName# placeholders of the translated message. A missing
						// attribute throws, is caught, and leaves the raw text as the message.
						String UserName=nodes[0].Attributes["user"].Value;
						String MachineName=nodes[0].Attributes["machine"].Value;
						content=SharedResources.TransProg("~MessageFileCurrentlyInUse").Replace("#UserName#",UserName).Replace("#MachineName#",MachineName);
						}
					}
				} catch {}
				// The raw file text is shown when it is not EvviVan lock XML. No is the default
				// button; only Yes lets the caller open the file.
				DialogResult r=MessageBox.Show(this,content+"",file,MessageBoxButtons.YesNo,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button2);
				if (r!=DialogResult.Yes) return false;
			}
		}
	} catch {}
	// Every exception also ends here, so a failure while checking allows opening.
	return true;
}
/// <summary>
/// Creates the .lck file beside file, or overwrites it when force is set, and then hides it.
/// Returns true only when this call wrote it; an existing lock without force returns false.
/// </summary>
private bool WriteLockFile(String file,bool force)
{
	if (SharedSettings._f1151_==false) return false;
	try {
		if (file==null) return false;
		String file2=Path.ChangeExtension(file,".lck");
		// AccessExceptions remembers lock paths that failed with an access or security error, so
		// those paths are not tried again. Its keys are lower-cased like those of AllLockFiles.
		if (AccessExceptions.ContainsKey(file2.ToLower())) return false;
		if (force || !File.Exists(file2)) {
			// Attributes are reset first so that the Hidden attribute from an earlier write does
			// not stop the overwrite.
			if (File.Exists(file2)) { try { File.SetAttributes(file2,FileAttributes.Normal); } catch {} }
			try {
				File.WriteAllText(file2,LockFileContent);
				// The path is recorded lower-cased so that _f16a8_ can remove the lock later.
				AllLockFiles[file2.ToLower()]=true;
			}
			catch (UnauthorizedAccessException e1) { AccessExceptions.Add(file2.ToLower(),e1.Message); return false; }
			catch (SecurityException e2) { AccessExceptions.Add(file2.ToLower(),e2.Message); return false; }
			try { File.SetAttributes(file2,FileAttributes.Hidden); } catch {}
			return true;
		}
	} catch {}
	return false;
}
/// <summary>
/// Returns true and removes the own lock for file_name only when no open project's tree contains
/// that file and _f1203_ yields fewer than two views of it. Otherwise, or on an exception, the lock
/// stays and false is returned.
/// </summary>
public bool _f16a5_(String file_name)
{
	if (SharedSettings._f1151_==false) return false;
	try {
		foreach (FTProject p in Projects) if (p!=null && p.ProjectTree!=null && p.ProjectTree._f20a1_(file_name)) return false;
		CircuitWindow[] views=_f1203_(file_name);
		if (views==null || views.Length<2) { RemoveOwnLockFile(file_name); return true; }
	} catch {}
	return false;
}
/// <summary>
/// Releases the locks of a project's circuits, skipping any circuit file that another open project
/// also contains, so that project keeps its lock.
/// </summary>
private void _f16a6_(FTProject Project)
{
	if (SharedSettings._f1151_==false) return;
	try {
		// Nothing is released for a project with project_is_directory set.
		if (Project!=null && Project.ProjectTree!=null && !Project.project_is_directory) {
			foreach (FTCircuit c in Project.ProjectTree) {
				bool okay=true;
				foreach (FTProject p in Projects) {
					if (Project!=p && p.ProjectTree!=null && p.ProjectTree._f20a1_(c.file_name)) { okay=false; break; }
				}
				if (okay) RemoveOwnLockFile(c.file_name);
			}
		}
	} catch {}
}
/// <summary>
/// Removes every lock recorded in AllLockFiles that still holds this process's content; locks whose
/// text changed stay on disk and in AllLockFiles.
/// </summary>
public void _f16a8_()
{
	if (SharedSettings._f1151_==false) return;
	try {
		if (AllLockFiles.Count>0) {
			// Keys are copied first because RemoveOwnLockFile removes entries from AllLockFiles, and
			// changing a Dictionary while enumerating it throws.
			String[] keys=new String[AllLockFiles.Count];
			AllLockFiles.Keys.CopyTo(keys,0);
			foreach (String k in keys) RemoveOwnLockFile(k);
		}
	} catch {}
}
private void MenuItemDesignationScheme_Click(object sender,System.EventArgs e)
{
// Nothing happens if CanModifyProject refuses or the project has no circuit.
if (CanModifyProject(CurrentProject,null)==false) return;
	try {
		if (CurrentProject!=null && CurrentProject.ProjectTree!=null) {
			FTCircuit first=null; foreach (FTCircuit c in CurrentProject.ProjectTree) { first=c; break; }
			if (first!=null) {
			// DoNameAdjustment is always false when it is passed to the dialog.
			bool DoNameAdjustment=false;
			int CurrentDKI; String CurrentHeadlineText, CurrentSubHeadlineText;
			int CurrentStartCount;
			// If _f202f_ returns false, the dialog starts from DKI 1, empty headline texts and a
			// start count of 0.
			if (!first._f202f_(CurrentProject,out CurrentDKI,out CurrentHeadlineText,out CurrentSubHeadlineText,out CurrentStartCount)) {
				CurrentDKI=1; CurrentHeadlineText=""; CurrentSubHeadlineText=""; CurrentStartCount=0;
			}
			PageRenumberDialog d=new PageRenumberDialog(CurrentHeadlineText,CurrentSubHeadlineText,CurrentDKI,CurrentStartCount,DoNameAdjustment);
			DialogResult dr=d.ShowDialog();
			// The settings come from the project's first circuit only, and the dialog's results go
			// together with that circuit to _f1493_.
			if (dr==DialogResult.OK) _f1493_(CurrentProject,first,d.Prefix,d._f1cc2_,d._f1b80_,d._f1cc3_,d._f1cc4_);
			}
		}
	} catch {}
}
/// <summary>
/// "lst" selects lists.prj under SharedSettings._f114a_; any other value, "frm" included, selects
/// frames.prj under SharedSettings._f1149_. A missing file is created as an empty project whose
/// root is titled with the translated label and saved at once. If that save fails, a message is
/// shown and null is returned.
/// </summary>
public FTProject LoadUserProject(String project_type)
{
	try {
	String file="frames.prj";
	String key2="~LabelUserFrames";
	String path2=SharedSettings._f1149_;
	if (project_type=="lst") { file="lists.prj"; key2="~LabelUserLists"; path2=SharedSettings._f114a_; }
	FTFileIO tb=new FTFileIO(_f808_);
	tb._f370d_=new FTFileIO.AskForPasswordDelegate(_f13d0_);
	FTProject User_Frames=null;
	String FileName=Path.Combine(path2,file);
	if (File.Exists(FileName)) User_Frames=tb._f385c_(FileName,null);
	else {
		User_Frames=new FTProject(FileName);
		User_Frames.ProjectTree=new FTTreeNode(null);
		User_Frames.ProjectTree.text=SharedResources.TransProg(key2);
		if (tb._f3893_(FileName,User_Frames,false,null)==false) {
			MessageBox.Show(FileName+"\n"+SharedResources.TransProg("~MessageFailedToSaveFile"),_f10a6_,MessageBoxButtons.OK,MessageBoxIcon.Hand);
			User_Frames=null;
		}
	}
	// The root node's file_name is set to the full path both after loading and after creation.
	if (User_Frames!=null && User_Frames.ProjectTree!=null) User_Frames.ProjectTree.file_name=FileName;
	return User_Frames;
	} catch {}
	// Any exception returns null.
	return null;
}
private void MenuItemEditFrames_Click(object sender,System.EventArgs e)
{
	// Opens the frame editor with the built-in frames from the program folder and the user frames
	// from LoadUserProject("frm"). The built-in project is only relabelled in memory; only the
	// user project is saved, and only on OK with its _f215d_ flag set.
	try {
		FTFileIO tb=new FTFileIO(_f808_);
		tb._f370d_=new FTFileIO.AskForPasswordDelegate(_f13d0_);	
		FTProject User_Frames=null;
		String path=Path.Combine(SharedResources.ProgramDirectory,"frm");
		if (User_Frames==null) User_Frames=tb._f385c_(Path.Combine(path,"frames.prj"),null);
		// Built-in frames are read from frm\frames.prj first, then from the subfolder named by
		// SharedSettings._f110a_.
		if (User_Frames==null) User_Frames=tb._f385c_(Path.Combine(path,SharedSettings._f110a_+"\\frames.prj"),null);
		if (User_Frames!=null && User_Frames.ProjectTree!=null) {
		User_Frames.ProjectTree.text=SharedResources.TransProg("~LabelDrawingFrames");
		FTProject User_Frames2=LoadUserProject("frm");
		String file_name=(User_Frames2!=null && User_Frames2.ProjectTree!=null) ? User_Frames2.ProjectTree.file_name : null;
		// If the user frames cannot be loaded, the dialog receives null for them and nothing is
		// saved afterwards.
		_cc4_ d=new _cc4_(User_Frames,User_Frames2,null,_f808_,this,null,null);
		DialogResult r=d.ShowDialog(this);
		if (r==DialogResult.OK && User_Frames2!=null && User_Frames2._f215d_) {
			if (tb._f3893_(User_Frames2.file_name,User_Frames2,false,null)==false) MessageBox.Show(file_name+"\n"+SharedResources.TransProg("~MessageFailedToSaveFile"),_f10a6_,MessageBoxButtons.OK,MessageBoxIcon.Hand);
		}
		}
	} catch {}
}
private void LayerComboBox_SelectedIndexChanged(object sender,EventArgs e)
{
try {
	// The combo index is used directly as the layer number.
	int layer=ToolStripComboBoxLayer.SelectedIndex;
	if (ActiveSheet!=null && ActiveSheet._f288_!=null) {
	// Index 0 assigns no layer. It only sets KeepOwnLayer when _f24b8_(1) returns no items.
	if (layer>0) {
		// The circuit stays locked while _f1212_ collects the components and lines and while their
		// layers change; Unlock runs before ActiveLayer is set.
		ActiveSheet._f288_.Lock();
		FTCircuit.ComponentList<FTComponent> comps; List<FTLine> lines;
		int layer_old=_f1212_(out comps,out lines);
		if (comps.Count+lines.Count>0) {
			// If the objects already report the chosen layer, no question is asked and layer_old
			// keeps that value, so ActiveLayer is not changed.
			if (layer_old!=layer) {
			DialogResult r=MessageBox.Show(SharedResources.TransProg("~QuestionAssignPropertiesToSelectedObjects"),_f10a6_,MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
			// After Yes, the selected components and lines get the new layer between TakeUndoSnapshot and
			// AddUndoStep, and the circuit is marked changed.
			if (r==DialogResult.Yes) {
				ActiveSheet._f288_.TakeUndoSnapshot();
				foreach (FTComponent comp in comps) comp.GraphProps.layer=layer;
				foreach (FTLine l in lines) l.GraphProps.layer=layer;
				ActiveSheet._f288_.AddUndoStep("~ActionEditProperties",true);
				ActiveSheet._f288_.SetChangedFlag();
				CheckCurrentMenuCommands();
			}
			else if (r==DialogResult.No) { layer_old=-1; }
			}
		}
		ActiveSheet._f288_.Unlock();
		// After No, layer_old is -1, so the chosen layer becomes the circuit's ActiveLayer and KeepOwnLayer
		// is cleared. After Yes or Cancel this happens only if _f1212_ returned a negative value.
		if (layer_old<0) { ActiveSheet._f288_.ActiveLayer=layer; ActiveSheet._f288_.KeepOwnLayer=false; }
	}
	else if (ActiveSheet._f288_._f24b8_(1).Count<1) ActiveSheet._f288_.KeepOwnLayer=true;
	// Keeps ActiveLayer within 1 to 255, the range the exports accept; 256 becomes 1.
	if (ActiveSheet._f288_.ActiveLayer>255) ActiveSheet._f288_.ActiveLayer=1;
	}
	else ToolStripComboBoxLayer.Enabled=false;
} catch {}
}
private void MenuItemDrawStaticTable_Click(Object sender,EventArgs e)
{
	if (SharedResources._f24ff_(SharedResources._f24f9_.FluidDrawV6)) {
	// Only available with the FluidDrawV6 feature. _f10e3_, _f10e2_, _f10e5_ and _f10e4_ are
	// cleared before StartDrawingTool runs.
	_f10e3_=_f10e2_=_f10e5_=_f10e4_=false;
	StartDrawingTool((ToolStripMenuItem)sender);
	}
}
private void ToolDrawStaticTable_Click(Object sender,EventArgs e)
{
	// The shared handler casts sender to ToolStripMenuItem, so each toolbar handler passes the
	// matching menu item instead of its own sender.
	MenuItemDrawStaticTable_Click(this.MenuItemDrawStaticTable,e);
}
private void ToolStripNoAction_Click(object sender,EventArgs e)
{
}
private void MenuItemInsertVirtualVoltageMeter_Click(Object sender,EventArgs e)
{
	_f10e3_=_f10e2_=_f10e5_=_f10e4_=false;
	StartDrawingTool((ToolStripMenuItem)sender);
}
private void ToolInsertVirtualVoltageMeter_Click(Object sender,EventArgs e)
{
	MenuItemInsertVirtualVoltageMeter_Click(this.MenuItemInsertVirtualVoltageMeter,e);
}
private void MenuItemInsertVirtualCurrentMeter_Click(Object sender,EventArgs e)
{
	_f10e3_=_f10e2_=_f10e5_=_f10e4_=false;
	StartDrawingTool((ToolStripMenuItem)sender);
}
private void ToolInsertVirtualCurrentMeter_Click(Object sender,EventArgs e)
{
	// The shared handler only clears the four flags and hands sender to StartDrawingTool, so passing the
	// current meter item starts that item's tool. The pressure, flow and universal buttons rely on
	// the same behaviour.
	MenuItemInsertVirtualVoltageMeter_Click(this.MenuItemInsertVirtualCurrentMeter,e);
}
private void MenuItemInsertVirtualPressureMeter_Click(Object sender,EventArgs e)
{
	_f10e3_=_f10e2_=_f10e5_=_f10e4_=false;
	StartDrawingTool((ToolStripMenuItem)sender);
}
private void ToolInsertVirtualPressureMeter_Click(Object sender,EventArgs e)
{
	MenuItemInsertVirtualVoltageMeter_Click(this.MenuItemInsertVirtualPressureMeter,e);
}
private void MenuItemInsertVirtualFlowMeter_Click(Object sender,EventArgs e)
{
	_f10e3_=_f10e2_=_f10e5_=_f10e4_=false;
	StartDrawingTool((ToolStripMenuItem)sender);
}
private void ToolInsertVirtualFlowMeter_Click(Object sender,EventArgs e)
{
	MenuItemInsertVirtualVoltageMeter_Click(this.MenuItemInsertVirtualFlowMeter,e);
}
private void MenuItemInsertVirtualUniversalMeter_Click(Object sender,EventArgs e)
{
	_f10e3_=_f10e2_=_f10e5_=_f10e4_=false;
	StartDrawingTool((ToolStripMenuItem)sender);
}
private void ToolInsertVirtualUniversalMeter_Click(Object sender,EventArgs e)
{
	MenuItemInsertVirtualVoltageMeter_Click(this.MenuItemInsertVirtualUniversalMeter,e);
}
private void MenuItemActivateRepairMode_Click(Object sender,EventArgs e)
{
	_f10e3_=_f10e2_=_f10e5_=_f10e4_=false;
	StartDrawingTool((ToolStripMenuItem)sender);
}
private void ToolActivateRepairMode_Click(Object sender,EventArgs e)
{
	MenuItemActivateRepairMode_Click(this.MenuItemActivateRepairMode,e);
}
private void TitleComboBox_SelectedIndexChanged(object sender,EventArgs e)
{
try {
	// Items of other types are ignored.
	if (_f17a4_.SelectedItem is _c15a_._c15b_._c15c_) {
	_c15a_._c15b_._c15c_ si=(_c15a_._c15b_._c15c_)_f17a4_.SelectedItem;
	// A circuit outside CurrentProject gets the title itself; otherwise the project gets it.
	if (ActiveSheet!=null && ActiveSheet._f288_!=null && (CurrentProject==null || CurrentProject.ProjectTree==null || !CurrentProject.ProjectTree._f20a1_(ActiveSheet._f288_))) {
		ActiveSheet._f288_._f2003_=si.Title;
	}
	else if (CurrentProject!=null) CurrentProject._f2003_=si.Title;
	}
} catch {}
}
private void MenuItemListAppendInfoFields_Click(object sender,EventArgs e)
{
}

private void MenuItemEditWireMarkers_Click(object sender,EventArgs e)
{
}
protected override void Dispose(bool disposing)
{
	// Disposes components only on an explicit Dispose (disposing true), then lets Form release the
	// window in both cases.
	if (disposing && components!=null) components.Dispose();
	base.Dispose(disposing);
}
}
}
