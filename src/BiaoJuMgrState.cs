/// <summary>
/// Manager phases, numbered 0 to 2 in the order written. Reordering them changes the stored values.
/// </summary>
enum BiaoJuMgrState
{
    E_BIAOJU_MGR_STATE_ACCEPT,         //接取镖
    E_BIAOJU_MGR_STATE_YUNBIAO,        //运镖
    E_BIAOJU_MGR_STATE_COMMIT,          //交镖
}
