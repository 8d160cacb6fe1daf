namespace GalbeRo
{
    /// <summary>
    /// Start-up hook that the static constructors of the EG helpers and some sources call before
    /// their own set-up. It stands in for the obfuscator's runtime start, which decodes nothing
    /// here, so it has nothing to do.
    /// </summary>
    public static class RuntimeBootstrap
    {
        public static void Initialize()
        {
        }
    }
}
