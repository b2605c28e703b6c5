/*
 * Holds three Exchange settings (default mailbox database, default storage group and server) in a
 * dictionary keyed by resource strings, fills them from a connection string and writes them back
 * out. The parsing constructor seeds all three keys with empty values first, because
 * ParseConnectionString only overwrites keys that already exist, so unknown keys in the input are
 * dropped. Both directions go through ConnectionStringBuilder with the ";" delimiter.
 */
using System;
using System.Collections.Generic;
using SourceCode.Workflow.Common.Exchange.Properties;

namespace SourceCode.Workflow.Common.Exchange
{
    public class ExchangeConnectionStringBuilder
    {
        #region Properties and backing variables

        private Dictionary<string, string> _connectionStringDictionary;
        /// <summary>
        /// Replacing this dictionary with one that lacks the three keys makes the property getters
        /// below throw KeyNotFoundException.
        /// </summary>
        public Dictionary<string, string> KeyValues
        {
            get { return _connectionStringDictionary; }
            set { _connectionStringDictionary = value; }
        }

        public string DefaultStorageGroup
        {
            get { return _connectionStringDictionary[Resources.KeyDefaultStorageGroup]; }
            set { _connectionStringDictionary[Resources.KeyDefaultStorageGroup] = value; }
        }

        public string DefaultMailboxDatabase
        {
            get { return _connectionStringDictionary[Resources.KeyDefaultMailboxDatabase]; }
            set { _connectionStringDictionary[Resources.KeyDefaultMailboxDatabase] = value; }
        }

        public string ExchangeServer
        {
            get { return _connectionStringDictionary[Resources.KeyExchangeServer]; }
            set { _connectionStringDictionary[Resources.KeyExchangeServer] = value; }
        }

        #endregion
        /// <summary>
        /// Because this is ";", BuildConnectionString adds no "[delimiter]" prefix, and a ";"
        /// passed to the parser is only overridden by a leading bracketed delimiter.
        /// </summary>
        private string delimiter = ";";

        public ExchangeConnectionStringBuilder()
        {
            _connectionStringDictionary = new Dictionary<string, string>(new LowerCaseEqualityComparer());
            _connectionStringDictionary.Add(Resources.KeyDefaultMailboxDatabase, string.Empty);
            _connectionStringDictionary.Add(Resources.KeyDefaultStorageGroup, string.Empty);
            _connectionStringDictionary.Add(Resources.KeyExchangeServer, string.Empty);
        }

        /// <summary>
        /// Instantiates the new connectionstring handeler and parses the provided connection string
        /// </summary>
        public ExchangeConnectionStringBuilder(string connectionString)
            : this()
        {
            try
            {
                // An entry without "=" splits into one element, so reading its value raises
                // IndexOutOfRangeException, which is rethrown as a FormatException.
                ConnectionStringBuilder.ParseConnectionString(ref _connectionStringDictionary, this.delimiter, connectionString);
            }
            catch (IndexOutOfRangeException ex)
            {
                throw new FormatException(string.Format(Resources.errorValidConnectionString, connectionString), ex);
            }
        }

        /// <summary>
        /// Concatenates the instance properties into a well formed connectionstring.
        /// </summary>
        public string GetConnectionString()
        {

            // Each pair is written as "key=value;" and the final ";" is then cut off.
            return ConnectionStringBuilder.BuildConnectionString(_connectionStringDictionary, this.delimiter);
        }
    }
}
