/// <summary>
/// Starts at 1; implicit values 2 to 8 follow, so E_BIAOJU_FINISH is 8.
/// </summary>
enum EBiaoJuState
{
    E_BIAOJU_FREE = 1,              //普通镖
    E_BIAOJU_UNDER_ATTACK,          //被击杀镖
    E_BIAOJU_PROTECT,               //保护镖
    E_BIAOJU_GOD,                   //天镖
    E_BIAOJU_TIMEOUT,               //超时而已
    E_BIAOJU_BREAKDOWN,             //镖打损了
    E_BIAOJU_STILLHUNT,              //顺利的击杀镖
    E_BIAOJU_FINISH,                // 镖完成了
}
