/// <summary>
/// Chat channels, as the chat handler takes them (numbers): the system channel.
/// </summary>
public static class ChatType
{
    public const uint ChatType_System = 1;
}
