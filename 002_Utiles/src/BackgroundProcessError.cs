namespace Utiles
{
	/// <summary>
	/// Tipo de error de un proceso en segundo plano; None cuando no hay error
	/// </summary>
	public enum BackgroundProcessError
	{
		None,
		Error
	}
}
