/// <summary>
/// A scene's phase: transitioning in, in, or transitioning out.
/// </summary>
public enum eSceneState
{
	TransitionIn,
	In,
	TransitionOut
}
