/// <summary>
/// Holds the gameplay's sound resources, set by GameSoundResR's Awake.
/// </summary>
public class GamePlayR {
	public static GameSoundResR gameSoundResPlay;
}
