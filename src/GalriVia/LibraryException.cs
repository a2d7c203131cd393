/*
 * Exception subclass that carries only a caller-supplied message and adds no other state.
 */
using System;
using System.Windows.Forms;


namespace GalriVia
{
    internal class LibraryException : Exception
    {
        public LibraryException(string description) : base(description) { }
    }
}
