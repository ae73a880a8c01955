namespace Utiles
{
	/// <summary>
	/// El estado de un proceso en segundo plano, transmitido en BackgroundProcessInfo
	/// </summary>
	public enum BackgroundProcessState
	{
		Stopped,
		Starting,
		Running,
		Stopping
	}
}
