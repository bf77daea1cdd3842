/// <summary>
/// The game state GamePlayManager holds: Play while the dog is in play, GameOver once the level has
/// failed or the dog has died.
/// </summary>
public enum eGAME_STATE
{
	Play,
	GameOver
}
