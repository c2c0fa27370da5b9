/// <summary>
/// Lists four mouse input codes: None, ScrollWheel, X and Y.
/// </summary>
public enum MouseCodeEnum
{
	None,
	ScrollWheel,
	X,
	Y
}
