namespace SourceCode.Workflow.Design.Exchange
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using SourceCode.Framework.Design;
    using SourceCode.Workflow.Authoring;
    using SourceCode.Framework;

    /// <summary>
    /// Server event whose single event item is replaced whenever Action changes. A new event starts
    /// as CreateMailbox.
    /// </summary>
    [K2Image(typeof(Resources.ExchangeEventImage16))]
    public class ExchangeEvent : Event
    {
        #region Constant Fields
        public const string StrAction = "Action";
        #endregion

        #region Fields
        private ExchangeEventAction _action;
        #endregion

        #region Constructor(s)

        public ExchangeEvent()
            : base()
        {
            this.Type = EventTypes.Server;
            this._action = ExchangeEventAction.CreateMailbox;
            this.ExchangeEventItem = this.GetEventItem(this._action);

            // The container is usually not set yet during construction. The handlers are also
            // attached in OnContainerChanged.
            if (this.Container is Activity)
            {
                this.Container.ItemRemoved+= new EventHandler<ItemChangeEventArgs>(Container_ItemRemoved);
                this.Container.AnyItemRemoved += new EventHandler<ItemChangeEventArgs>(Container_ItemRemoved);
            }
        }
      
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the Exchange event action item.
        /// </summary>
        public ExchangeEventItem ExchangeEventItem
        {
            get { return this.EventItem as ExchangeEventItem; }
            private set { this.EventItem = value; }
        }

        /// <summary>
        /// Gets or sets the action.
        /// </summary>
        /// <value>The action.</value>
        public ExchangeEventAction Action
        {
            get
            {
                // Action is always derived from the current event item's type, so the stored field
                // follows whatever item was loaded.
                this._action = this.GetActionFromEventItem();
                return this._action;
            }
            set
            {
                // The server field is read before the swap, so the new action's item keeps the
                // previously chosen SmartObject server.
                SolriVo smartObjectServer = this.ExchangeEventItem.SmartObjectServer;
            
                //If there is a current event item, copy its server field to the new action's event item
                if (this._action != value)
                {
                    // The item is replaced only when the action actually changes. The server
                    // field is copied when one exists.
                    this.ExchangeEventItem = this.GetEventItem(value);
                    if (smartObjectServer != null)
                    {
                        this.ExchangeEventItem.SmartObjectServer = smartObjectServer.Clone<SolriVo>();
                    }
                }

                this.OnNotifyPropertyChanged(StrAction, ref this._action, value);
            }
        }
        #endregion

        #region Protected Methods
        protected override void OnPropertyChanged(SourceCode.Framework.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "EventItem")
            {
                // When the event item is replaced, the old item's references are removed, so a
                // discarded action leaves nothing behind in the process.
                ICreateItemReference referrer = e.OldValue as ICreateItemReference;
                if (referrer != null && !object.ReferenceEquals(e.OldValue, e.NewValue))
                {
                    referrer.RemoveItemReference();
                }
            }

            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// Occurs when the container for an item has changed.
        /// </summary>
        protected override void OnContainerChanged()
        {
            if (this.Container is Activity)
            {
                // Both the direct and the any-item removal events are hooked. The handler acts
                // only when the removed item is this event.
                this.Container.ItemRemoved += new EventHandler<ItemChangeEventArgs>(Container_ItemRemoved);
                this.Container.AnyItemRemoved += new EventHandler<ItemChangeEventArgs>(Container_ItemRemoved);
            }

            base.OnContainerChanged();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Handles the ItemRemoved event of the Container control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SourceCode.Framework.ItemChangeEventArgs"/> instance containing the event data.</param>
        private void Container_ItemRemoved(object sender, ItemChangeEventArgs e)
        {
            if (object.ReferenceEquals(e.Item, this))
            {
                // Unhooks both handlers so a removed event no longer reacts to its old container.
                e.Container.ItemRemoved -= new EventHandler<ItemChangeEventArgs>(Container_ItemRemoved);
                e.Container.AnyItemRemoved -= new EventHandler<ItemChangeEventArgs>(Container_ItemRemoved);

                ICreateItemReference referrer = this.ExchangeEventItem as ICreateItemReference;
                if (referrer != null && e.Container is Activity)
                {
                    // Removes references against the owning process, which is only reachable while
                    // the container is an Activity.
                    referrer.RemoveItemReference((e.Container as Activity).Process);
                }
            }
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Gets the current action item, based on the current event item.
        /// </summary>
        private ExchangeEventAction GetActionFromEventItem()
        {
            if (this.ExchangeEventItem is CreateMailboxEventItem)
            {
                return ExchangeEventAction.CreateMailbox;
            }
            if (this.ExchangeEventItem is ExportMailboxEventItem)
            {
                return ExchangeEventAction.ExportMailbox;
            }
            if (this.ExchangeEventItem is DisableMailboxEventItem)
            {
                return ExchangeEventAction.DisableMailbox;
            }
            if (this.ExchangeEventItem is SendTaskEventItem)
            {
                return ExchangeEventAction.SendTask;
            }
            if (this.ExchangeEventItem is SendMeetingRequestEventItem)
            {
                return ExchangeEventAction.SendMeetingRequest;
            }

            //Default in Create Mailbox
            return ExchangeEventAction.CreateMailbox;
        }

        /// <summary>
        /// Gets the event item, based on the action.
        /// </summary>
        /// <param name="action"></param>
        private ExchangeEventItem GetEventItem(ExchangeEventAction action)
        {
            switch (action)
            {
                case ExchangeEventAction.CreateMailbox:
                    return new CreateMailboxEventItem();
                case ExchangeEventAction.ExportMailbox:
                    return new ExportMailboxEventItem();
                case ExchangeEventAction.DisableMailbox:
                    return new DisableMailboxEventItem();
                case ExchangeEventAction.SendTask:
                    return new SendTaskEventItem();
                case ExchangeEventAction.SendMeetingRequest:
                    return new SendMeetingRequestEventItem();
                //Default in Create Mailbox
                default:
                    return new CreateMailboxEventItem();
            }
        }

        /// <summary>
        /// Gets the current event item, cast to the specified type.
        /// </summary>
        /// <typeparam name="TEventItem"></typeparam>
        public TEventItem GetCurrentEventItem<TEventItem>()
            where TEventItem : ExchangeEventItem
        {
            // Throws instead of returning null when the item does not match the requested type.
            if (!(this.ExchangeEventItem is TEventItem))
            {
                throw new InvalidCastException(string.Format("The EventItem cannot be cast to type {0}, is the Action property set correctly?", typeof(TEventItem).Name));
            }
            return this.ExchangeEventItem as TEventItem;
        }
        #endregion
    }
}
