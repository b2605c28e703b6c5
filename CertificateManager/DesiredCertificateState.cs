/*
 * Brings machine certificates in line with JSON desired-state files and a variable database. The
 * constructor loads every database variable into the shared Store. GetDesiredState then uses the
 * Store to fill placeholders in each JSON file before deserializing it into CertificateState
 * objects sorted by Priority. RepairCertificateState and ImportCertificatesFromDatabase both first
 * call DeleteAll. Repair then creates fresh certificates with makecert and writes their
 * thumbprint, password and exported data back to the database and package state file, while Import
 * reinstalls certificates from the exported data stored there. ValidateCertificatState checks each
 * state against the stores and database without changing them.
 */
using Newtonsoft.Json;
using SourceCode.Install.Logging;
using SourceCode.Install.Package;
using SourceCode.Install.Security;
using SourceCode.Install.VariableStore;
using SourceCode.Install.Windows;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using Runtime = SourceCode.Install.Runtime;

namespace CertificateManager
{
    /// <summary>
    /// Instance methods depend on the constructor having filled the static Store; ConnectionString
    /// is only used when writing variables back to the database.
    /// </summary>
    public class DesiredCertificateState
    {
        /////////////////////////////////////////////////////////////
        #region Private Methods

        private X509Certificate2 CreateCert(CertificateState state)
        {
            // Throws FileNotFoundException before anything runs if makecert cannot be found; the
            // tool's own directory becomes the working directory.
            var makeCertFile = this.GetMakeCertPath();

            var process = new ProcessWrapper
            {
                ProcessFilename = makeCertFile,
                WorkingDirectory = Path.GetDirectoryName(makeCertFile),
                Arguments = this.GetCreationArgs(state)
            };

            // A failed run throws with both output streams in the message; RepairCertificateState
            // does not catch it, so the remaining states are not processed.
            if (!process.Execute())
            {
                throw new Exception($"Unable to create certificate: \n\n{process.Output}\n\n{process.ErrorOutput}");
            }

            X509Certificate2 certificate = null;

            // The creation arguments always place the new certificate in My under LocalMachine, so
            // it is looked up there. Each subject match whose issuer contains IssuedBy (or the
            // subject, for a self-signed certificate), ignoring case, is assigned in turn, so the
            // last match found wins. Any exception during the search is swallowed and falls
            // through to the subject-only lookup below.
            try
            {
                System.Console.WriteLine("Find certificate that was created by 'makecert.exe'");
                foreach (var cert in Certificates.FindCertificatesBySubject(state.Subject, StoreName.My, StoreLocation.LocalMachine))
                {
                    if (cert.Issuer.IndexOf(state.IssuedBy ?? state.Subject, StringComparison.InvariantCultureIgnoreCase) >= 0)
                    {
                        certificate = cert;
                    }
                }
            }
            catch { }

            // This fallback ignores the issuer and takes whatever FindCertificateBySubject returns
            // for the subject.
            if (certificate == null)
            {
                System.Console.WriteLine("Could not find certificate with matching issuer. Finding first matching subject.");
                certificate = Certificates.FindCertificateBySubject(state.Subject, StoreName.My, StoreLocation.LocalMachine);
            }

            Program.WriteSuccess($"Created cert: Subject:'{certificate.Subject}', Thumbprint:'{certificate.Thumbprint}', Issuer='{certificate.Issuer}'");
            return certificate;
        }

        private string GetCreationArgs(CertificateState state)
        {
            // Base arguments shared by both branches: subject name, exportable private key, and
            // the My store under LocalMachine, which CreateCert relies on when searching
            // afterwards.
            var subject = $"-n {QuoteArgument(state.Subject)} -pe -ss My -sr LocalMachine";

            // With extended key usages the certificate gets an exchange key from the SChannel
            // provider; without them the string is prefixed with -r for a self-signed signature
            // certificate. Example: Subject "CN=Svc" with no EKU and no issuer gives -r -n
            // "CN=Svc" -pe -ss My -sr LocalMachine -sky signature -len 2048 -m 120 -a sha256.
            if (!string.IsNullOrEmpty(state.ExtendedKeys))
            {
                subject += $" -sky exchange -eku {QuoteArgument(state.ExtendedKeys)} -sp \"Microsoft RSA SChannel Cryptographic Provider\" -sy 12";
            }
            else
            {
                subject = $"-r {subject}";
                subject += " -sky signature -len 2048";
            }

            subject += " -m 120 -a sha256 ";

            // The issuer is named by subject together with its store and location; a null
            // IssuerStore or IssuerLocation becomes an empty quoted argument through
            // QuoteArgument.
            if (!string.IsNullOrEmpty(state.IssuedBy))
            {
                subject += $" -in {QuoteArgument(state.IssuedBy)} -is {QuoteArgument(state.IssuerStore)} -ir {QuoteArgument(state.IssuerLocation)}";
            }

            System.Console.WriteLine($"Cert: {subject}");
            return subject;
        }

        /// <summary>
        /// Quotes a value for a Windows command line: backslashes directly before a double quote
        /// are doubled and the quote is escaped, and trailing backslashes are doubled so they
        /// cannot escape the closing quote. Examples: say "hi" becomes "say \"hi\"", C:\dir\
        /// becomes "C:\dir\\", and null becomes "".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            var escaped = Regex.Replace(value ?? string.Empty, @"(\\*)""", @"$1$1\""");
            escaped = Regex.Replace(escaped, @"(\\+)$", @"$1$1");
            return "\"" + escaped + "\"";
        }

        /// <summary>
        /// Called for every state, with a null cert when the state does not persist; that path
        /// returns before cert is touched.
        /// </summary>
        private void UpdateVariables(CertificateState state, X509Certificate2 cert)
        {
            var stateFile = string.Empty;
            // The out parameter receives the package state file path, which is only used when the
            // call reports a recoverable package execution.
            var isPackageExecution = Runtime.Execution.IsRecoverableState(out stateFile);

            // Non-persisted states write nothing to the database; in a package run only the
            // thumbprint variable and each TargetNames entry are removed from the state file.
            if (!state.Persist)
            {
                if (isPackageExecution)
                {
                    // No need to keep these values in the state file as the variables are going to be deleted.
                    Runtime.Execution.RemoveVariableFromStatefile(stateFile, state.ThumbprintToken.ToVariable());
                    foreach (var target in state.TargetNames)
                    {
                        Runtime.Execution.RemoveTargetFromStateFile(stateFile, target);
                    }
                }

                // If there's no need to persist the cert, the variables are not needed and skip.
                return;
            }

            System.Console.WriteLine("Commit variables to DB");
            // Each of the three values is written to the host server database first and then, in a
            // package run, mirrored into the state file, in the order thumbprint, password,
            // exported certificate.
            VariableHelper.UpdateVariableInHostServerDb(state.ThumbprintToken.ToVariable(), cert.Thumbprint, this.ConnectionString);

            if (isPackageExecution)
            {
                Runtime.Execution.UpdateVariableInStatefile(stateFile, state.ThumbprintToken.ToVariable(), cert.Thumbprint);
            }

            Program.WriteSuccess($"Updated {state.ThumbprintToken.ToVariable()}: {cert.Thumbprint}");

            VariableHelper.UpdateVariableInHostServerDb(state.PasswordToken.ToVariable(), state.Password, this.ConnectionString);

            if (isPackageExecution)
            {
                Runtime.Execution.UpdateVariableInStatefile(stateFile, state.PasswordToken.ToVariable(), state.Password);
            }

            Program.WriteSuccess($"Updated {state.PasswordToken.ToVariable()}.");

            // The export is protected with state.Password, the same value just stored under
            // PasswordToken, so ImportCertificatesFromDatabase can later read both back and reopen
            // it; only the first 40 characters are logged.
            var certString = Certificates.ExportCertToString(cert, state.Password);
            VariableHelper.UpdateVariableInHostServerDb(state.Base64Token.ToVariable(), certString, this.ConnectionString);

            if (isPackageExecution)
            {
                Runtime.Execution.UpdateVariableInStatefile(stateFile, state.Base64Token.ToVariable(), certString);
            }

            Program.WriteSuccess($"Updated {state.Base64Token.ToVariable()}: {certString.Substring(0, 40)}...");
        }

        #endregion

        /////////////////////////////////////////////////////////////
        #region Constructor

        public DesiredCertificateState(string connectionString)
        {
            // Store is shared static state: it is cleared and reloaded from the database here, so
            // creating a second instance replaces the variables seen by any earlier one.
            this.ConnectionString = connectionString;
            System.Console.WriteLine("Loading variables.");
            Store.Clear();
            Store.Update(VariableHelper.GetAllVariablesFromDatabase(this.ConnectionString));
        }

        #endregion

        /////////////////////////////////////////////////////////////
        #region Public Properties

        public string ConnectionString { get; set; }

        #endregion

        /////////////////////////////////////////////////////////////
        #region Public Static Methods

        public static void AddRequiredPermissions(CertificateState state, X509Certificate2 cert)
        {
            // Each owner gets FullControl on the certificate found by thumbprint; a failed grant
            // is logged as a warning and neither stops the loop nor reaches the caller.
            foreach (var user in state.Owners)
            {
                try
                {
                    Certificates.AddAccessToCertificate(cert.Thumbprint, user, FileSystemRights.FullControl);
                    Program.WriteSuccess($"Gave {user} access to cert.");
                }
                catch (Exception ex)
                {
                    Program.WriteWarning($"Unable to give '{user}' access to cert: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// valid is passed through and only ever set to false here, so callers chain it: a result
        /// that is already false stays false.
        /// </summary>
        public static bool CheckCertAccess(CertificateState state, bool valid, StoreName store, X509Certificate2 cert)
        {
            if (store == StoreName.My)
            {
                // Only personal certs have private keys.
                var accessRules = Certificates.GetAccessRulesForCertificate(cert);

                // All required access should exist on the cert
                foreach (var requiredUser in state.Owners)
                {
                    var foundAccess = false;
                    // Identities that cannot be translated to an account name throw inside
                    // Translate and are skipped as non-matches; the comparison ignores case, so
                    // DOMAIN\svc matches domain\SVC.
                    foreach (var rule in accessRules)
                    {
                        try
                        {
                            var name = rule.IdentityReference.Translate(typeof(System.Security.Principal.NTAccount)).Value;
                            if (name.Equals(requiredUser, StringComparison.OrdinalIgnoreCase))
                            {
                                foundAccess = true;
                            }
                        }
                        catch { }
                    }

                    if (!foundAccess)
                    {
                        valid = false;
                        Program.WriteError($"\t\t\tRequired user does not have access to the cert: '{requiredUser}'");
                    }
                    else
                    {
                        Program.WriteSuccess($"\t\t\tRequired user has access to the cert: '{requiredUser}'");
                    }
                }
            }
            else
            {
                Console.WriteLine("Skip rights check on non-personal store");
            }

            return valid;
        }

        #endregion

        /////////////////////////////////////////////////////////////
        #region Public Methods

        public void DeleteAll()
        {
            System.Console.WriteLine("Delete all certificates");

            // Desired state is re-read here, so a state without a Password gets a fresh random one
            // that is not shared with later GetDesiredState calls.
            var states = this.GetDesiredState();

            foreach (var state in states)
            {
                foreach (var store in state.Stores)
                {
                    foreach (var loc in state.Locations)
                    {
                        foreach (var cert in Certificates.FindCertificatesBySubject(state.Subject, store, loc))
                        {
                            // With no IssuedBy every subject match is deleted; otherwise the
                            // issuer must contain IssuedBy as a case-sensitive substring, unlike
                            // the case-insensitive test in CreateCert. Every found certificate is
                            // disposed, whether it was deleted or not.
                            if (string.IsNullOrWhiteSpace(state.IssuedBy) || cert.Issuer.Contains(state.IssuedBy))
                            {
                                Certificates.DeleteCertificateFromStore(cert, store, loc);
                                Program.WriteSuccess($"Deleted {cert.Thumbprint} from {store}\\{loc}.");
                            }
                            cert.Dispose();
                        }
                    }
                }
            }
        }

        public List<CertificateState> GetDesiredState()
        {
            var states = new List<CertificateState>();
            // The path is relative to the current directory: every .json file under DesiredState,
            // including subfolders.
            var stateFiles = Directory.EnumerateFiles("DesiredState", "*.json", SearchOption.AllDirectories);

            foreach (var stateFile in stateFiles)
            {
                var json = File.ReadAllText(stateFile);
                // Placeholders are substituted into the raw JSON text before deserialization, so
                // tokens resolve to values from the Store loaded by the constructor.
                var state = JsonConvert.DeserializeObject<CertificateState>(Store.Variables.ReplaceVariables(json, true));
                // A null or blank password is replaced by a new GUID string on every call, so two
                // calls give different passwords for the same file.
                if (string.IsNullOrWhiteSpace(state.Password))
                {
                    state.Password = Guid.NewGuid().ToString();
                }
                states.Add(state);
            }

            // Lower Priority comes first; OrderBy is stable, so equal priorities keep file
            // enumeration order.
            return states.OrderBy(s => s.Priority).ToList();
        }

        public string GetMakeCertPath()
        {
            // makecert.exe in the current directory takes precedence over the copy in the Setup
            // folder under the [INSTALLDIR] variable.
            if (File.Exists("makecert.exe"))
            {
                return Path.Combine(Environment.CurrentDirectory, "makecert.exe");
            }

            var certFolder = Path.Combine(Store.GetVariable("[INSTALLDIR]"), "Setup", "makecert.exe");
            if (File.Exists(certFolder))
            {
                return certFolder;
            }

            throw new FileNotFoundException($"Unable to locate {"makecert.exe"}");
        }

        /// <summary>
        /// Adds up to date certs from the database.
        /// </summary>
        public void ImportCertificatesFromDatabase()
        {
            Console.WriteLine("Import certificates from database.");
            Console.WriteLine();
            // Matching certificates are removed before re-adding, so the stores end up holding
            // only what the database provides.
            this.DeleteAll();

            // Only persisted states with a Base64Token are imported; every other state stays
            // deleted.
            foreach (var state in this.GetDesiredState().Where(ds => !string.IsNullOrWhiteSpace(ds.Base64Token) && ds.Persist))
            {
                var cert64 = Store.GetVariable(state.Base64Token.ToVariable());
                var password = Store.GetVariable(state.PasswordToken.ToVariable());
                // Decodes the exported data stored by UpdateVariables, using the password stored
                // beside it.
                var cert = Certificates.ImportFromByteData(cert64, password);

                // The certificate is added to every combination of Stores and Locations, unlike
                // RepairCertificateState, which skips My under LocalMachine because makecert has
                // already placed it there.
                foreach (var store in state.Stores)
                {
                    foreach (var loc in state.Locations)
                    {
                        Certificates.AddCertificateToStore(cert, store, loc);
                        Program.WriteSuccess("Certificate added.");
                    }
                }

                // Give required access.
                AddRequiredPermissions(state, cert);
            }
        }

        public void RepairCertificateState()
        {
            System.Console.WriteLine("Repair/Recreate certificates");
            System.Console.WriteLine();
            // Deleting first keeps the subject search in CreateCert from picking up older
            // certificates with the same subject and issuer.
            this.DeleteAll();

            var states = this.GetDesiredState();

            foreach (var state in states)
            {
                X509Certificate2 certificate = null;

                // Non-persisted states create nothing and leave certificate null; UpdateVariables
                // then only clears their entries from the package state file.
                if (state.Persist)
                {
                    // makecert puts the new certificate in My under LocalMachine, so the loop
                    // below installs it only to the other store and location pairs.
                    certificate = this.CreateCert(state);

                    foreach (var store in state.Stores)
                    {
                        foreach (var loc in state.Locations)
                        {
                            if (store != StoreName.My || loc != StoreLocation.LocalMachine)
                            {
                                Certificates.InstallCert(certificate, store, loc);
                                Program.WriteSuccess($"Installed to {store}\\{loc}.");
                            }
                        }
                    }

                    // Give required access.
                    AddRequiredPermissions(state, certificate);
                }

                // Update package variables and root variables.
                this.UpdateVariables(state, certificate);

                if (null != certificate)
                {
                    certificate.Dispose();
                }
            }
        }

        /// <summary>
        /// Every state is validated and logged even after a failure; the result is true only when
        /// all states pass.
        /// </summary>
        public bool ValidateCertificatState()
        {
            var desiredState = this.GetDesiredState();

            var valid = true;

            foreach (var state in desiredState)
            {
                var stateValid = this.ValidateState(state);

                if (!stateValid)
                {
                    valid = false;
                    Program.WriteError($"{state.Name} is not valid.");
                }
                else
                {
                    Program.WriteSuccess($"{state.Name} is valid.");
                }

                System.Console.WriteLine();
            }

            return valid;
        }

        public bool ValidateState(CertificateState state)
        {
            System.Console.WriteLine($"Validate: {state.Name}");
            var valid = true;

            try
            {
                // For persisted states all three tokens must exist in the Store, and an empty
                // token counts as present; if any is missing, the store checks below are skipped
                // entirely.
                if (state.Persist)
                {
                    if (!VariableInDb("Base64Token", state.Base64Token)) { valid = false; }
                    if (!VariableInDb("ThumbprintToken", state.ThumbprintToken)) { valid = false; }
                    if (!VariableInDb("PasswordToken", state.PasswordToken)) { valid = false; }
                }

                if (valid)
                {
                    // Read once and compared with the single certificate found in each location
                    // and store pair.
                    var thumbprint = Store.GetVariable(state.ThumbprintToken.ToVariable());

                    foreach (var loc in state.Locations)
                    {
                        System.Console.WriteLine($"\tLocation: {loc}");
                        foreach (var store in state.Stores)
                        {
                            System.Console.WriteLine($"\t\tStore: {store}");
                            // The subject must equal state.Subject, ignoring case; IssuedBy, when
                            // set, must then appear in the issuer name as a case-sensitive
                            // substring.
                            var certs = Certificates.GetAllCertificates(loc, store).Where(c => c.Subject.Equals(state.Subject, StringComparison.OrdinalIgnoreCase)).ToList();

                            try
                            {
                                if (!string.IsNullOrEmpty(state.IssuedBy))
                                {
                                    certs = certs.Where(c => c.IssuerName.Name.Contains(state.IssuedBy)).ToList();
                                }

                                // Outcomes per pair: several certificates are always invalid; none
                                // is valid only for non-persisted states; exactly one is valid
                                // only for a persisted state whose thumbprint matches the database
                                // and whose owners have access.
                                if (certs.Count > 1)
                                {
                                    valid = false;
                                    Program.WriteError("\t\tMultiple certs with the same subject found:");
                                    foreach (var cert in certs)
                                    {
                                        Program.WriteError($"\t\t\t{cert.Thumbprint} {cert.FriendlyName}");
                                    }
                                    continue;
                                }
                                else if (certs.Count == 0)
                                {
                                    if (state.Persist)
                                    {
                                        Program.WriteError("\t\tNo certs with the correct subject and issuer found.");
                                    }
                                    else
                                    {
                                        Program.WriteSuccess("\t\tNo certs with the subject and issuer found.");
                                    }
                                    // Example: with Persist true, valid becomes false; with
                                    // Persist false, it stays as it was.
                                    valid = valid && !state.Persist;
                                    continue;
                                }
                                else
                                {
                                    if (!state.Persist)
                                    {
                                        Program.WriteError("\t\tSingle cert found in store. This cert should not be installed.");
                                        valid = false;
                                        continue;
                                    }

                                    var cert = certs[0];

                                    System.Console.WriteLine("\t\tSingle cert found in correct store. Validating...");
                                    if (!cert.Thumbprint.Equals(thumbprint, StringComparison.OrdinalIgnoreCase))
                                    {
                                        Program.WriteError("\t\tThumprint mismatch with database.");
                                        valid = false;
                                    }

                                    // Access is checked even after a thumbprint mismatch, so every
                                    // missing owner is still reported.
                                    valid = CheckCertAccess(state, valid, store, cert);
                                }
                            }
                            finally
                            {
                                // Disposes the filtered certificates, including when a branch
                                // above continues early.
                                certs.ForEach(cert => cert.Dispose());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as from store access or variable lookup, marks the state
                // invalid instead of stopping ValidateCertificatState.
                valid = false;
                Program.WriteError($"Error validating cert: {ex.Message}");
            }

            return valid;
        }

        private static bool VariableInDb(string name, string token)
        {
            // A null or empty token is logged as found and returns true, so unset tokens never
            // fail validation.
            if (!string.IsNullOrEmpty(token) && !Store.VariableExists(token.ToVariable()))
            {
                Program.WriteError($"\t{name} '{token}' not found in DB");
                return false;
            }

            Program.WriteSuccess($"\t{name} '{token}' found in DB");
            return true;
        }

        #endregion
    }
}
