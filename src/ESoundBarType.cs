/// <summary>
/// In MenuScene, ESBT_BGSOUND marks the music bar and ESBT_SFX the effects bar.
/// </summary>
public enum ESoundBarType
{
	ESBT_BGSOUND,
	ESBT_SFX
}
