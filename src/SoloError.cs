/// <summary>
/// Solo result codes: 3900 success, then five more codes numbered 3901 to 3905.
/// </summary>
internal enum SoloError
{
	Solo_Sucess = 3900,
	Solo_Distance,
	Solo_Refuse,
	Solo_Target_Soloing,
	Solo_Self_Soloing,
	Solo_Map_Identical
}
