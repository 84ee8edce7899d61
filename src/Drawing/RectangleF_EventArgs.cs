/*
 * Event data that carries one RectangleF, set at construction and read back through Rect.
 */
using System;
using System.Drawing;

namespace RALDAREN.Drawing
{
	public class RectangleF_EventArgs : EventArgs 
	{
		private RectangleF _rect;

		public RectangleF_EventArgs(RectangleF rect)
		{
			_rect = rect;
		}

		public RectangleF Rect 
		{
			get { return _rect; }
		}
	}
}
