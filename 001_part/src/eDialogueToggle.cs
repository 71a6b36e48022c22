/// <summary>
/// Dialogue modes; TextDisplay shows blank subtitle text only in VoiceOnly.
/// </summary>
public enum eDialogueToggle
{
	VoicedSubtitles,
	SubtitlesOnly,
	VoiceOnly
}
