/// <summary>
/// Times-data results: 3600 OK, then use, buy and reset errors at 3601 to 3603.
/// </summary>
internal enum TimesDataError
{
	TimesData_OK = 3600,
	TimesData_ErrorUseTimes,
	TimesData_ErrorBuyTimes,
	TimesData_ErrorResetTimes
}
