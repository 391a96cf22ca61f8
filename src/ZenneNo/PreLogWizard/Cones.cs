/*
 * Internal enum of two cones; Nova is 0 and so the default value.
 */
namespace ZenneNo.PreLogWizard
{
  enum Cones
  {
    Nova,
    Nova15
  }
}
