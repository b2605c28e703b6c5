/*
 * A plain holder of four independently settable strings (action, site URL, list and data), with no
 * checks or links between them.
 */
using System;

namespace SourceCode.Workflow.Design.Crm
{
    public class ListItemsInitilzationArgs
    {
        string _action;
        string _siteUrl;
        string _list;
        string _data;

	    /// <summary>
	    /// The empty constructor leaves every field null, so each getter returns null until its
	    /// setter runs.
	    /// </summary>
	    public ListItemsInitilzationArgs()	{}

        public string Action
        {
            get { return _action; }
            set { _action = value; }
        }

        public string SiteUrl
        {
            get { return _siteUrl; }
            set { _siteUrl = value; }
        }

        public string List
        {
            get { return _list; }
            set { _list = value; }
        }

        public string Data
        {
            get { return _data; }
            set { _data = value; }
        }
    }
}
