/*
 * Declares a callback whose only argument is the GradientSelect sender.
 */
namespace PriraFen.Controls
{
  public delegate void GradiendSelectEventHandler(GradientSelect sender);
}
