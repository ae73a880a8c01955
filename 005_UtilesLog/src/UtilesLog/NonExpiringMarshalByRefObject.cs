using System;

namespace UtilesLog
{
    public class NonExpiringMarshalByRefObject: MarshalByRefObject
    {
        //Evitar el fin del tiempo de vida del componente
        public override object InitializeLifetimeService()
        {
            // A null lease means the remoted object is never collected on lease expiry.
            return null;
        }
    }
}
