/// <summary>
/// Explicit 36. Values of the property are 0, 1 or 2, as the inline comment describes.
/// </summary>
public enum Custom_Creature_Property
{
    QuestState = 36,    // 0: 没有任务; 1: 带有任务; 2: 正在参与任务 
}
