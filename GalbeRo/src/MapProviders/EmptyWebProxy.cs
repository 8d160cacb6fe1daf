/*
 * Implements IWebProxy so that every request goes direct, never through a proxy. Credentials are
 * only stored and handed back.
 */
using System;
using System.Net;

namespace GalbeRo.MapProviders
{
    public sealed class EmptyWebProxy : IWebProxy
    {
        public static readonly EmptyWebProxy Instance = new EmptyWebProxy();

        ICredentials m_credentials;

        public ICredentials Credentials
        {
            get { return m_credentials; }
            set { m_credentials = value; }
        }

        public Uri GetProxy(Uri uri)
        {
            return null;
        }

        public bool IsBypassed(Uri uri)
        {
            // True for every URI, so requests connect directly.
            return true;
        }
    }
}
