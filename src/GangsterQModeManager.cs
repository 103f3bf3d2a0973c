// competitive mode: the enemies' count (2 at least) and their AI (0 to 100)
public class GangsterQModeManager {
	public static int eCount = 4;
	public static int ai = 50;
}
