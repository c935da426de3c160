/*
 * Binds one key and modifier combination to a callback: CanInvoke tests a pressed key, and Invoke
 * runs the callback.
 */
using AnimationTimeShaftControlLib.Utils;
using System.Windows.Input;

namespace AnimationTimeShaftControlLib.Items
{
	internal class HotkeyHandleItem
	{
		private Key hotkey;

		private ModifierKeys modifierKeys;

		private HandleHotkeyInvoked handleHotkeyInvoked;

		public HotkeyHandleItem(Key hotkey, ModifierKeys modifierKeys, HandleHotkeyInvoked handleHotkeyInvoked)
		{
			this.hotkey = hotkey;
			this.modifierKeys = modifierKeys;
			this.handleHotkeyInvoked = handleHotkeyInvoked;
		}

		public bool CanInvoke(Key key)
		{
			// Modifiers must match exactly and are read from the current keyboard state rather
			// than from an event, so Ctrl+Shift+S does not match an item registered for Ctrl+S.
			if (this.hotkey == key && Keyboard.Modifiers == modifierKeys)
			{
				return true;
			}

			return false;
		}

		public void Invoke()
		{
			handleHotkeyInvoked.Invoke();
		}
	}
}
