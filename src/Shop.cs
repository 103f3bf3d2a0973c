public class Shop {
	// takes count * price when the coins cover it and returns count; else takes nothing and returns 0
	public static int Buy (int count, int price) {
		PlayerRManager player = PlayerRManager.player;
		if (player.coins < count * price) {
			return 0;
		}
		player.setCoins (player.coins - count * price);
		return count;
	}
}
