/// <summary>
/// Investment result codes with explicit values from 2200 to 2208, without gaps.
/// INVESTMENT_ERR_SUCCESS, 2200, is the only member named as a success.
/// </summary>
internal enum InvestmentError
    {
        INVESTMENT_ERR_SUCCESS = 2200,//投资成功
        INVESTMENT_ERR_HAS_INVEST = 2201,//已经投资过
        INVESTMENT_ERR_NO_INVESTMENT = 2202,//活动未开启或已经结束
        INVESTMENT_ERR_NOT_ENOUGH_GOLD = 2203,//元宝不足
        INVESTMENT_ERR_NO_INVESTMENT_BACK = 2204,//没有可领取的回馈
        INVESTMENT_ERR_PLAYER_NO_INVESTMENT = 2205,//尚未投资
        INVESTMENT_ERR_PLAYER_NOT_ENOUGH_LEVEL = 2206,//等级不足
        INVESTMENT_ERR_PLAYER_NOT_ENOUGH_DAYS = 2207,//时间不足
        INVESTMENT_ERR_PLAYER_HAST_INVESTMENT_BACK = 2208,//已经领取过回馈
    }
