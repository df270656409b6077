public class Constants
{
	// The app's store id, used in the market link.
	public const string PACKAGE_NAME = "com.gamesgraphicsandmedia.tankertruck";
}
