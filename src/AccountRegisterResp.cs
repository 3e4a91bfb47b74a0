/// <summary>
/// The login server's answer to an account registration.
/// </summary>
public class AccountRegisterResp
{
    public enum ReturnCode : uint
    {
        Success = 0,
        Account_Exit = 1,
        eAccValidErr_AccChar = 2,
        eAccValidErr_PwdChar = 3,
        DataBase_Error = 4,
    }

    public ReturnCode RespCode;
    public uint AccountID;
    public ulong AccountToken;

    /// <summary>The code, then the new account's id and token when it succeeded.</summary>
    public void PacketToStruct(NetPacket packet)
    {
        packet.Read(out RespCode);
        if (RespCode == ReturnCode.Success)
        {
            packet.Read(out AccountID);
            packet.Read(out AccountToken);
        }
    }
}
