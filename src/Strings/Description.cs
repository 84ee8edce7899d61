/*
 * Sealed, concrete description with a name and short and long texts; every constructor forwards to
 * DescriptionBase, which fills omitted texts with empty strings.
 */
#region Using Directives


#endregion

namespace RALDAREN.Strings
{
public sealed class Description : DescriptionBase
{
  #region (Con/De)structors

  public Description( string name ) 
    : base( name ) { }

  public Description( string name, string long_description ) 
    : base( name, long_description ) { }

  public Description( string name, string short_description, string long_description ) 
    : base( name, short_description, long_description ) { }

  public Description( IDescription obj )
    : base( obj ) { }

  #endregion

  #region Abstracts
  
  /// <summary>
  /// Clone() on the base returns this, built through the IDescription constructor from this
  /// instance's three strings.
  /// </summary>
  protected override object GetCopy() { return new Description( this ); }

  #endregion
}
}
