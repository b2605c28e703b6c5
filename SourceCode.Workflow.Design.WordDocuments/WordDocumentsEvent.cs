/*
 * Models the Word documents workflow event. Its behavior depends on which event item it holds, and
 * the selected action determines that item. Setting Action replaces the event item with a new one
 * of the matching type. Reading Action works out the value again from the type of the item
 * currently held. Saving stores only the action, and loading restores it before the base class
 * loads the rest.
 */
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.WordDocuments.EventItems;
using SourceCode.Workflow.Design.WordDocuments.Extensions;
using SourceCode.Workflow.Design.WordDocuments.Resources;
using SourceCode.Workflow.Design.WordDocuments.Validation;
using S = SourceCode.Workflow.Design.WordDocuments.Resources.Resource;

namespace SourceCode.Workflow.Design.WordDocuments
{
    /// <summary>
    /// Uses the same WordDocEventImage attribute as the wizard definitions.
    /// </summary>
    [K2Image( typeof( WordDocEventImage ) )]
    public class WordDocumentsEvent : Event
    {
        /// <summary>
        /// A cached copy of the action; the Action getter overwrites it from the current event
        /// item's type.
        /// </summary>
        private WordDocumentsEventAction _action;

        //Property Strings
        public const string StrAction = "Action";

        /// <summary>
        /// Initializes a new instance of the <see cref="WordDocumentsEvent" /> class.
        /// </summary>
        public WordDocumentsEvent()
        {
            // Starts as an incoming event with a CreateDocument item, so EventItem is never left
            // unset after construction.
            Type = EventTypes.Incoming;
            _action = WordDocumentsEventAction.CreateDocument;
            WordDocumentsEventItem = GetEventItem( _action );
        }

        /// <summary>
        /// Gets the wordoc events.
        /// </summary>
        /// <value>The wordoc events.</value>
        public WordDocumentsEventItem WordDocumentsEventItem
        {
            // The as cast returns null when the base EventItem holds something that is not a
            // WordDocumentsEventItem.
            get { return EventItem as WordDocumentsEventItem; }
            private set { EventItem = value; }
        }

        /// <summary>
        /// Gets or sets the action.
        /// </summary>
        /// <value>The action.</value>
        public WordDocumentsEventAction Action
        {
            // The getter re-derives the action and stores it, so the cache follows whatever item
            // EventItem holds, even if it was replaced without using this setter.
            get { return _action = GetEventActionFromEventItem(); }
            set
            {
                // A new item is built only when the value differs from the cached action.
                // Switching actions discards the old item and every setting it held, while setting
                // the same action keeps it.
                if( _action != value )
                    WordDocumentsEventItem = GetEventItem( value );
                OnNotifyPropertyChanged( StrAction, ref _action, value );
            }
        }

        protected override void OnSave( ISerializationInfo content )
        {
            // Saving goes through the getter, so the stored action always matches the type of the
            // current item.
            content.SetProperty( StrAction, Action );
            base.OnSave( content );
        }

        protected override void OnLoad( ISerializationInfo content )
        {
            // Action is restored before base.OnLoad runs, so by then the event item is already of
            // the saved type. A missing or changed enum name here depends on how GetEnum handles
            // it.
            Action = ( WordDocumentsEventAction )content.GetEnum( StrAction, typeof( WordDocumentsEventAction ) );

            base.OnLoad( content );
        }
        private WordDocumentsEventAction GetEventActionFromEventItem()
        {
            // The type checks run in this order, and a null or unrecognized item maps to
            // CreateDocument. Any new action must be added both here and in GetEventItem, or
            // saving and reloading will not give back the same item type.
            if( WordDocumentsEventItem is CreateDocumentEventItem )
                return WordDocumentsEventAction.CreateDocument;
            else if( WordDocumentsEventItem is ConvertDocsReferenceEventItem )
                return WordDocumentsEventAction.ConvertDocumentsFromReference;
            else if( WordDocumentsEventItem is ConvertDocsSharePointEventItem )
                return WordDocumentsEventAction.ConvertDocumentsFromSharePoint;
            else if( WordDocumentsEventItem is UpdateDocContentControlTextEventItem )
                return WordDocumentsEventAction.UpdateDocumentContentControlFromText;
            else if( WordDocumentsEventItem is UpdateDocContentControlListEventItem )
                return WordDocumentsEventAction.UpdateDocumentContentControlFromList;
            else if( WordDocumentsEventItem is UpdateDocContentControlReferenceEventItem )
                return WordDocumentsEventAction.UpdateDocumentContentControlFromReference;
            else if( WordDocumentsEventItem is UpdateDocContentControlLocationEventItem )
                return WordDocumentsEventAction.UpdateDocumentContentControlFromLocation;
            else if( WordDocumentsEventItem is UpdateDocContentControlSharePointEventItem )
                return WordDocumentsEventAction.UpdateDocumentContentControlFromSharePoint;
            else
                return WordDocumentsEventAction.CreateDocument;
        }

        private WordDocumentsEventItem GetEventItem( WordDocumentsEventAction action )
        {
            // Each call returns a new item, and any action not listed falls back to a
            // CreateDocumentEventItem.
            switch( action )
            {
                case ( WordDocumentsEventAction.CreateDocument ):
                    return new CreateDocumentEventItem();
                case ( WordDocumentsEventAction.ConvertDocumentsFromReference ):
                    return new ConvertDocsReferenceEventItem();
                case ( WordDocumentsEventAction.ConvertDocumentsFromSharePoint ):
                    return new ConvertDocsSharePointEventItem();
                case ( WordDocumentsEventAction.UpdateDocumentContentControlFromText ):
                    return new UpdateDocContentControlTextEventItem();
                case ( WordDocumentsEventAction.UpdateDocumentContentControlFromList ):
                    return new UpdateDocContentControlListEventItem();
                case ( WordDocumentsEventAction.UpdateDocumentContentControlFromReference ):
                    return new UpdateDocContentControlReferenceEventItem();
                case ( WordDocumentsEventAction.UpdateDocumentContentControlFromLocation ):
                    return new UpdateDocContentControlLocationEventItem();
                case ( WordDocumentsEventAction.UpdateDocumentContentControlFromSharePoint ):
                    return new UpdateDocContentControlSharePointEventItem();
                default:
                    return new CreateDocumentEventItem();
            }
        }

        /// <summary>
        /// Gets the current word doc event item.
        /// </summary>
        /// <typeparam name="TEventItem">The type of the word docs event item.</typeparam>
        /// <returns>The current event item as TEventItem.</returns>
        /// <exception cref="System.InvalidCastException">The event item cannot be cast to type: {0} is the action set correctly?</exception>
        public TEventItem GetCurrentEventItem<TEventItem>() where TEventItem : WordDocumentsEventItem
        {
            // Throws InvalidCastException with the requested type's name, rather than returning
            // null, when the current item is of a different type, for example after Action was
            // changed.
            if( !( WordDocumentsEventItem is TEventItem ) )
                throw new System.InvalidCastException( string.Format( Resource.TheEventItemCannotBeCastToTypeX0IsTheActio, typeof( TEventItem ).Name ) );

            return WordDocumentsEventItem as TEventItem;
        }
    }//Class:End
}
