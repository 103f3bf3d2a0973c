/// <summary>
/// Holds the store's message for asking clips of an unbought weapon.
/// </summary>
public class GameStringR {
	public static string cantBuyBullet = "BUY THIS WEAPON FIRST";
}
