namespace Utiles
{
	/// <summary>
	/// Presentación de una MiExcepcion en la caja que informa al usuario
	/// </summary>
	public enum TipoMiExcepcion
	{
		AdvertenciaUsuario,
		Error
	}
}
