/// <summary>
/// Chooses between two views: wing view 0, equipment view 1.
/// </summary>
public enum SelectViewType
{
	WingView,
	EquipView
}
