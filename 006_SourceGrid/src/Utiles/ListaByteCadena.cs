using System.Collections.Generic;

namespace Utiles
{
    /// <summary>
    /// Text shown for each byte code, e.g. by the Enumerado cell.
    /// </summary>
    public class ListaByteCadena : Dictionary<byte, string>
    {
    }
}
