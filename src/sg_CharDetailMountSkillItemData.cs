/// <summary>
/// Row data naming one mount skill for the character detail skill grid.
/// </summary>
public class sg_CharDetailMountSkillItemData : ZalleVik.UIItemData
{
	public uint nSkillId;
}
