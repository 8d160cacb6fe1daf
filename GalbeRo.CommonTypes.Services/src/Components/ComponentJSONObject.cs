using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace GalbeRo.CommonTypes.Services.Components
{
    /// <summary>
    /// Serialized through DataContract. Member names are used as the JSON keys, so renaming a
    /// property changes the keys that existing data must match.
    /// </summary>
    [DataContract]
    public class ComponentJSONObject
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComponentJSONObject()
        {
        }

        [DataMember]
        public string Type { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember]
        public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Interfaces is a single string, not a list; any splitting is left to the reader.
        /// </summary>
        [DataMember]
        public string Interfaces { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Provider is a plain string, not a ProviderJSONObject.
        /// </summary>
        [DataMember]
        public string Provider { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember]
        public string ConfigType { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// The component's name as the server's store keys it: the same value as Name. Not a
        /// DataMember, so the JSON keeps its keys.
        /// </summary>
        public string CmpName
        {
            get { return Name; }
        }

        /// <summary>
        /// The provider the component's setting names: the same value as Provider.
        /// </summary>
        public string cmpSettingProvider
        {
            get { return Provider; }
        }
    }
}
