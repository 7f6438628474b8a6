/*
 * An empty Web Forms control that acts as a naming container.
 */
using System.Web.UI;

namespace JTemplateTest.Controls.JQuery
{
  public class BasicItemTemplate : Control, INamingContainer
  {
  }
}
