using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Microsoft.SharePoint;

namespace SourceCode.SharePoint
{
    public class Security
    {
        /// <summary>A signed-in user: account name and the issuer that signed them in.</summary>
        public class Entity
        {
            public string Name { get; set; }
            public string OriginalIssuer { get; set; }

            /// <summary>The name, with "issuer|" before it for users not signed in by Windows.</summary>
            public string OriginalIssuerPipeName
            {
                get { return OriginalIssuer == null || OriginalIssuer.ToUpper() == "WINDOWS" ? Name : OriginalIssuer + "|" + Name; }
            }
        }

        /// <summary>
        /// The web's current user. A claims login "i:0#.f|issuer|name" gives the forms issuer and
        /// name; "i:0#.w|domain\name" and a plain login are Windows users.
        /// </summary>
        public static Entity ResolveEntity(SPWeb web)
        {
            string login = web.CurrentUser.LoginName;
            string[] claim = login.Split('|');
            if (claim.Length == 3 && claim[0].EndsWith(".f"))
                return new Entity { Name = claim[2], OriginalIssuer = claim[1] };
            return new Entity { Name = claim[claim.Length - 1], OriginalIssuer = "Windows" };
        }
    }

    /// <summary>Encrypts values that travel in query strings and workflow data.</summary>
    public class SecureQueryString
    {
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("SecureQueryString");

        public string encrypt(string value)
        {
            using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(typeof(SecureQueryString).FullName, Salt, 1000))
            using (Aes aes = Aes.Create())
            {
                aes.Key = key.GetBytes(32);
                aes.IV = key.GetBytes(16);
                using (MemoryStream output = new MemoryStream())
                {
                    using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes(value);
                        crypto.Write(bytes, 0, bytes.Length);
                    }
                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }
    }
}

namespace SourceCode.SharePoint.Features.Common
{
    /// <summary>The work items the workflow integration feature's timer job runs.</summary>
    public static class K2SPWorkItemJobDefinition
    {
        public static readonly Guid WorkItemTypeId = new Guid("4C6C0A57-55D1-4E53-9D3C-2A8D0B8E7F11");
        public static readonly Guid BatchId = new Guid("9E1F2B64-0C3D-4A8B-B5E7-6F2D1C0A9B22");
    }
}
