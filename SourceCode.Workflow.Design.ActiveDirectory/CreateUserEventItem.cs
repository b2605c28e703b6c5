namespace SourceCode.Workflow.Design.ActiveDirectory
{
  using System;
  using SourceCode.Framework;
  using SourceCode.Workflow.Authoring;
  using SourceCode.Workflow.Design.Common.Extensions;
  using SourceCode.Workflow.Design.Common.ItemReferences;

  /// <summary>
  /// Design-time step that creates a directory user. The SmartObject attributes map some properties
  /// to other names: FullName to DisplayName, UserLogonName to Name, Street to StreetAddress and
  /// PostalCode to ZipCode. With CreateItemReference set, it also records an "ADUser" item
  /// reference holding the logon name in the process.
  /// </summary>
  [SmartObjectMethod("Create")]
  public class CreateUserEventItem : ActiveDirectoryEventItem, IHasAdditionalProperties, ICreateItemReference
  {
    /// <summary>
    /// FirstName property constant.
    /// </summary>
    public const string StrFirstName = "FirstName";

    /// <summary>
    /// Initials property constant.
    /// </summary>
    public const string StrInitials = "Initials";

    /// <summary>
    /// LastName property constant.
    /// </summary>
    public const string StrLastName = "LastName";

    /// <summary>
    /// FullName property constant.
    /// </summary>
    public const string StrFullName = "FullName";

    /// <summary>
    /// UserLogonName property constant.
    /// </summary>
    public const string StrUserLogonName = "UserLogonName";

    /// <summary>
    /// Password property constant.
    /// </summary>
    public const string StrPassword = "Password";

    /// <summary>
    /// UserMustChangePassword property constant.
    /// </summary>
    public const string StrUserMustChangePassword = "UserMustChangePassword";

    /// <summary>
    /// UserCannotChangePassword property constant.
    /// </summary>
    public const string StrUserCannotChangePassword = "UserCannotChangePassword";

    /// <summary>
    /// PasswordNeverExpires property constant.
    /// </summary>
    public const string StrPasswordNeverExpires = "PasswordNeverExpires";

    /// <summary>
    /// CreateMailBox property constant.
    /// </summary>
    public const string StrCreateMailBox = "CreateMailBox";

    /// <summary>
    /// Description property constant.
    /// </summary>
    public const string StrDescription = "Description";

    /// <summary>
    /// Office property constant.
    /// </summary>
    public const string StrOffice = "Office";

    /// <summary>
    /// TelephoneNumber property constant.
    /// </summary>
    public const string StrTelephoneNumber = "TelephoneNumber";

    /// <summary>
    /// Email property constant.
    /// </summary>
    public const string StrEmail = "Email";

    /// <summary>
    /// Street property constant.
    /// </summary>
    public const string StrStreet = "Street";

    /// <summary>
    /// City property constant.
    /// </summary>
    public const string StrCity = "City";

    /// <summary>
    /// Country property constant.
    /// </summary>
    public const string StrCountry = "Country";

    /// <summary>
    /// PostalCode property constant.
    /// </summary>
    public const string StrPostalCode = "PostalCode";

    /// <summary>
    /// StrState property constant.
    /// </summary>
    public const string StrState = "State";

    /// <summary>
    /// CreateItemReference property constant.
    /// </summary>
    public const string StrCreateItemReference = "CreateItemReference";

    /// <summary>
    /// ItemReferenceName property constant.
    /// </summary>
    public const string StrItemReferenceName = "ItemReferenceName";

    /// <summary>
    /// AdditionalProperties property constant.
    /// </summary>
    public const string StrAdditionalProperties = "AdditionalProperties";

    /// <summary>
    /// The _fullname.
    /// </summary>
    private SolriVo _fullName;

    /// <summary>
    /// The _lastname.
    /// </summary>
    private SolriVo _lastName;

    /// <summary>
    /// The _firstname.
    /// </summary>
    private SolriVo _firstName;

    /// <summary>
    /// The _initials.
    /// </summary>
    private SolriVo _initials;

    /// <summary>
    /// The _user logon name.
    /// </summary>
    private SolriVo _userLogonName;

    /// <summary>
    /// The _password.
    /// </summary>
    private SolriVo _password;

    /// <summary>
    /// The _user must change password.
    /// </summary>
    private bool _userMustChangePassword;

    /// <summary>
    /// The _user cannot change password.
    /// </summary>
    private bool _userCannotChangePassword;

    /// <summary>
    /// The _password never expires.
    /// </summary>
    private bool _passwordNeverExpires;

    /// <summary>
    /// The _create mail box.
    /// </summary>
    private bool _createMailBox;

    /// <summary>
    /// The _description.
    /// </summary>
    private SolriVo _description;

    /// <summary>
    /// The _office.
    /// </summary>
    private SolriVo _office;

    /// <summary>
    /// The _telephone number.
    /// </summary>
    private SolriVo _telephoneNumber;

    /// <summary>
    /// The _email.
    /// </summary>
    private SolriVo _email;

    /// <summary>
    /// The _street.
    /// </summary>
    private SolriVo _street;

    /// <summary>
    /// The _city.
    /// </summary>
    private SolriVo _city;

    /// <summary>
    /// The _country.
    /// </summary>
    private SolriVo _country;

    /// <summary>
    /// The _postal code.
    /// </summary>
    private SolriVo _postalCode;

    /// <summary>
    /// The _state.
    /// </summary>
    private SolriVo _state;

    /// <summary>
    /// The _additional properties.
    /// </summary>
    private AdditionalProperties _additionalProperties;

    /// <summary>
    /// The _create item reference.
    /// </summary>
    private bool _createItemReference;

    /// <summary>
    /// The _item reference name.
    /// </summary>
    private string _itemReferenceName;

    /// <summary>
    /// Initializes a new instance of the <see cref="CreateUserEventItem"/> class.
    /// </summary>
    public CreateUserEventItem()
    {
      // Every SolriVo is created here, with this item as its owner, so that save, build and clone
      // can use the fields without null checks. The flags start false and ItemReferenceName starts
      // null.
      this._fullName = new SolriVo(this);
      this._lastName = new SolriVo(this);
      this._firstName = new SolriVo(this);
      this._initials = new SolriVo(this);
      this._userLogonName = new SolriVo(this);
      this._password = new SolriVo(this);

      this._description = new SolriVo(this);
      this._office = new SolriVo(this);
      this._telephoneNumber = new SolriVo(this);
      this._email = new SolriVo(this);
      this._street = new SolriVo(this);
      this._city = new SolriVo(this);
      this._country = new SolriVo(this);
      this._postalCode = new SolriVo(this);
      this._state = new SolriVo(this);

      // This goes through the setter, so a change notification is raised. _additionalProperties
      // must never be null, because save, load, build and clone call it directly.
      this.AdditionalProperties = new AdditionalProperties();
    }

    #region Properties

    /// <summary>
    /// Gets or sets FirstName.
    /// </summary>
    public SolriVo FirstName
    {
      get
      {
        return this._firstName;
      }

      set
      {
        this.OnNotifyPropertyChanged(StrFirstName, ref this._firstName, value);
      }
    }

    /// <summary>
    /// Gets or sets Initials.
    /// </summary>
    public SolriVo Initials
    {
      get
      {
        return this._initials;
      }

      set
      {
        this.OnNotifyPropertyChanged(StrInitials, ref this._initials, value);
      }
    }

    /// <summary>
    /// Gets or sets LastName.
    /// </summary>
    public SolriVo LastName
    {
      get
      {
        return this._lastName;
      }

      set
      {
        this.OnNotifyPropertyChanged(StrLastName, ref this._lastName, value);
      }
    }

    /// <summary>
    /// Gets or sets FullName.
    /// </summary>
    [SmartObjectProperty("DisplayName")]
    public SolriVo FullName
    {
      get
      {
        return this._fullName;
      }

      set
      {
        this.OnNotifyPropertyChanged(StrFullName, ref this._fullName, value);
      }
    }

    /// <summary>
    /// Gets or sets UserLogonName.
    /// </summary>
    [SmartObjectProperty("Name")]
    public SolriVo UserLogonName
    {
      get
      {
        return this._userLogonName;
      }

      set
      {
        this.OnNotifyPropertyChanged(StrUserLogonName, ref this._userLogonName, value);
      }
    }

    /// <summary>
    /// Gets or sets Password.
    /// </summary>
    public SolriVo Password
    {
      get
      {
        return this._password;
      }

      set
      {
        this.OnNotifyPropertyChanged(StrPassword, ref this._password, value);
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether UserMustChangePassword.
    /// </summary>
    [SmartObjectProperty("ChangePasswordAtLogon")]
    public bool UserMustChangePassword
    {
      get
      {
        return this._userMustChangePassword;
      }

      set
      {
        this.OnNotifyPropertyChanged(StrUserMustChangePassword, ref this._userMustChangePassword, value);
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether UserCannotChangePassword.
    /// </summary>
    [SmartObjectProperty("CannotChangePassword")]
    public bool UserCannotChangePassword
    {
      get
      {
        return this._userCannotChangePassword;
      }

      set
      {
        this.OnNotifyPropertyChanged(StrUserCannotChangePassword, ref this._userCannotChangePassword, value);
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether PasswordNeverExpires.
    /// </summary>
    public bool PasswordNeverExpires
    {
      get
      {
        return this._passwordNeverExpires;
      }

      set
      {
        this.OnNotifyPropertyChanged(StrPasswordNeverExpires, ref this._passwordNeverExpires, value);
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether CreateMailBox.
    /// </summary>
    public bool CreateMailBox
    {
      get
      {
        return this._createMailBox;
      }

      set
      {
        this.OnNotifyPropertyChanged(StrCreateMailBox, ref this._createMailBox, value);
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether CreateItemReference.
    /// </summary>
    public bool CreateItemReference
    {
      get
      {
        return this._createItemReference;
      }

      set
      {
        this.OnNotifyPropertyChanged(StrCreateItemReference, ref this._createItemReference, value);
      }
    }

    /// <summary>
    /// Gets or sets the ItemReferenceName.
    /// </summary>
    public string ItemReferenceName
    {
      get
      {
        return this._itemReferenceName;
      }

      // The old reference is removed before the new name is stored, because RemoveItemReference
      // looks it up by the current name. If the two calls were swapped, the reference under the
      // old name would be left behind and the one under the new name removed. Nothing is removed
      // unless CreateItemReference is true and the process is reachable.
      set
      {
        this.RemoveItemReference();
        this.OnNotifyPropertyChanged(StrItemReferenceName, ref this._itemReferenceName, value);
      }
    }

    /// <summary>
    /// Gets or sets Description.
    /// </summary>
    public SolriVo Description
    {
      get
      {
        return this._description;
      }

      set
      {
        this.OnNotifyPropertyChanged(StrDescription, ref this._description, value);
      }
    }

    /// <summary>
    /// Gets or sets Office.
    /// </summary>
    public SolriVo Office
    {
      get
      {
        return this._office;
      }

      set
      {
        this.OnNotifyPropertyChanged(StrOffice, ref this._office, value);
      }
    }

    /// <summary>
    /// Gets or sets TelephoneNumber.
    /// </summary>
    public SolriVo TelephoneNumber
    {
      get
      {
        return this._telephoneNumber;
      }

      set
      {
        this.OnNotifyPropertyChanged(StrTelephoneNumber, ref this._telephoneNumber, value);
      }
    }

    /// <summary>
    /// Gets or sets Email.
    /// </summary>
    public SolriVo Email
    {
      get
      {
        return this._email;
      }

      set
      {
        this.OnNotifyPropertyChanged(StrEmail, ref this._email, value);
      }
    }

    /// <summary>
    /// Gets or sets Street.
    /// </summary>
    [SmartObjectProperty("StreetAddress")]
    public SolriVo Street
    {
      get
      {
        return this._street;
      }

      set
      {
        this.OnNotifyPropertyChanged(StrStreet, ref this._street, value);
      }
    }

    /// <summary>
    /// Gets or sets City.
    /// </summary>
    public SolriVo City
    {
      get
      {
        return this._city;
      }

      set
      {
        this.OnNotifyPropertyChanged(StrCity, ref this._city, value);
      }
    }

    /// <summary>
    /// Gets or sets State.
    /// </summary>
    public SolriVo State
    {
      get
      {
        return this._state;
      }

      set
      {
        this.OnNotifyPropertyChanged(StrState, ref this._state, value);
      }
    }

    /// <summary>
    /// Gets or sets Country.
    /// </summary>
    public SolriVo Country
    {
      get
      {
        return this._country;
      }

      set
      {
        this.OnNotifyPropertyChanged(StrCountry, ref this._country, value);
      }
    }

    /// <summary>
    /// Gets or sets PostalCode.
    /// </summary>
    [SmartObjectProperty("ZipCode")]
    public SolriVo PostalCode
    {
      get
      {
        return this._postalCode;
      }

      set
      {
        this.OnNotifyPropertyChanged(StrPostalCode, ref this._postalCode, value);
      }
    }

    /// <summary>
    /// Extra directory attributes beyond the named fields. They are saved and loaded by the object
    /// itself, and passed to the build as one XML part.
    /// </summary>
    public AdditionalProperties AdditionalProperties
    {
      get
      {
        return this._additionalProperties;
      }

      set
      {
        this.OnNotifyPropertyChanged(StrAdditionalProperties, ref this._additionalProperties, value);
      }
    }
    #endregion

    /// <summary>
    /// The on save.
    /// </summary>
    /// <param name="content">
    /// The content.
    /// </param>
    protected override void OnSave(ISerializationInfo content)
    {
      // Empty fields are not written, and on load a missing key leaves the field as the
      // constructor set it. Flags are written only when true.
      content.SetPropertyIfNotEmpty(StrFirstName, FirstName);
      content.SetPropertyIfNotEmpty(StrInitials, Initials);
      content.SetPropertyIfNotEmpty(StrLastName, LastName);
      content.SetPropertyIfNotEmpty(StrFullName, FullName);
      content.SetPropertyIfNotEmpty(StrUserLogonName, UserLogonName);
      content.SetPropertyIfNotEmpty(StrPassword, Password);
      content.SetPropertyIfTrue(StrUserMustChangePassword, UserMustChangePassword);
      content.SetPropertyIfTrue(StrUserCannotChangePassword, UserCannotChangePassword);
      content.SetPropertyIfTrue(StrPasswordNeverExpires, PasswordNeverExpires);
      content.SetPropertyIfTrue(StrCreateMailBox, CreateMailBox);
      // The reference name is saved only while the flag is on. Each save also rewrites the process
      // reference from the current logon name, so editing UserLogonName takes effect there at the
      // next save.
      content.SetPropertyIfTrue(StrCreateItemReference, CreateItemReference);
      if(CreateItemReference)
      {
        content.SetPropertyIfNotEmpty(StrItemReferenceName, ItemReferenceName);
        this.SetItemReference();
      }
      content.SetPropertyIfNotEmpty(StrDescription, Description);
      content.SetPropertyIfNotEmpty(StrOffice, Office);
      content.SetPropertyIfNotEmpty(StrTelephoneNumber, TelephoneNumber);
      content.SetPropertyIfNotEmpty(StrEmail, Email);
      content.SetPropertyIfNotEmpty(StrCity, City);
      content.SetPropertyIfNotEmpty(StrStreet, Street);
      content.SetPropertyIfNotEmpty(StrState, State);
      content.SetPropertyIfNotEmpty(StrCountry, Country);
      content.SetPropertyIfNotEmpty(StrPostalCode, PostalCode);

      this._additionalProperties.Save(content);

      // The base state is written after this item's own keys.
      base.OnSave(content);
    }

    /// <summary>
    /// The on load.
    /// </summary>
    /// <param name="content">
    /// The content.
    /// </param>
    protected override void OnLoad(ISerializationInfo content)
    {
      content.ExcuteIfK2PropertyIsPresent(StrFirstName, value => this.FirstName = value);
      content.ExcuteIfK2PropertyIsPresent(StrInitials, value => this.Initials = value);
      content.ExcuteIfK2PropertyIsPresent(StrLastName, value => this.LastName = value);
      content.ExcuteIfK2PropertyIsPresent(StrFullName, value => this.FullName = value);
      content.ExcuteIfK2PropertyIsPresent(StrUserLogonName, value => this.UserLogonName = value);
      content.ExcuteIfK2PropertyIsPresent(StrPassword, value => this.Password = value);
      // Flags are always assigned, not only when present, so a flag missing from the saved content
      // takes whatever GetBoolIfPresent returns for an absent key.
      this.UserMustChangePassword = content.GetBoolIfPresent(StrUserMustChangePassword);
      this.UserCannotChangePassword = content.GetBoolIfPresent(StrUserCannotChangePassword);
      this.PasswordNeverExpires = content.GetBoolIfPresent(StrPasswordNeverExpires);
      this.CreateMailBox = content.GetBoolIfPresent(StrCreateMailBox);
      // CreateItemReference must be loaded before ItemReferenceName. The name is read only when
      // the flag is true, and the name setter's reference removal also checks the flag.
      this.CreateItemReference = content.GetBoolIfPresent(StrCreateItemReference);
      if(CreateItemReference)
      {
        this.ItemReferenceName = content.GetStringIfPresent(StrItemReferenceName);
      }
      content.ExcuteIfK2PropertyIsPresent(StrDescription, value => this.Description = value);
      content.ExcuteIfK2PropertyIsPresent(StrOffice, value => this.Office = value);
      content.ExcuteIfK2PropertyIsPresent(StrTelephoneNumber, value => this.TelephoneNumber = value);
      content.ExcuteIfK2PropertyIsPresent(StrEmail, value => this.Email = value);
      content.ExcuteIfK2PropertyIsPresent(StrCity, value => this.City = value);
      content.ExcuteIfK2PropertyIsPresent(StrStreet, value => this.Street = value);
      content.ExcuteIfK2PropertyIsPresent(StrState, value => this.State = value);
      content.ExcuteIfK2PropertyIsPresent(StrCountry, value => this.Country = value);
      content.ExcuteIfK2PropertyIsPresent(StrPostalCode, value => this.PostalCode = value);

      this._additionalProperties.Load(content);

      base.OnLoad(content);
    }

    /// <summary>
    /// The prepare configuration for build.
    /// </summary>
    protected override void PrepareConfigurationForBuild()
    {
      // The base runs first, so any entry it sets under one of these keys is overwritten here.
      base.PrepareConfigurationForBuild();
      this.Extender.Configuration[StrFirstName] = this.FirstName;
      this.Extender.Configuration[StrInitials] = this.Initials;
      this.Extender.Configuration[StrLastName] = this.LastName;
      this.Extender.Configuration[StrFullName] = this.FullName;
      this.Extender.Configuration[StrUserLogonName] = this.UserLogonName;
      this.Extender.Configuration[StrPassword] = this.Password;
      // Flags and the reference name are wrapped with ConfigSettingFactory, while SolriVo values
      // are stored as they are. ItemReferenceName is written even when CreateItemReference is
      // false, so it may be null.
      this.Extender.Configuration[StrUserMustChangePassword] = ConfigSettingFactory.CreateField(this.UserMustChangePassword);
      this.Extender.Configuration[StrUserCannotChangePassword] = ConfigSettingFactory.CreateField(this.UserCannotChangePassword);
      this.Extender.Configuration[StrPasswordNeverExpires] = ConfigSettingFactory.CreateField(this.PasswordNeverExpires);
      this.Extender.Configuration[StrCreateMailBox] = ConfigSettingFactory.CreateField(this.CreateMailBox);
      this.Extender.Configuration[StrCreateItemReference] = ConfigSettingFactory.CreateField(this.CreateItemReference);
      this.Extender.Configuration[StrItemReferenceName] = ConfigSettingFactory.CreateField(this.ItemReferenceName);
      this.Extender.Configuration[StrDescription] = this.Description;
      this.Extender.Configuration[StrOffice] = this.Office;
      this.Extender.Configuration[StrTelephoneNumber] = this.TelephoneNumber;
      this.Extender.Configuration[StrEmail] = this.Email;
      this.Extender.Configuration[StrCity] = this.City;
      this.Extender.Configuration[StrStreet] = this.Street;
      this.Extender.Configuration[StrState] = this.State;
      this.Extender.Configuration[StrCountry] = this.Country;
      this.Extender.Configuration[StrPostalCode] = this.PostalCode;
      this.Extender.Configuration[StrAdditionalProperties] = this._additionalProperties.BuildXmlFieldPart();
    }

    /// <summary>
    /// The clone.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns>
    /// The clone.
    /// </returns>
    public override T Clone<T>()
    {
      // Each SolriVo and the additional properties are set on the copy from their own Clone
      // results, not left as base.Clone produced them.
      var econtent = base.Clone<CreateUserEventItem>();
      econtent.FirstName = this._firstName.Clone<SolriVo>();
      econtent.Initials = this._initials.Clone<SolriVo>();
      econtent.LastName = this._lastName.Clone<SolriVo>();
      econtent.FullName = this._fullName.Clone<SolriVo>();
      econtent.UserLogonName = this._userLogonName.Clone<SolriVo>();
      econtent.Password = this._password.Clone<SolriVo>();
      econtent.UserMustChangePassword = this._userMustChangePassword;
      econtent.UserCannotChangePassword = this._userCannotChangePassword;
      econtent.PasswordNeverExpires = this._passwordNeverExpires;
      econtent.CreateMailBox = this._createMailBox;
      // The flag is set before the name, so the name setter's RemoveItemReference on the copy sees
      // the copied flag.
      econtent.CreateItemReference = this._createItemReference;
      econtent.ItemReferenceName = this._itemReferenceName;
      econtent.Description = this._description.Clone<SolriVo>();
      econtent.Office = this._office.Clone<SolriVo>();
      econtent.TelephoneNumber = this._telephoneNumber.Clone<SolriVo>();
      econtent.Email = this._email.Clone<SolriVo>();
      econtent.Street = this._street.Clone<SolriVo>();
      econtent.City = this._city.Clone<SolriVo>();
      econtent.State = this._state.Clone<SolriVo>();
      econtent.Country = this._country.Clone<SolriVo>();
      econtent.PostalCode = this._postalCode.Clone<SolriVo>();
      econtent.AdditionalProperties = this._additionalProperties.Clone();
      return econtent as T;
    }

    #region Methods and Events

    /// <summary>
    /// Sets the item reference.
    /// </summary>
    public void SetItemReference()
    {
      // The existing "ADUser" entry is cleared, so only userName is stored, taken from the logon
      // name's design-time value. The entry is keyed by ItemReferenceName.
      if(CreateItemReference && this.IsProcessAccessible())
      {
        var refs = new DesignTimeItemReferences(Event.Activity.Process.XmlFields);
        var item = refs.GetItemReference(ItemReferenceName, "ADUser");
        item.Clear();
        item.AddItem("userName", UserLogonName.DesignTimeValue);
        refs.SetItemReference(item);
      }
    }

    /// <summary>
    /// Removes the item reference.
    /// </summary>
    public void RemoveItemReference()
    {
      // Nothing happens while the item is not attached to a reachable process.
      if(this.IsProcessAccessible())
      {
        this.RemoveItemReference(this.Event.Activity.Process);
      }
    }

    /// <summary>
    /// Removes the item reference.
    /// </summary>
    /// <param name="process">The process.</param>
    public void RemoveItemReference(Process process)
    {
      // No-op for a null process or when no reference is being kept.
      if(process != null && this.CreateItemReference)
      {
        var refs = new DesignTimeItemReferences(process.XmlFields);
        var item = refs.GetItemReference(ItemReferenceName, "ADUser");
        refs.RemoveItemReference(item);
      }
    }
    #endregion // Methods and Events

    /// <summary>
    /// Forwards the interface event to the class's own PropertyChanged, so subscribers through
    /// either see the same notifications.
    /// </summary>
    event EventHandler<PropertyChangedEventArgs> IHasAdditionalProperties.PropertyChanged
    {
      add { this.PropertyChanged += value; }
      remove { this.PropertyChanged -= value; }
    }
  }
}
