/// <summary>
/// Names common game concepts with explicit values 0 through 51. eCount takes 52 implicitly, one
/// past the last explicit member, so it equals the number of names before it. eTalismanUpgrade and
/// eGangInstance follow at 53 and 54, after that count, so anything bounded by eCount leaves them
/// out.
/// </summary>
public enum CommonName
{
    eExp = 0,
    eHuoli = 1,
    eHonor = 2,
    eTitle = 3,
    eTeam =  4,
    eMount = 5,
    eTalisman = 6,
    eHairStyle = 7,
    eCloth    = 8,
    eGang    = 9,
    eGangExp    = 10,
    eGangMoney    = 11,
    eGangContribute    = 12,
    eGangList    = 13,
    eGangCreate    = 14,
    eGangLevelUp    = 15,
    eGangTraining    = 16,
    eGangSacfifice    = 17,
    eDye    = 18,
    eTime    = 19,
    eLevel    = 20,
    eCharacter    = 21,
    eBag    = 22,
    eSpell    = 23,
    eEquip    = 24,
    eTalent    = 25,
    ePet    = 26,
    eSocial    = 27,
    eMail    = 28,
    eConfig    = 29,
    eVender    = 30,
    eShop    = 31,
    eMapDoor    = 32,
    eBabelDoor    = 33,
    eGangLevel = 34,
    eGangName = 35,
    eGangMaster = 36,
    eGangNumber = 37,
    eBabel    = 38,
    eGangCombat    = 39,
    eHuangQuest    = 40,
    eGangAll    = 41,
    eHuoliRemain    = 42,
    eHonorGet    = 43,
    eFSell    = 44,
    eSFSell    = 45,
    eStrength = 46,      //强化
    eFuWen  = 47,        //符文
    eOther = 48,         //其它级别apply时使用
    eAll = 49,           //全体
    eWaitingDel = 50,    //等待删除的物品
    eFriend = 51,        //好友信息
    eCount,
    eTalismanUpgrade,
    eGangInstance
}
