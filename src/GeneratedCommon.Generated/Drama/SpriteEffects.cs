/*
 * Flags that combine, so 3 means both flips, and 0 means no effect.
 */
using System;

namespace GeneratedCommon.Drama
{
  [Flags]
  public enum SpriteEffects
  {
    FlipHorizontally = 1,
    FlipVertically = 2
  }
}
