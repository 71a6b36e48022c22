/// <summary>
/// Keys of GameVariables, which verb conditions compare and verb actions set as text.
/// </summary>
public enum eGameVariable
{
	MuggersAlleyLeft,
	CurrentSceneName,
	TotalMoney,
	BottleWithCivet,
	BottleWithJasmine,
	BottleWithAmbergris,
	BottleWithVodka,
	BreathSprayUses,
	PayphoneRinging,
	DialedNumber,
	MadlibsQuestionNumber
}
