/*
 * Holds a service's name and provider name as two independent string properties with a plain
 * get/set and no validation; both stay null until they are assigned.
 */
namespace GalbeRo.CommonTypes 
{
    /// <summary>
    /// 服务配置
    /// </summary>
    public class ServiceConfig
    {
      
        private string name;
        private string providerName;
      

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 服务提供者
        /// </summary>
        public string ProviderName
        {
            get { return providerName; }
            set { providerName = value; }
        }
       
    }
}
