// the round's result, set by the gameplay
public class GameRManager {
	public bool bGameOver = false;
	public bool bWin = false;
}
