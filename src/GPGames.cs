/// <summary>
/// Holds compile-time string constants for the slot achievements (diamond, bars, seven) and the
/// total-winnings leaderboard, so these IDs are referenced by name rather than repeated as
/// literals.
/// </summary>
public static class GPGames {
	public const string achievement_triple_diamond="ACHIEVEMENT_TRIPLE_DIAMOND_ID_PLACEHOLDER";
	public const string achievement_triple_bar="ACHIEVEMENT_TRIPLE_BAR_ID_PLACEHOLDER";
	public const string leaderboard_total_winnings="LEADERBOARD_TOTAL_WINNINGS_ID_PLACEHOLDER";
	public const string achievement_seven="ACHIEVEMENT_SEVEN_ID_PLACEHOLDER";
	public const string achievement_single_bar="ACHIEVEMENT_SINGLE_BAR_ID_PLACEHOLDER";
	public const string achievement_double_bar="ACHIEVEMENT_DOUBLE_BAR_ID_PLACEHOLDER";
}
