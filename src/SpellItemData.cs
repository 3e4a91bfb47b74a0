/*
 * Holds one spell's UI list state: its ids, level, quality and stage, its lock, activation, use
 * and career flags, and a sort key.
 */
using ZalleVik;

public class SpellItemData : UIItemData
{
    public uint id = 0;
    public uint nextId;
    public uint star = 0;    //技能等级
    public uint quality = 0;  //技能品质
    public uint stage;  //技能阶数
    public bool locked = false;
    public bool isActived = false;
    public bool isUsed = false;
    public uint sortLevel = 0;
    public uint idTemp;
	public bool isCareerSpell = false;	//是否为职业技能
}
