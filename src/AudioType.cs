/// <summary>
/// The categories of sound, each with its own volume in the AudioManager.
/// </summary>
public enum AudioType
{
    Effects,
    Music
}
