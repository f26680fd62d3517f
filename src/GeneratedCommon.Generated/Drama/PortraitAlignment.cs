/*
 * Lists portrait placement options, with Right as the default 0.
 */
namespace GeneratedCommon.Drama
{
  public enum PortraitAlignment
  {
    Right = 0,
    Left = 1,
    Center = 2
  }
}
