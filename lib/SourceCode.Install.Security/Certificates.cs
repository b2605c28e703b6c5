using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.X509;
using SourceCode.Install.Logging;

namespace SourceCode.Install.Security
{
    /// <summary>
    /// Certificates in the machine's and the user's X509 stores: create, import, find, export,
    /// delete, and the access rules on their private keys.
    /// </summary>
    public static class Certificates
    {
        /// <summary>
        /// Makes a self-signed certificate (RSA 2048, SHA-256) valid from today until
        /// expirationDate, with an exportable private key, and adds it to My in the local machine
        /// (localMachine) or the current user's store. A subject without "=" becomes "CN=subject".
        /// </summary>
        public static X509Certificate2 CreateSelfSignedCertificate(string subject, string password, DateTime expirationDate, bool localMachine, string friendlyName)
        {
            var random = new SecureRandom();
            var keyGenerator = new RsaKeyPairGenerator();
            keyGenerator.Init(new KeyGenerationParameters(random, 2048));
            AsymmetricCipherKeyPair keys;
            do
            {
                keys = keyGenerator.GenerateKeyPair();
            }
            while (IsMono && !FitsMonoKeyStore((RsaPrivateCrtKeyParameters)keys.Private));

            var name = new X509Name(subject.Contains("=") ? subject : "CN=" + subject);
            var generator = new X509V3CertificateGenerator();
            generator.SetSerialNumber(BigIntegers.CreateRandomInRange(BigInteger.One, BigInteger.ValueOf(long.MaxValue), random));
            generator.SetIssuerDN(name);
            generator.SetSubjectDN(name);
            generator.SetNotBefore(DateTime.UtcNow.Date);
            generator.SetNotAfter(expirationDate.ToUniversalTime());
            generator.SetPublicKey(keys.Public);
            var certificate = generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", keys.Private, random));

            // The friendly name travels as the .pfx entry's alias.
            var pkcs12 = new Pkcs12StoreBuilder().Build();
            pkcs12.SetKeyEntry(friendlyName ?? string.Empty, new AsymmetricKeyEntry(keys.Private), new[] { new X509CertificateEntry(certificate) });
            byte[] pfx;
            using (var stream = new MemoryStream())
            {
                pkcs12.Save(stream, password.ToCharArray(), random);
                pfx = stream.ToArray();
            }

            var flags = X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet
                        | (localMachine ? X509KeyStorageFlags.MachineKeySet : X509KeyStorageFlags.UserKeySet);
            var cert = new X509Certificate2(pfx, password, flags);
            AddCertificateToStore(cert, StoreName.My, localMachine ? StoreLocation.LocalMachine : StoreLocation.CurrentUser);
            Log.Write("Created certificate {0} ({1})", cert.Thumbprint, cert.Subject);
            return cert;
        }

        /// <summary>
        /// Mono's stores hand a stored private key on with D padded to the modulus' length and
        /// DP, DQ and QInv to half of it. A value a whole byte shorter becomes a DER integer with a
        /// needless leading zero, which its TLS provider refuses, so the certificate reads back
        /// without its key.
        /// </summary>
        private static bool FitsMonoKeyStore(RsaPrivateCrtKeyParameters key)
        {
            int half = key.Modulus.BitLength / 2;
            return key.Exponent.BitLength >= 2 * half - 8 && new[] { key.DP, key.DQ, key.QInv }.All(value => value.BitLength >= half - 8);
        }

        /// <summary>Reads a base64 .pfx, keeping its private key exportable in the machine key set.</summary>
        public static X509Certificate2 ImportFromByteData(string base64Data, string password)
        {
            return new X509Certificate2(Convert.FromBase64String(base64Data), password,
                X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet | X509KeyStorageFlags.MachineKeySet);
        }

        public static void AddCertificateToStore(X509Certificate2 cert, StoreName storeName, StoreLocation location)
        {
            var store = new X509Store(storeName, location);
            store.Open(OpenFlags.ReadWrite);
            try
            {
                store.Add(cert);
                if (cert.HasPrivateKey && IsMono)
                {
                    // Mono's stores keep the certificate only; the private key goes to the key
                    // container its store reads back with the certificate.
                    using (var key = new RSACryptoServiceProvider(MonoKeyContainer(cert, location)))
                    {
                        key.ImportParameters(((RSA)cert.PrivateKey).ExportParameters(true));
                        key.PersistKeyInCsp = true;
                    }
                }

                Log.Write("Added {0} to {1}\\{2}", cert.Thumbprint, location, storeName);
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>Adds the certificate unless the store already holds its thumbprint.</summary>
        public static void InstallCert(X509Certificate2 cert, StoreName storeName, StoreLocation location)
        {
            if (FindCertificate(cert.Thumbprint, storeName, location) == null)
            {
                AddCertificateToStore(cert, storeName, location);
            }
        }

        /// <summary>All certificates of a store; empty when the store does not exist.</summary>
        public static List<X509Certificate2> GetAllCertificates(StoreLocation location, StoreName storeName)
        {
            var store = new X509Store(storeName, location);
            try
            {
                store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
            }
            catch (CryptographicException)
            {
                return new List<X509Certificate2>();
            }

            try
            {
                return store.Certificates.Cast<X509Certificate2>().ToList();
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>The certificates of a store that hold their private key.</summary>
        public static List<X509Certificate2> GetAllPersonalCertificates(StoreLocation location, StoreName storeName)
        {
            return GetAllCertificates(location, storeName).Where(c => c.HasPrivateKey).ToList();
        }

        /// <summary>Certificates whose issuer name equals issuer (case ignored).</summary>
        public static List<X509Certificate2> GetAllCertificatesIssuedBy(StoreLocation location, StoreName storeName, string issuer)
        {
            return GetAllCertificates(location, storeName).Where(c => c.Issuer.Equals(issuer, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        /// <summary>The certificate with that thumbprint, or null.</summary>
        public static X509Certificate2 FindCertificate(string thumbprint, StoreName storeName, StoreLocation location)
        {
            return GetAllCertificates(location, storeName).FirstOrDefault(c => c.Thumbprint.Equals(thumbprint, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Certificates whose subject name equals subject (case ignored).</summary>
        public static List<X509Certificate2> FindCertificatesBySubject(string subject, StoreName storeName, StoreLocation location)
        {
            return GetAllCertificates(location, storeName).Where(c => c.Subject.Equals(subject, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        /// <summary>The first certificate with that subject, or null.</summary>
        public static X509Certificate2 FindCertificateBySubject(string subject, StoreName storeName, StoreLocation location)
        {
            return FindCertificatesBySubject(subject, storeName, location).FirstOrDefault();
        }

        /// <summary>The certificate with its private key as a password-protected .pfx in base64.</summary>
        public static string ExportCertToString(X509Certificate2 cert, string password)
        {
            return Convert.ToBase64String(cert.Export(X509ContentType.Pfx, password));
        }

        /// <summary>Writes the certificate as a password-protected .pfx file, replacing any file there.</summary>
        public static void ExportCertToFile(X509Certificate2 cert, string password, string fileName)
        {
            File.WriteAllBytes(fileName, cert.Export(X509ContentType.Pfx, password));
            Log.Write("Exported {0} to {1}", cert.Thumbprint, fileName);
        }

        public static void DeleteCertificateFromStore(X509Certificate2 cert, StoreName storeName, StoreLocation location)
        {
            var store = new X509Store(storeName, location);
            store.Open(OpenFlags.ReadWrite);
            try
            {
                store.Remove(cert);
                Log.Write("Removed {0} from {1}\\{2}", cert.Thumbprint, location, storeName);
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>
        /// Removes the certificate from every store of both locations, then deletes its private key.
        /// </summary>
        public static void DeleteCertificateFromAllStores(string thumbprint)
        {
            var removed = new List<X509Certificate2>();
            foreach (StoreLocation location in Enum.GetValues(typeof(StoreLocation)))
            {
                foreach (StoreName storeName in Enum.GetValues(typeof(StoreName)))
                {
                    var cert = FindCertificate(thumbprint, storeName, location);
                    if (cert != null)
                    {
                        DeleteCertificateFromStore(cert, storeName, location);
                        removed.Add(cert);
                    }
                }
            }

            foreach (var cert in removed.Where(c => c.HasPrivateKey))
            {
                var container = IsMono
                    ? MonoKeyContainer(cert, StoreLocation.LocalMachine)
                    : new CspParameters { KeyContainerName = ((RSACryptoServiceProvider)cert.PrivateKey).CspKeyContainerInfo.KeyContainerName };

                // The key may stand in the machine's and in the user's key set.
                foreach (var machine in new[] { true, false })
                {
                    container.Flags = (machine ? CspProviderFlags.UseMachineKeyStore : CspProviderFlags.NoFlags) | CspProviderFlags.UseExistingKey;
                    try
                    {
                        using (var key = new RSACryptoServiceProvider(container))
                        {
                            key.PersistKeyInCsp = false;
                        }
                    }
                    catch (CryptographicException)
                    {
                        // No key in this key set.
                    }
                }
            }
        }

        private static bool IsMono => Type.GetType("Mono.Runtime") != null;

        /// <summary>The key container Mono's store reads with a certificate: named by Mono's certificate hash.</summary>
        private static CspParameters MonoKeyContainer(X509Certificate2 cert, StoreLocation location)
        {
            var monoCertificate = Activator.CreateInstance(Type.GetType("Mono.Security.X509.X509Certificate, Mono.Security", true), cert.RawData);
            return new CspParameters
            {
                KeyContainerName = BitConverter.ToString((byte[])monoCertificate.GetType().GetProperty("Hash").GetValue(monoCertificate)).Replace("-", string.Empty),
                Flags = location == StoreLocation.LocalMachine ? CspProviderFlags.UseMachineKeyStore : CspProviderFlags.NoFlags
            };
        }

        /// <summary>The access rules on the file of the certificate's private key.</summary>
        public static List<FileSystemAccessRule> GetAccessRulesForCertificate(X509Certificate2 cert)
        {
            return File.GetAccessControl(GetPrivateKeyFile(cert))
                .GetAccessRules(true, true, typeof(SecurityIdentifier))
                .Cast<FileSystemAccessRule>()
                .ToList();
        }

        /// <summary>
        /// Grants user the rights on the private key file of the certificate with that thumbprint
        /// (local machine's My store, else the current user's).
        /// </summary>
        public static void AddAccessToCertificate(string thumbprint, string user, FileSystemRights rights)
        {
            var cert = FindCertificate(thumbprint, StoreName.My, StoreLocation.LocalMachine)
                       ?? FindCertificate(thumbprint, StoreName.My, StoreLocation.CurrentUser)
                       ?? throw new ArgumentException($"Certificate '{thumbprint}' not found.");
            var file = GetPrivateKeyFile(cert);
            var security = File.GetAccessControl(file);
            security.AddAccessRule(new FileSystemAccessRule(new NTAccount(user), rights, AccessControlType.Allow));
            File.SetAccessControl(file, security);
            Log.Write("Gave {0} {1} on the key of {2}", user, rights, thumbprint);
        }

        private static string GetPrivateKeyFile(X509Certificate2 cert)
        {
            var key = cert.PrivateKey as RSACryptoServiceProvider
                      ?? throw new InvalidOperationException($"Certificate '{cert.Thumbprint}' has no private key.");
            var info = key.CspKeyContainerInfo;
            var folder = info.MachineKeyStore
                ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Microsoft", "Crypto", "RSA", "MachineKeys")
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft", "Crypto", "RSA", WindowsIdentity.GetCurrent().User.Value);
            return Path.Combine(folder, info.UniqueKeyContainerName);
        }
    }
}
