namespace Utiles
{
	/// <summary>
	/// Avisa del nuevo BackgroundProcessInfo de un IBackgroundProcess
	/// </summary>
	public delegate void OnBackgroundProcessInfoChangedEventHandler(BackgroundProcessInfo info);
}
