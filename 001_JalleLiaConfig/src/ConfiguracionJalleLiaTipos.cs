namespace JalleLiaConfig
{
    internal static class ConfiguracionJalleLiaTipos
    {
        /// <summary>
        /// Shutdown input; the value is stored in bits 5-7 of DatosUsuario2.
        /// </summary>
        public enum ShutdownSwitchConfig
        {
            None,
            SwitchA,
            SwitchB
        }
    }
}
