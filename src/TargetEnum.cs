/// <summary>
/// Lists five targets, in order: Height, Distance, PanX, PanY and Pivot.
/// </summary>
public enum TargetEnum
{
	Height,
	Distance,
	PanX,
	PanY,
	Pivot
}
