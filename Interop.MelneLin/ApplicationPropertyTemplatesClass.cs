/*
 * Gathers the property templates of every category configured for the designer, such as activity,
 * line, process and the rule kinds. Each category is wrapped once as a PropertyTemplatesClass over
 * the matching ConfigurationManager.PropertyTemplates entry. All wrappers are built in the
 * constructor, so reading a property never consults configuration again and returns the same
 * object each time. ApplicationClass keeps a single instance, so one set of wrappers serves its
 * application.
 */
#region Using directives

using System;
using System.Diagnostics;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Interop;

#endregion

namespace MelneLin
{
	public class ApplicationPropertyTemplatesClass : ApplicationPropertyTemplates, IApplicationPropertyTemplates
	{
		
		/// <summary>
		/// One field per category, 24 in all. Each is filled in the constructor and never
		/// reassigned.
		/// </summary>
		private PropertyTemplates _activityPropertyTemplates;
		private PropertyTemplates _codeModulePropertyTemplates;
		private PropertyTemplates _dataFieldsPropertyTemplates;
		private PropertyTemplates _destinationQueuePropertyTemplates;
		private PropertyTemplates _destRulePropertyTemplates;
		private PropertyTemplates _escActionPropertyTemplates;
		private PropertyTemplates _escalationPropertyTemplates;
		private PropertyTemplates _escRulePropertyTemplates;
		private PropertyTemplates _eventPropertyTemplates;
		private PropertyTemplates _eventCodeItemPropertyTemplates;
		private PropertyTemplates _exceptionPropertyTemplates;
		private PropertyTemplates _exportServersPropertyTemplates;
		private PropertyTemplates _importsPropertyTemplates;
		private PropertyTemplates _linePropertyTemplates;
		private PropertyTemplates _lineRulePropertyTemplates;
		private PropertyTemplates _precRulePropertyTemplates;
		private PropertyTemplates _processPropertyTemplates;
		private PropertyTemplates _projectPropertyTemplates;
		private PropertyTemplates _referencesPropertyTemplates;
		private PropertyTemplates _startRulePropertyTemplates;
		private PropertyTemplates _stringTablePropertyTemplates;
		private PropertyTemplates _sucRulePropertyTemplates;
		private PropertyTemplates _workingHoursPropertyTemplates;
		private PropertyTemplates _xmlFieldsPropertyTemplates;


		/// <summary>
		/// Builds all 24 wrappers eagerly in one pass. If reading any configuration entry throws,
		/// the constructor fails and no instance is produced; because
		/// ApplicationClass.PropertyTemplates then leaves its field null, it tries again on its
		/// next read.
		/// </summary>
		internal ApplicationPropertyTemplatesClass()
		{
			// Each assignment pairs a field with the ConfigurationManager.PropertyTemplates member
			// of the same category name, for example the Line field with PropertyTemplates.Line.
			// Adding a category means adding a field, an assignment here and a property below.
			_activityPropertyTemplates = new PropertyTemplatesClass(ConfigurationManager.PropertyTemplates.Activity);
			_codeModulePropertyTemplates = new PropertyTemplatesClass(ConfigurationManager.PropertyTemplates.CodeModule);
			_dataFieldsPropertyTemplates = new PropertyTemplatesClass(ConfigurationManager.PropertyTemplates.DataFields);
			_destinationQueuePropertyTemplates = new PropertyTemplatesClass(ConfigurationManager.PropertyTemplates.DestinationQueue);
			_destRulePropertyTemplates = new PropertyTemplatesClass(ConfigurationManager.PropertyTemplates.DestRule);
			_escActionPropertyTemplates = new PropertyTemplatesClass(ConfigurationManager.PropertyTemplates.EscAction);
			_escalationPropertyTemplates = new PropertyTemplatesClass(ConfigurationManager.PropertyTemplates.Escalation);
			_escRulePropertyTemplates = new PropertyTemplatesClass(ConfigurationManager.PropertyTemplates.EscRule);
			_eventPropertyTemplates = new PropertyTemplatesClass(ConfigurationManager.PropertyTemplates.Event);
			_eventCodeItemPropertyTemplates = new PropertyTemplatesClass(ConfigurationManager.PropertyTemplates.EventCodeItem);
			_exceptionPropertyTemplates = new PropertyTemplatesClass(ConfigurationManager.PropertyTemplates.Exception);
			_exportServersPropertyTemplates = new PropertyTemplatesClass(ConfigurationManager.PropertyTemplates.ExportServers);
			_importsPropertyTemplates = new PropertyTemplatesClass(ConfigurationManager.PropertyTemplates.Imports);
			_linePropertyTemplates = new PropertyTemplatesClass(ConfigurationManager.PropertyTemplates.Line);
			_lineRulePropertyTemplates = new PropertyTemplatesClass(ConfigurationManager.PropertyTemplates.LineRule);
			_precRulePropertyTemplates = new PropertyTemplatesClass(ConfigurationManager.PropertyTemplates.PrecRule);
			_processPropertyTemplates = new PropertyTemplatesClass(ConfigurationManager.PropertyTemplates.Process);
			_projectPropertyTemplates = new PropertyTemplatesClass(ConfigurationManager.PropertyTemplates.Project);
			_referencesPropertyTemplates = new PropertyTemplatesClass(ConfigurationManager.PropertyTemplates.References);
			_startRulePropertyTemplates = new PropertyTemplatesClass(ConfigurationManager.PropertyTemplates.StartRule);
			_stringTablePropertyTemplates = new PropertyTemplatesClass(ConfigurationManager.PropertyTemplates.StringTable);
			_sucRulePropertyTemplates = new PropertyTemplatesClass(ConfigurationManager.PropertyTemplates.SucRule);
			_workingHoursPropertyTemplates = new PropertyTemplatesClass(ConfigurationManager.PropertyTemplates.WorkingHours);
			_xmlFieldsPropertyTemplates = new PropertyTemplatesClass(ConfigurationManager.PropertyTemplates.XmlFields);
		}

		/// <summary>
		/// Every property returns its field and ignores assignments, so the set of category
		/// wrappers is fixed for the lifetime of this object.
		/// </summary>
		public virtual PropertyTemplates Activity		{ get { return _activityPropertyTemplates; } set { } }
		public virtual PropertyTemplates CodeModule		{ get { return _codeModulePropertyTemplates; } set { } }
		public virtual PropertyTemplates DataFields		{ get { return _dataFieldsPropertyTemplates; } set { } }
		public virtual PropertyTemplates DestinationQueue { get { return _destinationQueuePropertyTemplates; } set { } }
		public virtual PropertyTemplates DestRule		{ get { return _destRulePropertyTemplates; } set { } }
		public virtual PropertyTemplates EscAction		{ get { return _escActionPropertyTemplates; } set { } }
		public virtual PropertyTemplates Escalation		{ get { return _escalationPropertyTemplates; } set { } }
		public virtual PropertyTemplates EscRule		{ get { return _escRulePropertyTemplates; } set { } }
		public virtual PropertyTemplates Event			{ get { return _eventPropertyTemplates; } set { } }
		public virtual PropertyTemplates EventCodeItem	{ get { return _eventCodeItemPropertyTemplates; } set { } }
		public virtual PropertyTemplates Exception		{ get { return _exceptionPropertyTemplates; } set { } }
		public virtual PropertyTemplates ExportServers  { get { return _exportServersPropertyTemplates; } set { } }
		public virtual PropertyTemplates Imports		{ get { return _importsPropertyTemplates; } set { } }
		public virtual PropertyTemplates Line			{ get { return _linePropertyTemplates; } set { } }
		public virtual PropertyTemplates LineRule		{ get { return _lineRulePropertyTemplates; } set { } }
		public virtual PropertyTemplates PrecRule		{ get { return _precRulePropertyTemplates; } set { } }
		/// <summary>
		/// Process and Project here return template sets, not the process or project objects that
		/// ActivityClass exposes under the same names.
		/// </summary>
		public virtual PropertyTemplates Process		{ get { return _processPropertyTemplates; } set { } }
		public virtual PropertyTemplates Project		{ get { return _projectPropertyTemplates; } set { } }
		public virtual PropertyTemplates References		{ get { return _referencesPropertyTemplates; } set { } }
		public virtual PropertyTemplates StartRule		{ get { return _startRulePropertyTemplates; } set { } }
		public virtual PropertyTemplates StringTable	{ get { return _stringTablePropertyTemplates; } set { } }
		public virtual PropertyTemplates SucRule		{ get { return _sucRulePropertyTemplates; } set { } }
		public virtual PropertyTemplates WorkingHours	{ get { return _workingHoursPropertyTemplates; } set { } }
		public virtual PropertyTemplates XmlFields		{ get { return _xmlFieldsPropertyTemplates; } set { } }
	
	}
}
