/*
 * Serializable data record for one desired certificate, filled from a JSON state file, covering
 * its subject and issuer, target stores and locations, owner accounts, variable tokens, priority
 * and persistence flag.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace CertificateManager
{
    [Serializable]
    public class CertificateState
    {
        public string Name;
        public string Base64Token;
        public string ThumbprintToken;
        public string PasswordToken;
        public string Password;
        public string Subject;
        public string ExtendedKeys;
        public string IssuedBy;
        public string IssuerStore;
        public string IssuerLocation;
        public StoreName[] Stores;
        public StoreLocation[] Locations;
        public string[] Owners;
        public int Priority;
        public bool Persist;
        public string[] TargetNames;
    }
}
