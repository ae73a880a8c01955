namespace Utiles.GUI
{
	/// <summary>
	/// Resultado de FormEsperar.MostrarDialogo. Exito es otro nombre de Completada.
	/// </summary>
	public enum ResultadoOperacionAsincrona
	{
		Completada,
		Exito = Completada,
		Cancelado,
		Error
	}
}
