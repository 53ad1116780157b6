/// <summary>
/// Three sound kinds, numbered 0 to 2 in declared order.
/// </summary>
public enum ESoundType
{
	EST_NEXT,
	EST_BACK,
	EST_BLOCK
}
