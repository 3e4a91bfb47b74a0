/// <summary>
/// The first code is 1500, and the rest count up implicitly to INTERACTIVE_INVALID at 1507.
/// </summary>
public enum CombatError
{
    CanNotAttackYouself = 1500,   		// 不能pk自己
	CanNotFindTarget,   	                                    // 找不到pk者
	DuelRequestRefused,											// 玩家拒绝PK
	TooFarAway,													// 距离太远
	AlreadyInDuel,												// 玩家正在PK中
	PlayerIsBusy,												// 玩家当前正处于忙碌状态
    INTERACTIVE_TOO_FAR,                                        // 距离太远，无法交互
    INTERACTIVE_INVALID,                                        // 交互无效
}
