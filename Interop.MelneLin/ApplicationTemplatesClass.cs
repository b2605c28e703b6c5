/*
 * Exposes the configured templates for eight designer element kinds, from activity to solution.
 * Each kind is wrapped once in a TemplatesClass over the matching ConfigurationManager.Templates
 * entry when an instance is constructed. The getters return those wrappers and ignore assignments.
 */
#region Using directives

using System.Diagnostics;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Interop;

#endregion

namespace MelneLin
{
	public class ApplicationTemplatesClass : ApplicationTemplates, IApplicationTemplates
	{
		private Templates _activity;
		private Templates _codeModule;
		private Templates _escalation;
		private Templates _event;
		private Templates _line;
		private Templates _process;
		private Templates _project;
		private Templates _solution;

		/// <summary>
		/// Public, unlike the constructor of the property-template collection.
		/// ApplicationClass.Templates calls it on every read, so each read performs these eight
		/// lookups again.
		/// </summary>
		public ApplicationTemplatesClass()
		{
			_activity = new TemplatesClass(ConfigurationManager.Templates.Activity);
			_codeModule = new TemplatesClass(ConfigurationManager.Templates.CodeModule);
			_escalation = new TemplatesClass(ConfigurationManager.Templates.Escalation);
			_event = new TemplatesClass(ConfigurationManager.Templates.Event);
			_line = new TemplatesClass(ConfigurationManager.Templates.Line);
			_process = new TemplatesClass(ConfigurationManager.Templates.Process);
			_project = new TemplatesClass(ConfigurationManager.Templates.Project);
			_solution = new TemplatesClass(ConfigurationManager.Templates.Solution);
		}

		public virtual Templates Activity	{ get { return _activity; } set { } }
		public virtual Templates CodeModule { get { return _codeModule; } set { } }
		public virtual Templates Escalation { get { return _escalation; } set { } }
		public virtual Templates Event		{ get { return _event; } set { } }
		public virtual Templates Line		{ get { return _line; } set { } }
		public virtual Templates Process	{ get { return _process; } set { } }
		public virtual Templates Project	{ get { return _project; } set { } }
		public virtual Templates Solution	{ get { return _solution; } set { } }
	}
}
