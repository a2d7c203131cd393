/*
 * Sixteen underline colors whose values step by 0x10, so each one sits in the upper four bits of a
 * byte.
 */
namespace DevAge.Windows.Forms
{
	public enum UnderlineColor
	{
		Black = 0x00,
		Blue = 0x10,
		Cyan = 0x20,
		LimeGreen = 0x30,
		Magenta = 0x40,
		Red = 0x50,
		Yellow = 0x60,
		White = 0x70,
		DarkBlue = 0x80,
		DarkCyan = 0x90,
		Green = 0xA0,
		DarkMagenta = 0xB0,
		Brown = 0xC0,
		OliveGreen = 0xD0,
		DarkGray = 0xE0,
		Gray = 0xF0
	}
}
