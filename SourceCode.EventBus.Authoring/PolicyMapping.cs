namespace SourceCode.EventBus.Authoring
{
    using System;
    using System.Collections.Generic;


    /// <summary>
    /// Policy Mapping object
    /// </summary>
    [Serializable]
    public class PolicyMapping
    {
        //Common
        int _id;
        /// <summary>
        /// Shared by both kinds of mapping: policy-based mappings use the policy fields,
        /// managed-method mappings use the assembly fields.
        /// </summary>
        private List<InputMapping> _inputMappings;
        private string _return;
        /// <summary>
        /// Returned and stored by reference, so editing the array changes this mapping's data.
        /// </summary>
        private byte[] _mappingData;
        
        //Policy
        private string _policyName;
        private string _policyNameSpace;
        private int _policyMajorVersion;
        /// <summary>
        /// The policy constructor leaves the managed fields null and ExecutableTypeID at 0.
        /// </summary>
        private string _policyConnectionString;

        //Managed
        private string _assemblyFullName;
        private string _assemblyTypeName;
        private string _methodSignature;
        /// <summary>
        /// 0 after the policy and parameterless constructors, 2 after the managed-method
        /// constructor.
        /// </summary>
        private int _executableTypeID;

        /// <summary>
        /// Initializes a new instance of the <see cref="PolicyMapping"/> class.
        /// </summary>
        public PolicyMapping()
        {
          // Only the input list is created; every other field keeps its default.
          _inputMappings = new List<InputMapping>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PolicyMapping"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <param name="policyNameSpace">The policy name space.</param>
        /// <param name="policyMajorVersion">The policy major version.</param>
        /// <param name="policyConnectionString">The policy connection string.</param>
        public PolicyMapping(int id, string policyName, string policyNameSpace, int policyMajorVersion, string policyConnectionString) 
        {
            this._id = id;
            this._policyName = policyName;
            this._policyNameSpace = policyNameSpace;
            this._policyMajorVersion = policyMajorVersion;
            this._policyConnectionString = policyConnectionString;
            // Both parameterized constructors create an empty input list, so InputMappings is
            // non-null until set otherwise.
            this._inputMappings = new List<InputMapping>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PolicyMapping"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="assemblyFullName">Full name of the assembly.</param>
        /// <param name="assemblyTypeName">Name of the assembly type.</param>
        /// <param name="methodSignature">The method signature.</param>
        public PolicyMapping(int id, string assemblyFullName, string assemblyTypeName, string methodSignature)
        {
            this._id = id;
            this._assemblyFullName = assemblyFullName;
            this._assemblyTypeName = assemblyTypeName;
            this._methodSignature = methodSignature;
            // This constructor alone sets the type ID; the policy fields stay null and
            // PolicyMajorVersion stays 0.
            this._executableTypeID = 2;
            this._inputMappings = new List<InputMapping>();
        }

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>The ID.</value>
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Gets or sets the name of the policy.
        /// </summary>
        /// <value>The name of the policy.</value>
        public string PolicyName
        {
            get { return _policyName; }
            set { _policyName = value; }
        }

        /// <summary>
        /// Gets or sets the name of the policy name space.
        /// </summary>
        /// <value>The name of the policy name space.</value>
        public string PolicyNameSpace
        {
            get { return _policyNameSpace; }
            set { _policyNameSpace = value; }
        }

        /// <summary>
        /// Gets or sets the policy major version.
        /// </summary>
        /// <value>The policy major version.</value>
        public int PolicyMajorVersion
        {
            get { return _policyMajorVersion; }
            set { _policyMajorVersion = value; }
        }

        /// <summary>
        /// Gets or sets the policy connection string.
        /// </summary>
        /// <value>The policy connection string.</value>
        public string PolicyConnectionString
        {
            get { return _policyConnectionString; }
            set { _policyConnectionString = value; }
        }

        /// <summary>
        /// Gets or sets the assembly full name.
        /// </summary>
        /// <value>The assembly full name.</value>
        public string AssemblyFullName
        {
            get { return _assemblyFullName; }
            set { _assemblyFullName = value; }
        }

        /// <summary>
        /// Gets or sets the name of the assembly type.
        /// </summary>
        /// <value>The name of the assembly type.</value>
        public string AssemblyTypeName
        {
            get { return _assemblyTypeName; }
            set { _assemblyTypeName = value; }
        }

        /// <summary>
        /// Gets or sets the method signature.
        /// </summary>
        /// <value>The method signature.</value>
        public string MethodSignature
        {
            get { return _methodSignature; }
            set { _methodSignature = value; }
        }

        /// <summary>
        /// Gets or sets the executable type ID.
        /// </summary>
        /// <value>The executable type ID.</value>
        public int ExecutableTypeID
        {
            get { return _executableTypeID; }
            // Can be changed freely, so it may stop matching which group of fields is actually
            // filled.
            set { _executableTypeID = value; }
        }

        /// <summary>
        /// Gets or sets the input mappings.
        /// </summary>
        /// <value>The input mappings.</value>
        public List<InputMapping> InputMappings
        {
            get { return _inputMappings; }
            // Returns the live list; setting it to null removes the non-null guarantee the
            // constructors give.
            set { _inputMappings = value; }
        }

        /// <summary>
        /// Gets or sets the return.
        /// </summary>
        /// <value>The return.</value>
        public string Return
        {
            get { return _return; }
            set { _return = value; }
        }
        
        /// <summary>
        /// Gets or sets the mapping data.
        /// </summary>
        /// <value>The mapping data.</value>
        public byte[] MappingData
        {
            get { return _mappingData; }
            set { _mappingData = value; }
        }
    }
}
