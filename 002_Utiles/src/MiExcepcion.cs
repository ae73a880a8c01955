using System;

namespace Utiles
{
	/// <summary>
	/// Una excepción a lanzar con una cadena que quieres que salga en la caja que informa al usuario
	/// Se incluye el campo de tipo que altera la presentación
	/// </summary>
	public class MiExcepcion : Exception
	{
		public TipoMiExcepcion Tipo;
		/// <summary>
		/// The default presentation is AdvertenciaUsuario; use the second constructor for any
		/// other.
		/// </summary>
		public MiExcepcion(string m)
			: base(m)
		{
			Tipo = TipoMiExcepcion.AdvertenciaUsuario;
		}

		public MiExcepcion(string m, TipoMiExcepcion tipo)
			: base(m)
		{
			Tipo = tipo;
		}
	}
}
