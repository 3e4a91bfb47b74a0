/// <summary>
/// Explicit values 0 to 3. E_DS_NORMAL is the default.
/// </summary>
public enum EDEMISE_STATUS
{
    E_DS_NORMAL         = 0,        //不在继位流程中
	E_DS_CANCEL         = 1,        //取消继位中
	E_DS_SUCCESS        = 2,        //继位中
	E_DS_SYSTEM_NORMAL  = 3,        // 接位超时系统主持进入正常阶段
}
