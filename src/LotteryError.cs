/// <summary>
/// Lottery result codes. LOTTERY_ERROR_OK is set to 4700, and every later member takes the previous
/// value plus one, so LOTTERY_ERROR_UNKNOWN is 4710 and LOTTERY_ERROR_TORTOISE_NOT_FIND_ITEM is
/// 4713. Inserting a member anywhere shifts every code below it.
/// </summary>
internal enum LotteryError
    {
        LOTTERY_ERROR_OK = 4700,
        LOTTERY_ERROR_DRAGON_NOT_ON_LIST,                         // 金龙没抽中
        LOTTERY_ERROR_DRAGON_NOT_ENOUGH,                          // 探宝符不足
        LOTTERY_ERROR_NOT_ENOUGH_MONEY,                           // 金币不足
        LOTTERY_ERROR_INVENTORY_NOT_ENOUGH,                       // 背包不足
        LOTTERY_ERROR_CREATE_ITEM_ERROR,                          // 生成物品出错
        LOTTERY_ERROR_DRAGON_RESET_ERROR,                         // 龙金旁福的表格配错了
        LOTTERY_ERROR_TIGER_NO_ACTIVITY,               // 没有活动
        LOTTERY_ERROR_TIGER_NO_REWARD,                    // 没有奖励
        LOTTERY_ERROR_TIGER_NOT_FIND_ITEM,                 // 找不到道具
        LOTTERY_ERROR_UNKNOWN, // 未知错误
        LOTTERY_ERROR_TORTOISE_NO_ACTIVITY,               // 没有活动
        LOTTERY_ERROR_TORTOISE_NO_REWARD,                    // 没有奖励
        LOTTERY_ERROR_TORTOISE_NOT_FIND_ITEM,                 // 找不到道具
    }
