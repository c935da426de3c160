using System.Runtime.InteropServices;

namespace CyneDor
{
    public class HelperFun
    {
        public const int VK_TAB = 0x09;		// TAB key
        public const int VK_SHIFT = 0x10;		// SHIFT key
        public const int VK_CONTROL = 0x11;		// CTRL key
        public const int VK_MENU = 0x12;		// ALT key
        public const int VK_PAUSE = 0x13;		// PAUSE key
        public const int VK_CAPITAL = 0x14;		// CAPS LOCK key

        [DllImport("user32.dll")]
        public static extern int GetKeyboardState(byte[] pbKeyState);
        
        static byte[] keyboard = new byte[256];

        public static bool KeyBoardStat(int nKey)
        {
            // The shared buffer is refilled on every call.
            GetKeyboardState(keyboard);
            // Only the high "pressed" bit of the byte counts; the low toggle bit is ignored.
            return (keyboard[nKey] & 0x80) != 0;
        }

        public static bool IsCtrlPressed()
        {
            // These helpers read the live modifier state, not the state of the current message.
            return ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) != 0);
        }

        public static bool IsAltPressed()
        {
            return ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Alt) != 0);
        }

        public static bool IsShitPressed()
        {
            return ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) != 0);           
        }
        
    }
}
