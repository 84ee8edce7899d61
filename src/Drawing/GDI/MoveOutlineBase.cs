/*
 * Abstract base for an outline tied to a device-context handle, holding a line width, a resize
 * mode and a pending offset. Callers set Offset, then call the public ApplyOffset(), which
 * forwards the stored offset to the subclass's abstract overload.
 */
#region Using Directives

using System;

using System.Drawing;

#endregion

namespace RALDAREN.Drawing.GDI
{
public abstract class MoveOutlineBase : ReversibleObjectBase, IMoveOutline
{
  #region Members

  private int _line_width;
  private ResizeMode _mode;
  private PointF _offset;

  #endregion

  #region Abstracts
  
  /// <summary>
  /// Subclasses decide how the offset moves the outline; the base only stores it and hands it over.
  /// </summary>
  protected abstract void ApplyOffset( PointF offset );

  #endregion

  #region (Con/De)structors

  protected MoveOutlineBase( IntPtr hDC, ResizeMode mode )
    : base( hDC )
  {
    // Starts at width 1 with a zero offset, so calling ApplyOffset() before setting Offset passes
    // (0, 0).
    this._line_width = 1;
    this._mode = mode;
    this._offset = new PointF( 0, 0 );
  }

  /// <summary>
  /// The copy takes line width, mode and offset from the source.
  /// </summary>
  protected MoveOutlineBase( MoveOutlineBase obj )
    : base( obj )
  {
    this._line_width = obj._line_width;
    this._mode = obj._mode;
    // PointF is a struct, so later changes to this copy's offset leave the source's untouched.
    this._offset = obj._offset;
  }

  #endregion

  public int LineWidth { get { return this._line_width; } set { this._line_width = value; } }
  public ResizeMode Mode { get { return this._mode; } set { this._mode = value; } }
  public PointF Offset { get { return this._offset; } set { this._offset = value; } }

  #region Public interface

  public void ApplyOffset()
  {
    this.ApplyOffset( this._offset );
  }

  #endregion
}
}
