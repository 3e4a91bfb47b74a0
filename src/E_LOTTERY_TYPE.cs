/// <summary>
/// Implicit values 0 to 5 in the order written.
/// </summary>
public enum E_LOTTERY_TYPE
{
	COIN_LOTTERY_FIVE,		// 铜钱（不绑）抽5下
	CASH_LOTTERY_ONE,		// 元宝单抽
	CASH_LOTTERY_MORE,		// 元宝10连抽
	CASH_LOTTERY_ITEM,		// 道具单抽
	CASH_LOOTERY_ITEM_MORE,	// 道具10连抽
	DESTINY_LOOTERY_ITEM,	// 道具命定抽
}
