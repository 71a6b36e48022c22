/*
 * Platforms a MainForm can be opened for; the name becomes its title.
 */
namespace UniShareCore
{
    public enum PlatformType
    {
        Facebook,
        Twitter,
        Sell,
    }
}
