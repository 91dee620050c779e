/*
 * Describes one choice in an option list: its value, a text ID and an optional condition
 * expression. Only the condition can change after construction.
 */
using System;
using System.Linq.Expressions;

namespace Siemens.Welrator.Tech.TmBase.Model
{
  internal class Option
  {
    public Option(IConvertible value, string textID, Expression<Func<bool>> condition = null) {
      Condition = condition;
      Value = value;
      TextID = textID;
    }
    public IConvertible Value { get; private set; }
    public string TextID { get; private set; }
    public Expression<Func<bool>> Condition { get; set; }
  }
}
