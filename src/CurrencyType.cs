/// <summary>
/// Numbering starts at 1. eCurrencyNum and eExp are both 27, so a switch cannot have cases for
/// both, and ToString for 27 may print either name.
/// </summary>
public enum CurrencyType
{
    eSilver = 1,                    //金铜钱(不绑定)
    eBindSilver = 2,              //金铜钱(绑定)
    eGold = 3,                      //元宝
    eBindGold = 4,                //金元宝
    eHonor = 5,                     //荣耀
    eGangContribute = 6,         //帮贡
    eCharm = 7,                   //魅色
    eReputation = 8,              //声望
    eSchool = 9,                  //门派贡献度
    eLoyalty = 10,                  //忠诚值
    eExploit = 11,                  //功勋
    eItemExp = 12,                  //道具经验池 (不用了）
    eCrystal = 13,                  //晶石
    eEnergy = 14,                  //门派精力值
    eSiezeScore = 15,              //攻防积分
    eMedicineDisasterScore = 16,    // 瘟疫积分
    eLowGist = 17,                  //初级灵石
    eMidGist = 18,                  //中级灵石
    eHighGist = 19,                 //高级灵石
    eSuperGist = 20,                //顶级灵石
    eTigerMoney = 21,               // 寅虎积分
    eBlessMoney = 22,               // 带出场中的祝福福袋
    eActivityPoints = 23,           // 活动积分
    eActivityMoney = 24,            // 活动货币
    eInscription = 25,              // 铭文
    eTournmentPoints = 26,          // 金玉临临满堂之竞技英豪比武积分
    /// <summary>
    /// Shares 27 with eExp below. It is not one past the last currency; eCurrencyEnd (30) is.
    /// </summary>
    eCurrencyNum = 27,              // 根据服务器的协议。下面所有的都向后移动一位
    eExp = 27,                      // 静思积累的经验
    eCoursePoints = 28,             // 经验毕业的所需和考核积分
    eLuckyTurnScore = 29,           // 幸运转盘积分
    /// <summary>
    /// Upper bound after eLuckyTurnScore (29), not a currency itself.
    /// </summary>
    eCurrencyEnd = 30,
}
