/// <summary>
/// Word-game answers; the payphone test fills them in declared order.
/// </summary>
public enum eMadLibs
{
	LoverName,
	LoverLocation,
	LarryClothing,
	LoverClothing,
	LarryVideo,
	LarryBody,
	LoverObject,
	LoverBody,
	LoverTogether
}
