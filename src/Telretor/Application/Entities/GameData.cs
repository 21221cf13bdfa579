namespace Telretor.Application.Entities
{
	/// <summary>
	/// Game-wide data: the store item being traded, whose colour gives PlateDecoration4 its hue.
	/// </summary>
	public static class GameData
	{
		public static Node currentTradeItem;
	}
}
