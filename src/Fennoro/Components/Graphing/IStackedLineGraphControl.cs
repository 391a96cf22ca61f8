/*
 * Adds a screen location to a stacked line graph that is also a graph control.
 */
using System.Drawing;
using System.Windows.Forms;
using GraphingCore;

namespace Fennoro.Components.Graphing
{
  public interface IStackedLineGraphControl : IStackedLineGraph, IGraphControl
  {
    Point ScreenLocation { get; }
  }
}
