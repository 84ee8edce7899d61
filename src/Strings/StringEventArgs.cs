/*
 * Event data carrying one string, fixed at construction and exposed through the get-only Value.
 */
#region Using Directives

using System;

#endregion

namespace RALDAREN.Strings
{
public class StringEventArgs : EventArgs
{
  #region Members

  private string _value;

  #endregion

  public StringEventArgs( string value )
  {
    this._value = value;
  }

  public string Value { get { return this._value; } }
}
}
