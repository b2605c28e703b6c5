namespace SourceCode.Workflow.Design.ActiveDirectory
{
  using SourceCode.Framework;
  using SourceCode.Workflow.Authoring;
  using SourceCode.Workflow.Design.ActiveDirectory.Extensions;
  using SourceCode.Workflow.Design.Common.Extensions;

  /// <summary>
  /// Changes the membership of the group named by GroupName for the users in Members.
  /// </summary>
  public class UpdateGroupMembershipEventItem : ActiveDirectoryFromReferenceEventItem
  {
    /// <summary>
    /// The str group name.
    /// </summary>
    public const string StrGroupName = "GroupName";

    /// <summary>
    /// The str members.
    /// </summary>
    public const string StrMembers = "Members";

    /// <summary>
    /// The _members.
    /// </summary>
    private PersistableObjectList<SolriVo> _members;

    /// <summary>
    /// The _group name.
    /// </summary>
    private SolriVo _groupName;

    public UpdateGroupMembershipEventItem()
    {
      this._groupName = new SolriVo();
      // The list is never null. OnLoad fills this same instance instead of assigning a new one.
      this._members = new PersistableObjectList<SolriVo>();
    }

    /// <summary>
    /// Gets or sets GroupName.
    /// </summary>
    public SolriVo GroupName
    {
      get
      {
        return this._groupName;
      }

      set
      {
        this.OnNotifyPropertyChanged(StrGroupName, ref this._groupName, value);
      }
    }

    /// <summary>
    /// Gets or sets Members.
    /// </summary>
    public PersistableObjectList<SolriVo> Members
    {
      get
      {
        return this._members;
      }

      set
      {
        this.OnNotifyPropertyChanged(StrMembers, ref this._members, value);
      }
    }

    /// <summary>
    /// The on save.
    /// </summary>
    /// <param name="content">
    /// The content.
    /// </param>
    protected override void OnSave(ISerializationInfo content)
    {
      content.SetPropertyIfNotEmpty(StrGroupName, GroupName);
      // An empty list is not written. On load, a missing key leaves the list as it is.
      content.SetListPropertyIfNotEmpty(StrMembers, this.Members);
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
      content.ExcuteIfK2PropertyIsPresent(StrGroupName, value => this.GroupName = value);
      if(content.HasProperty(StrMembers))
      {
        // The list is filled in place without going through the setter, so no Members change
        // notification is raised.
        content.GetListProperty(StrMembers, this.Members);
      }

      base.OnLoad(content);
    }

    /// <summary>
    /// The prepare configuration for build.
    /// </summary>
    protected override void PrepareConfigurationForBuild()
    {
      this.Extender.Configuration[StrGroupName] = this.GroupName;
      // All members are passed to the build as one flattened SolriVo value.
      this.Extender.Configuration[StrMembers] = this.Members.FlattenToListSolriVo();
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
      var econtent = base.Clone<UpdateGroupMembershipEventItem>();
      econtent.GroupName = this.GroupName.Clone<SolriVo>();
      // The copy gets its own list of cloned members, so adding or removing members on one item
      // does not change the other.
      econtent.Members = new PersistableObjectList<SolriVo>();
      foreach(SolriVo field in Members)
      {
        econtent.Members.Add(field.Clone<SolriVo>());
      }

      return econtent as T;
    }
  }
}
