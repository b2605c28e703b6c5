/*
 * Connects workflow design objects to interop wrappers and their property templates. Wizard
 * definitions are looked up, or built from the registered property wizard in ConfigurationManager.
 * EnsureCodeItem and EnsurePropertyTemplate dispatch on the runtime type of a K2Object and a
 * category. Where a slot has no interop object they attach one, seeding its template by copying
 * item 0 of the application's matching template collection through the
 * MapPropertyTemplateProperties overloads. A browseOnly flag makes both ensure methods pure
 * lookups that never write to the object.
 */
using System;

using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Interop;

using SourceCode.Configuration;
using SourceCode.Framework;

namespace MelneLin
{
	class InteropHelpers
	{
		/// <summary>
		/// Walks the definition's property wizard list and returns the first entry whose runtime
		/// type is InteropPropertyWizardDefinition, or null when there is none. A null
		/// wizardDefinition throws NullReferenceException as soon as the list is read.
		/// </summary>
		public static InteropPropertyWizardDefinition FindInteropPropertyWizardDefinition(WizardDefinition wizardDefinition)
		{
      foreach (PropertyWizardDefinition wizard in wizardDefinition.PropertyWizardDefinitions)
      {
        // The type test lets property wizards of other kinds in the same list be skipped instead
        // of producing a failed cast.
        if (wizard is InteropPropertyWizardDefinition)
          return wizard as InteropPropertyWizardDefinition;
      }
      return null;
    }

    /// <summary>
    /// Returns the interop property wizard already attached to the object, or builds one from the
    /// registered configuration element and attaches it. Repeated calls find the existing
    /// definition first, so they never add a second copy to the list.
    /// </summary>
    public static InteropPropertyWizardDefinition EnsureInteropPropertyWizardDefinition(IWizardConfigurable wizardConfigurable)
    {
      // Key of the registered property wizard element in ConfigurationManager.PropertyWizards; it
      // must match the configured registration for the lookup below to succeed.
      const string propertyWizardID = "FD304E5B-4814-4803-A31D-43681865A3E5";

      // The existing-definition check comes first, so configuration is consulted only when nothing
      // suitable is attached yet.
      InteropPropertyWizardDefinition definition = FindInteropPropertyWizardDefinition(wizardConfigurable.WizardDefinition);
      if (definition == null)
      {
        PropertyWizardElement element = ConfigurationManager.PropertyWizards[propertyWizardID];
        // A missing registration throws rather than returning null, so callers can rely on a
        // non-null result.
        if (element == null)
          throw new Exception(Interop.MelneLin.Resources.RegisteredPropertyWizardNotFoundExceptionMessage);

        definition = new InteropPropertyWizardDefinition(element);

        // The guard is by Name. If a definition with the same name is already present but is not
        // an interop one, the new definition is still returned, but it is not added to the list.
        if (!wizardConfigurable.WizardDefinition.PropertyWizardDefinitions.Contains(definition.Name))
          wizardConfigurable.WizardDefinition.PropertyWizardDefinitions.Add(definition);

      }

      return definition;
    }

    /// <summary>
    /// Maps a template category to its collection in ConfigurationManager.PropertyTemplates;
    /// several collection names are shortened, for example DestinationRule to DestRule, Module to
    /// CodeModule and Import to Imports. None, and any category not listed such as XmlFields,
    /// yields null, so the result has to be checked before use.
    /// </summary>
    static PropertyTemplateCollection GetPropertyTemplateCollection(InteropPropertyTemplateCategory category)
    {
      switch (category)
      {
        case InteropPropertyTemplateCategory.Activity:
          return ConfigurationManager.PropertyTemplates.Activity;
        case InteropPropertyTemplateCategory.DataFields:
          return ConfigurationManager.PropertyTemplates.DataFields;
        case InteropPropertyTemplateCategory.DestinationQueue:
          return ConfigurationManager.PropertyTemplates.DestinationQueue;
        case InteropPropertyTemplateCategory.DestinationRule:
          return ConfigurationManager.PropertyTemplates.DestRule;
        case InteropPropertyTemplateCategory.Escalation:
          return ConfigurationManager.PropertyTemplates.Escalation;
        case InteropPropertyTemplateCategory.EscalationAction:
          return ConfigurationManager.PropertyTemplates.EscAction;
        case InteropPropertyTemplateCategory.EscalationRule:
          return ConfigurationManager.PropertyTemplates.EscRule;
        case InteropPropertyTemplateCategory.Event:
          return ConfigurationManager.PropertyTemplates.Event;
        case InteropPropertyTemplateCategory.EventCodeItem:
          return ConfigurationManager.PropertyTemplates.EventCodeItem;
        case InteropPropertyTemplateCategory.Exception:
          return ConfigurationManager.PropertyTemplates.Exception;
        case InteropPropertyTemplateCategory.ExportServers:
          return ConfigurationManager.PropertyTemplates.ExportServers;
        case InteropPropertyTemplateCategory.Import:
          return ConfigurationManager.PropertyTemplates.Imports;
        case InteropPropertyTemplateCategory.Line:
          return ConfigurationManager.PropertyTemplates.Line;
        case InteropPropertyTemplateCategory.LineRule:
          return ConfigurationManager.PropertyTemplates.LineRule;
        case InteropPropertyTemplateCategory.Module:
          return ConfigurationManager.PropertyTemplates.CodeModule;
        case InteropPropertyTemplateCategory.None:
          return null;
        case InteropPropertyTemplateCategory.PrecedingRule:
          return ConfigurationManager.PropertyTemplates.PrecRule;
        case InteropPropertyTemplateCategory.Process:
          return ConfigurationManager.PropertyTemplates.Process;
        case InteropPropertyTemplateCategory.Project:
          return ConfigurationManager.PropertyTemplates.Project;
        case InteropPropertyTemplateCategory.References:
          return ConfigurationManager.PropertyTemplates.References;
        case InteropPropertyTemplateCategory.StartRule:
          return ConfigurationManager.PropertyTemplates.StartRule;
        case InteropPropertyTemplateCategory.StringTable:
          return ConfigurationManager.PropertyTemplates.StringTable;
        case InteropPropertyTemplateCategory.SucceedingRule:
          return ConfigurationManager.PropertyTemplates.SucRule;
        case InteropPropertyTemplateCategory.WorkingHours:
          return ConfigurationManager.PropertyTemplates.WorkingHours;
        default:
          return null;
      }
    }

    /// <summary>
    /// Returns the item's WizardDefinition cast to InteropWizardDefinition. A definition of any
    /// other type gives null, and a null definition throws instead.
    /// </summary>
    public static InteropWizardDefinition EnsureInteropWizardDefinition(IWizardConfigurable item, InteropTemplateCategory category)
    {
      if (item.WizardDefinition == null)
        throw new Exception("The method or operation is not implemented.");

      // Retrieve owned wizard
      InteropWizardDefinition result = item.WizardDefinition as InteropWizardDefinition;

      return result;
    }

    #region Implementation
    #region  Internal

    /// <summary>
    /// Finds the slot that category selects on an Event, Activity or Line and wraps its interop
    /// Extender and PropertyTemplate, together with parent, in a new CodeItemClass. When the slot
    /// is empty and browseOnly is false, an interop object is first created there and seeded from
    /// item 0 of the application's matching template collection. Example: an Activity with a null
    /// StartRule and category StartRule gets a new InteropStartRule and a code item; the same call
    /// with browseOnly true returns null.
    /// </summary>
    public static CodeItem EnsureCodeItem(object parent, K2Object k2Object, InteropPropertyTemplateCategory category, Application application, bool browseOnly)
    {
      CodeItem codeItem = null;

      // Check type of parent
      if (k2Object is SourceCode.Workflow.Authoring.Event)
      {
        // Objects that are neither an Event, an Activity nor a Line match no branch and leave
        // codeItem null.
        SourceCode.Workflow.Authoring.Event item = k2Object as SourceCode.Workflow.Authoring.Event;

        // Check for available category types
        switch (category)
        {
          case InteropPropertyTemplateCategory.EventCodeItem:
            {
              // Check if there is a extenders attach.
              if ((item.EventItem == null) && !browseOnly)
              {
                item.EventItem = new InteropEventItem();
                // The new item's template starts as a copy of the application's first
                // EventCodeItem template, so the call relies on that collection having an item 0.
                MapPropertyTemplateProperties(application.PropertyTemplates.EventCodeItem.Item(0), (item.EventItem as InteropEventItem).PropertyTemplate);
              }

              // This also covers the browse case: a slot already holding an InteropEventItem is
              // wrapped without being changed.
              if (item.EventItem is InteropEventItem)
                codeItem = new CodeItemClass(parent, (item.EventItem as InteropEventItem).Extender, (item.EventItem as InteropEventItem).PropertyTemplate);

              break;
            }
          // Exception is the one category shared by Events, Activities and Lines; each stores an
          // InteropExceptionRule in its own Exception slot.
          case InteropPropertyTemplateCategory.Exception:
            {
              // Check if there is a extenders attach.
              if ((item.Exception == null) && !browseOnly)
              {
                item.Exception = new InteropExceptionRule();
                MapPropertyTemplateProperties(application.PropertyTemplates.Exception.Item(0), (item.Exception as InteropExceptionRule).PropertyTemplate);
              }

              if (item.Exception is InteropExceptionRule)
                codeItem = new CodeItemClass(parent, (item.Exception as InteropExceptionRule).Extender, (item.Exception as InteropExceptionRule).PropertyTemplate);

              break;
            }
          // Events accept only EventCodeItem and Exception; any other category throws.
          default:
            throw new Exception("TODO: Invalid operation");
        }
      }
      else if (k2Object is SourceCode.Workflow.Authoring.Activity)
      {
        // Activities follow the same create-if-empty-then-wrap pattern, once for each of their
        // four rule slots and their Exception slot.
        SourceCode.Workflow.Authoring.Activity item = k2Object as SourceCode.Workflow.Authoring.Activity;

        // Check for available category types
        switch (category)
        {
          case InteropPropertyTemplateCategory.DestinationRule:
            {
              // Check if there is a extenders attach.
              if ((item.DestinationRule == null) && !browseOnly)
              {
                item.DestinationRule = new InteropDestinationRule();
                MapPropertyTemplateProperties(application.PropertyTemplates.DestRule.Item(0), (item.DestinationRule as InteropDestinationRule).PropertyTemplate);
              }

              if (item.DestinationRule is InteropDestinationRule)
                codeItem = new CodeItemClass(parent, (item.DestinationRule as InteropDestinationRule).Extender, (item.DestinationRule as InteropDestinationRule).PropertyTemplate);

              break;
            }
          case InteropPropertyTemplateCategory.Exception:
            {
              // Check if there is a extenders attach.
              if ((item.Exception == null) && !browseOnly)
              {
                item.Exception = new InteropExceptionRule();
                MapPropertyTemplateProperties(application.PropertyTemplates.Exception.Item(0), (item.Exception as InteropExceptionRule).PropertyTemplate);
              }

              if (item.Exception is InteropExceptionRule)
                codeItem = new CodeItemClass(parent, (item.Exception as InteropExceptionRule).Extender, (item.Exception as InteropExceptionRule).PropertyTemplate);

              break;
            }
          case InteropPropertyTemplateCategory.PrecedingRule:
            {
              // Check if there is a extenders attach.
              if ((item.PrecedingRule == null) && !browseOnly)
              {
                item.PrecedingRule = new InteropPrecedingRule();
                MapPropertyTemplateProperties(application.PropertyTemplates.PrecRule.Item(0), (item.PrecedingRule as InteropPrecedingRule).PropertyTemplate);
              }

              if (item.PrecedingRule is InteropPrecedingRule)
                codeItem = new CodeItemClass(parent, (item.PrecedingRule as InteropPrecedingRule).Extender, (item.PrecedingRule as InteropPrecedingRule).PropertyTemplate);

              break;
            }
          case InteropPropertyTemplateCategory.StartRule:
            {
              // Check if there is a extenders attach.
              if ((item.StartRule == null) && !browseOnly)
              {
                item.StartRule = new InteropStartRule();
                MapPropertyTemplateProperties(application.PropertyTemplates.StartRule.Item(0), (item.StartRule as InteropStartRule).PropertyTemplate);
              }

              if (item.StartRule is InteropStartRule)
                codeItem = new CodeItemClass(parent, (item.StartRule as InteropStartRule).Extender, (item.StartRule as InteropStartRule).PropertyTemplate);

              break;
            }
          case InteropPropertyTemplateCategory.SucceedingRule:
            {
              // Check if there is a extenders attach.
              if ((item.SucceedingRule == null) && !browseOnly)
              {
                item.SucceedingRule = new InteropSucceedingRule();
                MapPropertyTemplateProperties(application.PropertyTemplates.SucRule.Item(0), (item.SucceedingRule as InteropSucceedingRule).PropertyTemplate);
              }

              if (item.SucceedingRule is InteropSucceedingRule)
                codeItem = new CodeItemClass(parent, (item.SucceedingRule as InteropSucceedingRule).Extender, (item.SucceedingRule as InteropSucceedingRule).PropertyTemplate);

              break;
            }
          // Activity and Event categories throw here like any unlisted one; EnsurePropertyTemplate
          // is the method that accepts them.
          case InteropPropertyTemplateCategory.Activity:
            throw new Exception("TODO: Invalid operation");
          case InteropPropertyTemplateCategory.Event:
            throw new Exception("TODO: Invalid operation");
          default:
            throw new Exception("TODO: Invalid operation");
        }
      }
      else if (k2Object is SourceCode.Workflow.Authoring.Line)
      {
        SourceCode.Workflow.Authoring.Line item = k2Object as SourceCode.Workflow.Authoring.Line;

        // Check for available category types
        switch (category)
        {
          // The Line switch has no default, so categories other than LineRule and Exception leave
          // codeItem null instead of throwing.
          case InteropPropertyTemplateCategory.LineRule:
            {
              // Check if there is a extenders attach.
              if ((item.LineRule == null) && !browseOnly)
              {
                item.LineRule = new InteropLineRule();
                MapPropertyTemplateProperties(application.PropertyTemplates.LineRule.Item(0), (item.LineRule as InteropLineRule).PropertyTemplate);
              }

              if (item.LineRule is InteropLineRule)
                codeItem = new CodeItemClass(parent, (item.LineRule as InteropLineRule).Extender, (item.LineRule as InteropLineRule).PropertyTemplate);

              break;
            }
          case InteropPropertyTemplateCategory.Exception:
            {
              // Check if there is a extenders attach.
              if ((item.Exception == null) && !browseOnly)
              {
                item.Exception = new InteropExceptionRule();
                MapPropertyTemplateProperties(application.PropertyTemplates.Exception.Item(0), (item.Exception as InteropExceptionRule).PropertyTemplate);
              }

              if (item.Exception is InteropExceptionRule)
                codeItem = new CodeItemClass(parent, (item.Exception as InteropExceptionRule).Extender, (item.Exception as InteropExceptionRule).PropertyTemplate);

              break;
            }
        }
      }

      // Null here means one of four cases: an unsupported object type, a browse-only call on an
      // empty slot, a slot holding a non-interop object, or a Line with another category.
      return codeItem;
    }

    /// <summary>
    /// Copies item 0 of the application's collection for the category into the interop object's own
    /// template. It then stamps the category on that template and returns a new
    /// PropertyTemplateClass over it. Browse-only calls return null at once, so nothing is written
    /// when only reading.
    /// </summary>
    public static PropertyTemplate EnsurePropertyTemplate(object parent, K2Object k2Object, InteropPropertyTemplateCategory category, Application application, bool browseOnly)
    {
      if (browseOnly)
        return null;

      PropertyTemplate template = null;

      // Interop types are tested here, not the authoring base types used by EnsureCodeItem; a
      // K2Object of any other type falls through and returns null.
      if (k2Object is InteropEvent)
      {
        InteropEvent item = k2Object as InteropEvent;

        switch (category)
        {
          case InteropPropertyTemplateCategory.Event:
            MapPropertyTemplateProperties(application.PropertyTemplates.Event.Item(0), item.PropertyTemplate);
            // Category is set after the copy because MapPropertyTemplateProperties does not
            // transfer it; it records which collection the template was seeded from.
            item.PropertyTemplate.Category = category;
            template = new PropertyTemplateClass(item.PropertyTemplate);
            break;
          case InteropPropertyTemplateCategory.None:
            throw new Exception("Object not supported.");
          default:
            throw new Exception("Object not supported.");
        }
      }
      else if (k2Object is InteropActivity)
      {
        InteropActivity item = k2Object as InteropActivity;

        switch (category)
        {
          case InteropPropertyTemplateCategory.Activity:
            MapPropertyTemplateProperties(application.PropertyTemplates.Activity.Item(0), item.PropertyTemplate);
            item.PropertyTemplate.Category = category;
            template = new PropertyTemplateClass(item.PropertyTemplate);
            break;
          // An activity carries three separate templates, and the category chooses which one is
          // overwritten: the activity's own, its XmlFields template or its DataFields template.
          case InteropPropertyTemplateCategory.XmlFields:
            MapPropertyTemplateProperties(application.PropertyTemplates.XmlFields.Item(0), item.XmlFieldsPropertyTemplate);
            item.XmlFieldsPropertyTemplate.Category = category;
            template = new PropertyTemplateClass(item.XmlFieldsPropertyTemplate);
            break;
          case InteropPropertyTemplateCategory.DataFields:
            MapPropertyTemplateProperties(application.PropertyTemplates.DataFields.Item(0), item.DataFieldsPropertyTemplate);
            item.DataFieldsPropertyTemplate.Category = category;
            template = new PropertyTemplateClass(item.DataFieldsPropertyTemplate);
            break;
          case InteropPropertyTemplateCategory.None:
            throw new Exception("Object not supported.");
          default:
            throw new Exception("Object not supported.");
        }
      }
      else if (k2Object is InteropLine)
      {
        InteropLine item = k2Object as InteropLine;

        switch (category)
        {
          case InteropPropertyTemplateCategory.Line:
            MapPropertyTemplateProperties(application.PropertyTemplates.Line.Item(0), item.PropertyTemplate);
            item.PropertyTemplate.Category = category;
            template = new PropertyTemplateClass(item.PropertyTemplate);
            break;
          case InteropPropertyTemplateCategory.None:
            throw new Exception("Object not supported.");
          default:
            throw new Exception("Object not supported.");
        }
      }
      else if (k2Object is InteropProcess)
      {
        // Processes are rejected before the category is looked at, so every category throws for
        // them.
        throw new Exception("Object not supported.");
      }

      return template;
    }

    /// <summary>
    /// Copies the five shared fields from a design Template onto an InteropTemplate; the next
    /// overload goes the other way. Fields not listed here keep their previous values on the
    /// destination.
    /// </summary>
    public static void MapTemplateProperties(Template source, InteropTemplate destination)
    {
      destination.AssemblyPath = source.AssemblyPath;
      destination.Data = source.Data;
      destination.Description = source.Description;
      destination.Name = source.Name;
      destination.Type = source.Type;
    }
    public static void MapTemplateProperties(InteropTemplate source, Template destination)
    {
      destination.AssemblyPath = source.AssemblyPath;
      destination.Data = source.Data;
      destination.Description = source.Description;
      destination.Name = source.Name;
      destination.Type = source.Type;
    }
    /// <summary>
    /// Same as the template mapping but without Description. EnsureCodeItem and
    /// EnsurePropertyTemplate use this direction to seed a new interop template from the
    /// application's configured one.
    /// </summary>
    public static void MapPropertyTemplateProperties(PropertyTemplate source, InteropPropertyTemplate destination)
    {
      destination.AssemblyPath = source.AssemblyPath;
      destination.Data = source.Data;
      destination.Name = source.Name;
      destination.Type = source.Type;
    }
    /// <summary>
    /// Reverse direction: writes an interop template's four fields back onto a design
    /// PropertyTemplate, leaving its other fields as they were.
    /// </summary>
    public static void MapPropertyTemplateProperties(InteropPropertyTemplate source, PropertyTemplate destination)
    {
      destination.AssemblyPath = source.AssemblyPath;
      destination.Data = source.Data;
      destination.Name = source.Name;
      destination.Type = source.Type;
    }
		#endregion

    #endregion
  }
}
