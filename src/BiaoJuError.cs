/// <summary>
/// Server result codes for escorts. Only the first value is fixed, so the rest count up from 4100:
/// EXIST is 4101 and JIEBIAO_MAP is 4113. Inserting or reordering a member shifts every later code.
/// </summary>
enum BiaoJuError
{
    BIAOJU_ERROR_NONE = 4100,			//拉镖没有任何异常信息
    BIAOJU_ERROR_EXIST,			//已经拉过镖了.
	BIAOJU_ERROR_CREATE,			//镖物品创建失败.
    BIAOJU_ERROR_TIMES,		    //今天拉镖的次数已经用完.
    BIAOJU_ERROR_LINE,  			//需要的角色等级不符合.
	BIAOJU_ERROR_ITEM,			//物品不存在，不能开始运镖,提交镖.
    BIAOJU_ERROR_PRIZE,			//领取运镖奖励出错
    BIAOJU_ERROR_JIEBIAO,		//结镖出错了...
    BIAOJU_ERROR_LEVEL,          //镖的级别不对
	BIAOJU_ERROR_JIEBIAO_TIMEOUT,       //有人结时间过了
	BIAOJU_ERROR_JIEBIAO_TIMES,   	//次数不够了
	BIAOJU_ERROR_REFRSH_JIEBIAO, 	//刷新目标失败
	BIAOJU_ERROR_CREATE_JIEBIAO,		//创建结镖出错了
	BIAOJU_ERROR_JIEBIAO_MAP,		//需要在对应的地图
}
