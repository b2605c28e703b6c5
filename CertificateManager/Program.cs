/*
 * Runs certificate tasks either as one unattended command taken from the arguments or, with no
 * arguments, as a key-driven console menu that repeats until Q is pressed. Main sets the shared
 * _unattended flag whenever arguments are present, and GetDesiredState reads it to decide whether
 * to prompt for a connection string. Single-certificate commands call small helpers around the
 * Certificates API, while validate, repair and importk2certs go through ExecuteCommand, which
 * builds a DesiredCertificateState from positional -c: and -u: arguments. In command mode every
 * failure becomes an exception that Main prints in red before returning exit code 1. In menu mode
 * errors are shown and the menu is drawn again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Cryptography.X509Certificates;
using SourceCode.Install.Logging;
using SourceCode.Install.Package;
using SourceCode.Install.Security;
using SourceCode.Install.VariableStore;
using SourceCode.Install.Windows;


namespace CertificateManager
{
    /// <summary>
    /// Holds command names, usage text, option lists and every handler as static members, so the
    /// menu and the command line share the same helpers.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Main lower-cases args[0] and trims '-' and '/' from both ends before comparing with
        /// these names, so "/Create" and "--create" both reach the create case.
        /// </summary>
        private const string CREATE_COMMAND = "create";
        private const string IMPORT_COMMAND = "import";
        private const string EXPORT_TO_PFX_COMMAND = "exporttopfx";
        private const string EXPORT_TO_STRING_COMMAND = "exporttostring";
        private const string ADD_ACCESS_COMMAND = "access";
        private const string DELETE_COMMAND = "delete";
        private const string VALIDATE_COMMAND = "validate";
        private const string REPAIR_COMMAND = "repair";
        /// <summary>
        /// Main compares against this lower-case value after lower-casing the input, so the
        /// mixed-case spelling in the matching usage text also reaches this case.
        /// </summary>
        private const string IMPORTCERTS_COMMAND = "importk2certs";

        /// <summary>
        /// Each usage string is appended to the error a command throws when its arguments fail, so
        /// the printed message shows the expected argument order.
        /// </summary>
        private const string CREATE_COMMAND_MSG = ".\\CertificateManager.exe create \"[Certificate Subject]\" \"[Certificate Password]\" \"[Certificate Name]\"";
        private const string IMPORT_COMMAND_MSG = ".\\CertificateManager.exe import \"[Base64certString]\" \"[Certificate Password]\" \"[StoreName]\" \"[Store Location]\"";
        private const string EXPORT_TO_PFX_COMMAND_MSG = ".\\CertificateManager.exe exporttopfx \"[Certificate Thumbprint]\" \"[Certificate Password]\" \"[Full Path]\"";
        private const string EXPORT_TO_STRING_COMMAND_MSG = ".\\CertificateManager.exe exporttostring \"[Certificate Thumbprint]\" \"[Certificate Password]\"";
        private const string ADD_ACCESS_COMMAND_MSG = ".\\CertificateManager.exe access \"[Certificate Thumbprint]\" \"[User Name]\"";
        private const string DELETE_COMMAND_MSG = ".\\CertificateManager.exe delete \"[Certificate Thumbprint]\"";
        /// <summary>
        /// The -c: and -u: parts are read by position, not by prefix: GetConnectionStringFromArgs
        /// reads args[1] and SetUserFromArgs reads args[2].
        /// </summary>
        private const string VALIDATE_COMMAND_MSG = ".\\CertificateManager.exe validate -c:\"[CALRELIO DB connection string]\" -u:[CALRELIO Service Account]";
        private const string REPAIR_COMMAND_MSG = ".\\CertificateManager.exe repair -c:\"[CALRELIO DB connection string]\" -u:[CALRELIO Service Account]";
        private const string IMPORTCERTS_COMMAND_MSG = ".\\CertificateManager.exe importK2certs -c:\"[CALRELIO DB connection string]\" -u:[CALRELIO Service Account]";

        public static void Line()
        {
            Console.WriteLine("=========================================================");
        }

        /// <summary>
        /// Errors go to standard error, not standard output, so callers that capture a printed
        /// thumbprint or Base64 string do not get messages mixed into it. The colour is reset to
        /// White, the same default Main sets on startup.
        /// </summary>
        public static void WriteError(string message)
        {
            Console.ForegroundColor = ConsoleColor.Red;
            Console.Error.WriteLine(message);
            Console.ForegroundColor = ConsoleColor.White;
        }
        
        public static void WriteSuccess(string message)
        {
            Console.ForegroundColor = ConsoleColor.Green;
            Console.WriteLine(message);
            Console.ForegroundColor = ConsoleColor.White;
        }
        
        /// <summary>
        /// Warnings also go to standard error in yellow and reset the colour to White afterwards.
        /// </summary>
        public static void WriteWarning(string message)
        {
            Console.ForegroundColor = ConsoleColor.Yellow;
            Console.Error.WriteLine(message);
            Console.ForegroundColor = ConsoleColor.White;
        }

        /// <summary>
        /// Main sets this to true whenever any argument is given. It stays false in the interactive
        /// menu, where GetDesiredState then asks for the connection string.
        /// </summary>
        private static bool _unattended = false;

        /// <summary>
        /// Grants FullControl on the certificate with this thumbprint to the given user. The access
        /// command and menu option 2 both use it.
        /// </summary>
        private static void AddAccessToCert(string thumprint, string user)
        {
            Certificates.AddAccessToCertificate(thumprint, user, FileSystemRights.FullControl);
        }

        /// <summary>
        /// The certificate is valid for ten years from the local time now. Only its thumbprint is
        /// printed, so a script running the create command can capture it from standard output.
        /// </summary>
        private static void CreateCert(string subject, string password, string friendlyName)
        {
            var createdCert = Certificates.CreateSelfSignedCertificate(subject, password,
                DateTime.Now.AddYears(10), true, friendlyName);
            Console.WriteLine(createdCert.Thumbprint);
        }

        /// <summary>
        /// Splits stores on commas and parses locationString, then deletes every certificate from
        /// that issuer in each store. A failure on one certificate is printed and the loop moves on
        /// to the next. For example, "Root,My" makes two passes, first over Root and then over My.
        /// </summary>
        public static void DeleteCerts(string locationString, string stores, string issuer)
        {
            Console.WriteLine();
            Line();
            Console.WriteLine($"Delete certificates issued by: {issuer} in {locationString}/{stores}");
            Console.WriteLine();
            var location = GetLocation(locationString);

            foreach (var store in GetStores(stores))
            {
                var certs = Certificates.GetAllCertificatesIssuedBy(location, store, issuer);
                // An empty result prints a notice for this store. The message shows the whole
                // stores argument, not only the store being searched.
                if (certs.Count > 0)
                {
                    foreach (var cert in certs)
                    {
                        try
                        {
                            Certificates.DeleteCertificateFromStore(cert, store, location);
                            WriteSuccess("Deleted cert.");
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine();
                            WriteError($">> Failed: {cert.Thumbprint}");
                            WriteError(ex.Message);
                        }
                    }
                }
                else
                {
                    Console.WriteLine();
                    Line();
                    Console.WriteLine();
                    // The notice is printed in green because finding nothing to delete is not
                    // treated as an error.
                    WriteSuccess($"No certificates found that were issued by {issuer} in {locationString}/{stores}");
                    Console.WriteLine();
                }
            }

            Line();
            Console.WriteLine();
        }

        /// <summary>
        /// In each tuple, Item1 names the database variable that holds the certificate data and
        /// Item2 names the variable that holds its password. Item4 is the file name DumpCerts
        /// writes under the chosen folder.
        /// </summary>
        internal static List<Tuple<string, string, string, string>> CertificatePayloads
            = new List<Tuple<string, string, string, string>>
            {
                new Tuple<string, string, string, string>("[ROOT_CERT]", "[ROOT_CERT_PWD]",
                    "[ROOT_CERT_THUMBPRINT]", "Root.pfx"),
                new Tuple<string, string, string, string>("[CLIENT_AUTH_CERT]", "[CLIENT_AUTH_CERT_PWD]",
                    "[CLIENT_AUTH_CERT_THUMBPRINT]", "Client Auth.pfx"),
                new Tuple<string, string, string, string>("[MICRO_SSL_CERT]", "[MICRO_SSL_CERT_PWD]",
                    "[MICRO_SSL_CERT_THUMBPRINT]", "Micro SSL.pfx")
            };

        /// <summary>
        /// Creates the target folder first; Directory.CreateDirectory does nothing if it already
        /// exists. For each payload, the certificate data and password are read from database
        /// variables through connectionString, turned back into a certificate and saved with the
        /// new password pass. For example, location "C:\out" and Item4 "Root.pfx" give
        /// "C:\out\Root.pfx". A failing payload is reported and the remaining ones are still
        /// exported.
        /// </summary>
        private static void DumpCerts(string location, string pass, string connectionString)
        {
            Directory.CreateDirectory(location);
            foreach (var payload in CertificatePayloads)
            {
                Console.WriteLine();
                Line();
                Console.WriteLine($"Export: {payload.Item1}");
                Console.WriteLine();
                try
                {
                    // Both variable lookups use the same connection string, so the data and the
                    // password come from one database.
                    var cert = Certificates.ImportFromByteData(
                        VariableHelper.GetVariableFromDb(payload.Item1, connectionString),
                        VariableHelper.GetVariableFromDb(payload.Item2, connectionString));
                    var pfxFileName = Path.Combine(location, payload.Item4);
                    Certificates.ExportCertToFile(cert, pass, pfxFileName);
                    Console.WriteLine();
                    WriteSuccess($">> Saved: {pfxFileName}");
                }
                catch (Exception ex)
                {
                    Console.WriteLine();
                    WriteError($">> Failed: {payload.Item1}");
                    WriteError(ex.Message);
                }

                Line();
                Console.WriteLine();
            }
        }

        /// <summary>
        /// LocalMachine\My is searched first, and CurrentUser\My is searched only when nothing is
        /// found there. The exported string goes to standard output, so it can be captured.
        /// </summary>
        private static void ExportToBase64String(string thumbprint, string password)
        {
            var cert = Certificates.FindCertificate(thumbprint, StoreName.My, StoreLocation.LocalMachine);
            if (cert == null)
                cert = Certificates.FindCertificate(thumbprint, StoreName.My, StoreLocation.CurrentUser);

            Console.WriteLine(Certificates.ExportCertToString(cert, password));
        }

        /// <summary>
        /// Searches only LocalMachine\My. The file is written only when the certificate is found
        /// and location is not empty, and the thumbprint is printed afterwards.
        /// </summary>
        private static void ExportToPfx(string thumbprint, string password, string location)
        {
            var cert = Certificates.FindCertificate(thumbprint, StoreName.My, StoreLocation.LocalMachine);

            if (cert != null && !string.IsNullOrEmpty(location))
            {
                // Path.GetDirectoryName keeps only the folder part of the full file path, for
                // example "C:\a\b\c.pfx" becomes "C:\a\b", so the folder exists before the export
                // writes the file.
                Directory.CreateDirectory(Path.GetDirectoryName(location));
                Certificates.ExportCertToFile(cert, password, location);
            }

            Console.WriteLine(cert.Thumbprint);
        }

        /// <summary>
        /// The connection string comes from the argument if it is not blank, otherwise from the
        /// host-server default. In menu mode that value is then offered as the default in a prompt,
        /// and a blank answer keeps it.
        /// </summary>
        private static DesiredCertificateState GetDesiredState(string connectionString = null)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
                connectionString = DefaultFolderPaths.GetHostServerConnectionString();

            if (!_unattended)
            {
                connectionString = RequestInfo("Connection String", connectionString);
            }

            return new DesiredCertificateState(connectionString);
        }

        /// <summary>
        /// Enum.Parse here is case-sensitive, so "LocalMachine" parses but "localmachine" throws
        /// ArgumentException, which the caller's catch reports with the usage text.
        /// </summary>
        private static StoreLocation GetLocation(string arg)
        {
            return (StoreLocation)Enum.Parse(typeof(StoreLocation), arg);
        }

        /// <summary>
        /// Draws the full menu each time and reads a single key press without Enter. Because the
        /// return value is a ConsoleKey, "a" and "A" give the same result, and the caller handles
        /// both the top-row digits and the keypad digits.
        /// </summary>
        private static ConsoleKey GetOption()
        {
            Console.WriteLine();
            Line();
            Console.WriteLine("    CALRELIO Certificate Manager");
            Line();
            Console.WriteLine();
            Console.WriteLine("Select an option: ");
            Console.WriteLine(); 
            Console.WriteLine("---- CALRELIO Micro Certificate Options ----");
            Console.WriteLine();
            Console.WriteLine("V. Validate micro certificates");
            Console.WriteLine("R. Repair micro certificates");
            Console.WriteLine("I. Import micro certificates from database");
            Console.WriteLine();
            Console.WriteLine("E. Export all micro certificates to pfx file");
            Console.WriteLine("D. Remove micro certificates from store");
            Console.WriteLine("U. Update CALRELIO database with micro certificates from store");
            Console.WriteLine();
            Console.WriteLine("---- Generic Options ----");
            Console.WriteLine();
            Console.WriteLine("a. List all certificates in 'LocalMachine\\My' store");
            Console.WriteLine("1. Create a Self-Signed certificate");
            Console.WriteLine("2. Add access to a certificate");
            Console.WriteLine("3. Import a certificate from Base64 string");
            Console.WriteLine("4. Export a certificate to pfx file");
            Console.WriteLine("5. Export a certificate to Base64 string");
            Console.WriteLine("6. Delete a certificate from store");
            Console.WriteLine();
            Console.WriteLine("Q. Exit");
            Console.WriteLine();

            // ReadKey echoes the pressed key, and the WriteLine that follows moves the cursor to a
            // new line so the next output does not start after the echoed character.
            var key = Console.ReadKey().Key;

            Console.WriteLine();

            return key;
        }

        /// <summary>
        /// The name must match a StoreName member exactly, for example "My" or "Root"; any other
        /// name makes Enum.Parse throw.
        /// </summary>
        private static StoreName GetStore(string storeString)
        {
            return (StoreName)Enum.Parse(typeof(StoreName), storeString);
        }

        /// <summary>
        /// Splits on commas and parses each part in order, for example "Root,My" gives [Root, My].
        /// An empty argument splits into one empty part, and Enum.Parse rejects it with an
        /// exception.
        /// </summary>
        private static StoreName[] GetStores(string arg)
        {
            var stores = new List<StoreName>();

            var parts = arg.Split(',');
            foreach (var part in parts)
                stores.Add(GetStore(part));

            return stores.ToArray();
        }

        /// <summary>
        /// Builds the certificate from the Base64 data and password once, then installs it into
        /// each listed store at the given location. The thumbprint is printed even if no store
        /// names are passed, because the params array is then simply empty.
        /// </summary>
        private static void Import(string base64string, string password,
            StoreLocation location = StoreLocation.LocalMachine, params StoreName[] stores)
        {
            var cert = Certificates.ImportFromByteData(base64string, password);

            foreach (var store in stores)
                Certificates.InstallCert(cert, store, location);

            Console.WriteLine(cert.Thumbprint);
        }

        #region new 

        // Private function that executes the command passed in
        private static int ExecuteCommand(string command, string[] args)
        {
            // Handles validate, repair and importk2certs with arguments in the form [command,
            // -c:..., -u:...]. More than three arguments are rejected. The desired state is built
            // before the switch, so the connection string is resolved even for validate. After the
            // action the certificate state is always validated: VALID returns 0 and INVALID
            // returns 1. Any exception is rethrown with the command name for Main to print.
            try
            {              
                if (args.Length > 3) throw new Exception($"Invalid arguments.");

                // A missing -c: argument gives "", which GetDesiredState replaces with the
                // host-server default. No prompt appears because Main has already set _unattended.
                var desiredState = GetDesiredState(GetConnectionStringFromArgs(args));

                // The user is stored as a variable before the switch runs, so it is available to
                // whichever action follows.
                SetUserFromArgs(args);

                switch (command.ToLower())
                {
                    // Validate has no action of its own, because the validation below runs for
                    // every command.
                    case VALIDATE_COMMAND:
                        break;

                    case REPAIR_COMMAND:
                        desiredState.RepairCertificateState();

                        // Clear exisitng variables                      
                        Store.Clear();
                        // Refills the variable store by reading all variables through the default
                        // host-server connection string, not through the -c: value given to
                        // desiredState.
                        Store.Update(VariableHelper.GetAllVariablesFromDatabase(DefaultFolderPaths.GetHostServerConnectionString()));
                        break;

                    case IMPORTCERTS_COMMAND:
                        desiredState.ImportCertificatesFromDatabase();
                        break;
     
                    // Only reachable when the command is not one of the three names, because Main
                    // routes only those three here.
                    default:
                        throw new Exception($"Invalid arguments.");
                }

                // Validation runs after repair or import, so the exit code reflects the state
                // those actions leave behind.
                if (!desiredState.ValidateCertificatState())
                {
                    Console.WriteLine("The current certificate state is INVALID.");
                    Environment.ExitCode = 1;
                    return 1;
                }
                Console.WriteLine("The current certificate state is VALID.");
                Environment.ExitCode = 0;
                return 0;
            }
            catch (Exception ex)
            {
                // The wrapped message keeps the command as typed plus the inner error text, and
                // Main prints it as one red block.
                var userMessage = $@"Could not '{command}' please provide valid parameters";
                throw new Exception($"{userMessage} \n\n{ex.Message}");                
            }
        }

        /// <summary>
        /// Returns true when the user declines, telling the caller to skip the repair. The prompt
        /// appears only when the [ISNLB] variable is true; false or a missing (null) value returns
        /// false at once. Key presses other than Y or N are read without echo and ignored until one
        /// of those two is pressed.
        /// </summary>
        private static bool WarnIfFarmConfiguration() 
        {
            bool? nlb = Store.GetBooleanVariable("[ISNLB]");
            if (nlb == true)
            {
                WriteWarning("WARNING!: Choosing 'Repair' in a CALRELIO Farm Configuration will overwrite the certificates in the database. After completing this repair, choose 'CONFIGURE' in the CALRELIO Setup Manager on the other nodes to import the new certificates from the CALRELIO Database. Please refer to the following for more information: https://help.vendor.example/docs/CertificateManagement.htm");
                Console.WriteLine("Do you want to continue (y/n):");
                ConsoleKey choice;
                do
                {
                    choice = Console.ReadKey(true).Key;
                } while (choice != ConsoleKey.N && choice != ConsoleKey.Y);

                // N means cancel and returns true; Y returns false so the repair goes ahead.
                return choice.Equals(ConsoleKey.N);
            }
            return false;         
        }
        
        /// <summary>
        /// Splits args[2] at the first ':' only and trims single and double quotes. For example,
        /// -u:'DOMAIN\svc' becomes DOMAIN\svc. The text before the colon is not checked. A missing
        /// argument or one with no colon fails the index lookup, which the catch turns into a
        /// notice. A blank value stores nothing.
        /// </summary>
        private static void SetUserFromArgs(string[] args)
        {
            try
            {
                var userArg = args[2].Split(new[] { ':' }, 2)[1].Trim('\'', '\"');
                if (!string.IsNullOrWhiteSpace(userArg))
                    Store.SetVariable("[USERSNAME]", userArg);                   
            }
            catch
            {             
                Console.WriteLine("No user argument supplied.");
            }
        }

        /// <summary>
        /// Splitting into at most two parts keeps any later colons in the value. For example,
        /// -c:"Data Source=tcp:srv,1433" yields Data Source=tcp:srv,1433 once the quotes are
        /// trimmed. A missing argument or one with no colon returns "" so the default is used.
        /// </summary>
        private static string GetConnectionStringFromArgs(string[] args)
        {
            try
            {             
                return args[1].Split(new[] { ':' }, 2)[1].Trim('\'', '\"');
            }
            catch
            {
                Console.WriteLine("No connection string argument supplied. Default connection string will be used.");
                return "";
            }            
        }
        #endregion

        private static int Main(string[] args)
        {
            Console.ForegroundColor = ConsoleColor.White; // Set a default color 

            // With no arguments the interactive menu runs, and its return value becomes the
            // process exit code.
            if (args.Length == 0)
                return ShowCertManagerMessage();

            // Any argument switches to unattended mode, so GetDesiredState will not stop to ask
            // for input.
            _unattended = true;

            try
            {
                // Get command
                var command = args[0].Trim('-', '/').ToLower();          

                // The validate, repair and importk2certs commands do not use this prefix;
                // ExecuteCommand builds its own message.
                var userMessage = $@"Could not {command} certificate please provide valid parameters:";

                // Each single-certificate case catches its own errors and rethrows them with its
                // usage text. A missing positional argument shows up as an index-out-of-range
                // error and is reported the same way.
                switch (command)
                {
                    case CREATE_COMMAND: // Create: CertificateManager.exe create "[Certificate Subject]" "[Certificate Password]" "[Certificate Name]"
                        try
                        {
                            // All three values are required, so "create subject password" without
                            // a name fails the args[3] lookup and shows the create usage.
                            CreateCert(args[1], args[2], args[3]);
                            Environment.ExitCode = 0;
                            return 0;
                        }
                        catch (Exception ex)
                        {
                            throw new Exception($"{userMessage} {CREATE_COMMAND_MSG} \n\n{ex.Message}");
                        }
                    case IMPORT_COMMAND: // Import: CertificateManager.exe import "[Base64certString]" "[Certificate Password]" "[StoreName]" "[Store Location]"
                        try
                        {
                            // args[3] is parsed as the store location and args[4] as a
                            // comma-separated store list. Without them the defaults are
                            // LocalMachine and both Root and My, for example import data pwd
                            // LocalMachine Root,My.
                            var location = (args.Length > 3 ? GetLocation(args[3]) : StoreLocation.LocalMachine);
                            var stores = args.Length > 4
                                ? GetStores(args[4])
                                : new[]
                                    {
                                        StoreName.Root, StoreName.My
                                    };
                            Import(args[1], args[2], location, stores);
                           
                            Environment.ExitCode = 0;
                            return 0;
                        }
                        catch (Exception ex)
                        {
                            throw new Exception($"{userMessage} {IMPORT_COMMAND_MSG} \n\n{ex.Message}");
                        }
                    case EXPORT_TO_PFX_COMMAND: // exporttopfx: CertificateManager.exe exporttopfx "[Certificate Thumbprint]" "[Certificate Password]" "[Full Path]"
                        try
                        {
                            // exporttopfx needs all three values. ExportToPfx writes the file only
                            // if the thumbprint is found in LocalMachine\My.
                            ExportToPfx(args[1], args[2], args[3]);
                            Environment.ExitCode = 0;
                            return 0;
                        }
                        catch (Exception ex)
                        {
                            throw new Exception($"{userMessage} {EXPORT_TO_PFX_COMMAND_MSG} \n\n{ex.Message}");
                        }
                    case EXPORT_TO_STRING_COMMAND: // exporttostring: CertificateManager.exe exporttostring "[Certificate Thumbprint]" "[Certificate Password]"
                        try
                        {
                            // The Base64 string is printed to standard output by
                            // ExportToBase64String, so the command can be piped or captured.
                            ExportToBase64String(args[1], args[2]);
                            Environment.ExitCode = 0;
                            return 0;
                        }
                        catch (Exception ex)
                        {
                            throw new Exception($"{userMessage} {EXPORT_TO_STRING_COMMAND_MSG} \n\n{ex.Message}");
                        }
                    case ADD_ACCESS_COMMAND: // access: CertificateManager.exe access "[Certificate Thumbprint]" "[User Name]"
                        try
                        {
                            AddAccessToCert(args[1], args[2]);
                            Environment.ExitCode = 0;
                            return 0;
                        }
                        catch (Exception ex)
                        {
                            throw new Exception($"{userMessage} {ADD_ACCESS_COMMAND_MSG} \n\n{ex.Message}");
                        }
                    case DELETE_COMMAND: // delete: CertificateManager.exe delete "[Certificate Thumbprint]"
                        try
                        {
                            // With only a thumbprint, the certificate is removed from all stores.
                            // With a location, only the listed stores are searched, with My as the
                            // default. A store that lacks the certificate prints a notice and the
                            // loop moves on.
                            var thumbprint = args[1];

                            if (args.Length > 2)
                            {
                                var location = GetLocation(args[2]);

                                var stores = args.Length > 3
                                    ? GetStores(args[3])
                                    : new[]
                                        {
                                            StoreName.My
                                        };
                                foreach (var store in stores)
                                {
                                    var cert = Certificates.FindCertificate(thumbprint, store, location);
                                    if (cert != null)
                                    {
                                        Certificates.DeleteCertificateFromStore(cert, store, location);
                                    }
                                    else
                                    {
                                        Console.WriteLine("Could not find certificate in store!");
                                    }
                                }
                            }
                            else
                            {
                                // Used when no location is given.
                                Certificates.DeleteCertificateFromAllStores(thumbprint);
                            }
                            Environment.ExitCode = 0;
                            return 0;
                        }
                        catch (Exception ex)
                        {
                            throw new Exception($"{userMessage} {DELETE_COMMAND_MSG} \n\n{ex.Message}");
                        }
                    case VALIDATE_COMMAND: // validate: CertificateManager.exe validate -c:"[CALRELIO DB connection string]" -u:[CALRELIO Service Account]
                    case REPAIR_COMMAND:  // repair: CertificateManager.exe repair -c:"[CALRELIO DB connection string]" -u:[CALRELIO Service Account]
                    case IMPORTCERTS_COMMAND:  // importk2certs: CertificateManager.exe importk2certs -c:"[CALRELIO DB connection string]" -u:[CALRELIO Service Account]
                        // The three database-backed commands hand their raw arguments to
                        // ExecuteCommand and return its 0 or 1. Its exceptions fall through to the
                        // outer catch below.
                        return ExecuteCommand(command, args);
                    default:
                        // An unknown command throws, and the message lists usage for the available
                        // commands.
                        throw new Exception($"Invalid Command {command}.  Available commands:\n"
                                            + $"\n  {CREATE_COMMAND_MSG}"
                                            + $"\n  {IMPORT_COMMAND_MSG}"
                                            + $"\n  {EXPORT_TO_PFX_COMMAND_MSG}"
                                            + $"\n  {EXPORT_TO_STRING_COMMAND_MSG}"
                                            + $"\n  {ADD_ACCESS_COMMAND_MSG}"
                                            + $"\n  {VALIDATE_COMMAND_MSG}"
                                            + $"\n  {REPAIR_COMMAND_MSG}"
                                            + $"\n  {IMPORTCERTS_COMMAND_MSG}");
                }
            }
            catch (Exception ex)
            {
                // Every failure ends here: the message is written in red to standard error, and
                // exit code 1 is both set and returned.
                WriteError(ex.Message);
                Environment.ExitCode = 1;
                return 1;
            }
        }

        /// <summary>
        /// Shows the default in parentheses. An empty line, or null when input has ended, returns
        /// the default. Whitespace-only input is returned as typed, because only IsNullOrEmpty is
        /// checked.
        /// </summary>
        private static string RequestInfo(string valueName, string defaultValue)
        {
            Console.WriteLine();
            Console.Write($"Please provide a value for '{valueName}' ({defaultValue}): ");

            var result = Console.ReadLine();

            if (!string.IsNullOrEmpty(result))
                return result;

            return defaultValue;
        }

        /// <summary>
        /// These names must match StoreLocation members exactly, because the chosen entry is later
        /// passed to GetLocation.
        /// </summary>
        public static string[] Locations = new[]
        {
            "LocalMachine", "CurrentUser"
        };

        /// <summary>
        /// Options are numbered from 1. The loop repeats until the key pressed is a digit within
        /// range, then returns that option's text. For example, with three options, pressing "2"
        /// returns options[1]. Enter selects defaultValue, and "C" throws a cancel exception that
        /// the menu loop catches.
        /// </summary>
        private static string RequestOption(string valueName, int defaultValue, string[] options)
        {
            Console.WriteLine();
            var message = $"Please select a value for '{valueName}': ";
            var result = ShowOptions(message, defaultValue, options);


            var cResult = 0;
            while (!int.TryParse(result, out cResult) || cResult <= 0 || cResult > options.Length)
            {
                result = ShowOptions(message, defaultValue, options);
            }
            return options[cResult - 1];
        }

        /// <summary>
        /// Starts console logging and clears the screen, then handles one option per key until Q is
        /// pressed. An exception from any option is shown, waits for a key press and returns to the
        /// menu. Keys with no matching case just redraw the menu. Leaving the loop returns exit
        /// code 0.
        /// </summary>
        private static int ShowCertManagerMessage()
        {
            Log.Instantiate(new ConsoleLogger());
            Console.Clear();

            var choice = GetOption();

            while (choice != ConsoleKey.Q)
            {
                try
                {
                    switch (choice)
                    {
                        case ConsoleKey.A:
                            ShowCerts();
                            break;
                        // Each numbered option accepts both the top-row digit and the keypad
                        // digit.
                        case ConsoleKey.D1:
                        case ConsoleKey.NumPad1:
                            {
                                ShowExtraInfo();
                                // Each prompt shows a fixed default in brackets, which is used
                                // when the answer is left blank.
                                var subject = RequestInfo("Subject", "CALRELIO");
                                var password = RequestInfo("Password", "CALRELIO");
                                var friendlyName = RequestInfo("Friendly Name", "CALRELIO");

                                CreateCert(subject, password, friendlyName);
                            }
                            break;
                        case ConsoleKey.D2:
                        case ConsoleKey.NumPad2:
                            {
                                ShowExtraInfo();
                                var thumbprint = RequestInfo("Thumpbrint", "[REQUIRED]");
                                // The default user is the current domain and user name joined with
                                // a backslash.
                                var user = RequestInfo("User",
                                    Environment.UserDomainName + @"\" + Environment.UserName);

                                AddAccessToCert(thumbprint, user);
                            }
                            break;
                        case ConsoleKey.D3:
                        case ConsoleKey.NumPad3:
                            {
                                ShowExtraInfo();
                                var cert = RequestInfo("Certificate Base64 String", "[REQUIRED]");
                                var password = RequestInfo("Password", "CALRELIO");
                                // Menu imports always go to LocalMachine, into both My and Root.
                                Import(cert, password, StoreLocation.LocalMachine,
                                    StoreName.My, StoreName.Root);
                            }
                            break;
                        case ConsoleKey.D4:
                        case ConsoleKey.NumPad4:
                            {
                                ShowExtraInfo();
                                var thumbprint = RequestInfo("Thumpbrint", "[REQUIRED]");
                                var password = RequestInfo("Password", "CALRELIO");
                                // The default location is a full file path; ExportToPfx creates
                                // its folder if needed.
                                var location = RequestInfo("Location",
                                    @"c:\Program Files\CALRELIO\Host Server\Bin\OAuth\Certificates\K2SelfSigningCertificate.pfx");

                                ExportToPfx(thumbprint, password, location);
                            }
                            break;
                        case ConsoleKey.D5:
                        case ConsoleKey.NumPad5:
                            {
                                ShowExtraInfo();
                                var thumbprint = RequestInfo("Thumpbrint", "[REQUIRED]");
                                var password = RequestInfo("Password", "CALRELIO");

                                ExportToBase64String(thumbprint, password);
                            }
                            break;
                        case ConsoleKey.D6:
                        case ConsoleKey.NumPad6:
                            {
                                ShowExtraInfo();

                                var thumbprint = RequestInfo("Thumpbrint", "[REQUIRED]");
                                // Menu deletes always remove the certificate from all stores;
                                // there is no choice of store here.
                                Certificates.DeleteCertificateFromAllStores(thumbprint);
                            }

                            break;
                        case ConsoleKey.U:
                            {
                                ShowExtraInfo();
                                // Asks for the connection string, store location, store set and
                                // variable bundle in that order. Pressing C at any option prompt
                                // cancels through the catch below.
                                var cs = RequestInfo("Connection String", DefaultFolderPaths.GetHostServerConnectionString());
                                var l = RequestOption("Location", 1, Locations);
                                var s = RequestOption("Stores", 1, Stores);
                                var v = RequestOption("VariableBundle", 1, VariableBundles);

                                UpdateDatabase(cs, l, s, v);
                            }
                            break;
                        case ConsoleKey.E:
                            {
                                ShowExtraInfo();
                                // C# evaluates the arguments left to right, so the prompts appear
                                // in the order save location, password, connection string.
                                DumpCerts(RequestInfo("Save Location", Path.Combine(Environment.CurrentDirectory, "Certs")),
                                    RequestInfo("Password", "CALRELIO"),
                                    RequestInfo("Connection String", "Data Source=localhost;Initial Catalog=CALRELIO;integrated security=sspi"));
                            }
                            break;
                        case ConsoleKey.D:
                            {
                                ShowExtraInfo();
                                // The store default is option 3, "Root,My", so both stores are
                                // searched unless another option is chosen.
                                DeleteCerts(RequestOption("Location", 1, Locations),
                                    RequestOption("Stores", 3, Stores),
                                    RequestInfo("Issued By", "CN=CALRELIO On Premise Root, O=CALRELIO"));
                            }
                            break;
                        case ConsoleKey.V:
                            {
                                ShowExtraInfo();
                                // The validate, repair and import options run inside a Silencer
                                // scope that is disposed when the using block ends.
                                using (new Silencer())
                                {
                                    // Called without an argument, so the host-server default is
                                    // offered in a prompt because _unattended is false in the
                                    // menu.
                                    var desiredState = GetDesiredState();
                                    if (!desiredState.ValidateCertificatState())
                                    {
                                        WriteError("Current certificate state is not valid.");
                                    }
                                    else
                                    {
                                        WriteSuccess("Certificate state is valid.");
                                    }

                                    Console.WriteLine("Validation complete, press any key to continue.");
                                    Console.ReadKey();
                                }
                            }
                            break;
                        case ConsoleKey.R:
                            {
                                ShowExtraInfo();
                                using (new Silencer())
                                {
                                   
                                    DesiredCertificateState desiredState = GetDesiredState();

                                    // The break leaves the switch, but the using block still
                                    // disposes the Silencer. The desired state has already been
                                    // built at this point, so its connection-string prompt comes
                                    // before the warning.
                                    if (WarnIfFarmConfiguration())
                                        break;

                                    desiredState.RepairCertificateState();                     

                                    Console.WriteLine();
                                    Console.WriteLine("Repair complete, press any key to continue.");
                                    Console.ReadKey();
                                }
                            }
                            break;
                        case ConsoleKey.I:
                            {
                                ShowExtraInfo();
                                using (new Silencer())
                                {
                                    var desiredState = GetDesiredState();
                                    desiredState.ImportCertificatesFromDatabase();

                                    Console.WriteLine();
                                    Console.WriteLine("Import complete, press any key to continue.");
                                    Console.ReadKey();
                                }
                            }

                            break;
                    }
                }
                catch (Exception ex)
                {
                    Line();
                    WriteError($"Error running requested operation:\n\n\t{ex.Message}\n\nPress any key to continue.");
                    Line();
                    Console.WriteLine();
                    Console.ReadKey();
                }

                // The menu is redrawn after every option, whether it succeeded, failed or was
                // cancelled.
                choice = GetOption();
            }

            Environment.ExitCode = 0;
            return 0;
        }

        /// <summary>
        /// Each entry is passed to GetStores, so "Root,My" selects two stores.
        /// </summary>
        public static string[] Stores = new[]
        {
            "My", "Root", "Root,My"
        };

        /// <summary>
        /// Each bundle is a comma-separated list of three variable names that UpdateDatabase reads
        /// by position: thumbprint, certificate data, then password.
        /// </summary>
        internal static string[] VariableBundles = new[]
        {
            "[K2_SIGNING_CERTIFICATE_THUMBPRINT],[K2_SIGNING_CERTIFICATE_PRIVATE],[K2_SIGNING_PASSWORD]",
            "[SP_CERT_THUMBPRINT_WS],[SP_CERT_WS],[SP_GENERATE_CERT_PASS_WS]",
            "[STS_THUMBPRINT],[STS_CERTIFICATE],[STS_PASSWORD]"
        };

        /// <summary>
        /// Prints each certificate returned by GetAllPersonalCertificates for LocalMachine\My, one
        /// line per certificate with its thumbprint and subject.
        /// </summary>
        private static void ShowCerts()
        {
            Console.WriteLine("All certificates in Localmachine\\My Store");
            Line();
            Console.WriteLine("Thumbprint                               Subject");
            Line();
            Console.WriteLine();

            foreach (
                var cert in Certificates.GetAllPersonalCertificates(StoreLocation.LocalMachine, StoreName.My))
                Console.WriteLine($"{cert.Thumbprint}  {cert.Subject}");

            Console.WriteLine();
            Line();
        }

        private static void ShowExtraInfo()
        {
            Console.WriteLine("Please provide the requested values, leave blank for defaults (value in brackets).");
        }

        /// <summary>
        /// defaultOption is 1-based, so options[defaultOption-1] is the text shown. For example,
        /// default 3 with Stores shows "Root,My". Returns the raw key character, and Enter ("\r")
        /// is replaced with the default number as a string. A "c" or "C" throws.
        /// </summary>
        private static string ShowOptions(string message, int defaultOption, string[] options)
        {
            Console.WriteLine(message);
            Console.WriteLine();
            var count = 1;
            foreach (var option in options)
            {
                Console.WriteLine($"  {count}. {option}");
                count++;
            }
            Console.WriteLine("  C. Cancel");
            Console.WriteLine($"  Enter for Default ({options[defaultOption-1]})");

            var result = Console.ReadKey().KeyChar.ToString();
            Console.WriteLine();

            if (result.Equals("c", StringComparison.OrdinalIgnoreCase))
                throw new Exception("Canceled selection");

            if (result == "\r") // Enter
                result = defaultOption.ToString();

            return result;
        }

        /// <summary>
        /// Lists certificates from the chosen stores, lets the user pick one, then exports it with
        /// a new password and writes its thumbprint, exported data and password to the three
        /// database variables named by the bundle.
        /// </summary>
        private static void UpdateDatabase(string connectionString, string locationString, string storeString,
            string variableBundle)
        {
            // The display label is "FriendlyName (Thumbprint)". Certificates sharing a label are
            // listed once, preferring a copy that holds its private key.
            var certOptions =
                GetStores(storeString)
                    .SelectMany(s => Certificates.GetAllCertificates(GetLocation(locationString), s).Cast<X509Certificate2>())
                    .GroupBy(c => $"{c.FriendlyName} ({c.Thumbprint})")
                    .ToDictionary(g => g.Key, g => g.FirstOrDefault(c => c.HasPrivateKey) ?? g.First());

            // The returned label is a key of certOptions, and the keys are unique because of the
            // grouping, so the lookup below always finds it.
            var choice = RequestOption("Select Certificate", 1, certOptions.Keys.ToArray());
            
            var cert = certOptions[choice];

            var targetVariables = variableBundle.Split(',');
            
            // The bundle is read by position, so a bundle with fewer than three names fails here
            // with an index error.
            var certThumbprintVariable = targetVariables[0];
            var certBase64StringVariable = targetVariables[1];
            var certPasswordVariable = targetVariables[2];

            // A new random GUID is used as the password on every run. It protects the exported
            // string and is stored next to it so the two can be used together.
            var certPassword = Guid.NewGuid().ToString();
            var certBase64String = Certificates.ExportCertToString(cert, certPassword);

            // The three variables are updated one at a time, in the order thumbprint, data,
            // password, all through the connection string given here.
            VariableHelper.UpdateVariableInHostServerDb(certThumbprintVariable, cert.Thumbprint, connectionString);
            VariableHelper.UpdateVariableInHostServerDb(certBase64StringVariable, certBase64String, connectionString);
            VariableHelper.UpdateVariableInHostServerDb(certPasswordVariable, certPassword, connectionString);

            // The data, password and thumbprint are echoed to the console, and the method waits
            // for a key press so the user can copy them.
            Console.WriteLine($"Data: {certBase64String}");
            Console.WriteLine();
            Console.WriteLine($"Password: {certPassword}");
            Console.WriteLine();
            Console.WriteLine($"Thumprint: {cert.Thumbprint}");
            Console.WriteLine();
            Console.WriteLine("Done.  Press any key to continue.");
            Console.ReadKey();
        }
    }
}
