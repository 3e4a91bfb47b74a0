/// <summary>
/// What a function NPC (NpcPrototype.extValue) opens: the voice recognition game, the guessing game.
/// </summary>
public enum eNpcExtValue
{
    eNEV_VoiceRecognition = 1,
    eNEV_Guess = 2,
}
