/*
 * Gain steps run 1-2-5 per decade; their underlying values are 0 to 9, not the gains.
 */
namespace ZenneNo
{
  public enum Gain
  {
    G1,
    G2,
    G5,
    G10,
    G20,
    G50,
    G100,
    G200,
    G500,
    G1000
  }
}
