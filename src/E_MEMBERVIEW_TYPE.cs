/// <summary>
/// Explicit values 0 to 2.
/// </summary>
public enum E_MEMBERVIEW_TYPE
{
    E_MVT_NORMAL = 0,      // 工会管理界面
    E_MVT_OTHERGANG = 1,   // 行会预览其他行会信息
    E_MVT_DEMISE =2,       //继位
}
