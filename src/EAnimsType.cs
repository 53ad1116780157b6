/// <summary>
/// An enum without members; only its default value 0 exists.
/// </summary>
public enum EAnimsType
{
}
