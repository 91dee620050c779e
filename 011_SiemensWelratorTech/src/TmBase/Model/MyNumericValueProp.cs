/*
 * Models a numeric property with optional lower and upper bounds held as expressions. The bounds
 * serve two roles: as raw expressions they join the dependency map so changes to them are watched,
 * and through IValueRangeData they are evaluated to concrete values. GetService hands out the
 * wrapped TfProperty to callers asking for a type it implements. A subclass adds a scale factor,
 * and a small standalone class carries just a scale factor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Siemens.Welrator.Tech.Framework;
using Siemens.Welrator.Tech.TechModules;
using Siemens.Welrator.Tech.TmBase.Utilities;

namespace Siemens.Welrator.Tech.TmBase.Model
{
  internal class MyNumericValueProp<T> : MyProp<T>, IMyNumericValueProp, IValueRangeData, IServiceProvider
  {
    private UIDependantProperty.ExpressionProp<IComparable> m_MinValue;
    private UIDependantProperty.ExpressionProp<IComparable> m_MaxValue;

    public MyNumericValueProp(ITfProperty tfProperty, ITfPropertyContainer context)
      : base(tfProperty, context) {
    }

    /// <summary>
    /// WhereNotNull skips unset bounds, so a value-range dependency is registered only for MinValue
    /// or MaxValue where one is assigned.
    /// </summary>
    protected override Dictionary<LambdaExpression, ChangeType> GetExpressionsToDetectDependancies() {
      // add min and max values
      return base.GetExpressionsToDetectDependancies().Concat(new Expression<Func<IComparable>>[] {MinValue, MaxValue}.WhereNotNull()
                                          .ToDictionary(e => (LambdaExpression)e, e => ChangeType.ValueRange));
    }

    #region IMyNumericValueProp members

    public Expression<Func<IComparable>> MinValue {
      get {
        return m_MinValue;
      }
      set {
        m_MinValue = value;
      }
    }

    IComparable IValueRangeData.MinValue {
      get {
        // Evaluates the bound expression through Compiled(); when no bound was assigned this
        // yields null instead of a value.
        return m_MinValue != null ? m_MinValue.Compiled() : null;
      }
    }

    public Expression<Func<IComparable>> MaxValue {
      get {
        return m_MaxValue;
      }
      set {
        m_MaxValue = value;
      }
    }

    IComparable IValueRangeData.MaxValue {
      get {
        return m_MaxValue != null ? m_MaxValue.Compiled() : null;
      }
    }

    public bool MinExclusive { get; set; }

    public bool MaxExclusive { get; set; }
    #endregion

    /// <summary>
    /// Returns the wrapped property only when it is an instance of the requested type. For example,
    /// asking for ITfProperty returns it, while asking for an interface it does not implement
    /// returns null.
    /// </summary>
    public object GetService(Type serviceType) {
      if (!serviceType.IsInstanceOfType(TfProperty)) {
        return null;
      }
      return TfProperty;
    }
  }

  internal class MyScaledValueProp<T> : MyNumericValueProp<T>, IScaledDisplayValue
  {
    public MyScaledValueProp(ITfProperty tfProperty, ITfPropertyContainer context)
      : base(tfProperty, context) {
    }

    public double ScaleFactor { get; set; }
  }

  /// <summary>
  /// Holds a fixed scale factor that is set once in the constructor and cannot be changed
  /// afterwards.
  /// </summary>
  internal class ScaledDisplayValue : IScaledDisplayValue
  {
    public ScaledDisplayValue(double scaleFactor) {
      ScaleFactor = scaleFactor;
    }
    public double ScaleFactor { get; }
  }
}
