namespace Utiles.Log
{
	/// <summary>
	/// Consumidor de mensajes preparados
	/// </summary>
	public interface ITextLogSink
	{
		/// <summary>
		/// Interfaz que debe de implementar el consumidor de mensajes
		/// </summary>
		/// <param name="text"></param>
		void WriteText(string text);
	}
}
