/*
 * Event data carrying a rectangle plus a Cancel flag that handlers can set and the raiser can read
 * back after the event.
 */
#region Using Directives


using System.Drawing;

#endregion

namespace RALDAREN.Drawing
{
public class RectangleF_CancelEventArgs : RectangleF_EventArgs
{
  #region Members

  private bool _cancel;

  #endregion

  #region (Con/De)structors
  
  /// <summary>
  /// Cancel starts false, so the action is cancelled only if a handler sets it.
  /// </summary>
  public RectangleF_CancelEventArgs( RectangleF rect ) 
    : this( rect, false ) { }

  public RectangleF_CancelEventArgs( RectangleF rect, bool cancel ) 
    : base( rect )
  {
    this._cancel = cancel;
  }

  #endregion

  #region Public interface

  public bool Cancel { get { return this._cancel; } set { this._cancel = value; } }

  #endregion
}
}
