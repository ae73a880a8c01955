namespace Utiles.Log
{
	/// <summary>
	/// Base class for deriving components that allow logging
	/// </summary>
	public class BaseLogClass
	{
		/// <summary>
		/// Starts as the shared null source so Log is never null and callers can log without
		/// checking.
		/// </summary>
		private ILogSource _logSource = NullLogSource.Instancia;

		/// <summary>
		/// Set to use an ILogSource for writing events on your class.
		/// If the log source is set to null, a null ILogSource is assigned.
		/// </summary>
		public ILogSource Log
		{
			get
			{
				return _logSource;
			}
			set
			{
				if (_logSource == value)
					return;
				if (value == null)
				{
					// Null maps to the shared NullLogSource, so every write through Log becomes a
					// no-op.
					_logSource = NullLogSource.Instancia;
					return;
				}
				_logSource = value;
			}
		}
	}
}
