/*
 * Declares Win32 constants as decimal-valued enums, a blend struct laid out for native calls, and
 * gdi32 P/Invoke signatures for regions, device contexts and bit-block copies.
 */
namespace Win32
{
    using System;
    using System.Runtime.InteropServices;

    public enum LWA : int
    {
        COLORKEY = 1,
        ALPHA = 2
    }

    public enum WM : int
    {
        HOTKEY = 786,
        QUERYENDSESSION = 17,
        ENDSESSION = 22,
        LBUTTONDOWN = 513,
        LBUTTONUP = 514,
        RBUTTONDOWN = 516,
        RBUTTONUP = 517
    }

    /// <summary>
    /// Modifier flags combine with bitwise OR, e.g. ALT | CONTROL is 3.
    /// </summary>
    public enum MOD : int
    {
        ALT = 1,
        CONTROL = 2,
        SHIFT = 4,
        WIN = 8
    }

    /// <summary>
    /// Combine modes for CombineRgn, whose destination region must already exist.
    /// </summary>
    public enum RGN : int
    {
        AND = 1,
        OR = 2,
        XOR = 3,
        DIFF = 4,
        COPY = 5
    }

    public enum WS : int
    {
        THICKFRAME = 262144,
        DLGFRAME = 4194304,
        BORDER = 8388608,
        EX_TRANSPARENT = 32,
        EX_LAYERED = 524288,
        EX_NOACTIVATE = 134217728,
    }

    public enum BLT : int
    {
        /// <summary>
        /// OR-ing CAPTUREBLT with SRCCOPY also copies layered windows.
        /// </summary>
        SRCCOPY = 13369376,
        CAPTUREBLT = 1073741824,
    }

    public enum ULW : byte
    {
        ALPHA = 2,
    }

    public enum AC_SRC : byte
    {
        OVER = 0,
        ALPHA = 1,
    }

    /// <summary>
    /// Pack = 1 and the byte-backed AC_SRC make the struct exactly four bytes, matching the native
    /// layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BLENDFUNCTION
    {
        public AC_SRC BlendOp;                // 使用しない常に0(AC_SRC_OVER)
        public byte BlendFlags;               // 使用しない常に0
        public byte SourceConstantAlpha;      // 0が透明、255が不透明
        public AC_SRC AlphaFormat;            // AC_SRC_ALPHAの場合は32ビットBMPを使用する
    }

    public static class Gdi32
    {
        /// <summary>
        /// The returned handle must be released with DeleteObject.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);

        [DllImport("gdi32.dll")]
        public static extern int CombineRgn(IntPtr hrgnDest, IntPtr hrgnSrc1, IntPtr hrgnSrc2, RGN fnCombineMode);

        /// <summary>
        /// A DC made here is freed with DeleteDC.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hdc);        

        /// <summary>
        /// Returns the previously selected object, which should be selected back before the DC is
        /// deleted.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);        

        [DllImport("gdi32.dll")]
        public static extern IntPtr DeleteObject(IntPtr hObject);        

        [DllImport("gdi32.dll")]
        public static extern int DeleteDC(IntPtr hdc);

        [DllImport("gdi32.dll")]
        public static extern bool BitBlt(IntPtr hdc, int x, int y, int cx, int cy, IntPtr srcHdc, int x1, int y1, BLT dwRop);
    }
}
