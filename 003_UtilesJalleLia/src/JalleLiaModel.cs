/*
 * Device models identified by numeric code, with Ninguno as zero; codes 3 to 5 carry only generic
 * names.
 */
namespace Utiles.JalleLia
{
    //********************************************************************************************
    /// <summary>
    /// Modelo de jalleLia
    /// </summary>
    //********************************************************************************************
    public enum JalleLiaModel
    {
        Ninguno = 0,
        JalleLiaAnalogico = 1,
        JalleLiaPulsadores = 2,
        Modelo3 = 3,
        Modelo4 = 4,
        Modelo5 = 5,
    }; 
}
