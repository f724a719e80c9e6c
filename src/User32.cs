using System.Runtime.InteropServices;

namespace ExcelDesigner
{
    /// <summary>
    /// Exposes Win32 API functions (from the User32.Dll library)
    ///   used to work with windows.
    /// </summary>
    public class User32
    {

        /// <summary>
        /// Retrieves the handle of the window whose class name and window name match
        ///   the specified strings (the function does not search child windows).  This
        ///   function does not perform a case-sensitive search.
        /// </summary>
        /// <param name="lpClassName">Address of a null-terminated string that specifies
        ///   the class name or is an atom that identifies the class-name string (an atom
        ///   is a 16-bit value that represents a string; see AddAtom).  This parameter
        ///   must be an atom if lpClassName consists only of digits because the function
        ///   interprets such a classname string as an atom. If this parameter is an atom,
        ///   it must have been added previously by using the GlobalAddAtom function.
        ///   The atom, a 16-bit value, must be in the low-order word of lpClassName;
        ///   the high-order word must be zero.  If this parameter is NULL, all class
        ///   names match.</param>
        /// <param name="lpWindowName">Address of a null-terminated string that specifies
        ///   the window name (the window's title).  If this parameter is NULL, all window
        ///   names match.</param>
        /// <returns>If the function succeeds, the return value is the handle of the window
        ///   that has the specified class name and window name.  If the function fails,
        ///   the return value is NULL.</returns>
        /// <remarks>This function performs a breadth-first search first for an
        ///   instance of a window with the specified class name.</remarks>
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        internal static extern int FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Changes the parent window of the specified child window.
        /// </summary>
        /// <param name="hWndChild">Handle of the child window.</param>
        /// <param name="hWndNewParent">Handle of the new parent window.  If this
        ///   parameter is NULL, the desktop window becomes the new parent window.
        ///   If this parameter is HWND_MESSAGE (defined as -3 in the Platform SDK
        ///   file winuser.h), the child window becomes a message-only window.</param>
        /// <returns>If the function succeeds, the return value is the handle
        ///   of the previous parent window.  If the function fails, the
        ///   return value is NULL.  To get extended error information, call
        ///   the GetLastError function.</returns>
        [DllImport("User32.dll", EntryPoint = "SetParent")]
        internal static extern int SetParent(int hWndChild, int hWndNewParent);

        /// <summary>
        /// Changes an attribute of the specified window.    The function also
        ///   sets the 32-bit (long) value at the specified offset into the extra
        ///   window memory.
        /// </summary>
        /// <param name="hWnd">Handle to the window and, indirectly, the class to
        ///   which the window belongs.</param>
        /// <param name="nIndex">Specifies the zero-based offset to the value
        ///   to be set. Valid values are in the range zero through the number of
        ///   bytes of extra window memory, minus four; for example, if you
        ///   specified 12 or more bytes of extra memory, a value of 8 would
        ///   be an index to the third 32-bit integer.</param>
        /// <param name="dwNewLong">New value of the attribute to be replaced.</param>
        /// <returns>If the function succeeds, the return value is the previous
        ///   value of this attribute. If the function fails, the return value is zero.
        ///   To get extended error information, call the GetLastError function.</returns>
        [DllImport("User32.dll", EntryPoint = "SetWindowLong")]
        internal static extern int SetWindowLong(int hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// Retrieves information about the specified window. The function also retrieves
        ///   the 32-bit (long) value at the specified offset into the extra window memory.
        /// </summary>
        /// <param name="hWnd">Handle to the window and, indirectly, the class to
        ///   which the window belongs.</param>
        /// <param name="nIndex">Specifies the zero-based offset to the value
        ///   to be set. Valid values are in the range zero through the number of
        ///   bytes of extra window memory, minus four.</param>
        /// <returns>If the function succeeds, the return value is the requested
        ///   value. If the function fails, the return value is zero. To get extended
        ///   error information, call GetLastError.</returns>
        ///  <remarks>
        ///  Callers should use the platform invoke declaration dependent on
        ///  the platform (32- vs. 64-bit), as with GetWindowLongPtr,
        ///  the 64-bit-only function on 64-bit applications to
        ///  compile their code into 32-bit and 64-bit binary files.
        ///  </remarks>
        [DllImport("User32.dll", EntryPoint = "GetWindowLong")]
        internal static extern int GetWindowLong(int hWnd, int nIndex);

        /// <summary>
        /// Changes the size, position, and Z order of a child, pop-up, or top-level window.
        ///   These windows are ordered according to their appearance on the screen.  The
        ///   topmost window receives the highest rank and is the first window in the Z order.
        /// </summary>
        /// <param name="hWnd">Handle to the window.</param>
        /// <param name="x">Specifies the new position of the left side of the window.</param>
        /// <param name="y">Specifies the new position of the top of the window.</param>
        /// <param name="cx">Specifies the new width of the window.</param>
        /// <param name="cy">Specifies the new height of the window.</param>
        /// <param name="repaint">Specifies whether the window is to be repainted.  If
        ///   this parameter is TRUE, the window receives a message.  If the parameter
        ///   is FALSE, no repainting of any kind occurs.  This applies to the client
        ///   area, the nonclient area (including the title bar and scroll bars),
        ///   and any part of the parent window uncovered as a result of the
        ///   window being moved.  When this parameter is FALSE, the application
        ///   must explicitly invalidate or redraw any parts of the window
        ///   and parent window that need redrawing.</param>
        /// <returns>If the function succeeds, the return value is nonzero.</returns>
        [DllImport("user32.dll", EntryPoint = "MoveWindow")]
        internal static extern int MoveWindow(int hWnd, int x, int y, int cx, int cy, bool repaint);

    }
}
