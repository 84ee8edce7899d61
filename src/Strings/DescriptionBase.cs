/*
 * Holds a name plus short and long description strings behind public properties whose setters
 * ignore writes while the read-only flag is set. Derived classes switch that flag with SetReadOnly
 * and can still change the strings through the protected Set methods. Clone() defers to the
 * abstract GetCopy().
 */
#region Using Directives

using System;

#endregion

namespace RALDAREN.Strings
{
public abstract class DescriptionBase : ICloneable, IDescription
{
  #region Members

  private string _name;
  private string _sd;
  private string _ld;

  #endregion

  #region Abstracts
  
  protected abstract object GetCopy();

  #endregion

  #region (Con/De)structors
  
  /// <summary>
  /// An omitted short or long text becomes an empty string rather than null.
  /// </summary>
  protected DescriptionBase( string name )
    : this( name, "", "" ) { }

  protected DescriptionBase( string name, string long_description )
    : this( name, "", long_description ) { }

  // read only
  private bool _read_only = false;

  protected DescriptionBase( string name, string short_description, string long_description )
  {
    this._name = name;
    this._sd = short_description;
    this._ld = long_description;
  }

  /// <summary>
  /// Copies only the three strings; the read-only flag is not taken, so the new object starts
  /// writable.
  /// </summary>
  protected DescriptionBase( IDescription obj )
  {
    this._name = obj.Name;
    this._sd = obj.ShortDescription;
    this._ld = obj.LongDescription;
  }

  #endregion

  public bool IsReadOnly { get { return this._read_only; } }
  /// <summary>
  /// A write while read-only is dropped without any error, and the old value stays.
  /// </summary>
  public string Name { get { return this._name; } set { if ( !this._read_only ) { this._name = value; } } }
  public string ShortDescription { get { return this._sd; } set { if ( !this._read_only ) { this._sd = value; } } }
  public string LongDescription { get { return this._ld; } set { if ( !this._read_only ) { this._ld = value; } } }

  #region Public interface

  public object Clone()
  {
    return this.GetCopy();
  }

  protected void SetReadOnly( bool value )
  {
    this._read_only = value;
  }

  /// <summary>
  /// Skips the read-only check, so derived classes can edit a frozen description.
  /// </summary>
  protected void SetName( string value )
  {
    this._name = value;
  }

  protected void SetShortDescription( string value )
  {
    this._sd = value;
  }

  protected void SetLongDescription( string value )
  {
    this._ld = value;
  }

  #endregion
}
}
