/// <summary>
/// Where an item selection comes from: a quest entry or item use.
/// </summary>
public enum EITEM_SELECT_TYPE
{
    E_IST_QUEST             = 0,        // 任务入口
    E_IST_ITEMUSE           = 1,        // 物品使用
}
