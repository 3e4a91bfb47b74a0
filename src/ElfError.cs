/// <summary>
/// Elf result codes counting up from 3200 with no gaps; Elf_Success is 3200, and
/// ELF_NOT_START_FETTER, the sixteenth member, is 3215.
/// </summary>
enum ElfError
{
    Elf_Success = 3200,
    Elf_Config_error,
    Elf_Not_Exist,
    Elf_Item_Not_Enough,
    Elf_Level_Max,
    Elf_Phase_Max,
    Elf_Star_Max,
    Elf_Is_Expired,
    Elf_Is_Not_Active,
    Elf_Gold_Not_Enough,
    Elf_Other_Error,
    ELF_FETTER_START_SUCC,         // 星阵启用成功
    ELF_FETTER_SLOT_LOCK,          // 星阵位置已开启
    ELF_FETTER_PHASE_LIMIT,
    ELF_FETTER_STOP_SUCC,          // 星阵处于非激活状态
    ELF_NOT_START_FETTER,         // 未启动此星阵
}
