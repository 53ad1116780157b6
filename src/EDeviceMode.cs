/// <summary>
/// Stored by UserData as its int value: phone 0, tablet 1.
/// </summary>
public enum EDeviceMode
{
	EDM_PHONE,
	EDM_TABLET
}
