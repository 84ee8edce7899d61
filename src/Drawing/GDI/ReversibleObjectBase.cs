/*
 * Stores a device context handle, and Draw passes it to the subclass's Render and returns its
 * result; the copy constructor reuses the same handle.
 */
using System;

namespace RALDAREN.Drawing.GDI
{
	public abstract class ReversibleObjectBase : IReversibleObject
    {
		private IntPtr _hDC;
		private bool _visible = false;

		protected ReversibleObjectBase(IntPtr hDC)
		{
			_hDC = hDC;
		}

		protected ReversibleObjectBase(ReversibleObjectBase obj)
		{
			_hDC = obj._hDC;
		}

		public IntPtr hDC
		{
			get {return _hDC; }
		}
		
		public bool Draw()
		{
			return Render(_hDC);
		}

        protected abstract bool Render(IntPtr hDC);
	}
}
