/*
 * Builds a menu of eight catalogue links for one part and starts the chosen target with
 * Process.Start. The caller constructs it with a language code and part number, may set WebLinks
 * and Active, and calls GetDKIXLinkMenu for the items. Each WebLinks entry is an array whose first
 * element is a token or caption and whose second is the target. A click first looks for a user
 * entry matching the item's LinkStr token, then falls back to DKILinks.GetxDKILink when Active is
 * true. Entries starting with a fixed prefix become extra items that start their target directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;

using GalriVia;

namespace EvviVan
{
  public class DKIXLinkController
  {
    private List<string[]> web_links = null;
    private ToolStripMenuItem menuItemDocumentation;
    private ToolStripMenuItem menuItemDatasheet;
    private ToolStripMenuItem menuItemAccessories;
    private ToolStripMenuItem menuItemCAD;
    private ToolStripMenuItem menuItemProductPhoto;
    private ToolStripMenuItem menuItemSymbol;
    private ToolStripMenuItem menuItemLineDrawing;
    private ToolStripMenuItem menuItemSpareparts;

    /// <summary>
    /// Holds the prefixed items from the latest GetDKIXLinkMenu call; it is replaced only when
    /// WebLinks is non-null there.
    /// </summary>
    private ToolStripItem[] TagDependentLinks;

    /// <summary>
    /// Gets or sets when the links are active
    /// </summary>
    public bool Active 
    { 
      get { return active; }
      // Both setters re-evaluate the items' enabled state, so changes made after the menu is built
      // take effect at once.
      set { active = value; SetLinkState(); }
    }

    /// <summary>
    /// Gets or sets the user defined web links
    /// </summary>
    public List<string[]> WebLinks
    {
      get { return web_links; } 
      set { web_links = value; SetLinkState(); }
    }

    private void SetLinkState()
    {
      try
      {
        // The items exist only after GetDKIXLinkMenu; until then this returns early, which is why
        // GetDKIXLinkMenu calls it again at its end.
        if (menuItemDocumentation == null) return;

        // An item is disabled only when WebLinks is set, Active is false and no user entry carries
        // its token. Example: with Active false and WebLinks holding one entry for the Datasheet
        // token, only Datasheet stays enabled; with WebLinks null every item stays enabled.
        menuItemDocumentation.Enabled = (web_links == null || Active ||
          GetLinkParam(DKILinks.LinkTypes.Documentation));

        menuItemDatasheet.Enabled = (web_links == null || Active ||
          GetLinkParam(DKILinks.LinkTypes.Datasheet));
        
        menuItemAccessories.Enabled = (web_links == null || Active ||
          GetLinkParam(DKILinks.LinkTypes.Accessories));
        
        menuItemCAD.Enabled = (web_links == null || Active ||
          GetLinkParam(DKILinks.LinkTypes.CAD));

        menuItemProductPhoto.Enabled = (web_links == null || Active ||
          GetLinkParam(DKILinks.LinkTypes.ProductPhoto));

        menuItemSymbol.Enabled = (web_links == null || Active ||
          GetLinkParam(DKILinks.LinkTypes.Symbol));
        
        menuItemLineDrawing.Enabled = (web_links == null || Active ||
          GetLinkParam(DKILinks.LinkTypes.LineDrawing));
        
        menuItemSpareparts.Enabled = (web_links == null || Active
          || GetLinkParam(DKILinks.LinkTypes.Spareparts));
      }
      catch { }
    }

    /// <summary>
    /// Checks if a web link is defined
    /// </summary>
    /// <param name="linkType"></param>
    /// <returns></returns>
    private bool GetLinkParam(DKILinks.LinkTypes linkType)
    {
      try
      {
        // Tokens compare without regard to case, since both sides go through ToUpper, and entries
        // with fewer than two elements are skipped. Any exception, such as a null entry, ends the
        // scan with false.
        string linkToken = DKILinks.LinkStr[linkType].ToUpper();
        foreach (string[] webLink in WebLinks)
        {
          if (webLink.Length > 1)
          {
            if (webLink[0].ToUpper() == linkToken)
            {
              return true;
            }
          }
        }
      }
      catch { }
      return false;
    }

    public string dkiLang = "ENUS";
    public string PartNumber = "";
    // The catalogue language, the active flag and the menu under the names the circuit window uses.
    public string _f1fa8_ { get { return dkiLang; } set { dkiLang = value; } }
    /// <summary>
    /// Writes through Active, so SetLinkState runs as well.
    /// </summary>
    public bool _f1faa_ { get { return Active; } set { Active = value; } }
    public ToolStripItem[] _f1faf_() { return GetDKIXLinkMenu(); }
    private bool active = true;
    
    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="lang"></param>
    /// <param name="part_nr"></param>
    public DKIXLinkController(string lang, string part_nr)
    {
      dkiLang = lang;
      PartNumber = part_nr;
    }

    private bool StartLink(DKILinks.LinkTypes linkType)
    {
      // First try to start a user defined web link
      // Then try to start a default DKIXLink
      try
      {
        // ContainsKey skips the user links for the two types without a token. The first matching
        // entry wins.
        if (WebLinks != null && DKILinks.LinkStr.ContainsKey(linkType))
        {
          string linkToken = DKILinks.LinkStr[linkType].ToUpper();
          foreach (string[] webLink in WebLinks)
          {
            if (webLink.Length > 1)
            {
              if (webLink[0].ToUpper() == linkToken)
              {
                Process.Start(webLink[1]);
                return true;
              }
            }
          }
        }

        // If GetxDKILink returned an empty string, Process.Start throws and the catch turns that
        // into false.
        if (Active)
        {
          Process.Start(DKILinks.GetxDKILink(linkType, dkiLang, PartNumber));
          return true;
        }
      }
      catch { }
      return false;
    }

    public ToolStripItem[] GetDKIXLinkMenu()
    {
      try
      {
        // Fresh items are created on every call and stored in the fields, so later SetLinkState
        // calls affect only the latest menu.
        menuItemDocumentation = new ToolStripMenuItem();
        // Captions come from the same constants as LinkStr, so each caption equals the token a
        // user entry must match.
        menuItemDocumentation.Text = FTConst._f2f68_;
        menuItemDocumentation.Click += new System.EventHandler(this.menuItemDocumentation_Click);
        menuItemDatasheet = new ToolStripMenuItem();
        menuItemDatasheet.Text = FTConst._f2f69_;
        menuItemDatasheet.Click += new System.EventHandler(this.menuItemDatasheet_Click);
        menuItemAccessories = new ToolStripMenuItem();
        menuItemAccessories.Text = FTConst._f2f6a_;
        menuItemAccessories.Click += new System.EventHandler(this.menuItemAccessories_Click);
        menuItemCAD = new ToolStripMenuItem();
        menuItemCAD.Text = FTConst._f2f6b_;
        menuItemCAD.Click += new System.EventHandler(this.menuItemCAD_Click);
        menuItemProductPhoto = new ToolStripMenuItem();
        menuItemProductPhoto.Text = FTConst._f2f6c_;
        menuItemProductPhoto.Click += new System.EventHandler(this.menuItemProductPhoto_Click);
        menuItemSymbol = new ToolStripMenuItem();
        menuItemSymbol.Text = FTConst._f2f6d_;
        menuItemSymbol.Click += new System.EventHandler(this.menuItemSymbol_Click);
        menuItemLineDrawing = new ToolStripMenuItem();
        menuItemLineDrawing.Text = FTConst._f2f6e_;
        menuItemLineDrawing.Click += new System.EventHandler(this.menuItemLineDrawing_Click);
        menuItemSpareparts = new ToolStripMenuItem();
        menuItemSpareparts.Text = FTConst._f2f6f_;
        menuItemSpareparts.Click += new System.EventHandler(this.menuItemSpareparts_Click);

        List<ToolStripItem> dkimenu = new List<ToolStripItem>();
        dkimenu.Add(menuItemDocumentation);
        dkimenu.Add(menuItemDatasheet);
        dkimenu.Add(menuItemAccessories);
        dkimenu.Add(menuItemCAD);
        dkimenu.Add(menuItemProductPhoto);
        dkimenu.Add(menuItemSymbol);
        dkimenu.Add(menuItemLineDrawing);
        dkimenu.Add(menuItemSpareparts);

        List<ToolStripItem> tagDependentLinks = new List<ToolStripItem>();

        if (WebLinks != null)
        {
          foreach (string[] webLink in WebLinks)
          {
            string webLinks = webLink[0];
            // An entry made of the prefix plus a caption becomes an item showing that caption,
            // with the target in Tag. A prefixed entry with only one element throws at webLink[1],
            // and the catch then makes the whole method return an empty array.
            if ( webLinks.StartsWith(FTConst._f2f70_) && 
                 !String.IsNullOrEmpty(webLink[1]))
            {
              ToolStripMenuItem dkiMenuItem = new ToolStripMenuItem();
              dkiMenuItem.Tag = webLink[1];
              dkiMenuItem.Text = webLinks.Substring(FTConst._f2f70_.Length);
              dkiMenuItem.Click += new System.EventHandler(tagDependenXLink_Click);
              tagDependentLinks.Add(dkiMenuItem);
            }
          }

          TagDependentLinks = tagDependentLinks.ToArray();
          if (TagDependentLinks != null && TagDependentLinks.Length > 0) dkimenu.Add(new ToolStripSeparator());
          dkimenu.AddRange(TagDependentLinks);          
        }

        // Must run after the items exist, because calls made earlier by the property setters
        // returned early.
        SetLinkState();

        return dkimenu.ToArray();
      }
      catch { }
      return new ToolStripItem[0];
    }

    /// <summary>
    /// Each of the eight fixed handlers passes its link type to StartLink and ignores the result,
    /// so a failed start shows nothing.
    /// </summary>
    void menuItemDocumentation_Click(object sender, EventArgs e)
    {
      StartLink(DKILinks.LinkTypes.Documentation);
    }

    void menuItemDatasheet_Click(object sender, EventArgs e)
    {
      StartLink(DKILinks.LinkTypes.Datasheet);
    }

    void menuItemAccessories_Click(object sender, EventArgs e)
    {
      StartLink(DKILinks.LinkTypes.Accessories);
    }

    void menuItemCAD_Click(object sender, EventArgs e)
    {
      StartLink(DKILinks.LinkTypes.CAD);
    }

    void menuItemProductPhoto_Click(object sender, EventArgs e)
    {
      StartLink(DKILinks.LinkTypes.ProductPhoto);
    }

    void menuItemSymbol_Click(object sender, EventArgs e)
    {
      StartLink(DKILinks.LinkTypes.Symbol);
    }

    void menuItemLineDrawing_Click(object sender, EventArgs e)
    {
      StartLink(DKILinks.LinkTypes.LineDrawing);
    }

    void menuItemSpareparts_Click(object sender, EventArgs e)
    {
      StartLink(DKILinks.LinkTypes.Spareparts);
    }

    void tagDependenXLink_Click(object sender, EventArgs e)
    {
      try { if (sender is ToolStripMenuItem)
      {
        ToolStripMenuItem mi = (ToolStripMenuItem)sender;
        // Only a string Tag is started; any other Tag and any start failure are ignored.
        if (mi.Tag != null && mi.Tag is string) Process.Start((string)mi.Tag);
      } }
      catch { }
    }
  }
}
