/// <summary>
/// Spell constants, including a 100 ms tolerance for flying spells, a default activation action and
/// a target distance correction.
/// </summary>
public class SpellDef
{
    // 命中
    public const uint ACCURACY = 100;

    //面块检测容错时间100ms
    public const uint FLY_SPELL_TOLERENCE_MS = 100;

	public const uint DEFAULT_ACTIVE_EFFECT = 20;	//默认的激活动作编号

	public const float SPELL_TARGET_DISTANCE_FRONT = 10f;	//攻击距离修正值	

	public const uint SPELL_ID_REPAIR_BIAOJU = 20;  //修复镖局技能
}
