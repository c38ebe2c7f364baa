/*
 * Event data carrying a single StartAlign value, set by the constructor.
 */
using System;

namespace SolviTra
{
	public class StartAlignEventArgs : EventArgs
	{
		#region Fields (1) 

		public StartAlign StartAlign;

		#endregion Fields 

		#region Constructors (1) 

		public StartAlignEventArgs(StartAlign startAlign)
		{
			this.StartAlign = startAlign;
		}

		#endregion Constructors 
	}
}
