using System;

namespace Utiles
{
    /// <summary>
    /// Clase comunicación del resultado de un proceso en background (que no tiene que ser hilo). La estructura transmite la información entre las partes bajo conexión .NET Remoting, 
    /// y por eso se proporcionan exclusivamente propiedades, respetando get y set
    /// </summary>
    [Serializable()]
    public class BackgroundProcessInfo
    {
        /// <summary>
        /// Inicia un objeto BackgroundProcessInfo poniendo el atributo de Error a None
        /// </summary>
        /// <param name="state">El estado del proceso</param>
        public BackgroundProcessInfo(BackgroundProcessState state)
        {
            // In this form ErrorDescription stays null and ErrorCode stays 0.
            this.State = state;
            this.Error = BackgroundProcessError.None;
        }
        /// <summary>
        /// Inicia un objeto BackgroundProcessInfo con la información de error indicada
        /// </summary>
        /// <param name="state">El estado del proceso</param>
        /// <param name="error">La enumeración Error que se va a utilizar</param>
        /// <param name="errorstring">La cadena explicativa de la condición de error que se va a utilizar</param>
        /// <param name="errorcode">El código de error que se va a utilizar</param>
        public BackgroundProcessInfo(BackgroundProcessState state, BackgroundProcessError error, string errorstring, int errorcode)
        {
            // Values are stored as given. As a [Serializable] type it is copied by value across
            // Remoting, and private setters leave the copy read-only to its users.
            this.State = state;
            this.Error = error;
            this.ErrorDescription = errorstring;
            this.ErrorCode = errorcode;
        }

        /// <summary>
        /// El atributo debe usarse para comprobar el estado del objeto
        /// </summary>
        public BackgroundProcessState State { get; private set; }
        /// <summary>
        /// Tipo de error
        /// </summary>
        public BackgroundProcessError Error { get; private set; }
        /// <summary>
        /// Descripción del error
        /// </summary>
        public string ErrorDescription { get; private set; }
        /// <summary>
        /// Código de error
        /// </summary>
        public int ErrorCode { get; private set; }
    }
}
