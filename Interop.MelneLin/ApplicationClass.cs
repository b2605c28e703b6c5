/*
 * Serves as the COM-visible root object that hands out the solution, macros, templates and
 * property templates. The solution and the property templates are created once and kept, while
 * Macros and Templates build a new object on every read. A static slot records one current
 * application, which can be set only while it is still empty.
 */
#region Using directives

using System;
using System.Runtime.InteropServices;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Interop;

#endregion

namespace MelneLin
{
	[Guid("CF8F4F61-FA70-42ED-9444-7FA85793B47E")]
	[ComVisible(true)]
	public class ApplicationClass : Application, IApplication, IDisposable
	{
		private Solution _solution;
		private bool _visible;
		private ApplicationPropertyTemplatesClass _applicationPropertyTemplatesClass;
		private SourceCode.Framework.IEnvironment _authoringEnvironment;
		private static ApplicationClass _application;
		
		/// <summary>
		/// Set-once: after a value is stored, later assignments are silently ignored, so the first
		/// application registered stays current.
		/// </summary>
		internal static ApplicationClass CurrentApplication
		{
			get { return _application; }
			set 
			{
				if (_application == null)
					_application = value;
			}
		}

		/// <summary>
		/// Creates the solution immediately, without an environment. The other constructor leaves
		/// it null, so the Solution getter later creates it from the environment.
		/// </summary>
		internal ApplicationClass()
		{
			_solution = new SolutionClass();
		}

		internal ApplicationClass(SourceCode.Framework.IEnvironment authoringEnvironment)
		{
			_authoringEnvironment = authoringEnvironment;
		}

        #region IDisposable Members
        public void Dispose()
        {
        }
        #endregion

        #region Application Members
        public void Quit()
        {
        }

        public virtual Macros Macros
        {
            get { return new MacrosClass();  }
            set { }
        }

        public virtual ApplicationPropertyTemplates PropertyTemplates
        {
            get 
            {
                if (_applicationPropertyTemplatesClass == null)
                    _applicationPropertyTemplatesClass = new ApplicationPropertyTemplatesClass();

                return _applicationPropertyTemplatesClass; 
            }
            set { }
        }

        public virtual Solution Solution
        {
            get 
            { 
                if(_solution == null)
                    _solution = new SolutionClass(_authoringEnvironment);

                return _solution; 
            }
            set { }
        }

        public virtual ApplicationTemplates Templates
        {
            // Each read builds a new ApplicationTemplatesClass, which looks up all eight template
            // categories again, so two reads never return the same object.
            get { return new ApplicationTemplatesClass();  }
            set { }
        }

        public virtual bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }
        #endregion
	}
}
