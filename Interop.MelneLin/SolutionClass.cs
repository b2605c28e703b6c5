using System;
using System.Runtime.InteropServices;
using SourceCode.Framework;

namespace MelneLin
{
    /// <summary>
    /// The solution of the studio: the projects of its environment. The studio holds one project
    /// at a time, so the first project is the active one and names the solution.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class SolutionClass : Solution, ISolution
    {
        private readonly ProjectsClass _projects;

        internal SolutionClass()
        {
            _projects = new ProjectsClass();
        }

        internal SolutionClass(IEnvironment authoringEnvironment)
        {
            _projects = new ProjectsClass(authoringEnvironment);
        }

        public virtual Application Application
        {
            get { return ApplicationClass.CurrentApplication; }
            set { }
        }

        public virtual Projects Projects
        {
            get { return _projects; }
            set { }
        }

        public virtual Project ActiveProject
        {
            get { return _projects.Count > 0 ? _projects.Item(0) : null; }
            set { }
        }

        public virtual Process ActiveProcess
        {
            get { throw new Exception(Interop.MelneLin.Resources.MethodNotImplementedExceptionMessage); }
            set { }
        }

        public virtual string Name
        {
            get { return IsOpen() ? ActiveProject.Name : string.Empty; }
            set { }
        }

        public virtual string FileName
        {
            get { return IsOpen() ? ActiveProject.FileName : string.Empty; }
            set { }
        }

        public virtual bool IsOpen()
        {
            return _projects.Count > 0;
        }

        public virtual void Open(string FileName)
        {
            throw new Exception(Interop.MelneLin.Resources.MethodNotImplementedExceptionMessage);
        }

        public virtual void Create(string Name, string Path)
        {
            throw new Exception(Interop.MelneLin.Resources.MethodNotImplementedExceptionMessage);
        }

        public virtual void Close(bool Save)
        {
            throw new Exception(Interop.MelneLin.Resources.MethodNotImplementedExceptionMessage);
        }

        public virtual void Save()
        {
            throw new Exception(Interop.MelneLin.Resources.MethodNotImplementedExceptionMessage);
        }

        public virtual void AddToSourceSafe(string Database, string UserName, string Password, string SolutionPath)
        {
            throw new Exception(Interop.MelneLin.Resources.MethodNotImplementedExceptionMessage);
        }

        public virtual void RemoveFromSourceSafe()
        {
            throw new Exception(Interop.MelneLin.Resources.MethodNotImplementedExceptionMessage);
        }
    }
}
