/*
 * Win32 keyboard window message codes, for comparing with incoming message ids.
 */
namespace CyneDor
{
    public class WM
    {
        public static int WM_KEYDOWN = 0x0100;
        public static int WM_KEYUP = 0x0101;
        public static int WM_CHAR = 0x0102;

    }  
}
