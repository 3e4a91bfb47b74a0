/// <summary>
/// Result codes numbered in order from Seizes_Sucess at 2900 to Seizes_Inner_Error at 2912.
/// </summary>
internal enum SeizesError
{
	Seizes_Sucess = 2900,
	Seizes_GradeTime_NotFound,
	Seizes_Grade_NotFound,
	Seizes_SignUp_Times,
	Seizes_SignUp_Duplicate,
	Seizes_SignUp_Time,
	Seizes_SignUp_MaxPlayer,
	Seizes_Enter_NotStart,
	Seizes_Enter_NotSignup,
	Seizes_Enter_Time,
	Seizes_Enter_Time_Max,
	Seizes_Act_Not_Started,
	Seizes_Inner_Error
}
