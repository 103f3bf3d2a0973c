/// <summary>
/// ModeRManager saves the mode as its integer, so the order of these members matters.
/// </summary>
public enum GameMode {
	CompetitiveMode, BreakBomb, HostageRescue
}
