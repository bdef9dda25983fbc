/* Same as flash.ui.Keyboard, with the key numbers of KeyManager (Unity KeyCode values) */
public static class Keyboard
{
	public const int BACKSPACE = 8;
	public const int ENTER = 13;
	public const int SPACE = 32;
	public const int HOME = 278;
}
