/*
 * File arrangement modes for a log: single, rotated, daily or per-session.
 */
namespace Utiles.Log
{
    public enum TipoLogFichero
    {
        FicheroUnico = 0,
        FicherosRotados = 1,
        FicherosDiarios = 2,
        FicheroSesion = 3
    }
}
