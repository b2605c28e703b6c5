namespace SourceCode.Workflow.Design.ActiveDirectory
{
  using SourceCode.Framework;
  using SourceCode.Workflow.Authoring;
  using SourceCode.Workflow.Design.Common.Extensions;

  /// <summary>
  /// Disables the user named by UserLogonName. All other settings come from the base.
  /// </summary>
  public class DisableUserEventItem : ActiveDirectoryFromReferenceEventItem
  {
    /// <summary>
    /// UserLogonName property constant.
    /// </summary>
    public const string StrUserLogonName = "UserLogonName";

    /// <summary>
    /// The _user logon name.
    /// </summary>
    private SolriVo _userLogonName;

    /// <summary>
    /// Initializes a new instance of the <see cref="DisableUserEventItem"/> class.
    /// </summary>
    public DisableUserEventItem()
    {
      // The field is never null, because save, build and clone use it directly. Unlike the create
      // step, it is made without an owner argument.
      this._userLogonName = new SolriVo();
    }

    #region Properties

    /// <summary>
    /// Gets or sets UserLogonName.
    /// </summary>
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
    #endregion

    /// <summary>
    /// The on save.
    /// </summary>
    /// <param name="content">
    /// The content.
    /// </param>
    protected override void OnSave(ISerializationInfo content)
    {
      content.SetPropertyIfNotEmpty(StrUserLogonName, UserLogonName);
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
      content.ExcuteIfK2PropertyIsPresent(StrUserLogonName, value => this.UserLogonName = value);
      base.OnLoad(content);
    }

    /// <summary>
    /// The prepare configuration for build.
    /// </summary>
    protected override void PrepareConfigurationForBuild()
    {
      // This entry is set before the base runs, so a base entry under the same key would replace
      // it.
      this.Extender.Configuration[StrUserLogonName] = this.UserLogonName;
      base.PrepareConfigurationForBuild();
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
      var econtent = base.Clone<DisableUserEventItem>();
      econtent.UserLogonName = this.UserLogonName.Clone<SolriVo>();
      return econtent as T;
    }
  }
}
