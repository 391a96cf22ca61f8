/*
 * Internal logging states; Waiting is 0 and so the default value.
 */
namespace ZenneNo
{
  enum LoggingState
  {
    Waiting,
    Armed,
    ErrorChecking,
    Graphing,
  }
}
