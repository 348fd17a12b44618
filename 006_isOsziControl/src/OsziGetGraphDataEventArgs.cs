using System;

namespace isOsziControl
{
	/// <summary>
	/// Immutable event data: the refresh flag is fixed at construction and has no setter.
	/// </summary>
	public class OsziGetGraphDataEventArgs : EventArgs
	{
		private bool mValue;

		public OsziGetGraphDataEventArgs(bool refresh)
		{
			mValue = refresh;
		}

		/// <summary>
		/// Displays the value of the refresh range of the axis. 
		/// If set to TRUE the range has to be refreshed.
		/// </summary>
		public bool Refresh
		{
			get {return mValue;}
		}
	}
}
