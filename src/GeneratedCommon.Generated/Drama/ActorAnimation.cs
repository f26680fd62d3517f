/*
 * Lists the animation styles an actor can use: none, fade, slide.
 */
namespace GeneratedCommon.Drama
{
  public enum ActorAnimation
  {
    None = 0,
    Fade = 1,
    Slide = 2
  }
}
