/*
 * Assertion, check, error and trace hooks; every body is empty, so calls do nothing.
 */
using System.Diagnostics;

namespace GalriVia
{
	public static class _c1aa_
	{
		public static void Assert(bool cond)
		{
		}

		public static void Verify(bool cond)
		{
		}
		public static void Error(string msg)
		{
		}
		public static void Trace(string msg)
		{
		}
	}
}
