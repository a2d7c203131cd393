using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using GalriVia;

namespace EvviVan
{
	public static class SpellCheck
	{
        #region dll calls
        [DllImport("ad_spell.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern string smartspell(string cmdLine);
        #endregion

        #region method
        //--------------------------------------------------------------------------
        /// <summary>
        /// test a long string which separated by ' ', ';', ',', '\t', '-', '.', '/'. 
        /// The result of every tested word is appended to result.
        /// </summary>
        /// <param name="file">White bord file name string</param>
        /// <param name="content">the string need to be tested by the white bord file</param>
        /// <param name="result">the tested result</param>
        /// <returns>the length of the result string</returns>
        //--------------------------------------------------------------------------
        public static long CheckWords(string file, string content, ref string result)
        {
            const string separators = " ;,-./\t";
            const string cmdFormat = "/w=\"{0}*\" /d1=\"-\" /d2=\"{1}\" /d3=\"-\" /t=90 /a+ /d- /h- /o=\":100\"";
            string[] words;
            string cmdLine;//the whole cmd line for "smartspell" when a work is getting tested.

            // Adjacent separators yield empty words, which are dropped before any call to
            // smartspell.
            words = content.Split(separators.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (string work in words)
            {
                // The word is placed inside the quoted /w pattern followed by an asterisk, and the
                // word list file goes into /d2.
                cmdLine = string.Format(cmdFormat, work, file);
                // Results are concatenated without a delimiter, so a word's output is told apart
                // only by what smartspell itself returns.
                result += smartspell(cmdLine);
            }

            // Counts the whole result, including any text the caller passed in before the call.
            return result.Length;
        }
        #endregion
    }
}
