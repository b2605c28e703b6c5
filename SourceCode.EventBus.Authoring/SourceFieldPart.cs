namespace SourceCode.EventBus.Authoring
{
    using System;


    /// <summary>
    /// SourceFieldPart
    /// </summary>
    [Serializable]
    public class SourceFieldPart
    {
        /// <summary>
        /// The plain fields are all strings, so types and provider names are not checked here.
        /// </summary>
        private string _dataType;
        private bool _isList;
        private string _displayName;
        private string _dataProvider;
        private string _dataProviderData;
        private bool _isValueType;
        /// <summary>
        /// Filled only by the runtimeData constructor; the provider constructors leave it null.
        /// </summary>
        private string _runtimeData;

        /// <summary>
        /// Initializes a new instance of the <see cref="SourceFieldPart"/> class.
        /// </summary>
        public SourceFieldPart()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SourceFieldPart"/> class.
        /// </summary>
        /// <param name="dataType">Type of the data.</param>
        /// <param name="isList">if set to <c>true</c> [is list].</param>
        /// <param name="isValueType">if set to <c>true</c> [is value type].</param>
        /// <param name="dataProvider">The data provider.</param>
        /// <param name="dataProviderData">The data provider data.</param>
        public SourceFieldPart(string dataType, bool isList, bool isValueType, string dataProvider, string dataProviderData)
            : this(dataType, isList, isValueType, "", dataProvider, dataProviderData)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SourceFieldPart"/> class.
        /// </summary>
        /// <param name="dataType">Type of the data.</param>
        /// <param name="isList">if set to <c>true</c> [is list].</param>
        /// <param name="isValueType">if set to <c>true</c> [is value type].</param>
        /// <param name="runtimeData">The runtime data.</param>
        public SourceFieldPart(string dataType, bool isList, bool isValueType, string runtimeData)
        {
            _dataType = dataType;
            _isList = isList;
            _isValueType = isValueType;
            _runtimeData = runtimeData;
            // This path leaves DataProvider and DataProviderData null.
            _displayName = "";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SourceFieldPart"/> class.
        /// </summary>
        /// <param name="dataType">Type of the data.</param>
        /// <param name="isList">if set to <c>true</c> [is list].</param>
        /// <param name="isValueType">if set to <c>true</c> [is value type].</param>
        /// <param name="displayName">Display name.</param>
        /// <param name="dataProvider">The data provider.</param>
        /// <param name="dataProviderData">The data provider data.</param>
        public SourceFieldPart(string dataType, bool isList, bool isValueType, string displayName, string dataProvider, string dataProviderData)
        {
            _dataType = dataType;
            _isList = isList;
            _isValueType = isValueType;
            // Stored as given, so a null here makes DisplayName null, unlike the other
            // constructors, which use "".
            _displayName = displayName;
            _dataProvider = dataProvider;
            _dataProviderData = dataProviderData;
        }
        
        /// <summary>
        /// Gets or sets the type of the data.
        /// </summary>
        /// <value>The type of the data.</value>
        public string DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is a list.
        /// </summary>
        /// <value><c>true</c> if this instance is list; otherwise, <c>false</c>.</value>
        public bool IsList
        {
            get { return _isList; }
            set { _isList = value; }
        }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        /// <value>The display name.</value>
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        /// <summary>
        /// Gets or sets the data provider.
        /// </summary>
        /// <value>The data provider.</value>
        public string DataProvider
        {
            get { return _dataProvider; }
            set { _dataProvider = value; }
        }

        /// <summary>
        /// Gets or sets the data provider data.
        /// </summary>
        /// <value>The data provider data.</value>
        public string DataProviderData
        {
            get { return _dataProviderData; }
            set { _dataProviderData = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is value type.
        /// </summary>
        /// <value><c>true</c> if this instance is value type; otherwise, <c>false</c>.</value>
        public bool IsValueType
        {
            get { return _isValueType; }
            set { _isValueType = value; }
        }

        /// <summary>
        /// Gets or sets the runtime data.
        /// </summary>
        /// <value>The runtime data.</value>
        public string RuntimeData
        {
            get { return _runtimeData; }
            set { _runtimeData = value; }
        }
    }
}
