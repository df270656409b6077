// Stand-in for Unity's UI package: the Image, Text and Button components that the game's HUD uses,
// with only the members that the game calls. Nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
	}

	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour
	{
	}
}
