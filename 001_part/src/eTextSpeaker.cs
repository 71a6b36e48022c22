/// <summary>
/// Who speaks a line, passed along with each line to ShowSpeakerText.
/// </summary>
public enum eTextSpeaker
{
	Narrator,
	Larry
}
