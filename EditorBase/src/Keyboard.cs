using System.Windows.Forms;

namespace EditorBase
{
	public class Keyboard
	{
		//---------------------------------------------------------------
		// Public methods
		//---------------------------------------------------------------
		public static KeyStates GetKeyState(Keys key)
		{
			// Flags combine, so a key can be both Down and Toggled; IsKeyDown and IsKeyToggled
			// mask one bit each.
			KeyStates state=KeyStates.None;

			short retVal=Module1.GetAsyncKeyState((int)key);

			//If the high-order bit is 1, the key is down 
			//otherwise, it is up.
			if ((retVal&0x8000)==0x8000) 
				state=KeyStates.Down;

			//If the low-order bit is 1, the key is toggled.
			if ((retVal&1)==1)
				state|=KeyStates.Toggled;

			return state;
		}

		public static bool IsKeyDown(Keys key)
		{
			return (KeyStates.Down == (GetKeyState(key) & KeyStates.Down));
		}

		public static bool IsKeyToggled(Keys key)
		{
			return (KeyStates.Toggled == (GetKeyState(key) & KeyStates.Toggled));
		}
	}
}
