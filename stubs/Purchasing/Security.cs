// Stand-in for the engine's in-app purchasing receipt validation (not the real package): the
// validator refuses every receipt, and the store-key classes that the store tooling normally
// generates into the project hold no keys.
using System;

namespace UnityEngine.Purchasing.Security
{
    public interface IPurchaseReceipt { }

    public class IAPSecurityException : Exception
    {
        public IAPSecurityException(string message) : base(message) { }
    }

    public class CrossPlatformValidator
    {
        private readonly byte[] m_GooglePublicKey;
        private readonly byte[] m_AppleRootCert;

        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
        {
            m_GooglePublicKey = googlePublicKey ?? Array.Empty<byte>();
            m_AppleRootCert = appleRootCert ?? Array.Empty<byte>();
        }

        /// <summary>No receipt can be verified here (no store keys): always throws IAPSecurityException.</summary>
        public IPurchaseReceipt[] Validate(string unityIAPReceipt)
        {
            if (string.IsNullOrEmpty(unityIAPReceipt))
                throw new IAPSecurityException("empty receipt");
            if (m_GooglePublicKey.Length == 0 && m_AppleRootCert.Length == 0)
                throw new IAPSecurityException("no store keys to verify the receipt with");
            throw new IAPSecurityException("receipt refused");
        }
    }

    /// <summary>Stand-in for the generated Google Play key class: no key.</summary>
    public static class GooglePlayTangle
    {
        public static byte[] Data() => Array.Empty<byte>();
    }

    /// <summary>Stand-in for the generated Apple root certificate class: no certificate.</summary>
    public static class AppleTangle
    {
        public static byte[] Data() => Array.Empty<byte>();
    }
}
