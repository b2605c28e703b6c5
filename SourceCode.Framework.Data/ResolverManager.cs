using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using SourceCode.Framework.Data.Properties;

namespace SourceCode.Framework.Data
{        
    /// <summary>
    /// Represents a runtime data manager.
    /// </summary>
    public class ResolverManager : IDisposable
    {
        #region Private variables

        // Holds the registered resolvers
        private Dictionary<string, IRuntimeDataResolver> _resolvers;

        // Holds a reference to the current context, this enables
        // runtime data resolution in different contexts
        private object _context;

        // Specifies whether the IRuntimeDataResolvers have had 
        // Commit called and should be cleared.
        private bool _isDirty;

        // Implement IDisposable.
        private bool _disposed;
        
        /// <summary>
        /// Created on first use and shared by every resolver working through this manager; nothing
        /// here ever clears it.
        /// </summary>
        private Hashtable _cache;

        #endregion Private variables
        
        #region Public Events

        /// <summary>
        /// Occurs when the runtime data manager does not have a reference to
        /// the resolver associated within the event arguments.
        /// </summary>
        public event EventHandler<RequestResolverEventArgs> RequestResolver;

        #endregion Public Events
        
        #region Constructors

        /// <summary>
        /// Instantiates the resolver manager with the context.
        /// </summary>
        public ResolverManager(object context)
        {
            _context = context;
            _resolvers = new Dictionary<string, IRuntimeDataResolver>();

            _isDirty = false;
        }

        /// <summary>
        /// Instantiates the data manager with an initial set of resolvers.
        /// </summary>
        public ResolverManager(object context, params IRuntimeDataResolver[] resolvers)
            : this(context)
        {
            // An explicit null array registers nothing.
            if (resolvers != null)
            {
                RegisterResolvers(resolvers);
            }
        }

        private void RegisterResolvers(IRuntimeDataResolver[] resolvers)
        {
            foreach (IRuntimeDataResolver resolver in resolvers)
            {
                RegisterResolver(resolver);
            }
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Returns the available resolvers.
        /// </summary>
        public Dictionary<string, IRuntimeDataResolver> Resolvers
        {
            get { return _resolvers; }
        }

        public System.Collections.Hashtable Cache
        {
            get 
            {
                if (_cache == null)
                {
                    _cache = new System.Collections.Hashtable();
                }
                return _cache; 
            }
        }
        #endregion Public Properties
        
        #region Public Methods

        /// <summary>
        /// Registers the resolver in the data manager.
        /// </summary>
        /// <param name="resolver">the runtime data resolver to register</param>
        public void RegisterResolver(IRuntimeDataResolver resolver)
        {
            // The first resolver with a given id wins; later ones are ignored. A null resolver or
            // null Id throws.
            if (!Resolvers.ContainsKey(resolver.Id))
                Resolvers.Add(resolver.Id, resolver);
        }

        /// <summary>
        /// Resolves the runtime data resolver given the runtime data.
        /// </summary>
        /// <param name="data">the runtime data</param>
        /// <returns>the matching runtime data resolver</returns>
        public IRuntimeDataResolver GetRegisteredResolver(string data)
        {
            IRuntimeDataResolver resolver = null;

            try
            {
                // The root element's "id" attribute picks the resolver; a missing attribute throws
                // NullReferenceException.
                string resolverId = XmlHelper.CreateXmlDocument(data, false).DocumentElement.Attributes["id"].Value;

                if (Resolvers.ContainsKey(resolverId))
                    resolver = Resolvers[resolverId];

                if (resolver == null)
                    throw new Exception(string.Format(Resources.ErrorResolverNotFound, resolverId));
            }
            catch
            {
                throw;
            }

            return resolver;
        } 

        /// <summary>
        /// Sets the value to the specified runtime data.
        /// </summary>
        /// <param name="data">the runtime data</param>
        /// <param name="value">the value</param>
        public void SetValue(string data, object value)
        {
            IRuntimeDataResolver resolver = null;

            try
            {
                // Sets use the registered instance, unlike GetValue, because the resolver may hold
                // the value until Commit, and Commit only reaches registered instances.
                XmlDocument xmlDoc = XmlHelper.CreateXmlDocument(data, false);
                string resolverId = xmlDoc.DocumentElement.Attributes["id"].Value;

                // First we lookup the resolver in our local cache
                if (Resolvers.ContainsKey(resolverId))
                {
                    resolver = Resolvers[resolverId];
                }
                else
                {
                    // If the resolver is not found, raise an event
                    // that gives us a second chance to register the
                    // resolver.
                    RequestResolverEventArgs args = new RequestResolverEventArgs(resolverId);
                    OnRequestResolver(this, args);

                    if (args.Resolver != null)
                    {
                        RegisterResolver(args.Resolver);
                        // Reads back by the requested id, so a supplied resolver must report
                        // exactly that id, case included, or this throws KeyNotFoundException.
                        resolver = Resolvers[resolverId];
                    }
                }

                if (resolver == null)
                    throw new Exception(string.Format(Resources.ErrorResolverNotFound, resolverId));

                RuntimeDataValueInfo valueInfo = CreateRuntimeDataValueInfo(xmlDoc.DocumentElement);

                // Initialize runs on every set, so a shared instance holds the value info of the
                // latest call.
                resolver.Initialize(this, valueInfo);
                string runtimeData = xmlDoc.DocumentElement.InnerText;
                resolver.SetValue(runtimeData, value);

                // Nothing in this class clears the flag, so once any value is set every later
                // Commit reaches all resolvers.
                _isDirty = true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gets a deferred value for the specified runtime data.
        /// </summary>
        public RuntimeData GetValueDeferred(string runtimeData)
        {
            if (runtimeData == null)
                throw new ArgumentNullException("runtimeData");

            // Nothing is parsed here; each read of Value parses and resolves again.
            return new RuntimeData(this, runtimeData);
        }

        /// <summary>
        /// Gets the value for the specified runtime data.
        /// </summary>
        /// <param name="runtimeData">the runtime data</param>
        /// <returns>the value</returns>
        public object GetValue(string runtimeData)
        {
            object value = null;
            IRuntimeDataResolver resolver = null;

            if (runtimeData == null)
                throw new System.ArgumentNullException("runtimeData");

            XmlDocument xmlDoc = XmlHelper.CreateXmlDocument(runtimeData, true);
            // Parse and id errors come from outside the try, so they surface as they are, not as
            // GetValueException.
            string resolverId = xmlDoc.DocumentElement.Attributes["id"].Value;

            try
            {
                RuntimeDataValueInfo valueInfo = CreateRuntimeDataValueInfo(xmlDoc.DocumentElement);

                if (Resolvers.ContainsKey(resolverId))
                {
                    // Use a fresh instance of the registered resolver type
                    resolver = System.Activator.CreateInstance(Resolvers[resolverId].GetType()) as IRuntimeDataResolver;
                    resolver.Initialize(this, valueInfo);
                }
                else
                {
                    RequestResolverEventArgs args = new RequestResolverEventArgs(resolverId);
                    OnRequestResolver(this, args);

                    if (args.Resolver != null)
                    {
                        RegisterResolver(args.Resolver);
                        // The first time, the resolver a handler supplies is used directly; later
                        // reads get new instances of its type.
                        resolver = Resolvers[resolverId];
                        resolver.Initialize(this, valueInfo);
                    }
                }

                if (resolver == null)
                    throw new InvalidOperationException(String.Format(Resources.ErrorResolverNotFound, resolverId));

                IResolvedSimpleProperties resolvedSimpleProperties = resolver as IResolvedSimpleProperties;

                if (resolvedSimpleProperties != null)
                {
                    XmlNode simplePropertyNode = xmlDoc.DocumentElement.SelectSingleNode("simpleProperties");
                    if (simplePropertyNode != null)
                    {
                        XmlNodeList propertyNodes = simplePropertyNode.SelectNodes("property");
                        if (propertyNodes != null)
                        {
                            // Cleared only when a simpleProperties node exists; otherwise earlier
                            // properties stay.
                            resolvedSimpleProperties.Properties.Clear();
                            foreach (XmlNode node in propertyNodes)
                            {
                                string propertyName = node.Attributes["name"].Value;
                                XmlAttribute valueAttribute = node.Attributes["value"];
                                object propertyValue = null;
                                // Without a value attribute the property is null, typed as string.
                                if (valueAttribute != null)
                                {
                                    string innerXml = node.Attributes["value"].Value;
                                    // The attribute holds nested runtime data, resolved
                                    // recursively; a nested failure comes back as a
                                    // GetValueException inside another.
                                    propertyValue = GetValue(innerXml);
                                }
                                if (propertyValue is IResolvedValue)
                                {
                                    resolvedSimpleProperties.Properties.Add(propertyName, propertyValue as IResolvedValue);
                                }
                                else
                                {
                                    Type valueType = typeof(string);
                                    if (propertyValue != null)
                                    {
                                        valueType = propertyValue.GetType();
                                    }

                                    // Unlike locals, inputs and returns, simple properties keep
                                    // the value's runtime type.
                                    resolvedSimpleProperties.Properties.Add(propertyName, new ResolvedValue(propertyValue, valueType, false, ListType.SingleDimensional));
                                }
                            }
                        }
                    }
                }

                IResolvedComplexProperties resolvedComplexProperties = resolver as IResolvedComplexProperties;
                if (resolvedComplexProperties != null)
                {
                    XmlNode complexPropertyNode = xmlDoc.DocumentElement.SelectSingleNode("complexProperties");
                    if (complexPropertyNode != null)
                    {

                        XmlNodeList propertyNodes = complexPropertyNode.SelectNodes("locals/property");
                        if (propertyNodes != null)
                        {
                            resolvedComplexProperties.Locals.Clear();
                            foreach (XmlNode node in propertyNodes)
                            {
                                string propertyName = node.Attributes["name"].Value;
                                // Locals and inputs need a value attribute; without it this
                                // throws, and the error is wrapped below.
                                string innerXml = node.Attributes["value"].Value;
                                object propertyValue = GetValue(innerXml);
                                if (propertyValue is IResolvedValue)
                                {
                                    resolvedComplexProperties.Locals.Add(propertyName, propertyValue as IResolvedValue);
                                }
                                else
                                {
                                    resolvedComplexProperties.Locals.Add(propertyName, new ResolvedValue(propertyValue, typeof(String), false, ListType.SingleDimensional));
                                }
                            }
                        }

                        propertyNodes = complexPropertyNode.SelectNodes("inputs/property");
                        if (propertyNodes != null)
                        {
                            resolvedComplexProperties.Inputs.Clear();
                            foreach (XmlNode node in propertyNodes)
                            {
                                string propertyName = node.Attributes["name"].Value;
                                string innerXml = node.Attributes["value"].Value;
                                object propertyValue = GetValue(innerXml);
                                if (propertyValue is IResolvedValue)
                                {
                                    resolvedComplexProperties.Inputs.Add(propertyName, propertyValue as IResolvedValue);
                                }
                                else
                                {
                                    resolvedComplexProperties.Inputs.Add(propertyName, new ResolvedValue(propertyValue, typeof(String), false, ListType.SingleDimensional));
                                }
                            }
                        }

                        propertyNodes = complexPropertyNode.SelectNodes("returns/property");
                        if (propertyNodes != null)
                        {
                            resolvedComplexProperties.Returns.Clear();
                            foreach (XmlNode node in propertyNodes)
                            {
                                string propertyName = node.Attributes["name"].Value;
                                string innerXml = node.Attributes["value"].Value;
                                object propertyValue = null;
                                // Returns may have an empty value; the property is then null,
                                // typed as string.
                                if (!string.IsNullOrEmpty(innerXml))
                                {
                                    propertyValue = GetValue(innerXml);
                                }
                                if (propertyValue is IResolvedValue)
                                {
                                    resolvedComplexProperties.Returns.Add(propertyName, propertyValue as IResolvedValue);
                                }
                                else
                                {
                                    resolvedComplexProperties.Returns.Add(propertyName, new ResolvedValue(propertyValue, typeof(String), false, ListType.SingleDimensional));
                                }
                            }
                        }
                    }
                }

                string data = xmlDoc.DocumentElement.InnerText;
                value = resolver.GetValue(data);
                return value;
            }
            catch (Exception ex)
            {
                // Every failure inside the try, resolver-not-found included, comes back with the
                // id and the original as the inner exception.
                throw new GetValueException(string.Format(Resources.UnexpectedGetValueException, resolverId), resolverId, ex);
            }
        }

        private RuntimeDataValueInfo CreateRuntimeDataValueInfo(XmlNode node)
        {
            bool canRead = ReadAttribute<bool>(node, "canRead");
            bool canWrite = ReadAttribute<bool>(node, "canWrite");
            bool isList = ReadAttribute<bool>(node, "isList");
            string valueTypeName = ReadAttribute<string>(node, "valueType");
            // A missing tc reads as 0 (TypeCode.Empty), so the valueType attribute is used.
            System.TypeCode typeCode = (System.TypeCode)ReadAttribute<int>(node, "tc");

            Type valueType = null;

            // Codes above Object win over valueType: tc="9" (TypeCode.Int32) gives typeof(int).
            // Codes with no case below give null.
            if (typeCode > TypeCode.Object)
                valueType = GetTypeFromTypeCode(typeCode);
            else
                valueType = System.Type.GetType(valueTypeName);

            string listTypeName = ReadAttribute<string>(node, "listType");
            ListType listType = ListType.SingleDimensional;

            // Enum.Parse is case-sensitive and throws ArgumentException on an unknown name.
            if (!string.IsNullOrEmpty(listTypeName))
                listType = (ListType)Enum.Parse(typeof(ListType), listTypeName);

            RuntimeDataValueInfo valueInfo = new RuntimeDataValueInfo(valueType, isList, canWrite, canRead, listType);
            XmlNodeList propertyNodes = node.SelectNodes("properties/property");

            if (propertyNodes != null && propertyNodes.Count > 0)
            {
                foreach (XmlNode propertyNode in propertyNodes)
                {
                    // A repeated property name keeps the last value.
                    valueInfo.Properties[propertyNode.Attributes["name"].Value] = propertyNode.Attributes["value"].Value;
                }
            }

            propertyNodes = null;

            return valueInfo;
        }

        private Type GetTypeFromTypeCode(TypeCode typeCode)
        {
            Type type = null;

            switch (typeCode)
            {
                case TypeCode.Boolean:
                    type = typeof(bool);
                    break;                
                case TypeCode.Byte:
                    type = typeof(byte);
                    break;
                case TypeCode.Char:
                    type = typeof(char);
                    break;
                case TypeCode.DBNull:
                    type = typeof(DBNull);
                    break;
                case TypeCode.DateTime:
                    type = typeof(DateTime);
                    break;
                case TypeCode.Decimal:
                    type = typeof(decimal);
                    break;
                case TypeCode.Double:
                    type = typeof(double);
                    break;
                case TypeCode.Int16:
                    type = typeof(Int16);
                    break;
                case TypeCode.Int32:
                    type = typeof(Int32);
                    break;
                case TypeCode.Int64:
                    type = typeof(Int64);
                    break;
                case TypeCode.SByte:
                    type = typeof(sbyte);
                    break;
                case TypeCode.Single:
                    type = typeof(Single);
                    break;
                case TypeCode.String:
                    type = typeof(string);
                    break;
                case TypeCode.UInt16:
                    type = typeof(UInt16);
                    break;
                case TypeCode.UInt32:
                    type = typeof(UInt32);
                    break;
                case TypeCode.UInt64:
                    type = typeof(UInt64);
                    break;
                    
            }

            return type;
        }

        /// <summary>
        /// A missing attribute gives default(T): false, null or 0. Convert.ChangeType uses the
        /// current culture; for bool only "true"/"false" in any case parse, so "1" throws
        /// FormatException.
        /// </summary>
        private static T ReadAttribute<T>(XmlNode node, string propertyName)
        {
            XmlAttribute propertyAttribute = node.Attributes[propertyName];
            if (propertyAttribute == null)
            {
                return default(T);
            }

            return (T)Convert.ChangeType(propertyAttribute.Value, typeof(T));
        }

        /// <summary>
        /// Resolve RuntimeData through a collection of resolvers without registering them in a data manager. Makes
        /// it possible to do simple RuntimeData resolution without keeping track of IRuntimeDataResolver instances.
        /// </summary>
        /// <param name="runtimeData">the runtimeData to resolve</param>
        /// <param name="resolvers">the resolvers to resolve with</param>
        /// <returns>a resolved value</returns>
        public static object GetValue(string runtimeData, params IRuntimeDataResolver[] resolvers) { return GetValue(runtimeData, null, resolvers); }
        public static object GetValue(string runtimeData, object context, params IRuntimeDataResolver[] resolvers)
        {
            ResolverManager dm = null;
            try
            {
                // This temporary manager has no RequestResolver handler, so only the resolvers
                // passed in can match.
                dm = new ResolverManager(context, resolvers);
                return dm.GetValue(runtimeData);
            }
            catch { throw; }
            finally
            {
                // Disposing the manager also disposes any IDisposable resolver passed in, so the
                // caller's instances are disposed afterwards.
                if (dm != null)
                    dm.Dispose();
            }
        }

        /// <summary>
        /// Resolve RuntimeData through a collection of resolvers without registering them in a data manager. Makes
        /// it possible to do simple RuntimeData resolution without keeping track of IRuntimeDataResolver instances.
        /// </summary>
        /// <param name="runtimeData">the runtimeData to resolve</param>
        /// <param name="resolvers">the resolvers to resolve with</param>
        /// <returns>a resolved value</returns>
        public static IResolvedValue GetResolvedValue(string runtimeData, params IRuntimeDataResolver[] resolvers)
        {
            object result = GetValue(runtimeData, resolvers);
            // A null result throws NullReferenceException. IsList comes from the result being an
            // array; ListType is always SingleDimensional.
            return new ResolvedValue(result, result.GetType(), result.GetType().IsArray, ListType.SingleDimensional);
        }

        public static IResolvedValue GetResolvedValue(string runtimeData, object context, params IRuntimeDataResolver[] resolvers)
        {
            return null;
        }
        
        /// <summary>
        /// Sets the value of the provided runtimedata without registering them in a data manager. Makes it possible
        /// to do simple RuntimeData resolution without keeping track of IRuntimeDataResolver instances.
        /// </summary>
        /// <param name="runtimeData">the runtimeData to set</param>
        /// <param name="value">the value to set</param>
        /// <param name="resolvers">the resolvers to resolve with</param>
        public static void SetValue(string runtimeData, object value, params IRuntimeDataResolver[] resolvers) { SetValue(runtimeData, value, null, resolvers); }
        public static void SetValue(string runtimeData, object value, object context, params IRuntimeDataResolver[] resolvers)
        {
            ResolverManager dm = null;
            try
            {
                dm = new ResolverManager(context, resolvers);
                dm.SetValue(runtimeData, value);
                // Commits at once, since the temporary manager is disposed straight after.
                dm.Commit();
            }
            catch { throw; }
            finally
            {
                if (dm != null)
                    dm.Dispose();
            }
        }
        
    #region Public Properties


        /// <summary>
        /// Gets the context for this particular data manager
        /// </summary>
        public object Context
        {
            get { return _context; }
        }


    #endregion

        
    #region Protected Methods

        /// <summary>
        /// Called when a resolver is requested and isn't present. Override
        /// this if you cannot use event handlers to retrieve IRuntimeDataResolvers.
        /// </summary>
        protected internal virtual void OnRequestResolver(object sender, RequestResolverEventArgs e)
        {
            // Handlers always get this manager as sender, not the sender passed in.
            if (RequestResolver != null)
            {
                RequestResolver(this, e);
            }
        }

        #endregion Protected Methods

        #region Commit

        /// <summary>
        /// Commits all data in data resolvers to provider.
        /// </summary>
        public void Commit()
        {
            // If any data has been set we commit it
            if (_isDirty)
            {
                // Commits every registered resolver, not just those a value was set on.
                foreach (IRuntimeDataResolver resolver in Resolvers.Values)
                {
                    resolver.Commit();
                }
            }
        }

        #endregion Commit
        #endregion Public Methods

        #region IDisposable Members

        /// <summary>
        /// Disposes this instance and any disposable resolvers registered with it.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes this instance and any disposable resolvers registered with it.
        /// </summary>
        /// <param name="disposing">true to dispose of resolvers as well as base class resources and event callers</param>
        private void Dispose(bool disposing)
        {
            // Repeat calls do nothing.
            if (!_disposed)
            {
                if (disposing)
                {
                    // Dispose resolvers
                    foreach (IRuntimeDataResolver resolver in Resolvers.Values)
                    {
                        IDisposable resolverDisposable = resolver as IDisposable;
                        if (resolverDisposable != null)
                            resolverDisposable.Dispose();
                    }
                }

                // Ensure RequestResolver event callers release their targets for GC
                RequestResolver = null;

                _disposed = true;
            }
        }
        
        /// <summary>
        /// Disposes itself.
        /// </summary>
        ~ResolverManager()
        {
            // Passes false so resolvers are left alone during finalization; they may already be
            // finalized.
            Dispose(false);
        }
        
        #endregion IDisposable Members
    }
}
