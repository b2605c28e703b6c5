/*
 * Holds a CRM event's selected action (Create, Update or Delete), one entity collection per action
 * and three item values built from those collections. CreateSaveData reads the selected action,
 * turns the matching collection into XML parts, stores them in the matching item field and records
 * each item reference in the process's "ItemReferences" XML field. PrepareConfigurationForBuild
 * then copies the action and item values into Extender.Configuration for the build. OnSave and
 * OnLoad persist the same fields, Clone deep-copies them and Dispose releases them. CreateSaveData
 * and RemoveAllNonActiveActionItems read _selectedAction directly, so it must be set, for example
 * by reading SelectedAction, before either is called, or they throw a NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SourceCode.Workflow.Authoring;
using System.Xml;

namespace SourceCode.Workflow.Design.Crm
{
	/// <summary>
	/// Base CRM Event Item class
	/// </summary>
	public class CrmEventItem : EventItem
	{
		/// <summary>
		/// Both CreateSaveData and RemoveAllNonActiveActionItems switch on this value's
		/// DesignTimeValue and only act on "Create", "Update" or "Delete". Any other value makes
		/// both of them do nothing.
		/// </summary>
		private SolriVo _selectedAction;
		/// <summary>
		/// One entity collection per action. CreateSaveData turns only the collection that matches
		/// the selected action into XML, and RemoveAllNonActiveActionItems empties the other two.
		/// </summary>
		private CreateCollection _createColl;
		private UpdateCollection _updateColl;
		private DeleteCollection _deleteColl;

		/// <summary>
		/// Item values hold the XML parts that CreateSaveData builds for each action, and
		/// PrepareConfigurationForBuild passes them on to the build configuration.
		/// </summary>
		private SolriVo _createItems;
		private SolriVo _updateItems;
		private SolriVo _deleteItems;

		/// <summary>
		/// Gets or sets the selected action.
		/// </summary>
		/// <value>The selected action.</value>
		public SolriVo SelectedAction
		{
			// The default is created through the setter rather than straight into the field, so
			// the first read raises a SelectedAction change notification.
			get
			{
				if (_selectedAction == null)
					SelectedAction = new SolriVo(this);

				return _selectedAction;
			}
			// The getter relies on this call storing value in the field through the ref parameter,
			// because it returns _selectedAction straight after calling the setter.
			set { OnNotifyPropertyChanged<SolriVo>("SelectedAction", ref _selectedAction, value); }
		}

		/// <summary>
		/// Gets or sets the create coll.
		/// </summary>
		/// <value>The create coll.</value>
		public CreateCollection CreateColl
		{
			// Unlike the SolriVo properties, the collections are created straight into the field,
			// so creating them lazily raises no change notification.
			get
			{
				if (_createColl == null)
				{
					_createColl = new CreateCollection(this);
				}

				return _createColl;
			}
			set { OnNotifyPropertyChanged<CreateCollection>("CreateColl", ref _createColl, value); }
		}

		/// <summary>
		/// Gets or sets the update coll.
		/// </summary>
		/// <value>The update coll.</value>
		public UpdateCollection UpdateColl
		{
			get
			{
				if (_updateColl == null)
				{
					_updateColl = new UpdateCollection(this);
				}

				return _updateColl;
			}
			set { OnNotifyPropertyChanged<UpdateCollection>("UpdateColl", ref _updateColl, value); }
		}

		/// <summary>
		/// Gets or sets the delete coll.
		/// </summary>
		/// <value>The delete coll.</value>
		public DeleteCollection DeleteColl
		{
			get
			{
				if (_deleteColl == null)
				{
					_deleteColl = new DeleteCollection(this);
				}

				return _deleteColl;
			}
			set { OnNotifyPropertyChanged<DeleteCollection>("DeleteColl", ref _deleteColl, value); }
		}

		/// <summary>
		/// Gets or sets the create items.
		/// </summary>
		/// <value>The create items.</value>
		public SolriVo CreateItems
		{
			// Like SelectedAction, the first read creates the value through the setter and so
			// raises a change notification.
			get
			{
				if (_createItems == null)
					CreateItems = new SolriVo(this);

				return _createItems;
			}
			set { OnNotifyPropertyChanged<SolriVo>("CreateItems", ref _createItems, value); }
		}

		/// <summary>
		/// Gets or sets the update items.
		/// </summary>
		/// <value>The update items.</value>
		public SolriVo UpdateItems
		{
			get
			{
				if (_updateItems == null)
					UpdateItems = new SolriVo(this);

				return _updateItems;
			}
			set { OnNotifyPropertyChanged<SolriVo>("UpdateItems", ref _updateItems, value); }
		}

		/// <summary>
		/// Gets or sets the delete items.
		/// </summary>
		/// <value>The delete items.</value>
		public SolriVo DeleteItems
		{
			get
			{
				if (_deleteItems == null)
					DeleteItems = new SolriVo(this);

				return _deleteItems;
			}
			set { OnNotifyPropertyChanged<SolriVo>("DeleteItems", ref _deleteItems, value); }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CrmEventItem"/> class.
		/// </summary>
		public CrmEventItem()
		{
			// PrepareConfigurationForBuild writes to this extender's Configuration and
			// PrepareCodeFiles fills its CodeFiles, so both depend on it being set here.
			this.Extender = new CodeExtender();
		}

		#region Persistence methods
		/// <summary>
		/// Override for saving serializable properties to ISerializationInfo.
		/// </summary>
		/// <param name="content">The content.</param>
		protected override void OnSave(SourceCode.Framework.ISerializationInfo content)
		{
			// Base properties are saved first. After that, a null or empty SolriVo and a null or
			// empty collection are not written at all, so OnLoad's HasProperty checks skip them
			// and leave those fields null until they are read.
			base.OnSave(content);
			try
			{
				if (!SolriVo.IsNullOrEmpty(_selectedAction))
					content.SetProperty("SelectedAction", _selectedAction);

				if (_createColl != null && _createColl.Count > 0)
					content.SetListProperty("CreateColl", _createColl);

				if (_updateColl != null && _updateColl.Count > 0)
					content.SetListProperty("UpdateColl", _updateColl);

				if (_deleteColl != null && _deleteColl.Count > 0)
					content.SetListProperty("DeleteColl", _deleteColl);

				if (!SolriVo.IsNullOrEmpty(_createItems))
					content.SetProperty("CreateItems", _createItems);

				if (!SolriVo.IsNullOrEmpty(_updateItems))
					content.SetProperty("UpdateItems", _updateItems);

				if (!SolriVo.IsNullOrEmpty(_deleteItems))
					content.SetProperty("DeleteItems", _deleteItems);
			}
			catch (Exception ex)
			{
				// Any failure while saving is rethrown as a plain Exception that carries only the
				// original message.
				throw new Exception(ex.Message);
			}
		}

		/// <summary>
		/// Override for loading serializable properties from ISerializationInfo.
		/// </summary>
		/// <param name="content">The content.</param>
		protected override void OnLoad(SourceCode.Framework.ISerializationInfo content)
		{
			// Each SolriVo is cast directly, so a stored object of another type throws
			// InvalidCastException. Each collection is loaded through its lazy getter, which
			// creates the collection first if needed and then receives the stored items.
			base.OnLoad(content);

			if (content.HasProperty("SelectedAction"))
				SelectedAction = (SolriVo)content.GetPropertyAsPersistableObject("SelectedAction");

			if (content.HasProperty("CreateColl"))
				content.GetListProperty("CreateColl", CreateColl);

			if (content.HasProperty("UpdateColl"))
				content.GetListProperty("UpdateColl", UpdateColl);

			if (content.HasProperty("DeleteColl"))
				content.GetListProperty("DeleteColl", DeleteColl);

			if (content.HasProperty("CreateItems"))
				CreateItems = (SolriVo)content.GetPropertyAsPersistableObject("CreateItems");

			if (content.HasProperty("UpdateItems"))
				UpdateItems = (SolriVo)content.GetPropertyAsPersistableObject("UpdateItems");

			if (content.HasProperty("DeleteItems"))
				DeleteItems = (SolriVo)content.GetPropertyAsPersistableObject("DeleteItems");
		}
		#endregion

		/// <summary>
		/// Prepare for building the item.
		/// </summary>
		protected override void PrepareConfigurationForBuild()
		{
			// Base preparation runs first. Example: with _selectedAction null and no configured
			// value, the key gets an empty SolriVo. With _selectedAction set to a Create action,
			// that object overwrites whatever was configured.
			base.PrepareConfigurationForBuild();
			try
			{
				// A null field keeps any configuration value already set, and only an absent key
				// gets an empty SolriVo. A field that is set always replaces the configured value.
				if (_selectedAction == null)
				{
					if (Extender.Configuration["SelectedAction"] == null)
						Extender.Configuration["SelectedAction"] = new SolriVo();
				}
				else
				{
					Extender.Configuration["SelectedAction"] = _selectedAction;
				}

				if (_createItems == null)
				{
					if (Extender.Configuration["CreateItems"] == null)
						Extender.Configuration["CreateItems"] = new SolriVo();
				}
				else
				{
					Extender.Configuration["CreateItems"] = _createItems;
					// TargetField is reset to a new unlocked SolriVo only when create items exist.
					// This replaces any earlier TargetField value.
					Extender.Configuration["TargetField"] = new SolriVo() { Locked = false };
				}

				if (_updateItems == null)
				{
					if (Extender.Configuration["UpdateItems"] == null)
						Extender.Configuration["UpdateItems"] = new SolriVo();
				}
				else
				{
					Extender.Configuration["UpdateItems"] = _updateItems;
				}

				if (_deleteItems == null)
				{
					if (Extender.Configuration["DeleteItems"] == null)
						Extender.Configuration["DeleteItems"] = new SolriVo();
				}
				else
				{
					Extender.Configuration["DeleteItems"] = _deleteItems;
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		/// <summary>
		/// Prepares the code files for building the item.
		/// </summary>
		protected override void PrepareCodeFiles()
		{
			// Files are read from disk only when the extender has none yet. Files added by the
			// base call or by an earlier call are therefore kept, and a second call that finds
			// three files loaded skips the disk read.
			base.PrepareCodeFiles();
			if (Extender.CodeFiles.Count == 0)
			{
				// The resolver is disposed once its files have been copied into the extender.
				using (CodeFileResolver resolver = new CodeFileResolver(this.Extender, "CrmEntities"))
				{
					List<CodeFile> files = new List<CodeFile>(resolver.GetCodeFilesFromDisk());
					foreach (CodeFile f in files)
						Extender.CodeFiles.Add(f);
				}
			}
		}

		/// <summary>
		/// Gets the references that should be added during code generation.
		/// </summary>
		/// <value>The references.</value>
		override protected string[] References
		{
			get
			{
				// The Authoring assembly is always listed. The two CRM SDK assemblies are added
				// only when SdkChecker reports them installed, so the array holds one name or
				// three.
				List<string> asmNames = new List<string>();

				#region Workflow Framework
				asmNames.Add("SourceCode.Workflow.Authoring.dll");
				#endregion

				if (SdkChecker.CheckCrmSdkAssembliesInstalled())
				{
					asmNames.Add("microsoft.crm.sdk, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL");
					asmNames.Add("microsoft.crm.sdktypeproxy, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35, processorArchitecture=MSIL");
				}

				return asmNames.ToArray();
			}
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
		override protected void Dispose(bool disposing)
		{
			// Owned values and collections are disposed only when disposing is true, but the
			// fields are cleared in both cases. A property read after Dispose therefore creates a
			// fresh, empty instance.
			if (disposing)
			{
				if (_selectedAction != null)
					_selectedAction.Dispose();
				if (_createItems != null)
					_createItems.Dispose();
				if (_updateItems != null)
					_updateItems.Dispose();
				if (_deleteItems != null)
					_deleteItems.Dispose();

				if (_createColl != null)
					_createColl.Dispose();
				if (_updateColl != null)
					_updateColl.Dispose();
				if (_deleteColl != null)
					_deleteColl.Dispose();
			}
			_selectedAction = null;
			_createItems = null;
			_updateItems = null;
			_deleteItems = null;

			_createColl = null;
			_updateColl = null;
			_deleteColl = null;
			base.Dispose(disposing);
		}

		/// <summary>
		/// Returns a copy of the current object.
		/// </summary>
		/// <typeparam name="T">The type of the copy to return.</typeparam>
		override public T Clone<T>()
		{
			// The base clone is taken first, and each value is then copied by calling its own
			// Clone. Collection entries are cloned one at a time into the clone's collections,
			// which that clone's lazy getters create on the first Add. An empty source collection
			// adds nothing and never reads the clone's getter.
			CrmEventItem clone = base.Clone<CrmEventItem>();
			if (_selectedAction != null)
				clone.SelectedAction = _selectedAction.Clone<SolriVo>();
			if (_createColl != null)
            {
                foreach (CreateEntity item in _createColl)
                    clone.CreateColl.Add(item.Clone<CreateEntity>());
            }

			if (_updateColl != null)
            {
                foreach (UpdateEntity item in _updateColl)
                    clone.UpdateColl.Add(item.Clone<UpdateEntity>());
            }

			if (_deleteColl != null)
            {
                foreach (DeleteEntity item in _deleteColl)
                    clone.DeleteColl.Add(item.Clone<DeleteEntity>());
            }

			if (_createItems != null)
				clone.CreateItems = _createItems.Clone<SolriVo>();
			if (_updateItems != null)
				clone.UpdateItems = _updateItems.Clone<SolriVo>();
			if (_deleteItems != null)
				clone.DeleteItems = _deleteItems.Clone<SolriVo>();

			// The as cast gives null when T is not CrmEventItem or one of its base types.
			return clone as T;
		}

		/// <summary>
		/// Builds an Entities element holding one Entity element per item of the collection that
		/// matches the selected action, and stores the writer's parts as a new SolriVo in the
		/// matching item field. A null or empty collection leaves that field unchanged. For a
		/// Create entity the result has the shape Entities, then Entity, then CrmServerUrl,
		/// OrganizationName, EntityType, SaveItemReference ("True" or "False"), ItemReferenceName,
		/// followed by the attribute part.
		/// </summary>
		public void CreateSaveData()
		{
			XmlPartWriter writer = new XmlPartWriter();

			switch (this._selectedAction.DesignTimeValue)
			{
				case "Create":
					if (this._createColl != null && this._createColl.Count > 0)
					{
						writer.WriteStartElement("Entities");

						foreach (CreateEntity e in this._createColl)
						{
							writer.WriteStartElement("Entity");

							writer.WriteStartElement("CrmServerUrl");
							writer.WriteValue(e.CrmServerUrl);
							writer.WriteEndElement();

							writer.WriteStartElement("OrganizationName");
							// Only the organization name is wrapped in a DecoratorPart with the
							// EnquoteReferences option. The other values are written as they are.
							writer.WriteValue(new DecoratorPart(e.OrganizationName, DecoratorPartOptions.EnquoteReferences));
							writer.WriteEndElement();

							writer.WriteStartElement("EntityType");
							writer.WriteValue(e.EntityType);
							writer.WriteEndElement();

							writer.WriteStartElement("SaveItemReference");
							writer.WriteValue(e.SaveItemReference.ToString());
							writer.WriteEndElement();

							writer.WriteStartElement("ItemReferenceName");
							// The ItemReferenceName element is always written, and it stays empty
							// when SaveItemReference is false.
							if (e.SaveItemReference)
								writer.WriteValue(e.ItemReference);
							writer.WriteEndElement();

							// The attribute XML is written as a part inside the Entity element,
							// after the named child elements.
							writer.WriteValue(e.Attributes.BuildXmlFieldPart());

							writer.WriteEndElement();

							// The reference is registered from the design-time values only after
							// the Entity element has been closed. With several entities it runs
							// once for each entity that has the flag set.
							if (e.SaveItemReference)
								EnsureItemReferenceField(e.ItemReference.DesignTimeValue, e.CrmServerUrl.DesignTimeValue, e.OrganizationName.DesignTimeValue, e.EntityType.DesignTimeValue);
						}

						writer.WriteEndElement();
						this._createItems = new SolriVo(writer.Parts);
					}
                    break;

                // The same layout as Create, with an EntityId element added and UseItemReference
                // in place of SaveItemReference.
                case "Update":
                    if (this._updateColl != null && this._updateColl.Count > 0)
                    {
                        writer.WriteStartElement("Entities");

                        foreach (UpdateEntity e in this._updateColl)
                        {
                            writer.WriteStartElement("Entity");

                            writer.WriteStartElement("CrmServerUrl");
                            writer.WriteValue(e.CrmServerUrl);
                            writer.WriteEndElement();

                            writer.WriteStartElement("OrganizationName");
                            writer.WriteValue(new DecoratorPart(e.OrganizationName, DecoratorPartOptions.EnquoteReferences));
                            writer.WriteEndElement();

                            writer.WriteStartElement("EntityType");
                            writer.WriteValue(e.EntityType);
                            writer.WriteEndElement();

                            writer.WriteStartElement("EntityId");
                            writer.WriteValue(e.EntityId);
                            writer.WriteEndElement();

                            writer.WriteStartElement("UseItemReference");
                            writer.WriteValue(e.UseItemReference.ToString());
                            writer.WriteEndElement();

                            writer.WriteStartElement("ItemReferenceName");
                            if (e.UseItemReference)
                                writer.WriteValue(e.ItemReference);
                            writer.WriteEndElement();

                            writer.WriteValue(e.Attributes.BuildXmlFieldPart());

                            writer.WriteEndElement();

                            if (e.UseItemReference)
                                EnsureItemReferenceField(e.ItemReference.DesignTimeValue, e.CrmServerUrl.DesignTimeValue, e.OrganizationName.DesignTimeValue, e.EntityType.DesignTimeValue);
                        }

                        writer.WriteEndElement();
                        this._updateItems = new SolriVo(writer.Parts);
                    }
                    break;

                // Like Update but with no attribute part, so each Entity carries only its
                // identifying elements.
                case "Delete":
						if (this._deleteColl != null && this._deleteColl.Count > 0)
						{
							writer.WriteStartElement("Entities");

							foreach (DeleteEntity e in this._deleteColl)
							{
								writer.WriteStartElement("Entity");

								writer.WriteStartElement("CrmServerUrl");
								writer.WriteValue(e.CrmServerUrl);
								writer.WriteEndElement();

								writer.WriteStartElement("OrganizationName");
								writer.WriteValue(new DecoratorPart(e.OrganizationName, DecoratorPartOptions.EnquoteReferences));
								writer.WriteEndElement();

								writer.WriteStartElement("EntityType");
								writer.WriteValue(e.EntityType);
								writer.WriteEndElement();

								writer.WriteStartElement("EntityId");
								writer.WriteValue(e.EntityId);
								writer.WriteEndElement();

								writer.WriteStartElement("UseItemReference");
								writer.WriteValue(e.UseItemReference.ToString());
								writer.WriteEndElement();

								writer.WriteStartElement("ItemReferenceName");
								if (e.UseItemReference)
									writer.WriteValue(e.ItemReference);
								writer.WriteEndElement();

								writer.WriteEndElement();

								if (e.UseItemReference)
									EnsureItemReferenceField(e.ItemReference.DesignTimeValue, e.CrmServerUrl.DesignTimeValue, e.OrganizationName.DesignTimeValue, e.EntityType.DesignTimeValue);
							}

							writer.WriteEndElement();

							this._deleteItems = new SolriVo(writer.Parts);
						}
                        break;
            }
		}

		/// <summary>
		/// Ensures that an item reference field is listed on the process the item belongs to.
		/// </summary>
		/// <param name="itemReferenceName">The item reference name.</param>
		/// <param name="crmServiceUrl">The CRM service URL.</param>
		/// <param name="organizationName">The organization name.</param>
		/// <param name="entityType">The entity type.</param>
		private void EnsureItemReferenceField(string itemReferenceName, string crmServiceUrl, string organizationName, string entityType)
		{
			// The method does nothing when the item belongs to no process.
			if (this.Process != null)
			{
				if (!Process.XmlFields.Contains("ItemReferences"))
					ReferenceFields.DefaultField.CreateReferenceField(this.Process, "ItemReferences");

				// An empty field is seeded with a root element holding one CRMEntity reference for
				// this name. The name is escaped because it is spliced into an attribute string,
				// and the search below then finds that element.
				if (string.IsNullOrEmpty(Process.XmlFields["ItemReferences"].Value))
					Process.XmlFields["ItemReferences"].Value = "<itemReferences><itemReference type=\"CRMEntity\" name=\"" + System.Security.SecurityElement.Escape(itemReferenceName) + "\"/></itemReferences>";

				System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
				xDoc.LoadXml(Process.XmlFields["ItemReferences"].Value);

				XmlElement itemReference = null;
				// The search matches on both the type and the name. A null name is compared as an
				// empty string, so it matches an element whose name attribute is empty or missing.
				foreach (XmlElement candidate in xDoc.DocumentElement.SelectNodes("itemReference[@type='CRMEntity']"))
				{
					if (candidate.GetAttribute("name") == (itemReferenceName ?? string.Empty))
					{
						itemReference = candidate;
						break;
					}
				}

				// The name is set through the DOM here, so any escaping is handled when the
				// document is written out.
				if (itemReference == null)
				{
					itemReference = xDoc.CreateElement("itemReference");
					XmlAttribute typeAttribute = xDoc.CreateAttribute("type");
					typeAttribute.Value = "CRMEntity";
					XmlAttribute nameAttribute = xDoc.CreateAttribute("name");
					nameAttribute.Value = itemReferenceName;
					itemReference.Attributes.Append(typeAttribute);
					itemReference.Attributes.Append(nameAttribute);
					xDoc.DocumentElement.AppendChild(itemReference);
				}

				// The settings element and each child element are reused when present, and their
				// text is overwritten on every call. Example: two entities that share the
				// reference name "Order", with entity types "account" and then "contact", leave
				// entityName set to "contact".
				XmlElement settingsNode = (XmlElement)itemReference.SelectSingleNode("settings");
				if (settingsNode == null)
				{
					settingsNode = xDoc.CreateElement("settings");
					itemReference.AppendChild(settingsNode);
				}

				XmlElement crmServiceUrlNode = (XmlElement)settingsNode.SelectSingleNode("webServiceUrl");
				if (crmServiceUrlNode == null)
				{
					crmServiceUrlNode = xDoc.CreateElement("webServiceUrl");
					settingsNode.AppendChild(crmServiceUrlNode);
				}
				crmServiceUrlNode.InnerText = crmServiceUrl;

				XmlElement organizationNameNode = (XmlElement)settingsNode.SelectSingleNode("organizationName");
				if (organizationNameNode == null)
				{
					organizationNameNode = xDoc.CreateElement("organizationName");
					settingsNode.AppendChild(organizationNameNode);
				}
				organizationNameNode.InnerText = organizationName;

				XmlElement entityTypeNode = (XmlElement)settingsNode.SelectSingleNode("entityName");
				if (entityTypeNode == null)
				{
					entityTypeNode = xDoc.CreateElement("entityName");
					settingsNode.AppendChild(entityTypeNode);
				}
				entityTypeNode.InnerText = entityType;

				// The items element is only ensured to exist, and any contents it already has are
				// left alone.
				XmlElement itemsNode = (XmlElement)itemReference.SelectSingleNode("items");
				if (itemsNode == null)
				{
					itemsNode = xDoc.CreateElement("items");
					itemReference.AppendChild(itemsNode);
				}

				// The whole edited document replaces the field's value.
				Process.XmlFields["ItemReferences"].Value = xDoc.InnerXml;
			}
		}

		/// <summary>
		/// Empties the two collections that do not match the selected action and leaves the
		/// selected one as it is. A null collection is skipped. Items are removed one at a time
		/// from index 0 until Count reaches zero.
		/// </summary>
		public void RemoveAllNonActiveActionItems()
		{
			switch (this._selectedAction.DesignTimeValue)
			{
				case "Create":
					if (this._updateColl != null)
						while (!this._updateColl.Count.Equals(0))
							this._updateColl.Remove(this._updateColl[0]);

					if (this._deleteColl != null)
						while (!this._deleteColl.Count.Equals(0))
							this._deleteColl.Remove(this._deleteColl[0]);
					break;

				case "Update":
					if (this._createColl != null)
						while (!this._createColl.Count.Equals(0))
							this._createColl.Remove(this._createColl[0]);

					if (this._deleteColl != null)
						while (!this._deleteColl.Count.Equals(0))
							this._deleteColl.Remove(this._deleteColl[0]);
					break;

				case "Delete":
					if (this._createColl != null)
						while (!this._createColl.Count.Equals(0))
							this._createColl.Remove(this._createColl[0]);

					if (this._updateColl != null)
						while (!this._updateColl.Count.Equals(0))
							this._updateColl.Remove(this._updateColl[0]);
					break;
			}
		}

		/// <summary>
		/// Determines whether simple mode is available, that is, no collection holds more than one entity.
		/// </summary>
		public bool IsSimpleModeAvaliable()
		{
			// A null or empty collection, or one holding a single entity, passes. Example: one
			// create entity and two update entities returns false at the update check.
			if (this._createColl != null && this._createColl.Count > 1)
			{
				return false;
			}

			if (this._updateColl != null && this._updateColl.Count > 1)
			{
				return false;
			}

			if (this._deleteColl != null && this._deleteColl.Count > 1)
			{
				return false;
			}

			return true;
		}
	}
}
