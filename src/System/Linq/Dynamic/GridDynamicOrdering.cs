/*
 * Provides a base class whose ToString lists every public instance property as Name=value, and a
 * holder pairing an ordering selector expression with its sort direction.
 */
using System.Linq.Expressions;
using System.Reflection;
using System.Text;

namespace System.Linq.Dynamic
{
  public abstract class DynamicClass
  {
    public override string ToString()
    {
      PropertyInfo[] props = this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
      StringBuilder sb = new StringBuilder();
      sb.Append("{");
      for (int i = 0; i < props.Length; i++)
      {
        if (i > 0) sb.Append(", ");
        sb.Append(props[i].Name);
        sb.Append("=");
        // A null property value appends nothing, giving just "Name=".
        sb.Append(props[i].GetValue(this, null));
      }
      sb.Append("}");
      return sb.ToString();
    }
  }

  internal class DynamicOrdering
  {
    public Expression Selector;
    public bool Ascending;
  }
}
