/*
 * Backs a wizard page whose DataObject is an ExchangeEvent and supplies handlers that its fields
 * can attach. The Adding and PreviewDragOver handlers put each part being added or dragged in
 * through an IsValid*Part check matching the field's type. LostFocus and FormatK2TextBox rewrite
 * the parts of a K2TextBox's SolriVo into ";"-separated values. The UserField handlers swap a
 * dropped user, group or role part for a SmartObjectFieldPart built on the SmartObject that
 * GetEmailSmartObject loads by a fixed Guid. They detach themselves from FieldPartAdded while they
 * write SolriVo back, then attach again.
 */
using System;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.EnvironmentSettings;
using SourceCode.Workflow.Design.Exchange;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.Exchange.Resources;
using System.IO;
using System.Windows.Controls;


using SourceCode.SmartObjects.Client;
using SourceCode.Workflow.Common.HostedServers;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.WizardFramework.Localization;
using System.Windows;
using System.Linq;

namespace SourceCode.Workflow.Wizards.Exchange.WizardPages
{
	public class ExchangeEventPage : BasePage
	{
		/// <summary>
		/// Delegates to the other constructor with a new ExchangeEvent, so the page always starts
		/// with an event to edit.
		/// </summary>
		public ExchangeEventPage() : this(new ExchangeEvent()) { }

		public ExchangeEventPage( ExchangeEvent exEvent )
			: base(exEvent) { }

		public ExchangeEvent ExchangeEvent
		{
			// The cast throws InvalidCastException if DataObject holds anything other than an
			// ExchangeEvent.
			get { return (ExchangeEvent)DataObject; }
		}

		#region Resource initialization

		protected override void InitializeResources()
		{
			base.InitializeResources();

			// Runs after the base initialization, then applies the Exchange wizard resource set to
			// this page's controls.
			ResManager = new ResManager( "SourceCode.Workflow.Wizards.Exchange.Resources.ExchangeWizardResources" );
			ResManager.InitializeResources( this );
		}

		#endregion

		#region Methods to validate adding parts

		/// <summary>
		/// Each Adding*FieldPart handler returns the same check as the PreviewDragOver handler for
		/// that type, so adding and dragging apply one rule; the user variant uses
		/// IsValidUserOrStringPart.
		/// </summary>
		protected bool AddingDateFieldPart( Object sender, SolriVoPart part )
		{
			return IsValidDatePart( part );
		}

		protected bool AddingStringFieldPart( Object sender, SolriVoPart part )
		{
			return IsValidStringPart( part );
		}

		protected bool AddingAnyNumberFieldPart( Object sender, SolriVoPart part )
		{
			return IsValidAnyNumberPart( part );
		}

		protected bool AddingIntegerFieldPart( Object sender, SolriVoPart part )
		{
			return IsValidIntegerPart( part );
		}

		protected bool AddingUserFieldPart( Object sender, SolriVoPart part )
		{
			return IsValidUserOrStringPart( part );
		}

		#endregion

		#region Methods to process drag-n-drop operations

		/// <summary>
		/// Acts only when the drag carries CF_PersistableObjectFormat data; any other payload
		/// leaves Effects and Handled untouched and the drag keeps its default handling.
		/// </summary>
		private void ValidateClipboard( System.Windows.DragEventArgs e, Func<SolriVoPart, bool> validator )
		{
			// Finally we need to check if the object being dragged is what we want
			if (e.Data.GetDataPresent(ClipBoardFormats.CF_PersistableObjectFormat))
			{
				// The data is expected to be a MemoryStream that deserializes to a SolriVoPart;
				// any other type makes these casts throw.
				var memoryStream = (MemoryStream)e.Data.GetData(ClipBoardFormats.CF_PersistableObjectFormat);
				var persistableObject = (SolriVoPart)new SerializationInfoProvider().Load(memoryStream);

				if (!validator(persistableObject))
				{
					// If the data is not allowed we will not allow the drag-drop.
					e.Effects = DragDropEffects.None;

					// Marked the event as being handled so that the TextArea.Drop event is not called afterwards
					e.Handled = true;
					return;
				}
			}
		}

		protected void PreviewDragOverDate( object sender, DragEventArgs e )
		{
			ValidateClipboard(e, part => IsValidDatePart(part));
		}

		protected void PreviewDragOverInteger( object sender, DragEventArgs e )
		{
			ValidateClipboard(e, part => IsValidIntegerPart(part));
		}

		protected void PreviewDragOverAnyNumber( object sender, DragEventArgs e )
		{
			ValidateClipboard(e, part => IsValidAnyNumberPart(part));
		}

		protected void PreviewDragOverString( object sender, DragEventArgs e )
		{
			ValidateClipboard(e, part => IsValidStringPart(part));
		}

		protected void PreviewDragOverUser( object sender, DragEventArgs e )
		{
			ValidateClipboard(e, part => IsValidUserOrStringPart(part));
		}

		#endregion

		#region Add ';'

		/// <summary>
		/// Splits space-separated text parts that contain "@" into separate value parts joined by
		/// ";". The sender must be a K2TextBox, and the cast and the DisableEvents call run before
		/// the try, so failures there are not reported through ShowK2Error.
		/// </summary>
		protected void LostFocus( Object sender, System.Windows.RoutedEventArgs e )
		{
			var textBox = sender as K2TextBox;
			bool valueChanged = true;

			var solrivo = textBox.SolriVo;
			solrivo.DisableEvents();
			// Keeps the original instance so that finally re-enables the same SolriVo whose events
			// were disabled, even if solrivo is reassigned inside the loop.
			var disabledSolrivo = solrivo;

			try
			{
				if (solrivo.Parts.Count >= 1)
				{
					int l = solrivo.Parts.Count;
					// Count is read again on every pass because the branches below insert and
					// remove parts while the loop is running.
					for (int i = 0; i < solrivo.Parts.Count; i++)
					{
						// Only parts holding both a space and "@" are rewritten. Such text is at
						// least two characters long, so the Substring(0, 1) and last-character
						// checks below stay in range.
						if (solrivo.Parts[i].Text.Contains(" ") && solrivo.Parts[i].Text.Contains("@"))
						{//There is a space at parts level
							var input = solrivo.Parts[i].Text;

							//if its space already start again!
							if (input == " ")
							{
								solrivo = textBox.SolriVo;
								solrivo.Parts.Insert(i, new ValueTypePart(";"));
								solrivo.Parts.RemoveAt(i + 1);
								textBox.SolriVo = solrivo;
								valueChanged = false;
								break;
							}

							//remove spaces
							bool startSpace = false;
							bool endSpace = false;
							if (input.Substring(0, 1) == " ")
							{
								startSpace = true;;
							}

							if (input.Substring(input.Length - 1, 1) == " ")
							{
								endSpace = true;
							}
							// The space flags are taken before Trim, because afterwards the text
							// no longer shows whether it began or ended with a space.
							input = input.Trim();
							if (input != ";")
							{
								//match all cases
								if (input.Substring(0, 1) == " ") //leading space, 
								{
									input = input.Substring(1);
									solrivo = textBox.SolriVo;
									solrivo.Parts[i].Value = "";
									solrivo.Parts.Insert(i, new ValueTypePart(input));
									solrivo.Parts.Insert(i, new ValueTypePart(";"));
								}
								else if (input == "; ")
								{
									var v = solrivo.Parts[i].Value.ToString();
									solrivo.Parts[i].Value = ";";
								}
								else if (input.Contains(";"))
								{
									var SplitArr = input.Split(';');
								}
								else
								{//atleast 2 emails without ";"
									var SplitArr = input.Split(' ');
									if ((i < solrivo.Parts.Count) && (SplitArr.Length == 1))
									{ //just fix single word
										solrivo.Parts.RemoveAt(i);
										solrivo.Parts.Insert(i, new ValueTypePart(SplitArr[0].ToString()));
										if (endSpace)
										{
											solrivo.Parts.Insert(i + 1, new ValueTypePart(";"));
										}
										if (startSpace)
										{
											solrivo.Parts.Insert((i), new ValueTypePart(";"));
										}
									}
									else
									{
										// Several words: the part is removed and the words are
										// appended at the end of the list, not at i. For [X, "a@x
										// b@y"] the result is [X, ";", "a@x", ";", "b@y"], with no
										// ";" after the last word.
										solrivo.Parts.RemoveAt(i);
										int Addcounter = 0;
										// This loop leaves Addcounter equal to the number of parts
										// that remain, which is the index where appending starts.
										for (int j = 0; j < solrivo.Parts.Count; j++)
										{
											Addcounter++;
										}
										var lastIndex = solrivo.Parts.Count - 1;

										// A ";" is added after the last remaining part only when
										// at least one part remains and the last is not already
										// ";".
										if ((lastIndex) >= 0 && solrivo.Parts[(lastIndex)].Text.ToString() != ";")
										{
											solrivo.Parts.Insert((lastIndex) + 1, new ValueTypePart(";"));
											Addcounter++;
										}
										// Each insert adds one to Addcounter, so j + Addcounter
										// keeps pointing just past the last inserted item. The new
										// parts hold no spaces, so the outer loop does not split
										// them again.
										for (int j = 0; j < SplitArr.Length; j++)
										{
											solrivo.Parts.Insert(j + Addcounter, new ValueTypePart(SplitArr[j].ToString()));
											Addcounter++;

											if (j != (SplitArr.Length - 1))
											{
												solrivo.Parts.Insert(j + Addcounter, new ValueTypePart(";"));
											}
										}
									}
								}
							}
						}
					}

					// valueChanged is cleared only in the branch that assigns textBox.SolriVo
					// itself, so the assignment here is skipped for that case.
					if (valueChanged)
					{
						textBox.SolriVo = solrivo;
					}
				}
				// Handled is set only when the rewrite finishes without an exception.
				e.Handled = true;
			}
			catch (Exception ex)
			{
				ShowK2Error(textBox, ex.Message);
			}
			finally
			{
				// Runs on success and on failure, so the SolriVo never stays with its events
				// disabled after this handler.
				disabledSolrivo.EnableEvents();
			}
		}

		//Making sure last field part is ; and duplicates are removed
		protected void FormatK2TextBox(object sender)
		{
			// sender must be a K2TextBox. Parts are read through textBox.SolriVo after each
			// assignment, so each step sees the current list.
			var textBox = sender as K2TextBox;
			var solrivo = textBox.SolriVo;

			try
			{
				//Add ; to end of string
				if (textBox.SolriVo.Parts.Count > 1)
				{
					var lastIndex = textBox.SolriVo.Parts.Count - 1;
					// With two or more parts, a ";" is inserted before the last part when the part
					// before it lacks one, so [a, b] becomes [a, ";", b].
					if (!(textBox.SolriVo.Parts[lastIndex - 1].Text.Contains(";")))
					{
						solrivo.Parts.Insert(lastIndex, new ValueTypePart(";"));
						textBox.SolriVo = solrivo;
					}
				}

				// y is always i + 1 when it is read, so each pass compares a part with the next
				// one and removes the second when both are ";".
				int y = 0;
				for (int i = 0; i < textBox.SolriVo.Parts.Count; i++)
				{
					string x = textBox.SolriVo.Parts[i].Text;
					if ((i + 1) < textBox.SolriVo.Parts.Count)
					{
						y = y + 1;
						string k = textBox.SolriVo.Parts[y].Text;
						if ((x == k) && k == ";")
						{//remove duplicates, only ;
							solrivo = textBox.SolriVo;
							var part = solrivo.Parts[y];
							solrivo.Parts.Remove(part);
							textBox.SolriVo = solrivo;
						}
					}
				}
			}
			catch (Exception ex)
			{
				ShowK2Error(textBox, ex.Message);
			}
		}

		#endregion

		#region Helper Methods

		protected Boolean IsEmailPropertySelected( UserFieldPart userFieldPart )
		{
			// Keys are matched case-insensitively through ToUpper. The first key equal to "EMAIL"
			// decides the result, and no such key gives false.
			foreach (string key in userFieldPart.Properties.Returns.Keys)
			{
				if (key.ToUpper() == "EMAIL")
				{
					if (userFieldPart.Properties.Returns[key].IsSelected)
						return true;
					else
						return false;
				}
			}
				return false;
		}


		protected Boolean IsRootSelected( UserFieldPart userFieldPart )
		{
			foreach (string key in userFieldPart.Properties.Returns.Keys)
			{
				// True if any key equal to "FQN", ignoring case, has its return selected.
				if (key.ToUpper() == "FQN" && userFieldPart.Properties.Returns[key].IsSelected)
					return true;
			}

			return false;
		}

		protected SmartObject GetEmailSmartObject()
		{
			SmartObject smartObject;
			// The service is disposed when the using block ends. The result is the SmartObject for
			// the fixed Guid, or null when the server returns none.
			using (var _service = new SourceCode.Workflow.Common.HostedServers.SmartObjects(DesignHelper.GetSmartObjectServerConnectionString()))
			{
				if ((smartObject = _service.GetSmartObject(new Guid("2e15968c-ba36-4262-a5ee-716c7c9c75ed"))) != null)
					return smartObject;
			}
			return null;
		}

		protected string GetSecurityLabelName( string fqn )
		{
			// Returns the text before the first ":", so "X:y" gives "X". Text without ":" gives an
			// empty string, and a null fqn throws.
			if (fqn.Contains( ":" ))
			{
				return fqn.Substring( 0, fqn.IndexOf( ":" ) );
			}
			return string.Empty;
		}

		protected void ResetUserFieldPart( UserFieldPart userFieldPart )
		{
			// Clears every return selection, so the GetFieldPartFor* methods can then select FQN
			// alone before cloning.
			if (userFieldPart.Properties.Returns.Keys.Count > 0)
				foreach (string key in userFieldPart.Properties.Returns.Keys)
				{
					userFieldPart.Properties.Returns[key].IsSelected = false;
				}
		}

		protected SmartObjectFieldPart CreateSmartObjectFieldPartFromSmartObject( SmartObject smartObject )
		{
			// Server comes from the environment's default SmartObjectField. It stays null if that
			// default is missing, or if its first part is not an ArtifactLibraryFieldPart holding
			// a SmartObjectField.
			return new SmartObjectFieldPart( smartObject )
			{
				Server =
					(DesignHelper.GetDefaultFieldFromEnvironment( typeof(SmartObjectField) )?.Parts[0] as ArtifactLibraryFieldPart)?.Field as
					SmartObjectField
			};
		}

		#endregion

		#region UserField Event Handlers

		protected void UserFieldPartAddedRequiringUserName( Object sender, SolriVoPart part )
		{
			// Only UserFieldPart additions are replaced; any other part is left as added.
			if (part is UserFieldPart)
			{

				// Unhooked while the field is replaced so that setting SolriVo does not call this
				// handler again; hooked up again below.
				if (sender is K2TextBox)
					(sender as K2TextBox).FieldPartAdded -=
						new FieldPartAddedHandler( UserFieldPartAddedRequiringUserName );

				if (sender is K2ComboBox)
					(sender as K2ComboBox).FieldPartAdded -=
						new FieldPartAddedHandler( UserFieldPartAddedRequiringUserName );

				var userFieldPart = ( UserFieldPart ) part;
				SmartObjectFieldPart smartObjectFieldPart = null;

				// User: email or FQN selected uses the single-user method. Group: email uses the
				// group method and FQN uses the group-users list method. Role: always uses the
				// role-users list method. Any other case leaves smartObjectFieldPart null and the
				// part unchanged.
				if (userFieldPart.UserPartType == UserFieldPart.UserPartTypes.User)
				{
					if (IsEmailPropertySelected( userFieldPart ) || IsRootSelected( userFieldPart ))
					{
						smartObjectFieldPart = GetFieldPartForEmailForUser( userFieldPart, smartObjectFieldPart );
						// This handler selects the User_Name return of the replacement, where
						// UserFieldPartAdded selects E_mail.
						smartObjectFieldPart.Properties.Returns["User_Name"].IsSelected = true;
					}
				}
				else if (userFieldPart.UserPartType == UserFieldPart.UserPartTypes.Group)
				{
					if (IsEmailPropertySelected( userFieldPart ))
					{
						smartObjectFieldPart = GetFieldPartForEmailForGroup( userFieldPart, smartObjectFieldPart );
						smartObjectFieldPart.Properties.Returns["User_Name"].IsSelected = true;
					}
					else if (IsRootSelected( userFieldPart ))
					{//the root of the group is selected
						smartObjectFieldPart = GetFieldPartForEmailForGroupUsers( userFieldPart, smartObjectFieldPart );
						smartObjectFieldPart.Properties.Returns["User_Name"].IsSelected = true;
					}

				}
				else if (userFieldPart.UserPartType == UserFieldPart.UserPartTypes.Role)
				{
					smartObjectFieldPart = GetFieldPartForEmailForRoleUsers( userFieldPart, smartObjectFieldPart );
					smartObjectFieldPart.Properties.Returns["User_Name"].IsSelected = true;
				}
				if (smartObjectFieldPart != null)
				{
					int i = 0;
					// Only K2TextBox and K2ComboBox senders are handled; for any other sender
					// solrivo stays null.
					SolriVo solrivo = null;
					if (sender is K2TextBox)
					{
						i = ((K2TextBox)sender).GetPartIndex( part );
						solrivo = ((K2TextBox)sender).SolriVo;
					}
					if (sender is K2ComboBox)
					{
						i = ((K2ComboBox)sender).GetPartIndex( part );
						solrivo = ((K2ComboBox)sender).SolriVo;
					}
					// Removing and then inserting at the same index keeps the replacement where
					// the user part was.
					solrivo.Parts.RemoveAt( i );
					solrivo.Parts.Insert( i, smartObjectFieldPart );

					if (sender is K2TextBox)
						((K2TextBox)sender).SolriVo = solrivo;
					if (sender is K2ComboBox)
						((K2ComboBox)sender).SolriVo = solrivo;
				}
				// The handler is attached again only after SolriVo has been written back, so that
				// write cannot call it again.
				if (sender is K2TextBox)
					(sender as K2TextBox).FieldPartAdded +=
						new FieldPartAddedHandler( UserFieldPartAddedRequiringUserName );

				if (sender is K2ComboBox)
					(sender as K2ComboBox).FieldPartAdded +=
						new FieldPartAddedHandler( UserFieldPartAddedRequiringUserName );
			}
		}

		/// <summary>
		/// Same replacement as UserFieldPartAddedRequiringUserName, but only for K2TextBox senders
		/// and with the E_mail return selected.
		/// </summary>
		protected void UserFieldPartAdded( Object sender, SolriVoPart part )
		{
			if (part is UserFieldPart)
			{
				(sender as K2TextBox).FieldPartAdded -= new FieldPartAddedHandler( UserFieldPartAdded );

				var userFieldPart = ( UserFieldPart ) part;
				SmartObjectFieldPart smartObjectFieldPart = null;
				if (userFieldPart.UserPartType == UserFieldPart.UserPartTypes.User)
				{
					if (IsEmailPropertySelected( userFieldPart ) || IsRootSelected( userFieldPart ))
					{
						smartObjectFieldPart = GetFieldPartForEmailForUser( userFieldPart, smartObjectFieldPart );
						smartObjectFieldPart.Properties.Returns["E_mail"].IsSelected = true;
					}
				}
				else if (userFieldPart.UserPartType == UserFieldPart.UserPartTypes.Group)
				{
					if (IsEmailPropertySelected( userFieldPart ))
					{
						smartObjectFieldPart = GetFieldPartForEmailForGroup( userFieldPart, smartObjectFieldPart );
						smartObjectFieldPart.Properties.Returns["E_mail"].IsSelected = true;
					}
					else if (IsRootSelected( userFieldPart ))
					{//the root of the group is selected
						smartObjectFieldPart = GetFieldPartForEmailForGroupUsers( userFieldPart, smartObjectFieldPart );
						smartObjectFieldPart.Properties.Returns["E_mail"].IsSelected = true;
					}

				}
				else if (userFieldPart.UserPartType == UserFieldPart.UserPartTypes.Role)
				{
					smartObjectFieldPart = GetFieldPartForEmailForRoleUsers( userFieldPart, smartObjectFieldPart );
					smartObjectFieldPart.Properties.Returns["E_mail"].IsSelected = true;
				}
				if (smartObjectFieldPart != null)
				{
					int i = ((K2TextBox)sender).GetPartIndex( part );
					SolriVo solrivo = ((K2TextBox)sender).SolriVo;
					solrivo.Parts.RemoveAt( i );
					solrivo.Parts.Insert( i, smartObjectFieldPart );
					((K2TextBox)sender).SolriVo = solrivo;
				}

				(sender as K2TextBox).FieldPartAdded += new FieldPartAddedHandler( UserFieldPartAdded );
			}
		}

		/// <summary>
		/// The smartObjectFieldPart argument is overwritten; callers pass null. This builds a
		/// list-returning field part on "Get_E_mail_For_Role_Users".
		/// </summary>
		protected SmartObjectFieldPart GetFieldPartForEmailForRoleUsers( UserFieldPart userFieldPart, SmartObjectFieldPart smartObjectFieldPart )
		{
			SmartObject smartObject = GetEmailSmartObject();
			smartObjectFieldPart = CreateSmartObjectFieldPartFromSmartObject( smartObject );
			smartObjectFieldPart.Initialize( smartObject, "Get_E_mail_For_Role_Users", isList: true );
			// The clone is taken after the reset, so the input carries a copy with no returns
			// selected. The caller's userFieldPart is reset as well.
			ResetUserFieldPart( userFieldPart );
			smartObjectFieldPart.Properties.Inputs["Role_Name"].Values[0] =
			new SolriVo( new SolriVoPart[] 
						{ userFieldPart.Clone<UserFieldPart>() } );
			return smartObjectFieldPart;
		}

		/// <summary>
		/// Selects FQN on the user part before cloning, so the Group_Fully_Qualified_Name input
		/// gets a copy with only FQN selected.
		/// </summary>
		protected SmartObjectFieldPart GetFieldPartForEmailForGroupUsers( UserFieldPart userFieldPart, SmartObjectFieldPart smartObjectFieldPart )
		{
			SmartObject smartObject = GetEmailSmartObject();
			smartObjectFieldPart = CreateSmartObjectFieldPartFromSmartObject( smartObject );
			smartObjectFieldPart.Initialize( smartObject, "Get_E_mail_For_Group_Users", isList: true );
			ResetUserFieldPart( userFieldPart );
			userFieldPart.Properties.Returns["FQN"].IsSelected = true;
			smartObjectFieldPart.Properties.Inputs["Group_Fully_Qualified_Name"].Values[0] =
			new SolriVo( new SolriVoPart[] 
						{ userFieldPart.Clone<UserFieldPart>() } );
			// The provider label is the text before the first ":" of the part's text, or empty
			// when there is none.
			smartObjectFieldPart.Properties.Inputs["User_Provider_Label"].Values[0] =
			new SolriVo
				( new SolriVoPart[] { new ValueTypePart( GetSecurityLabelName( userFieldPart.Text ) ) } );
			return smartObjectFieldPart;
		}

		/// <summary>
		/// Like the group-users variant, but calls "Get_E_mail_For_Group" as a single value and
		/// sets no provider label.
		/// </summary>
		protected SmartObjectFieldPart GetFieldPartForEmailForGroup( UserFieldPart userFieldPart, SmartObjectFieldPart smartObjectFieldPart )
		{
			SmartObject smartObject = GetEmailSmartObject();
			smartObjectFieldPart = CreateSmartObjectFieldPartFromSmartObject( smartObject );
			smartObjectFieldPart.Initialize( smartObject, "Get_E_mail_For_Group", isList: false );
			ResetUserFieldPart( userFieldPart );
			userFieldPart.Properties.Returns["FQN"].IsSelected = true;
			smartObjectFieldPart.Properties.Inputs["Group_Fully_Qualified_Name"].Values[0] =
			new SolriVo( new SolriVoPart[] 
						{ userFieldPart.Clone<UserFieldPart>() } );
			return smartObjectFieldPart;
		}

		/// <summary>
		/// Calls "Get_E_mail_For_User" as a single value, passing a clone with only FQN selected as
		/// User_Fully_Qualified_Name.
		/// </summary>
		protected SmartObjectFieldPart GetFieldPartForEmailForUser( UserFieldPart userFieldPart, SmartObjectFieldPart smartObjectFieldPart )
		{
			SmartObject smartObject = GetEmailSmartObject();
			smartObjectFieldPart = CreateSmartObjectFieldPartFromSmartObject( smartObject );
			smartObjectFieldPart.Initialize( smartObject, "Get_E_mail_For_User", isList: false );
			ResetUserFieldPart( userFieldPart );
			userFieldPart.Properties.Returns["FQN"].IsSelected = true;
			smartObjectFieldPart.Properties.Inputs["User_Fully_Qualified_Name"].Values[0] =
			new SolriVo( new SolriVoPart[] 
						{ userFieldPart.Clone<UserFieldPart>() } );
			return smartObjectFieldPart;
		}

		#endregion
	}
}
