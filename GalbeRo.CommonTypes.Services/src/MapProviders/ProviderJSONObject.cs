using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace GalbeRo.CommonTypes.Services.MapProviders
{
    /// <summary>
    /// Only members marked DataMember take part in DataContract serialization; a property added
    /// without the attribute is skipped when JSON is read or written.
    /// </summary>
    [DataContract]
    public class ProviderJSONObject
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProviderJSONObject()
        {
        }

        [DataMember]
        public string Type { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember]
        public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// ConfigType is stored as an opaque string.
        /// </summary>
        [DataMember]
        public string ConfigType { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// The provider's name as the server's store keys it: the same value as Name.
        /// </summary>
        public string ProviderName
        {
            get { return Name; }
        }

        /// <summary>
        /// The API key of an online vendor's provider; null unless the server sets it. Not a
        /// DataMember.
        /// </summary>
        public string ApiKey { get; set; }
    }
}
