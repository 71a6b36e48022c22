/// <summary>
/// Adds nothing to VerbOverrideBase; its behaviour is wholly the base class's.
/// </summary>
public class VerbOverrideTasteSmell : VerbOverrideBase
{
}
