/*
 * Builds the web address for one product link (documentation, support portal, data sheet,
 * accessories, CAD data, spare parts, online basket, photo, symbol or line drawing) from a link
 * type, a language code and a part number. LinkStr pairs eight of the ten link types with text
 * tokens. DKIXLinkController uses those tokens as menu captions and as keys for user-defined
 * links, and calls GetxDKILink for the default address when no user link matches. Neither member
 * keeps state between calls.
 */
using System;
using System.Collections.Generic;

using GalriVia;

namespace EvviVan
{
  /// <summary>
  /// Shared functionsarround the Zallevia DKI links (to the documentation data)
  /// </summary>
  public static class DKILinks
  {
    /// <summary>
    /// The various links to the DKI
    /// </summary>
    public enum LinkTypes
    {
      Documentation,
      /// <summary>
      /// SupportPortal and AddToOnlineBasket are the only types with no LinkStr entry, so no user
      /// link can replace them and the controller builds no menu item for them.
      /// </summary>
      SupportPortal,
      Datasheet,
      Accessories,
      CAD,
      Spareparts,
      AddToOnlineBasket,
      ProductPhoto,
      Symbol,
      LineDrawing
    };

    /// <summary>
    /// String tokens for the differnt link types
    /// </summary>
    public static Dictionary<LinkTypes, string> LinkStr = new Dictionary<LinkTypes, string>()
    {
      { LinkTypes.Documentation, FTConst._f2f68_ },
      { LinkTypes.Datasheet, FTConst._f2f69_ },
      { LinkTypes.Accessories, FTConst._f2f6a_ },
      { LinkTypes.CAD, FTConst._f2f6b_ },
      { LinkTypes.ProductPhoto, FTConst._f2f6c_ },
      { LinkTypes.Symbol, FTConst._f2f6d_ },
      { LinkTypes.LineDrawing, FTConst._f2f6e_ },
      { LinkTypes.Spareparts, FTConst._f2f6f_ }
    };
  
    /// <summary>
    /// Returns the address for linkType, or an empty string when any step throws, for example a
    /// null dkiLanguage failing at ToUpperInvariant.
    /// </summary>
    public static string GetxDKILink(LinkTypes linkType, string dkiLanguage, string partNumber)
    {
      try
      {
        // This dictionary assigns the ZALLEVIA culture names to the documentation language codes
        var dkiLang = new Dictionary<string, string[]>()
        {
          { "BG", new string[] { "bg_bg", "engb" } },
          { "IT", new string[] { "it_it", "it" } },
          { "ES", new string[] { "es_es", "es" } },
          { "HU", new string[] { "hu_hu", "engb" } },
          { "LT", new string[] { "lt_lt", "engb" } },
          { "FR", new string[] { "fr_fr", "fr" } },
          { "TR", new string[] { "tr_tr", "engb" } },
          { "DE", new string[] { "de_de", "de" } },
          { "RO", new string[] { "ro_ro", "engb" } },
          { "SK", new string[] { "sk_sk", "engb" } },
          { "LV", new string[] { "lv_lv", "engb" } },
          { "PL", new string[] { "pl_pl", "engb" } },
          { "JA", new string[] { "ja_jp", "engb" } },
          { "KO", new string[] { "ko_kr", "engb" } },
          { "SL", new string[] { "sl_si", "engb" } },
          { "CS", new string[] { "cs_cz", "engb" } },
          { "RU", new string[] { "ru_ru", "engb" } },
          { "HR", new string[] { "hr_hr", "engb" } },
          { "PTBR", new string[] { "pt_br", "engb" } },
          { "NLBE", new string[] { "nl_be", "engb" } },
          { "ENGB", new string[] { "en_gb", "engb" } },
          { "ENUS", new string[] { "en_us", "engb" } },
          { "ZHTW", new string[] { "zh_tw", "engb" } },
          { "ZHCN", new string[] { "zh_cn", "zhcn" } }
        };

        // Unknown codes fall back to British English for both forms. The lookup ignores case
        // through ToUpperInvariant: "fr" becomes "FR" and gives "fr_fr" for the catalogue pages
        // and "fr" for the spare-parts page, while "hu" gives "hu_hu" but "engb" for spare parts.
        string festoxDKILang = "en_gb";
        string langCatalog = "engb";
        if (dkiLang.ContainsKey(dkiLanguage.ToUpperInvariant()))
        {
          festoxDKILang = dkiLang[dkiLanguage.ToUpperInvariant()][0];
          langCatalog = dkiLang[dkiLanguage.ToUpperInvariant()][1];
        }

        // Stays empty for a value outside the ten cases, such as an integer cast to LinkTypes.
        string returnValue = "";
        // Only Spareparts uses the second language form, AddToOnlineBasket uses no language, and
        // the other types put the first form and the part number into their format strings; the
        // part number is inserted as given.
        switch (linkType)
        {
          case LinkTypes.Documentation:
            returnValue = String.Format("https://catalog.example/cat/{0}/DKI3WebDocuments.asp?part={1}", festoxDKILang, partNumber);
            break;
          case LinkTypes.SupportPortal:
            returnValue = String.Format("https://catalog.example/net/{0}/SupportPortal/default.aspx?q={1}", festoxDKILang, partNumber);
            break;
          case LinkTypes.Datasheet:
            returnValue = String.Format("https://catalog.example/cat/{0}/DKI3WebDataSheet.asp?part={1}", festoxDKILang, partNumber);
            break;
          case LinkTypes.Accessories:
            returnValue = String.Format("https://catalog.example/cat/{0}/DKI3WebAccessories.asp?part={1}", festoxDKILang, partNumber);
            break;
          case LinkTypes.CAD:
            returnValue = String.Format("https://catalog.example/cat/{0}/DKI3WebCAD.asp?part={1}&CADCallerId=FD", festoxDKILang, partNumber);
            break;
          case LinkTypes.Spareparts:
            returnValue = String.Format("https://spareparts.example/xDKI/xDKI.asp?xU=SHOP_USER&xP=SHOP_PASSWORD&xR=SPCMasterV1&SearchAdvanced=1&TypePlate_PartNo={1}&xL={0}", langCatalog, partNumber);
            break;
          case LinkTypes.AddToOnlineBasket:
            returnValue = String.Format("https://shop.example/addtobasket/wrap?m_1={0}&q_1=1&ic1_1=&ic2_1=&xm_1=", partNumber);
            break;
          case LinkTypes.ProductPhoto:
            returnValue = String.Format("https://catalog.example/cat/{0}/DKI3PartImage.asp?part={1}&type=photo", festoxDKILang, partNumber);
            break;
          case LinkTypes.Symbol:
            returnValue = String.Format("https://catalog.example/cat/{0}/DKI3PartImage.asp?part={1}&type=symbolhires", festoxDKILang, partNumber);
            break;
          case LinkTypes.LineDrawing:
            returnValue = String.Format("https://catalog.example/cat/{0}/DKI3PartImage.asp?part={1}&type=linedraw", festoxDKILang, partNumber);
            break;
        }
        return returnValue;
      }
      catch (Exception) { }
      return "";
    }
  }
}
