/*
 * Empty settings type passed to IDataProvider.Initialize; it declares no members.
 */
namespace GalbeRo.DataProviders
{
    public class DataProviderSetting
    {
        #region private fields

        #endregion //private fields
    }
}
