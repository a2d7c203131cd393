/*
 * Holds the state that one FTFileIO object carries while it writes or reads XML through
 * System.Xml, together with a long run of static string properties that return entries of the
 * shared TagNames table by fixed position. The instance side is a private XmlWriter and XmlReader,
 * public option flags and strings, an encrypt switch with its password, a delegate and a private
 * ComponentLibrary reference. All of these start at their default values, and callers or other
 * members of the class set them before any code relies on them. The static side does no work of
 * its own: each getter indexes TagNames with a literal from 0 to 457. The table must therefore be
 * filled, in that order, before any tag property is read.
 */
using System.Xml;

namespace GalriVia
{
  public partial class FTFileIO
  {
    /// <summary>
    /// Kept verbatim as a string because other code compares against it or writes it out. Changing
    /// the spelling breaks any stored drawing or caller that uses the old text.
    /// </summary>
    internal const string string_inherit_from_current_paths = "inherit-from-current-paths";
    /// <summary>
    /// Name of the clipboard data format. Writing and reading code must use the same string, or a
    /// paste will not find data that a copy put on the clipboard.
    /// </summary>
    internal const string FTClipBoardDataFormat = "EvviVanXML";
    /// <summary>
    /// Private, so only code inside this partial class can write through it. It is null until that
    /// code assigns it.
    /// </summary>
    private XmlWriter output;
    /// <summary>
    /// Private like the writer above. It is null until the partial class assigns it, so any member
    /// that reads from it must run after that assignment.
    /// </summary>
    private XmlReader input;
    /// <summary>
    /// The bool fields from here through _f3707_ are public fields with no initializers and no
    /// property wrappers. A new instance starts with each flag false, any caller can change one at
    /// any time, and no code runs when one is assigned.
    /// </summary>
    public bool _f3701_;
    public bool _f3703_;
    public bool _f3704_;
    public bool _f3705_;
    /// <summary>
    /// _f2532_, _f13b6_ and _f3706_ start as null, not as an empty string. Code that reads them
    /// sees null until someone assigns a value, so null and empty stay two different states unless
    /// the reader treats them the same.
    /// </summary>
    public string _f2532_;
    public string _f13b6_;
    public string _f3706_;
    /// <summary>
    /// _f3707_ is declared apart from the first four flags but behaves the same way: false on a new
    /// instance, with no validation or change hook. Its value lasts for the life of the instance
    /// unless someone writes it again.
    /// </summary>
    public bool _f3707_;
    /// <summary>
    /// A plain public field with no validation. Whatever a caller sets is what the reading and
    /// writing code sees, and nothing here keeps it consistent with password.
    /// </summary>
    public bool encrypt;
    /// <summary>
    /// Starts as null like any unset string field. Nothing in this part checks it for null or empty
    /// before use, so callers that turn on encrypt should set it too.
    /// </summary>
    public string password;
    /// <summary>
    /// Four more public flags, each false on a new instance. Because they are fields and not
    /// properties, a value set partway through a read or write is seen only by steps that look at
    /// the field after the assignment.
    /// </summary>
    public bool _f3708_;
    public bool _f3709_;
    public bool _f370a_;
    public bool _f370b_;
    /// <summary>
    /// An array field that starts as null. Code that reads it must handle a null reference and an
    /// empty array, because this part never assigns one.
    /// </summary>
    public string[] _f370c_;
    /// <summary>
    /// _f3293_ follows the same pattern as the other flags: public, false by default, and never
    /// reset by anything declared here. A value set on one instance stays there for later uses of
    /// that same instance.
    /// </summary>
    public bool _f3293_;
    /// <summary>
    /// Delegate field that starts as null. Invoking it without a null check throws
    /// NullReferenceException, so callers should test it or use the null-conditional Invoke.
    /// </summary>
    public FTFileIO.ShowValidationMessagesDelegate _f370e_;
    /// <summary>
    /// _f370f_ is another plain public flag that starts false. It sits after the delegate field,
    /// but it does not depend on that delegate being set.
    /// </summary>
    public bool _f370f_;
    /// <summary>
    /// Private reference that starts as null. Only members of this partial class can set or read
    /// it.
    /// </summary>
    private ComponentLibrary _f808_;

    /// <summary>
    /// Each static property from here on returns one entry of the shared table TagNames at a fixed
    /// position. The position is part of the contract: inserting, removing or reordering entries in
    /// the table shifts what every later property returns. Nothing is cached, so every get reads
    /// the table again and sees any change made to it.
    /// </summary>
    public static string _f34f8_
    {
      get
      {
        // Position 0 is the first entry. If TagNames is null this throws NullReferenceException. If
        // the table is empty it throws IndexOutOfRangeException.
        return FTFileIO.TagNames[0];
      }
    }

    /// <summary>
    /// Position 1, directly after _f34f8_. Like every tag property in this run it has only a
    /// getter, so code cannot assign through it. To get a different result, the entry in TagNames
    /// itself has to change.
    /// </summary>
    public static string _f34f9_
    {
      get
      {
        // The slot is returned exactly as stored. If slot 1 holds null, the caller receives null,
        // because nothing between the table and the caller checks the value or substitutes
        // another.
        return FTFileIO.TagNames[1];
      }
    }

    public static string _f34fa_
    {
      get
      {
        // Worked case: a table with exactly 2 entries lets _f34f8_ (0) and _f34f9_ (1) work, but
        // makes this get throw. Index 2 equals that length, and valid indexes run only from 0 to
        // length minus 1.
        return FTFileIO.TagNames[2];
      }
    }

    public static string _f34fb_
    {
      get
      {
        return FTFileIO.TagNames[3];
      }
    }

    public static string _f34fc_
    {
      get
      {
        return FTFileIO.TagNames[4];
      }
    }

    public static string _f34fd_
    {
      get
      {
        // Each getter's index is a compile-time literal, so the compiler never compares it with
        // the table's size. A table that is too short shows up only at run time, when this getter
        // runs.
        return FTFileIO.TagNames[5];
      }
    }

    public static string _f34fe_
    {
      get
      {
        return FTFileIO.TagNames[6];
      }
    }

    public static string _f34ff_
    {
      get
      {
        return FTFileIO.TagNames[7];
      }
    }

    public static string _f3500_
    {
      get
      {
        return FTFileIO.TagNames[8];
      }
    }

    public static string _f3501_
    {
      get
      {
        return FTFileIO.TagNames[9];
      }
    }

    public static string _f3502_
    {
      get
      {
        return FTFileIO.TagNames[10];
      }
    }

    public static string _f3503_
    {
      get
      {
        // These properties are static, so they are read through the type name and need no FTFileIO
        // instance. Every caller shares slot 11 with every other caller.
        return FTFileIO.TagNames[11];
      }
    }

    public static string _f3504_
    {
      get
      {
        return FTFileIO.TagNames[12];
      }
    }

    public static string _f3505_
    {
      get
      {
        return FTFileIO.TagNames[13];
      }
    }

    public static string _f3506_
    {
      get
      {
        return FTFileIO.TagNames[14];
      }
    }

    public static string _f3507_
    {
      get
      {
        return FTFileIO.TagNames[15];
      }
    }

    /// <summary>
    /// Despite its descriptive name, TagAnchor follows the same rule as its neighbours: it returns
    /// slot 16, between _f3507_ (15) and _f3509_ (17). Nothing compares the name with the text
    /// stored in that slot.
    /// </summary>
    public static string TagAnchor
    {
      get
      {
        // If the TagAnchor entry moves to another position in the table while this 16 stays the
        // same, TagAnchor returns whatever string then sits at 16, with no error.
        return FTFileIO.TagNames[16];
      }
    }

    public static string _f3509_
    {
      get
      {
        return FTFileIO.TagNames[17];
      }
    }

    public static string _f350a_
    {
      get
      {
        return FTFileIO.TagNames[18];
      }
    }

    public static string _f350b_
    {
      get
      {
        return FTFileIO.TagNames[19];
      }
    }

    /// <summary>
    /// TagRight reads slot 20, four positions after TagAnchor, with _f350b_ (19) before it and
    /// _f350d_ (21) after it.
    /// </summary>
    public static string TagRight
    {
      get
      {
        return FTFileIO.TagNames[20];
      }
    }

    public static string _f350d_
    {
      get
      {
        return FTFileIO.TagNames[21];
      }
    }

    public static string _f350e_
    {
      get
      {
        return FTFileIO.TagNames[22];
      }
    }

    /// <summary>
    /// TagBottom is slot 23. The descriptively named properties sit at irregular positions (16, 20,
    /// 23, 55, ...), so one cannot work out their positions from each other; each must be read from
    /// the literal in its getter.
    /// </summary>
    public static string TagBottom
    {
      get
      {
        // If two slots hold equal text, two properties return equal strings. Code that compares
        // results with string equality then cannot tell which property a value came from.
        return FTFileIO.TagNames[23];
      }
    }

    public static string _f3510_
    {
      get
      {
        return FTFileIO.TagNames[24];
      }
    }

    public static string _f3511_
    {
      get
      {
        return FTFileIO.TagNames[25];
      }
    }

    public static string _f3512_
    {
      get
      {
        return FTFileIO.TagNames[26];
      }
    }

    public static string _f3513_
    {
      get
      {
        return FTFileIO.TagNames[27];
      }
    }

    /// <summary>
    /// Slot 28. Reading it costs one array access, and nothing is computed or stored, so repeated
    /// reads stay cheap and do not change any state.
    /// </summary>
    public static string _f3514_
    {
      get
      {
        return FTFileIO.TagNames[28];
      }
    }

    public static string _f3515_
    {
      get
      {
        return FTFileIO.TagNames[29];
      }
    }

    public static string _f3516_
    {
      get
      {
        return FTFileIO.TagNames[30];
      }
    }

    public static string _f3517_
    {
      get
      {
        return FTFileIO.TagNames[31];
      }
    }

    public static string _f3518_
    {
      get
      {
        return FTFileIO.TagNames[32];
      }
    }

    /// <summary>
    /// Slot 33. Because the properties are declared one after another with rising indexes, the
    /// declaration order gives a quick way to find an index. The literal in the getter is still the
    /// value that counts.
    /// </summary>
    public static string _f3519_
    {
      get
      {
        return FTFileIO.TagNames[33];
      }
    }

    public static string _f351a_
    {
      get
      {
        return FTFileIO.TagNames[34];
      }
    }

    public static string _f351b_
    {
      get
      {
        return FTFileIO.TagNames[35];
      }
    }

    public static string _f351c_
    {
      get
      {
        return FTFileIO.TagNames[36];
      }
    }

    public static string _f351d_
    {
      get
      {
        return FTFileIO.TagNames[37];
      }
    }

    public static string _f351e_
    {
      get
      {
        return FTFileIO.TagNames[38];
      }
    }

    public static string _f351f_
    {
      get
      {
        return FTFileIO.TagNames[39];
      }
    }

    /// <summary>
    /// Slot 40. Adding a new entry to the middle of TagNames moves this and every later slot up by
    /// one, so every later getter would need its literal raised by one to keep returning the same
    /// text.
    /// </summary>
    public static string _f3520_
    {
      get
      {
        return FTFileIO.TagNames[40];
      }
    }

    public static string _f3521_
    {
      get
      {
        return FTFileIO.TagNames[41];
      }
    }

    public static string _f3522_
    {
      get
      {
        return FTFileIO.TagNames[42];
      }
    }

    public static string _f3523_
    {
      get
      {
        return FTFileIO.TagNames[43];
      }
    }

    public static string _f3524_
    {
      get
      {
        return FTFileIO.TagNames[44];
      }
    }

    public static string _f3525_
    {
      get
      {
        return FTFileIO.TagNames[45];
      }
    }

    public static string _f3526_
    {
      get
      {
        return FTFileIO.TagNames[46];
      }
    }

    /// <summary>
    /// Slot 47. Removing a table entry before this position does the reverse: every later property
    /// returns the text that used to belong to its next-higher neighbour, and the last property can
    /// run past the end.
    /// </summary>
    public static string _f3527_
    {
      get
      {
        return FTFileIO.TagNames[47];
      }
    }

    public static string _f3528_
    {
      get
      {
        return FTFileIO.TagNames[48];
      }
    }

    public static string _f3529_
    {
      get
      {
        return FTFileIO.TagNames[49];
      }
    }

    public static string _f352a_
    {
      get
      {
        return FTFileIO.TagNames[50];
      }
    }

    public static string _f352b_
    {
      get
      {
        return FTFileIO.TagNames[51];
      }
    }

    public static string _f352c_
    {
      get
      {
        return FTFileIO.TagNames[52];
      }
    }

    public static string _f352d_
    {
      get
      {
        return FTFileIO.TagNames[53];
      }
    }

    public static string _f352e_
    {
      get
      {
        return FTFileIO.TagNames[54];
      }
    }

    /// <summary>
    /// TagColor reads slot 55, between _f352e_ (54) and _f3530_ (56). As with the other named
    /// properties, only the 55 ties it to its text.
    /// </summary>
    public static string TagColor
    {
      get
      {
        // A table of 55 entries makes this get throw, since its indexes stop at 54, while _f352e_
        // and every earlier property still return values.
        return FTFileIO.TagNames[55];
      }
    }

    public static string _f3530_
    {
      get
      {
        return FTFileIO.TagNames[56];
      }
    }

    public static string _f3531_
    {
      get
      {
        return FTFileIO.TagNames[57];
      }
    }

    public static string _f3532_
    {
      get
      {
        return FTFileIO.TagNames[58];
      }
    }

    public static string _f3533_
    {
      get
      {
        return FTFileIO.TagNames[59];
      }
    }

    public static string _f3534_
    {
      get
      {
        return FTFileIO.TagNames[60];
      }
    }

    public static string _f3535_
    {
      get
      {
        return FTFileIO.TagNames[61];
      }
    }

    public static string _f3536_
    {
      get
      {
        return FTFileIO.TagNames[62];
      }
    }

    /// <summary>
    /// TagStyle is slot 63, eight positions after TagColor, with _f3536_ (62) and _f3538_ (64) on
    /// either side.
    /// </summary>
    public static string TagStyle
    {
      get
      {
        // The getter returns slot 63 whatever type of string it holds; no trimming, case change or
        // copying happens here.
        return FTFileIO.TagNames[63];
      }
    }

    public static string _f3538_
    {
      get
      {
        return FTFileIO.TagNames[64];
      }
    }

    public static string _f3539_
    {
      get
      {
        return FTFileIO.TagNames[65];
      }
    }

    public static string _f353a_
    {
      get
      {
        return FTFileIO.TagNames[66];
      }
    }

    public static string _f353b_
    {
      get
      {
        return FTFileIO.TagNames[67];
      }
    }

    /// <summary>
    /// TagHeight reads slot 68, placed between _f353b_ (67) and _f353d_ (69).
    /// </summary>
    public static string TagHeight
    {
      get
      {
        // Like every getter here, this one has no side effects, so calling it in any order
        // relative to the others gives the same result as long as TagNames does not change between
        // calls.
        return FTFileIO.TagNames[68];
      }
    }

    public static string _f353d_
    {
      get
      {
        return FTFileIO.TagNames[69];
      }
    }

    public static string _f353e_
    {
      get
      {
        return FTFileIO.TagNames[70];
      }
    }

    public static string _f353f_
    {
      get
      {
        return FTFileIO.TagNames[71];
      }
    }

    /// <summary>
    /// Slot 72. Because every tag property indexes one table, the order in which callers read the
    /// properties does not matter, but the order of entries in the table does.
    /// </summary>
    public static string _f3540_
    {
      get
      {
        return FTFileIO.TagNames[72];
      }
    }

    public static string _f3541_
    {
      get
      {
        return FTFileIO.TagNames[73];
      }
    }

    public static string _f3542_
    {
      get
      {
        return FTFileIO.TagNames[74];
      }
    }

    public static string _f3543_
    {
      get
      {
        return FTFileIO.TagNames[75];
      }
    }

    public static string _f3544_
    {
      get
      {
        return FTFileIO.TagNames[76];
      }
    }

    public static string _f3545_
    {
      get
      {
        return FTFileIO.TagNames[77];
      }
    }

    public static string _f3546_
    {
      get
      {
        return FTFileIO.TagNames[78];
      }
    }

    public static string _f3547_
    {
      get
      {
        return FTFileIO.TagNames[79];
      }
    }

    /// <summary>
    /// Slot 80. There is no lookup by name anywhere in this run. A caller who needs the text for a
    /// position has to use the property that hard-codes that position.
    /// </summary>
    public static string _f3548_
    {
      get
      {
        return FTFileIO.TagNames[80];
      }
    }

    public static string _f3549_
    {
      get
      {
        return FTFileIO.TagNames[81];
      }
    }

    public static string _f354a_
    {
      get
      {
        return FTFileIO.TagNames[82];
      }
    }

    public static string _f354b_
    {
      get
      {
        return FTFileIO.TagNames[83];
      }
    }

    public static string _f354c_
    {
      get
      {
        return FTFileIO.TagNames[84];
      }
    }

    public static string _f354d_
    {
      get
      {
        return FTFileIO.TagNames[85];
      }
    }

    public static string _f354e_
    {
      get
      {
        return FTFileIO.TagNames[86];
      }
    }

    public static string _f354f_
    {
      get
      {
        return FTFileIO.TagNames[87];
      }
    }

    /// <summary>
    /// Slot 88. The same string can be read through this property or by indexing TagNames[88]
    /// directly, and the two give identical results.
    /// </summary>
    public static string _f3550_
    {
      get
      {
        return FTFileIO.TagNames[88];
      }
    }

    public static string _f3551_
    {
      get
      {
        return FTFileIO.TagNames[89];
      }
    }

    public static string _f3552_
    {
      get
      {
        return FTFileIO.TagNames[90];
      }
    }

    public static string _f3553_
    {
      get
      {
        return FTFileIO.TagNames[91];
      }
    }

    public static string _f3554_
    {
      get
      {
        return FTFileIO.TagNames[92];
      }
    }

    public static string _f3555_
    {
      get
      {
        return FTFileIO.TagNames[93];
      }
    }

    public static string _f3556_
    {
      get
      {
        return FTFileIO.TagNames[94];
      }
    }

    public static string _f3557_
    {
      get
      {
        return FTFileIO.TagNames[95];
      }
    }

    /// <summary>
    /// Slot 96. Nothing stops several FTFileIO objects from reading slot 96 at once, since a get
    /// only reads and never writes.
    /// </summary>
    public static string _f3558_
    {
      get
      {
        return FTFileIO.TagNames[96];
      }
    }

    public static string _f3559_
    {
      get
      {
        return FTFileIO.TagNames[97];
      }
    }

    public static string _f355a_
    {
      get
      {
        return FTFileIO.TagNames[98];
      }
    }

    public static string _f355b_
    {
      get
      {
        return FTFileIO.TagNames[99];
      }
    }

    /// <summary>
    /// Slot 100, the first three-digit index. With a 100-entry table, indexes 0 to 99 work, and
    /// this get is the first one that throws.
    /// </summary>
    public static string _f355c_
    {
      get
      {
        return FTFileIO.TagNames[100];
      }
    }

    /// <summary>
    /// TagType reads slot 101, right after _f355c_ (100), so a 100-entry table breaks both of them
    /// while leaving all earlier properties working.
    /// </summary>
    public static string TagType
    {
      get
      {
        // Nothing here checks that slot 101 is non-empty; an empty string in the table reaches the
        // caller unchanged.
        return FTFileIO.TagNames[101];
      }
    }

    public static string _f355e_
    {
      get
      {
        return FTFileIO.TagNames[102];
      }
    }

    public static string _f355f_
    {
      get
      {
        return FTFileIO.TagNames[103];
      }
    }

    public static string _f3560_
    {
      get
      {
        return FTFileIO.TagNames[104];
      }
    }

    public static string _f3561_
    {
      get
      {
        return FTFileIO.TagNames[105];
      }
    }

    public static string _f3562_
    {
      get
      {
        return FTFileIO.TagNames[106];
      }
    }

    public static string _f3563_
    {
      get
      {
        return FTFileIO.TagNames[107];
      }
    }

    public static string _f3564_
    {
      get
      {
        return FTFileIO.TagNames[108];
      }
    }

    public static string _f3565_
    {
      get
      {
        return FTFileIO.TagNames[109];
      }
    }

    /// <summary>
    /// Slot 110. In these repeated getters, only the property name and the literal index change
    /// from one to the next; the rest of the code is the same.
    /// </summary>
    public static string _f3566_
    {
      get
      {
        return FTFileIO.TagNames[110];
      }
    }

    public static string _f3567_
    {
      get
      {
        return FTFileIO.TagNames[111];
      }
    }

    public static string _f3568_
    {
      get
      {
        return FTFileIO.TagNames[112];
      }
    }

    public static string _f3569_
    {
      get
      {
        return FTFileIO.TagNames[113];
      }
    }

    public static string _f356a_
    {
      get
      {
        return FTFileIO.TagNames[114];
      }
    }

    public static string _f356b_
    {
      get
      {
        return FTFileIO.TagNames[115];
      }
    }

    public static string _f356c_
    {
      get
      {
        return FTFileIO.TagNames[116];
      }
    }

    public static string _f356d_
    {
      get
      {
        return FTFileIO.TagNames[117];
      }
    }

    public static string _f356e_
    {
      get
      {
        return FTFileIO.TagNames[118];
      }
    }

    public static string _f356f_
    {
      get
      {
        return FTFileIO.TagNames[119];
      }
    }

    /// <summary>
    /// Slot 120. A value computed elsewhere cannot change which slot this property reads, because
    /// the index is fixed in the code and the getter takes no arguments.
    /// </summary>
    public static string _f3570_
    {
      get
      {
        return FTFileIO.TagNames[120];
      }
    }

    public static string _f3571_
    {
      get
      {
        return FTFileIO.TagNames[121];
      }
    }

    public static string _f3572_
    {
      get
      {
        return FTFileIO.TagNames[122];
      }
    }

    public static string _f3573_
    {
      get
      {
        return FTFileIO.TagNames[123];
      }
    }

    public static string _f3574_
    {
      get
      {
        return FTFileIO.TagNames[124];
      }
    }

    public static string _f3575_
    {
      get
      {
        return FTFileIO.TagNames[125];
      }
    }

    public static string _f3576_
    {
      get
      {
        return FTFileIO.TagNames[126];
      }
    }

    public static string _f3577_
    {
      get
      {
        return FTFileIO.TagNames[127];
      }
    }

    public static string _f3578_
    {
      get
      {
        return FTFileIO.TagNames[128];
      }
    }

    /// <summary>
    /// Slot 129. Code that caches this string in its own variable keeps the old text if the table
    /// changes later, while fresh reads through this property see the new text.
    /// </summary>
    public static string _f3579_
    {
      get
      {
        return FTFileIO.TagNames[129];
      }
    }

    public static string _f357a_
    {
      get
      {
        return FTFileIO.TagNames[130];
      }
    }

    public static string _f357b_
    {
      get
      {
        return FTFileIO.TagNames[131];
      }
    }

    public static string _f357c_
    {
      get
      {
        return FTFileIO.TagNames[132];
      }
    }

    public static string _f357d_
    {
      get
      {
        return FTFileIO.TagNames[133];
      }
    }

    public static string _f357e_
    {
      get
      {
        return FTFileIO.TagNames[134];
      }
    }

    public static string _f357f_
    {
      get
      {
        return FTFileIO.TagNames[135];
      }
    }

    public static string _f3580_
    {
      get
      {
        return FTFileIO.TagNames[136];
      }
    }

    /// <summary>
    /// TagSection reads slot 137, between _f3580_ (136) and _f3582_ (138). Changing its name
    /// affects only its callers, not the slot it reads.
    /// </summary>
    public static string TagSection
    {
      get
      {
        // If slot 137 held the same text as another named property's slot, both properties would
        // return equal strings with no warning.
        return FTFileIO.TagNames[137];
      }
    }

    public static string _f3582_
    {
      get
      {
        return FTFileIO.TagNames[138];
      }
    }

    public static string _f3583_
    {
      get
      {
        return FTFileIO.TagNames[139];
      }
    }

    public static string _f3584_
    {
      get
      {
        return FTFileIO.TagNames[140];
      }
    }

    public static string _f3585_
    {
      get
      {
        return FTFileIO.TagNames[141];
      }
    }

    public static string _f3586_
    {
      get
      {
        return FTFileIO.TagNames[142];
      }
    }

    public static string _f3587_
    {
      get
      {
        return FTFileIO.TagNames[143];
      }
    }

    public static string _f3588_
    {
      get
      {
        return FTFileIO.TagNames[144];
      }
    }

    public static string _f3589_
    {
      get
      {
        return FTFileIO.TagNames[145];
      }
    }

    public static string _f358a_
    {
      get
      {
        return FTFileIO.TagNames[146];
      }
    }

    public static string _f358b_
    {
      get
      {
        return FTFileIO.TagNames[147];
      }
    }

    /// <summary>
    /// Slot 148. The gap between neighbouring literals is exactly one across this stretch, so a
    /// missing or doubled index would show as a break in that sequence.
    /// </summary>
    public static string _f358c_
    {
      get
      {
        return FTFileIO.TagNames[148];
      }
    }

    public static string _f358d_
    {
      get
      {
        return FTFileIO.TagNames[149];
      }
    }

    public static string _f358e_
    {
      get
      {
        return FTFileIO.TagNames[150];
      }
    }

    public static string _f358f_
    {
      get
      {
        return FTFileIO.TagNames[151];
      }
    }

    public static string _f3590_
    {
      get
      {
        return FTFileIO.TagNames[152];
      }
    }

    public static string _f3591_
    {
      get
      {
        return FTFileIO.TagNames[153];
      }
    }

    public static string _f3592_
    {
      get
      {
        return FTFileIO.TagNames[154];
      }
    }

    public static string _f3593_
    {
      get
      {
        return FTFileIO.TagNames[155];
      }
    }

    public static string _f3594_
    {
      get
      {
        return FTFileIO.TagNames[156];
      }
    }

    public static string _f3595_
    {
      get
      {
        return FTFileIO.TagNames[157];
      }
    }

    public static string _f3596_
    {
      get
      {
        return FTFileIO.TagNames[158];
      }
    }

    /// <summary>
    /// Slot 159. The getter never writes to TagNames, so reading every tag property in turn leaves
    /// the table as it was.
    /// </summary>
    public static string _f3597_
    {
      get
      {
        return FTFileIO.TagNames[159];
      }
    }

    public static string _f3598_
    {
      get
      {
        return FTFileIO.TagNames[160];
      }
    }

    public static string _f3599_
    {
      get
      {
        return FTFileIO.TagNames[161];
      }
    }

    public static string _f359a_
    {
      get
      {
        return FTFileIO.TagNames[162];
      }
    }

    public static string _f359b_
    {
      get
      {
        return FTFileIO.TagNames[163];
      }
    }

    public static string _f359c_
    {
      get
      {
        return FTFileIO.TagNames[164];
      }
    }

    public static string _f359d_
    {
      get
      {
        return FTFileIO.TagNames[165];
      }
    }

    public static string _f359e_
    {
      get
      {
        return FTFileIO.TagNames[166];
      }
    }

    public static string _f359f_
    {
      get
      {
        return FTFileIO.TagNames[167];
      }
    }

    public static string _f35a0_
    {
      get
      {
        return FTFileIO.TagNames[168];
      }
    }

    public static string _f35a1_
    {
      get
      {
        return FTFileIO.TagNames[169];
      }
    }

    /// <summary>
    /// Slot 170. Returning a string reference gives callers no way to alter the stored entry
    /// through it, because .NET strings are immutable.
    /// </summary>
    public static string _f35a2_
    {
      get
      {
        return FTFileIO.TagNames[170];
      }
    }

    public static string _f35a3_
    {
      get
      {
        return FTFileIO.TagNames[171];
      }
    }

    public static string _f35a4_
    {
      get
      {
        return FTFileIO.TagNames[172];
      }
    }

    public static string _f35a5_
    {
      get
      {
        return FTFileIO.TagNames[173];
      }
    }

    public static string _f35a6_
    {
      get
      {
        return FTFileIO.TagNames[174];
      }
    }

    public static string _f35a7_
    {
      get
      {
        return FTFileIO.TagNames[175];
      }
    }

    public static string _f35a8_
    {
      get
      {
        return FTFileIO.TagNames[176];
      }
    }

    public static string _f35a9_
    {
      get
      {
        return FTFileIO.TagNames[177];
      }
    }

    public static string _f35aa_
    {
      get
      {
        return FTFileIO.TagNames[178];
      }
    }

    public static string _f35ab_
    {
      get
      {
        return FTFileIO.TagNames[179];
      }
    }

    public static string _f35ac_
    {
      get
      {
        return FTFileIO.TagNames[180];
      }
    }

    /// <summary>
    /// Slot 181. This has the same null and length rules as the earlier slots: null is passed
    /// through, and a table of 181 or fewer entries makes this get throw.
    /// </summary>
    public static string _f35ad_
    {
      get
      {
        return FTFileIO.TagNames[181];
      }
    }

    public static string _f35ae_
    {
      get
      {
        return FTFileIO.TagNames[182];
      }
    }

    public static string _f35af_
    {
      get
      {
        return FTFileIO.TagNames[183];
      }
    }

    public static string _f35b0_
    {
      get
      {
        return FTFileIO.TagNames[184];
      }
    }

    public static string _f35b1_
    {
      get
      {
        return FTFileIO.TagNames[185];
      }
    }

    public static string _f35b2_
    {
      get
      {
        return FTFileIO.TagNames[186];
      }
    }

    public static string _f35b3_
    {
      get
      {
        return FTFileIO.TagNames[187];
      }
    }

    public static string _f35b4_
    {
      get
      {
        return FTFileIO.TagNames[188];
      }
    }

    public static string _f35b5_
    {
      get
      {
        return FTFileIO.TagNames[189];
      }
    }

    /// <summary>
    /// TagIdent reads slot 190, between _f35b5_ (189) and _f35b7_ (191).
    /// </summary>
    public static string TagIdent
    {
      get
      {
        // Worked case: with 200 entries, TagIdent at 190 still works, but _f35c0_ (200) and
        // TagValue (207) throw on their next get.
        return FTFileIO.TagNames[190];
      }
    }

    public static string _f35b7_
    {
      get
      {
        return FTFileIO.TagNames[191];
      }
    }

    public static string _f35b8_
    {
      get
      {
        return FTFileIO.TagNames[192];
      }
    }

    public static string _f35b9_
    {
      get
      {
        return FTFileIO.TagNames[193];
      }
    }

    public static string _f35ba_
    {
      get
      {
        return FTFileIO.TagNames[194];
      }
    }

    public static string _f35bb_
    {
      get
      {
        return FTFileIO.TagNames[195];
      }
    }

    public static string _f35bc_
    {
      get
      {
        return FTFileIO.TagNames[196];
      }
    }

    public static string _f35bd_
    {
      get
      {
        return FTFileIO.TagNames[197];
      }
    }

    public static string _f35be_
    {
      get
      {
        return FTFileIO.TagNames[198];
      }
    }

    public static string _f35bf_
    {
      get
      {
        return FTFileIO.TagNames[199];
      }
    }

    /// <summary>
    /// Slot 200. It is the exact boundary for a 200-entry table, which is the last length that
    /// makes this get throw.
    /// </summary>
    public static string _f35c0_
    {
      get
      {
        return FTFileIO.TagNames[200];
      }
    }

    public static string _f35c1_
    {
      get
      {
        return FTFileIO.TagNames[201];
      }
    }

    public static string _f35c2_
    {
      get
      {
        return FTFileIO.TagNames[202];
      }
    }

    public static string _f35c3_
    {
      get
      {
        return FTFileIO.TagNames[203];
      }
    }

    public static string _f35c4_
    {
      get
      {
        return FTFileIO.TagNames[204];
      }
    }

    public static string _f35c5_
    {
      get
      {
        return FTFileIO.TagNames[205];
      }
    }

    public static string _f35c6_
    {
      get
      {
        return FTFileIO.TagNames[206];
      }
    }

    /// <summary>
    /// TagValue reads slot 207, placed between _f35c6_ (206) and _f35c8_ (208).
    /// </summary>
    public static string TagValue
    {
      get
      {
        // The literal 207 is the only link between this property and its text. Editing the table
        // entry at 207 changes what TagValue returns everywhere.
        return FTFileIO.TagNames[207];
      }
    }

    public static string _f35c8_
    {
      get
      {
        return FTFileIO.TagNames[208];
      }
    }

    public static string _f35c9_
    {
      get
      {
        return FTFileIO.TagNames[209];
      }
    }

    public static string _f35ca_
    {
      get
      {
        return FTFileIO.TagNames[210];
      }
    }

    public static string _f35cb_
    {
      get
      {
        return FTFileIO.TagNames[211];
      }
    }

    public static string _f35cc_
    {
      get
      {
        return FTFileIO.TagNames[212];
      }
    }

    public static string _f35cd_
    {
      get
      {
        return FTFileIO.TagNames[213];
      }
    }

    public static string _f35ce_
    {
      get
      {
        return FTFileIO.TagNames[214];
      }
    }

    public static string _f35cf_
    {
      get
      {
        return FTFileIO.TagNames[215];
      }
    }

    public static string _f35d0_
    {
      get
      {
        return FTFileIO.TagNames[216];
      }
    }

    public static string _f35d1_
    {
      get
      {
        return FTFileIO.TagNames[217];
      }
    }

    public static string _f35d2_
    {
      get
      {
        return FTFileIO.TagNames[218];
      }
    }

    public static string _f35d3_
    {
      get
      {
        return FTFileIO.TagNames[219];
      }
    }

    public static string _f35d4_
    {
      get
      {
        return FTFileIO.TagNames[220];
      }
    }

    /// <summary>
    /// TagName reads slot 221, after _f35d4_ (220) and before _f35d6_ (222). It is the last
    /// descriptively named property in the run.
    /// </summary>
    public static string TagName
    {
      get
      {
        // A table of 221 entries is one too short for TagName, because indexes then stop at 220.
        return FTFileIO.TagNames[221];
      }
    }

    public static string _f35d6_
    {
      get
      {
        return FTFileIO.TagNames[222];
      }
    }

    public static string _f35d7_
    {
      get
      {
        return FTFileIO.TagNames[223];
      }
    }

    public static string _f35d8_
    {
      get
      {
        return FTFileIO.TagNames[224];
      }
    }

    public static string _f35d9_
    {
      get
      {
        return FTFileIO.TagNames[225];
      }
    }

    public static string _f35da_
    {
      get
      {
        return FTFileIO.TagNames[226];
      }
    }

    public static string _f35db_
    {
      get
      {
        return FTFileIO.TagNames[227];
      }
    }

    /// <summary>
    /// Slot 228. Nothing here tells one position from another except the literal, so two properties
    /// with the same literal would return the same entry.
    /// </summary>
    public static string _f35dc_
    {
      get
      {
        return FTFileIO.TagNames[228];
      }
    }

    public static string _f35dd_
    {
      get
      {
        return FTFileIO.TagNames[229];
      }
    }

    public static string _f35de_
    {
      get
      {
        return FTFileIO.TagNames[230];
      }
    }

    public static string _f35df_
    {
      get
      {
        return FTFileIO.TagNames[231];
      }
    }

    public static string _f35e0_
    {
      get
      {
        return FTFileIO.TagNames[232];
      }
    }

    public static string _f35e1_
    {
      get
      {
        return FTFileIO.TagNames[233];
      }
    }

    public static string _f35e2_
    {
      get
      {
        return FTFileIO.TagNames[234];
      }
    }

    public static string _f35e3_
    {
      get
      {
        return FTFileIO.TagNames[235];
      }
    }

    public static string _f35e4_
    {
      get
      {
        return FTFileIO.TagNames[236];
      }
    }

    public static string _f35e5_
    {
      get
      {
        return FTFileIO.TagNames[237];
      }
    }

    public static string _f35e6_
    {
      get
      {
        return FTFileIO.TagNames[238];
      }
    }

    public static string _f35e7_
    {
      get
      {
        return FTFileIO.TagNames[239];
      }
    }

    /// <summary>
    /// Slot 240. Past this point the indexes approach one byte's range, which the comment at
    /// position 255 takes up.
    /// </summary>
    public static string _f35e8_
    {
      get
      {
        return FTFileIO.TagNames[240];
      }
    }

    public static string _f35e9_
    {
      get
      {
        return FTFileIO.TagNames[241];
      }
    }

    public static string _f35ea_
    {
      get
      {
        return FTFileIO.TagNames[242];
      }
    }

    public static string _f35eb_
    {
      get
      {
        return FTFileIO.TagNames[243];
      }
    }

    public static string _f35ec_
    {
      get
      {
        return FTFileIO.TagNames[244];
      }
    }

    public static string _f35ed_
    {
      get
      {
        return FTFileIO.TagNames[245];
      }
    }

    public static string _f35ee_
    {
      get
      {
        return FTFileIO.TagNames[246];
      }
    }

    public static string _f35ef_
    {
      get
      {
        return FTFileIO.TagNames[247];
      }
    }

    public static string _f35f0_
    {
      get
      {
        return FTFileIO.TagNames[248];
      }
    }

    public static string _f35f1_
    {
      get
      {
        return FTFileIO.TagNames[249];
      }
    }

    /// <summary>
    /// Slot 250. Like the others, the getter can be inlined or called directly; either way it reads
    /// the table once per call.
    /// </summary>
    public static string _f35f2_
    {
      get
      {
        return FTFileIO.TagNames[250];
      }
    }

    public static string _f35f3_
    {
      get
      {
        return FTFileIO.TagNames[251];
      }
    }

    public static string _f35f4_
    {
      get
      {
        return FTFileIO.TagNames[252];
      }
    }

    public static string _f35f5_
    {
      get
      {
        return FTFileIO.TagNames[253];
      }
    }

    /// <summary>
    /// Slot 254, the next to last index that fits in one byte.
    /// </summary>
    public static string _f35f6_
    {
      get
      {
        // The result depends only on index 254 and the table's contents at the moment of the call,
        // not on any instance state.
        return FTFileIO.TagNames[254];
      }
    }

    /// <summary>
    /// Position 255. The positions keep counting past one byte's range, so the table must hold at
    /// least 458 entries for every property here to work.
    /// </summary>
    public static string _f35f7_
    {
      get
      {
        return FTFileIO.TagNames[255];
      }
    }

    /// <summary>
    /// Slot 256. The index is an int, so nothing wraps around here: 256 is read as 256, not as 0.
    /// </summary>
    public static string _f35f8_
    {
      get
      {
        // A table of exactly 256 entries ends at index 255, so this is the first get that throws
        // for it.
        return FTFileIO.TagNames[256];
      }
    }

    public static string _f35f9_
    {
      get
      {
        return FTFileIO.TagNames[257];
      }
    }

    public static string _f35fa_
    {
      get
      {
        return FTFileIO.TagNames[258];
      }
    }

    public static string _f35fb_
    {
      get
      {
        return FTFileIO.TagNames[259];
      }
    }

    public static string _f35fc_
    {
      get
      {
        return FTFileIO.TagNames[260];
      }
    }

    public static string _f35fd_
    {
      get
      {
        return FTFileIO.TagNames[261];
      }
    }

    public static string _f35fe_
    {
      get
      {
        return FTFileIO.TagNames[262];
      }
    }

    public static string _f35ff_
    {
      get
      {
        return FTFileIO.TagNames[263];
      }
    }

    /// <summary>
    /// Slot 264. It has the same read-only, uncached behaviour as every property before it.
    /// </summary>
    public static string _f3600_
    {
      get
      {
        return FTFileIO.TagNames[264];
      }
    }

    public static string _f3601_
    {
      get
      {
        return FTFileIO.TagNames[265];
      }
    }

    public static string _f3602_
    {
      get
      {
        return FTFileIO.TagNames[266];
      }
    }

    public static string _f3603_
    {
      get
      {
        return FTFileIO.TagNames[267];
      }
    }

    public static string _f3604_
    {
      get
      {
        return FTFileIO.TagNames[268];
      }
    }

    public static string _f3605_
    {
      get
      {
        return FTFileIO.TagNames[269];
      }
    }

    public static string _f3606_
    {
      get
      {
        return FTFileIO.TagNames[270];
      }
    }

    public static string _f3607_
    {
      get
      {
        return FTFileIO.TagNames[271];
      }
    }

    public static string _f3608_
    {
      get
      {
        return FTFileIO.TagNames[272];
      }
    }

    public static string _f3609_
    {
      get
      {
        return FTFileIO.TagNames[273];
      }
    }

    public static string _f360a_
    {
      get
      {
        return FTFileIO.TagNames[274];
      }
    }

    public static string _f360b_
    {
      get
      {
        return FTFileIO.TagNames[275];
      }
    }

    public static string _f360c_
    {
      get
      {
        return FTFileIO.TagNames[276];
      }
    }

    /// <summary>
    /// Slot 277. Any change to the table's order before this point shifts this result as well as
    /// every later one.
    /// </summary>
    public static string _f360d_
    {
      get
      {
        return FTFileIO.TagNames[277];
      }
    }

    public static string _f360e_
    {
      get
      {
        return FTFileIO.TagNames[278];
      }
    }

    public static string _f360f_
    {
      get
      {
        return FTFileIO.TagNames[279];
      }
    }

    public static string _f3610_
    {
      get
      {
        return FTFileIO.TagNames[280];
      }
    }

    public static string _f3611_
    {
      get
      {
        return FTFileIO.TagNames[281];
      }
    }

    public static string _f3612_
    {
      get
      {
        return FTFileIO.TagNames[282];
      }
    }

    public static string _f3613_
    {
      get
      {
        return FTFileIO.TagNames[283];
      }
    }

    public static string _f3614_
    {
      get
      {
        return FTFileIO.TagNames[284];
      }
    }

    public static string _f3615_
    {
      get
      {
        return FTFileIO.TagNames[285];
      }
    }

    public static string _f3616_
    {
      get
      {
        return FTFileIO.TagNames[286];
      }
    }

    public static string _f3617_
    {
      get
      {
        return FTFileIO.TagNames[287];
      }
    }

    public static string _f3618_
    {
      get
      {
        return FTFileIO.TagNames[288];
      }
    }

    public static string _f3619_
    {
      get
      {
        return FTFileIO.TagNames[289];
      }
    }

    /// <summary>
    /// Slot 290. Callers that store the returned string in a file make the file depend on the text
    /// in this slot, not on the property's name.
    /// </summary>
    public static string _f361a_
    {
      get
      {
        return FTFileIO.TagNames[290];
      }
    }

    public static string _f361b_
    {
      get
      {
        return FTFileIO.TagNames[291];
      }
    }

    public static string _f361c_
    {
      get
      {
        return FTFileIO.TagNames[292];
      }
    }

    public static string _f361d_
    {
      get
      {
        return FTFileIO.TagNames[293];
      }
    }

    public static string _f361e_
    {
      get
      {
        return FTFileIO.TagNames[294];
      }
    }

    public static string _f361f_
    {
      get
      {
        return FTFileIO.TagNames[295];
      }
    }

    public static string _f3620_
    {
      get
      {
        return FTFileIO.TagNames[296];
      }
    }

    public static string _f3621_
    {
      get
      {
        return FTFileIO.TagNames[297];
      }
    }

    public static string _f3622_
    {
      get
      {
        return FTFileIO.TagNames[298];
      }
    }

    public static string _f3623_
    {
      get
      {
        return FTFileIO.TagNames[299];
      }
    }

    public static string _f3624_
    {
      get
      {
        return FTFileIO.TagNames[300];
      }
    }

    public static string _f3625_
    {
      get
      {
        return FTFileIO.TagNames[301];
      }
    }

    public static string _f3626_
    {
      get
      {
        return FTFileIO.TagNames[302];
      }
    }

    /// <summary>
    /// Slot 303. Because the getter does nothing else, the only errors it can raise are a null
    /// table and an index past the end.
    /// </summary>
    public static string _f3627_
    {
      get
      {
        return FTFileIO.TagNames[303];
      }
    }

    public static string _f3628_
    {
      get
      {
        return FTFileIO.TagNames[304];
      }
    }

    public static string _f3629_
    {
      get
      {
        return FTFileIO.TagNames[305];
      }
    }

    public static string _f362a_
    {
      get
      {
        return FTFileIO.TagNames[306];
      }
    }

    public static string _f362b_
    {
      get
      {
        return FTFileIO.TagNames[307];
      }
    }

    public static string _f362c_
    {
      get
      {
        return FTFileIO.TagNames[308];
      }
    }

    public static string _f362d_
    {
      get
      {
        return FTFileIO.TagNames[309];
      }
    }

    public static string _f362e_
    {
      get
      {
        return FTFileIO.TagNames[310];
      }
    }

    public static string _f362f_
    {
      get
      {
        return FTFileIO.TagNames[311];
      }
    }

    public static string _f3630_
    {
      get
      {
        return FTFileIO.TagNames[312];
      }
    }

    public static string _f3631_
    {
      get
      {
        return FTFileIO.TagNames[313];
      }
    }

    public static string _f3632_
    {
      get
      {
        return FTFileIO.TagNames[314];
      }
    }

    /// <summary>
    /// Slot 315. Reading it does not depend on whether the XmlWriter or XmlReader fields of any
    /// instance have been assigned.
    /// </summary>
    public static string _f3633_
    {
      get
      {
        return FTFileIO.TagNames[315];
      }
    }

    public static string _f3634_
    {
      get
      {
        return FTFileIO.TagNames[316];
      }
    }

    public static string _f3635_
    {
      get
      {
        return FTFileIO.TagNames[317];
      }
    }

    public static string _f3636_
    {
      get
      {
        return FTFileIO.TagNames[318];
      }
    }

    public static string _f3637_
    {
      get
      {
        return FTFileIO.TagNames[319];
      }
    }

    public static string _f3638_
    {
      get
      {
        return FTFileIO.TagNames[320];
      }
    }

    public static string _f3639_
    {
      get
      {
        return FTFileIO.TagNames[321];
      }
    }

    public static string _f363a_
    {
      get
      {
        return FTFileIO.TagNames[322];
      }
    }

    public static string _f363b_
    {
      get
      {
        return FTFileIO.TagNames[323];
      }
    }

    public static string _f363c_
    {
      get
      {
        return FTFileIO.TagNames[324];
      }
    }

    public static string _f363d_
    {
      get
      {
        return FTFileIO.TagNames[325];
      }
    }

    public static string _f363e_
    {
      get
      {
        return FTFileIO.TagNames[326];
      }
    }

    public static string _f363f_
    {
      get
      {
        return FTFileIO.TagNames[327];
      }
    }

    /// <summary>
    /// Slot 328. A table that ends exactly at 328 entries makes this and every later property
    /// throw, while 0 to 327 work.
    /// </summary>
    public static string _f3640_
    {
      get
      {
        return FTFileIO.TagNames[328];
      }
    }

    public static string _f3641_
    {
      get
      {
        return FTFileIO.TagNames[329];
      }
    }

    public static string _f3642_
    {
      get
      {
        return FTFileIO.TagNames[330];
      }
    }

    public static string _f3643_
    {
      get
      {
        return FTFileIO.TagNames[331];
      }
    }

    public static string _f3644_
    {
      get
      {
        return FTFileIO.TagNames[332];
      }
    }

    public static string _f3645_
    {
      get
      {
        return FTFileIO.TagNames[333];
      }
    }

    public static string _f3646_
    {
      get
      {
        return FTFileIO.TagNames[334];
      }
    }

    public static string _f3647_
    {
      get
      {
        return FTFileIO.TagNames[335];
      }
    }

    public static string _f3648_
    {
      get
      {
        return FTFileIO.TagNames[336];
      }
    }

    public static string _f3649_
    {
      get
      {
        return FTFileIO.TagNames[337];
      }
    }

    public static string _f364a_
    {
      get
      {
        return FTFileIO.TagNames[338];
      }
    }

    public static string _f364b_
    {
      get
      {
        return FTFileIO.TagNames[339];
      }
    }

    /// <summary>
    /// Slot 340. As elsewhere, equal text in two slots makes two properties indistinguishable by
    /// value.
    /// </summary>
    public static string _f364c_
    {
      get
      {
        return FTFileIO.TagNames[340];
      }
    }

    public static string _f364d_
    {
      get
      {
        return FTFileIO.TagNames[341];
      }
    }

    public static string _f364e_
    {
      get
      {
        return FTFileIO.TagNames[342];
      }
    }

    public static string _f364f_
    {
      get
      {
        return FTFileIO.TagNames[343];
      }
    }

    public static string _f3650_
    {
      get
      {
        return FTFileIO.TagNames[344];
      }
    }

    public static string _f3651_
    {
      get
      {
        return FTFileIO.TagNames[345];
      }
    }

    public static string _f3652_
    {
      get
      {
        return FTFileIO.TagNames[346];
      }
    }

    public static string _f3653_
    {
      get
      {
        return FTFileIO.TagNames[347];
      }
    }

    public static string _f3654_
    {
      get
      {
        return FTFileIO.TagNames[348];
      }
    }

    public static string _f3655_
    {
      get
      {
        return FTFileIO.TagNames[349];
      }
    }

    public static string _f3656_
    {
      get
      {
        return FTFileIO.TagNames[350];
      }
    }

    public static string _f3657_
    {
      get
      {
        return FTFileIO.TagNames[351];
      }
    }

    public static string _f3658_
    {
      get
      {
        return FTFileIO.TagNames[352];
      }
    }

    /// <summary>
    /// Slot 353. The result is the same reference on every call until that slot of TagNames is
    /// changed.
    /// </summary>
    public static string _f3659_
    {
      get
      {
        return FTFileIO.TagNames[353];
      }
    }

    public static string _f365a_
    {
      get
      {
        return FTFileIO.TagNames[354];
      }
    }

    public static string _f365b_
    {
      get
      {
        return FTFileIO.TagNames[355];
      }
    }

    public static string _f365c_
    {
      get
      {
        return FTFileIO.TagNames[356];
      }
    }

    public static string _f365d_
    {
      get
      {
        return FTFileIO.TagNames[357];
      }
    }

    public static string _f365e_
    {
      get
      {
        return FTFileIO.TagNames[358];
      }
    }

    public static string _f365f_
    {
      get
      {
        return FTFileIO.TagNames[359];
      }
    }

    public static string _f3660_
    {
      get
      {
        return FTFileIO.TagNames[360];
      }
    }

    public static string _f3661_
    {
      get
      {
        return FTFileIO.TagNames[361];
      }
    }

    public static string _f3662_
    {
      get
      {
        return FTFileIO.TagNames[362];
      }
    }

    public static string _f3663_
    {
      get
      {
        return FTFileIO.TagNames[363];
      }
    }

    public static string _f3664_
    {
      get
      {
        return FTFileIO.TagNames[364];
      }
    }

    /// <summary>
    /// Slot 365. Any string placed at 365 is returned, including whitespace-only text, because
    /// nothing here filters it.
    /// </summary>
    public static string _f3665_
    {
      get
      {
        return FTFileIO.TagNames[365];
      }
    }

    public static string _f3666_
    {
      get
      {
        return FTFileIO.TagNames[366];
      }
    }

    public static string _f3667_
    {
      get
      {
        return FTFileIO.TagNames[367];
      }
    }

    public static string _f3668_
    {
      get
      {
        return FTFileIO.TagNames[368];
      }
    }

    public static string _f3669_
    {
      get
      {
        return FTFileIO.TagNames[369];
      }
    }

    public static string _f366a_
    {
      get
      {
        return FTFileIO.TagNames[370];
      }
    }

    public static string _f366b_
    {
      get
      {
        return FTFileIO.TagNames[371];
      }
    }

    public static string _f366c_
    {
      get
      {
        return FTFileIO.TagNames[372];
      }
    }

    public static string _f366d_
    {
      get
      {
        return FTFileIO.TagNames[373];
      }
    }

    public static string _f366e_
    {
      get
      {
        return FTFileIO.TagNames[374];
      }
    }

    public static string _f366f_
    {
      get
      {
        return FTFileIO.TagNames[375];
      }
    }

    public static string _f3670_
    {
      get
      {
        return FTFileIO.TagNames[376];
      }
    }

    public static string _f3671_
    {
      get
      {
        return FTFileIO.TagNames[377];
      }
    }

    /// <summary>
    /// Slot 378. This is one of the last eighty positions; a table trimmed to 378 entries breaks
    /// this getter and the ones after it.
    /// </summary>
    public static string _f3672_
    {
      get
      {
        return FTFileIO.TagNames[378];
      }
    }

    public static string _f3673_
    {
      get
      {
        return FTFileIO.TagNames[379];
      }
    }

    public static string _f3674_
    {
      get
      {
        return FTFileIO.TagNames[380];
      }
    }

    public static string _f3675_
    {
      get
      {
        return FTFileIO.TagNames[381];
      }
    }

    public static string _f3676_
    {
      get
      {
        return FTFileIO.TagNames[382];
      }
    }

    public static string _f3677_
    {
      get
      {
        return FTFileIO.TagNames[383];
      }
    }

    public static string _f3678_
    {
      get
      {
        return FTFileIO.TagNames[384];
      }
    }

    public static string _f3679_
    {
      get
      {
        return FTFileIO.TagNames[385];
      }
    }

    public static string _f367a_
    {
      get
      {
        return FTFileIO.TagNames[386];
      }
    }

    public static string _f367b_
    {
      get
      {
        return FTFileIO.TagNames[387];
      }
    }

    public static string _f367c_
    {
      get
      {
        return FTFileIO.TagNames[388];
      }
    }

    public static string _f367d_
    {
      get
      {
        return FTFileIO.TagNames[389];
      }
    }

    /// <summary>
    /// Slot 390. There is no range check here, so the error a caller sees for a short table comes
    /// from the indexing itself.
    /// </summary>
    public static string _f367e_
    {
      get
      {
        return FTFileIO.TagNames[390];
      }
    }

    public static string _f367f_
    {
      get
      {
        return FTFileIO.TagNames[391];
      }
    }

    public static string _f3680_
    {
      get
      {
        return FTFileIO.TagNames[392];
      }
    }

    public static string _f3681_
    {
      get
      {
        return FTFileIO.TagNames[393];
      }
    }

    public static string _f3682_
    {
      get
      {
        return FTFileIO.TagNames[394];
      }
    }

    public static string _f3683_
    {
      get
      {
        return FTFileIO.TagNames[395];
      }
    }

    public static string _f3684_
    {
      get
      {
        return FTFileIO.TagNames[396];
      }
    }

    public static string _f3685_
    {
      get
      {
        return FTFileIO.TagNames[397];
      }
    }

    public static string _f3686_
    {
      get
      {
        return FTFileIO.TagNames[398];
      }
    }

    public static string _f3687_
    {
      get
      {
        return FTFileIO.TagNames[399];
      }
    }

    public static string _f3688_
    {
      get
      {
        return FTFileIO.TagNames[400];
      }
    }

    public static string _f3689_
    {
      get
      {
        return FTFileIO.TagNames[401];
      }
    }

    public static string _f368a_
    {
      get
      {
        return FTFileIO.TagNames[402];
      }
    }

    /// <summary>
    /// Slot 403. Because this class is partial, callers still reach this property only as
    /// FTFileIO._f368b_.
    /// </summary>
    public static string _f368b_
    {
      get
      {
        return FTFileIO.TagNames[403];
      }
    }

    public static string _f368c_
    {
      get
      {
        return FTFileIO.TagNames[404];
      }
    }

    public static string _f368d_
    {
      get
      {
        return FTFileIO.TagNames[405];
      }
    }

    public static string _f368e_
    {
      get
      {
        return FTFileIO.TagNames[406];
      }
    }

    public static string _f368f_
    {
      get
      {
        return FTFileIO.TagNames[407];
      }
    }

    public static string _f3690_
    {
      get
      {
        return FTFileIO.TagNames[408];
      }
    }

    public static string _f3691_
    {
      get
      {
        return FTFileIO.TagNames[409];
      }
    }

    public static string _f3692_
    {
      get
      {
        return FTFileIO.TagNames[410];
      }
    }

    public static string _f3693_
    {
      get
      {
        return FTFileIO.TagNames[411];
      }
    }

    public static string _f3694_
    {
      get
      {
        return FTFileIO.TagNames[412];
      }
    }

    public static string _f3695_
    {
      get
      {
        return FTFileIO.TagNames[413];
      }
    }

    public static string _f3696_
    {
      get
      {
        return FTFileIO.TagNames[414];
      }
    }

    /// <summary>
    /// Slot 415. Reading it leaves TagNames and every FTFileIO instance unchanged.
    /// </summary>
    public static string _f3697_
    {
      get
      {
        return FTFileIO.TagNames[415];
      }
    }

    public static string _f3698_
    {
      get
      {
        return FTFileIO.TagNames[416];
      }
    }

    public static string _f3699_
    {
      get
      {
        return FTFileIO.TagNames[417];
      }
    }

    public static string _f369a_
    {
      get
      {
        return FTFileIO.TagNames[418];
      }
    }

    public static string _f369b_
    {
      get
      {
        return FTFileIO.TagNames[419];
      }
    }

    public static string _f369c_
    {
      get
      {
        return FTFileIO.TagNames[420];
      }
    }

    public static string _f369d_
    {
      get
      {
        return FTFileIO.TagNames[421];
      }
    }

    public static string _f369e_
    {
      get
      {
        return FTFileIO.TagNames[422];
      }
    }

    public static string _f369f_
    {
      get
      {
        return FTFileIO.TagNames[423];
      }
    }

    public static string _f36a0_
    {
      get
      {
        return FTFileIO.TagNames[424];
      }
    }

    public static string _f36a1_
    {
      get
      {
        return FTFileIO.TagNames[425];
      }
    }

    public static string _f36a2_
    {
      get
      {
        return FTFileIO.TagNames[426];
      }
    }

    public static string _f36a3_
    {
      get
      {
        return FTFileIO.TagNames[427];
      }
    }

    /// <summary>
    /// Slot 428. The positions from here to 457 depend on the same contiguous table as the earlier
    /// ones.
    /// </summary>
    public static string _f36a4_
    {
      get
      {
        return FTFileIO.TagNames[428];
      }
    }

    public static string _f36a5_
    {
      get
      {
        return FTFileIO.TagNames[429];
      }
    }

    public static string _f36a6_
    {
      get
      {
        return FTFileIO.TagNames[430];
      }
    }

    public static string _f36a7_
    {
      get
      {
        return FTFileIO.TagNames[431];
      }
    }

    public static string _f36a8_
    {
      get
      {
        return FTFileIO.TagNames[432];
      }
    }

    public static string _f36a9_
    {
      get
      {
        return FTFileIO.TagNames[433];
      }
    }

    public static string _f36aa_
    {
      get
      {
        return FTFileIO.TagNames[434];
      }
    }

    public static string _f36ab_
    {
      get
      {
        return FTFileIO.TagNames[435];
      }
    }

    public static string _f36ac_
    {
      get
      {
        return FTFileIO.TagNames[436];
      }
    }

    public static string _f36ad_
    {
      get
      {
        return FTFileIO.TagNames[437];
      }
    }

    public static string _f36ae_
    {
      get
      {
        return FTFileIO.TagNames[438];
      }
    }

    public static string _f36af_
    {
      get
      {
        return FTFileIO.TagNames[439];
      }
    }

    /// <summary>
    /// Slot 440. With fewer than 441 entries this get throws, while every property up to _f36af_
    /// (439) still works.
    /// </summary>
    public static string _f36b0_
    {
      get
      {
        return FTFileIO.TagNames[440];
      }
    }

    public static string _f36b1_
    {
      get
      {
        return FTFileIO.TagNames[441];
      }
    }

    public static string _f36b2_
    {
      get
      {
        return FTFileIO.TagNames[442];
      }
    }

    public static string _f36b3_
    {
      get
      {
        return FTFileIO.TagNames[443];
      }
    }

    public static string _f36b4_
    {
      get
      {
        return FTFileIO.TagNames[444];
      }
    }

    public static string _f36b5_
    {
      get
      {
        return FTFileIO.TagNames[445];
      }
    }

    public static string _f36b6_
    {
      get
      {
        return FTFileIO.TagNames[446];
      }
    }

    public static string _f36b7_
    {
      get
      {
        return FTFileIO.TagNames[447];
      }
    }

    public static string _f36b8_
    {
      get
      {
        return FTFileIO.TagNames[448];
      }
    }

    public static string _f36b9_
    {
      get
      {
        return FTFileIO.TagNames[449];
      }
    }

    public static string _f36ba_
    {
      get
      {
        return FTFileIO.TagNames[450];
      }
    }

    /// <summary>
    /// Slot 451, the last position in the sequence where the hex part of each name rises in step
    /// with the index.
    /// </summary>
    public static string _f36bb_
    {
      get
      {
        return FTFileIO.TagNames[451];
      }
    }

    /// <summary>
    /// Position 452. After this, the names and positions stop running together, because the next
    /// property does not follow the naming sequence.
    /// </summary>
    public static string _f36bc_
    {
      get
      {
        return FTFileIO.TagNames[452];
      }
    }

    /// <summary>
    /// This name is out of sequence with its neighbours, but it reads position 453, which sits
    /// between _f36bc_ (452) and _f36bd_ (454). Positions are fixed by the table, not by the name.
    /// Renaming or moving this property must keep index 453.
    /// </summary>
    public static string _f34f6_
    {
      get
      {
        // A table with 453 or fewer entries makes this throw IndexOutOfRangeException, even though
        // every earlier property still works.
        return FTFileIO.TagNames[453];
      }
    }

    /// <summary>
    /// Slot 454, right after _f34f6_ (453). This property steps over that out-of-sequence name, so
    /// its index is two more than _f36bc_'s.
    /// </summary>
    public static string _f36bd_
    {
      get
      {
        // A table that ends at 454 entries lets _f34f6_ work and makes this get throw.
        return FTFileIO.TagNames[454];
      }
    }

    /// <summary>
    /// Slot 455. It has the same rules as its neighbours: the value is returned as stored, with no
    /// null check and no caching.
    /// </summary>
    public static string _f36be_
    {
      get
      {
        return FTFileIO.TagNames[455];
      }
    }

    /// <summary>
    /// Slot 456, the next to last position. With a 457-entry table, this is the last get that still
    /// works.
    /// </summary>
    public static string _f36bf_
    {
      get
      {
        // The table needs at least 457 entries for this index to be in range, one fewer than
        // _f36c0_ requires.
        return FTFileIO.TagNames[456];
      }
    }

    /// <summary>
    /// Position 457 is the highest index read here, so TagNames needs at least 458 entries. With 458
    /// entries the last valid index is 457. A shorter table makes only the properties at or past
    /// its length throw.
    /// </summary>
    public static string _f36c0_
    {
      get
      {
        return FTFileIO.TagNames[457];
      }
    }
  }
}
