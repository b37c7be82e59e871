/*
 * Declares managed copies of the Win32 APPBARDATA and RECT structures, laid out sequentially so
 * native shell calls read their fields in declared order.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BLL;

namespace DalveLia
{
    #region APP BAR


    #region structs

    [StructLayout(LayoutKind.Sequential)]
    public struct APPBARDATA
    {
        /// <summary>
        /// Callers set this to the struct's marshalled size before passing it.
        /// </summary>
        public uint cbSize;
        public IntPtr hWnd;
        public uint uCallbackMessage;
        public uint uEdge;
        public RECT rc;
        public int lParam;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    #endregion
    #endregion
}
