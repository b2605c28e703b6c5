/*
 * Holds one row of the parameter list: the input's name, display type, CLR type, bound SolriVo
 * value, owner window or handle, context and required flag. It follows the dispose pattern:
 * Dispose(true) also disposes Value and drops Window, while both paths null the other references.
 * _isDisposed turns repeated public Dispose calls into no-ops.
 */
#region Using Directives

using System;
using System.Windows;

#endregion

namespace SourceCode.Workflow.Functions.Wizard
{
    internal class ParameterItem : IDisposable
    {
        // To detect redundant calls
        private bool _isDisposed;

        #region Constructors

        public ParameterItem()
        {
        }

        /// <summary>
        /// SystemType, the window fields, Context and IsRequired are set afterwards by the page.
        /// </summary>
        public ParameterItem(string name, string type, Authoring.SolriVo value)
        {
            this.Name = name;
            this.Type = type;
            this.Value = value;
        }
        #endregion

        #region Properties

        public string Name { get; set; }

        public string Type { get; set; }

        public Type SystemType { get; set; }

        public Authoring.SolriVo Value { get; set; }

        public Window Window { get; set; }

        public IntPtr WindowHandle { get; set; }

        public object Context { get; set; }

        public bool IsRequired { get; set; }
        #endregion

        #region Deterministic Dispose override
        ~ParameterItem()
        {
            // The finalizer path passes false, so Value is not disposed from the finalizer thread.
            this.Dispose(false);
            this._isDisposed = true;
        }

        public void Dispose()
        {
            if (this._isDisposed)
            {
                return;
            }

            this.Dispose(true);
            // Suppressing finalization stops the finalizer from running cleanup a second time.
            GC.SuppressFinalize(this);
            this._isDisposed = true;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // free managed resources
                if (this.Value != null)
                {
                    this.Value.Dispose();
                }

                this.Window = null;
            }

            this.Value = null;
            this.Context = null;
            this.Name = null;
            this.Type = null;
            this.SystemType = null;
        }

        public bool IsDisposed
        {
            get { return this._isDisposed; }
        }
        #endregion
    }
}
