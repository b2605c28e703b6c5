/*
 * Validates the CRM server URL, organization name and entity type that a wizard page collects, and
 * falls back to a modal K2CrmDialog when a value is missing or cannot be resolved. Each input
 * arrives in two forms: a live value read from a K2TextBox, which is copied into a new SolriVo,
 * and a design-time SolriVo kept with the wizard. The Initialize/GetInternal helpers decide which
 * of the two to work with, and a live value chosen this way is flagged read-only. The Evaluate
 * methods run text checks through the static Evaluate*Expression rules and IsSite. They report a
 * failure through ErrorMessage or a CrmEvaluationError list together with an Ignore result;
 * otherwise they call the Query methods, which show the dialog until the user enters acceptable
 * values or cancels. After OK, editable results go back into the design-time SolriVo, and the
 * working values and read-only flags kept in instance fields are overwritten by each evaluation.
 */
using System;
using System.Security;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.Crm.Sdk;
using Microsoft.Crm.SdkTypeProxy;
using System.Web.Services.Protocols;
using SourceCode.SmartObjects.Client;
using SourceCode.Workflow.Authoring;
using SourceCode.Framework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.Validation;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.VisualDesigners;
using SourceCode.Workflow.Wizards.Crm.Common;
using SourceCode.Workflow.Common.ItemReference;

namespace SourceCode.Workflow.Wizards.Crm.Common
{
	/// <summary>
	/// Holds the dialog, host and persistable container used by the evaluations, plus
	/// per-evaluation working state; the class owns the dialog and disposes it in Dispose.
	/// </summary>
	public class CrmValidation : IDisposable
	{
		/// <summary>
		/// Dialog shown by every Query method; it is created only by the constructor that receives
		/// a wizard host.
		/// </summary>
		private K2CrmDialog _k2SPDialog;
		private IWizardHostService _wizardHost;
		private PersistableContainerObject _persistableObject;

		/// <summary>
		/// Starts true and is set back to true at the start of each evaluation; a failed text check
		/// clears it, and the errorCollection overloads also set it from the resolve step, which
		/// decides whether the dialog is shown.
		/// </summary>
		private bool _bMustQuery = true;
		/// <summary>
		/// Set to a CrmSharedResources message when a check fails and cleared at the start of most
		/// public methods, so callers must read it right after the call they care about.
		/// </summary>
		private string _errorMessage;
		private string _exceptionMessage;

		/// <summary>
		/// When true, the working server URL came from the text box and is neither written back nor
		/// meant to be edited in the dialog; the paired field holds a reference to the live or
		/// design-time object chosen for the current evaluation.
		/// </summary>
		private bool _bReadOnlyCrmServerUrl = false;
		private SolriVo _internalCrmServerUrl = null;

		/// <summary>
		/// Same pairing for the organization name: read-only flag plus the chosen working SolriVo
		/// reference.
		/// </summary>
		private bool _bReadOnlyOrganizationName = false;
		private SolriVo _internalOrganizationName = null;

		/// <summary>
		/// Same pairing for the entity type, filled only by the entity-type evaluations.
		/// </summary>
		private bool _bReadOnlyEntityType = false;
		private SolriVo _internalEntityType = null;

		/// <summary>
		/// Guards Dispose so the dialog is disposed at most once through the public path.
		/// </summary>
		private bool _isDisposed;

		/// <summary>
		/// Full constructor; it builds the dialog from the host, which makes the Query and Evaluate
		/// paths usable straight away.
		/// </summary>
		public CrmValidation(IWizardHostService wizardHost, PersistableContainerObject persistableObject)
		{
			WizardHost = wizardHost;
			PersistableObject = persistableObject;
			K2CrmDialog = new K2CrmDialog(wizardHost);
		}

		/// <summary>
		/// Leaves WizardHost and K2CrmDialog null; any path that reaches K2CrmDialog.Show needs the
		/// K2CrmDialog property set first.
		/// </summary>
		public CrmValidation(PersistableContainerObject persistableObject)
		{
			PersistableObject = persistableObject;
		}

		/// <summary>
		/// Leaves every reference null; PersistableObject must also be set before the text-box
		/// overload of EvaluateDesignTimeCrmServerUrl is used, since it builds its SolriVo from
		/// that container.
		/// </summary>
		public CrmValidation()
		{
		}

		/// <summary>
		/// Finalizer path: Dispose(false) drops references without touching the dialog, because
		/// managed objects may already be finalized.
		/// </summary>
		~CrmValidation()
		{
			Dispose(false);
			_isDisposed = true;
		}

		public K2CrmDialog K2CrmDialog
		{
			get { return _k2SPDialog; }
			set { _k2SPDialog = value; }
		}

		public IWizardHostService WizardHost
		{
			get { return _wizardHost; }
			set { _wizardHost = value; }
		}

		public PersistableContainerObject PersistableObject
		{
			get { return _persistableObject; }
			set { _persistableObject = value; }
		}

		public string ErrorMessage
		{
			get { return _errorMessage; }
			set { _errorMessage = value; }
		}

		public string ExceptionMessage
		{
			get { return _exceptionMessage; }
			set { _exceptionMessage = value; }
		}

		/// <summary>
		/// Read after an Evaluate call to learn whether the value passed the text checks and went
		/// on to the resolve or dialog step.
		/// </summary>
		public bool MustQuery
		{
			get { return _bMustQuery; }
			set { _bMustQuery = value; }
		}

		/// <summary>
		/// Passes "None" as the web template, the same default the organization and entity
		/// evaluations use.
		/// </summary>
		public ModalWindowButtonTypes EvaluateDesignTimeCrmServerUrl(K2TextBox crmServerUrl, ref SolriVo designTimeCrmServerUrl, bool isCrmServerUrlRequired)
		{
			return EvaluateDesignTimeCrmServerUrl(crmServerUrl, ref designTimeCrmServerUrl, isCrmServerUrlRequired, "None");
		}

		/// <summary>
		/// Text-box entry point: an empty box sets the empty-URL message and returns Ignore without
		/// reading parts or showing the dialog.
		/// </summary>
		public ModalWindowButtonTypes EvaluateDesignTimeCrmServerUrl(K2TextBox crmServerUrl, ref SolriVo designTimeCrmServerUrl, bool isRequired, string webTemplate)
		{
			_errorMessage = string.Empty;
			_exceptionMessage = string.Empty;
			if (StandardValidation.IsEmpty(crmServerUrl))
			{
				_errorMessage = CrmSharedResources.errorEmptySiteURL;
				_exceptionMessage = string.Empty;
				return ModalWindowButtonTypes.Ignore;
			}
			// The live value is copied into a SolriVo parented to PersistableObject, unlike the
			// other text-box overloads, which use the design-time value's parent.
			return EvaluateDesignTimeCrmServerUrl(GetK2TextBoxField(crmServerUrl, PersistableObject), ref designTimeCrmServerUrl, isRequired, webTemplate);
		}

		public ModalWindowButtonTypes EvaluateDesignTimeCrmServerUrl(SolriVo crmServer, ref SolriVo designTimeCrmServerUrl, bool isRequired)
		{
			return EvaluateDesignTimeCrmServerUrl(crmServer, ref designTimeCrmServerUrl, isRequired, "None");
		}

		/// <summary>
		/// Returns Ignore with ErrorMessage set when the live value fails a text check; OK when the
		/// value resolves without a dialog; otherwise the button the user pressed.
		/// designTimeCrmServerUrl is updated in place when the dialog returns OK.
		/// </summary>
		public ModalWindowButtonTypes EvaluateDesignTimeCrmServerUrl(SolriVo crmServerUrl, ref SolriVo designTimeCrmServerUrl, bool isRequired, string webTemplate)
		{
			ModalWindowButtonTypes returnValue = ModalWindowButtonTypes.OK;
			MustQuery = true;
			_errorMessage = string.Empty;
			_exceptionMessage = string.Empty;
			// Computed before anything changes the design-time value: clearing on Cancel is
			// allowed only when a value is required and no design-time value existed at entry.
			bool clearCrmServerUrl = CanClearCrmServerUrlForCancel(isRequired, designTimeCrmServerUrl);

			// A design-time value whose text equals this fixed marker string skips every check and
			// opens the dialog on the design-time reference itself, editable, with the caller's
			// variable passed by ref.
			if (designTimeCrmServerUrl.Parts.Count != 0 && designTimeCrmServerUrl.DesignTimeValue == "{F80D552A-515D-40de-87EE-3A3BC7087BF0}")
				return QueryCrmServerUrl(_wizardHost, PersistableObject, ref designTimeCrmServerUrl, false, webTemplate);

			// The checks run in order and stop at the first failure: no parts, blank literal text,
			// text rejected by EvaluateCrmServerUrlExpression, then text that
			// StandardValidation.IsUrl does not accept.
			if (crmServerUrl.Parts.Count == 0)
			{
				_errorMessage = CrmSharedResources.errorEmptySiteURL;
				_exceptionMessage = string.Empty;
				MustQuery = false;
			}
			else if (IsValueTypePartField(crmServerUrl) && crmServerUrl.DesignTimeValue.Trim().Length == 0)
			{
				_errorMessage = CrmSharedResources.errorEmptySiteURL;
				_exceptionMessage = string.Empty;
				MustQuery = false;
			}
			else if (IsValueTypePartField(crmServerUrl) && EvaluateCrmServerUrlExpression(crmServerUrl.DesignTimeValue))
			{
				_errorMessage = CrmSharedResources.errorInvalidURL;
				_exceptionMessage = string.Empty;
				MustQuery = false;
			}
            else if(IsValueTypePartField(crmServerUrl) && !StandardValidation.IsUrl(crmServerUrl.DesignTimeValue))
            {
                _errorMessage = CrmSharedResources.errorInvalidURL;
                _exceptionMessage = string.Empty;
                MustQuery = false;
            }
            // Reached with MustQuery still true only when every text check passed.
            if (MustQuery)
			{
				if (isRequired)
				{
					//Perform the evaluation even if no changes to the CRM server url, it might be incorrect
					_bReadOnlyCrmServerUrl = false;
					_internalCrmServerUrl = null;
					 // Returns true when the live or design-time value already passes
					 // IsValidCrmServerUrl, in which case no dialog is shown and OK is returned.
					 if (!InitializeInternalCrmServer(ref _internalCrmServerUrl, crmServerUrl, designTimeCrmServerUrl, isRequired, out _bReadOnlyCrmServerUrl, webTemplate))
					{
						// The dialog receives the working value by ref, so the object it returns
						// may differ from the one passed in.
						returnValue = QueryCrmServerUrl(_wizardHost, PersistableObject, ref _internalCrmServerUrl, _bReadOnlyCrmServerUrl, webTemplate);
						if (returnValue == ModalWindowButtonTypes.OK)
						{
							// A read-only working value came from the text box, so only a
							// design-time value picked for editing is written back, by replacing
							// its part list.
							if (!_bReadOnlyCrmServerUrl)
							{
								designTimeCrmServerUrl.Parts.Clear();
								designTimeCrmServerUrl.Parts.AddRange(_internalCrmServerUrl.Parts.ToArray());
							}
						}
						// On Cancel the required value is still unresolved: the design-time value
						// is emptied only if it was empty at entry, and the invalid-site message
						// is set for the caller.
						if (returnValue == ModalWindowButtonTypes.Cancel)
						{
							if (clearCrmServerUrl)
								designTimeCrmServerUrl.Parts.Clear();
							_errorMessage = CrmSharedResources.errorInvalidSite;
							_exceptionMessage = string.Empty;
						}
					}
				}
				else if (crmServerUrl.DesignTimeValue.Length != 0)
				{
					if (IsValueTypePartField(crmServerUrl) && EvaluateCrmServerUrlExpression(crmServerUrl.DesignTimeValue))
					{
						_errorMessage = CrmSharedResources.errorInvalidURL;
						_exceptionMessage = string.Empty;
						return ModalWindowButtonTypes.Ignore;
					}
					else if (IsValueTypePartField(crmServerUrl) && !StandardValidation.IsUrl(crmServerUrl.DesignTimeValue))
					{
						_errorMessage = CrmSharedResources.errorInvalidURL;
						_exceptionMessage = string.Empty;
						return ModalWindowButtonTypes.Ignore;
					}
				}
				else if (crmServerUrl.Parts.Count == 0)
				{
					return ModalWindowButtonTypes.Ignore;
				}
			}
			else
			{
				// A failed text check set ErrorMessage above; Ignore tells the caller the value
				// was rejected without a dialog.
				return ModalWindowButtonTypes.Ignore;
			}
			return returnValue;

		}

		/// <summary>
		/// Picks the working server URL: the live value wins when valid and is marked read-only,
		/// the design-time value comes next and stays editable, and null means neither passed.
		/// </summary>
		private SolriVo GetInternalCrmServerUrl(SolriVo crmServerUrl, SolriVo designTimeCrmServerUrl, bool isRequired, out bool readOnly, string webTemplate)
		{
			readOnly = false;
			if (IsValidCrmServerUrl(crmServerUrl, isRequired, webTemplate))
			{
				readOnly = true;
				// Choosing the live value empties the design-time value, so the saved setting
				// stops shadowing what the text box holds.
				designTimeCrmServerUrl.Parts.Clear();
				return crmServerUrl;
			}
			else if (IsValidCrmServerUrl(designTimeCrmServerUrl, isRequired, webTemplate))
			{
				readOnly = false;
				return designTimeCrmServerUrl;
			}
			return null;
		}

		/// <summary>
		/// A value is valid when it has parts, any literal text passes both URL checks and, when
		/// required, IsSite accepts its text; calling IsSite also resets ErrorMessage.
		/// </summary>
		private bool IsValidCrmServerUrl(SolriVo crmServerUrl, bool isRequired, string webTemplate)
		{
			if (crmServerUrl.Parts.Count > 0)
			{
				if (crmServerUrl.DesignTimeValue.Length != 0)
				{
					if (IsValueTypePartField(crmServerUrl) && EvaluateCrmServerUrlExpression(crmServerUrl.DesignTimeValue))
					{
						return false;
					}
					else if(IsValueTypePartField(crmServerUrl) && !StandardValidation.IsUrl(crmServerUrl.DesignTimeValue))
					{
						return false;
					}
				}
				else if (crmServerUrl.Parts.Count == 0)
				{
					return false;
				}
				if (isRequired)
				{
					if (!IsSite(crmServerUrl))
					{
						return false;
					}									
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Fills internalCrmServerUrl by ref and returns true when a valid value was found; false
		/// means the caller should show the dialog with the prepared value.
		/// </summary>
		private bool InitializeInternalCrmServer(ref SolriVo internalCrmServerUrl, SolriVo crmServerUrl, SolriVo designTimeCrmServerUrl, bool isRequired, out bool readOnly, string webTemplate)
		{
			if (GetInternalCrmServerUrl(crmServerUrl, designTimeCrmServerUrl, isRequired, out readOnly, webTemplate) == null)
			{
				// With no valid value, the design-time object becomes the working value, seeded
				// with the live text when it has no parts, so the dialog opens with what the user
				// typed.
				internalCrmServerUrl = designTimeCrmServerUrl;
				RueseFieldInput(crmServerUrl, internalCrmServerUrl);
				readOnly = false;
				return false;
			}
			else
			{
				// The readOnly flag set by GetInternalCrmServerUrl decides whether the live or
				// design-time object becomes the working value.
				if (readOnly)
					internalCrmServerUrl = crmServerUrl;
				else if (!readOnly)
					internalCrmServerUrl = designTimeCrmServerUrl;
				return true;
			}
		}

		/// <summary>
		/// Text-box overload: the live parts are copied into a SolriVo parented like the
		/// design-time value before choosing.
		/// </summary>
		public SolriVo GetCrmServerUrl(K2TextBox crmServerUrl, SolriVo designTimeCrmServerUrl)
		{
			return GetCrmServerUrl(GetK2TextBoxField(crmServerUrl, designTimeCrmServerUrl), designTimeCrmServerUrl);
		}

		/// <summary>
		/// A design-time value with at least one part takes precedence; otherwise the live value is
		/// returned.
		/// </summary>
		public SolriVo GetCrmServerUrl(SolriVo crmServerUrl, SolriVo designTimeCrmServerUrl)
		{
			if (designTimeCrmServerUrl.Parts.Count > 0)
			{
				return designTimeCrmServerUrl;
			}
			return crmServerUrl;
		}

		/// <summary>
		/// Same choice as above, with readOnly true when the live value is returned so that callers
		/// leave it unchanged after the dialog.
		/// </summary>
		public SolriVo GetCrmServerUrl(SolriVo crmServerUrl, SolriVo designTimeCrmServerUrl, out bool readOnly)
		{
			readOnly = false;
			if (designTimeCrmServerUrl.Parts.Count > 0)
			{
				readOnly = false;
				return designTimeCrmServerUrl;
			}
			readOnly = true;
			return crmServerUrl;
		}

		/// <summary>
		/// Text-box entry point: an empty organization box sets the empty-list message and returns
		/// Ignore; an empty server box is not checked here.
		/// </summary>
		public ModalWindowButtonTypes EvaluateDesignTimeOrganizationName(K2TextBox crmServerUrl, ref SolriVo designTimeCrmServerUrl,
			K2TextBox organizationName, ref SolriVo designTimeOrganizationName, bool isRequired)
		{
			_errorMessage = string.Empty;
			_exceptionMessage = string.Empty;
			if (StandardValidation.IsEmpty(organizationName))
			{
				_errorMessage = CrmSharedResources.errorEmptyList;
				_exceptionMessage = string.Empty;
				return ModalWindowButtonTypes.Ignore;
			}
			return EvaluateDesignTimeOrganizationName(GetK2TextBoxField(crmServerUrl, designTimeCrmServerUrl), ref designTimeCrmServerUrl,
				GetK2TextBoxField(organizationName, designTimeOrganizationName), ref designTimeOrganizationName, isRequired);
		}

		/// <summary>
		/// Same flow as the server URL evaluation, with the organization name as the value being
		/// validated and the server URL resolved alongside it for the dialog.
		/// </summary>
		public ModalWindowButtonTypes EvaluateDesignTimeOrganizationName(SolriVo crmServerUrl, ref SolriVo designTimeCrmServerUrl,
			SolriVo organizationName, ref SolriVo designTimeOrganizationName, bool isRequired)
		{
			ModalWindowButtonTypes returnValue = ModalWindowButtonTypes.OK;
			MustQuery = true;
			_errorMessage = string.Empty;
			_exceptionMessage = string.Empty;
			// True only when a value is required and both the design-time server URL and
			// organization name were empty at entry.
			bool clearCrmServerUrl = CanClearOrganizationNameForCancel(isRequired, designTimeCrmServerUrl, designTimeOrganizationName);

			// The fixed marker string on the design-time organization name sends it, editable,
			// straight to the dialog after the server URL is resolved.
			if (designTimeOrganizationName.Parts.Count != 0 && designTimeOrganizationName.DesignTimeValue == "{12C29B8E-ABCD-4043-B7F7-7044DCD93B25}")
			{
				_bReadOnlyCrmServerUrl = false;
				_internalCrmServerUrl = null;
				// The resolve result is not checked here; the working server URL and its read-only
				// flag are only needed for the dialog.
				InitializeInternalCrmServer(ref _internalCrmServerUrl, crmServerUrl, designTimeCrmServerUrl, isRequired, out _bReadOnlyCrmServerUrl, "None");

				returnValue = QueryOrganizationName(_wizardHost, PersistableObject, ref _internalCrmServerUrl, _bReadOnlyCrmServerUrl, ref designTimeOrganizationName, false);
				if (returnValue == ModalWindowButtonTypes.OK)
				{
					// The organization name itself is not copied here because the dialog worked on
					// the caller's design-time reference directly.
					if (!_bReadOnlyCrmServerUrl)
					{
						designTimeCrmServerUrl.Parts.Clear();
						designTimeCrmServerUrl.Parts.AddRange(_internalCrmServerUrl.Parts.ToArray());
					}
				}
			}
			else
			{
				// The organization checks run in order and stop at the first failure: no parts,
				// blank literal text, then text rejected by EvaluateOrganizationNameExpression.
				if (organizationName.Parts.Count == 0)
				{
					_errorMessage = CrmSharedResources.errorEmptyList;
					_exceptionMessage = string.Empty;
					MustQuery = false;
				}
				else if (IsValueTypePartField(organizationName) && organizationName.DesignTimeValue.Trim().Length == 0)
				{
					_errorMessage = CrmSharedResources.errorEmptyList;
					_exceptionMessage = string.Empty;
					MustQuery = false;
				}
				else if (IsValueTypePartField(organizationName) && EvaluateOrganizationNameExpression(organizationName.DesignTimeValue))
				{
					_errorMessage = CrmSharedResources.errorInvalidList;
					_exceptionMessage = string.Empty;
					MustQuery = false;
				}
				if (MustQuery)
				{
					if (isRequired)
					{
						//Perform the evaluation even if no changes to the crm server url or the selected item, it might be incorrect
						_bReadOnlyCrmServerUrl = false;
						_internalCrmServerUrl = null;
						// The server resolve result is not checked; the organization resolve below
						// decides whether the dialog appears, and the dialog also shows the server
						// URL.
						InitializeInternalCrmServer(ref _internalCrmServerUrl, crmServerUrl, designTimeCrmServerUrl, isRequired, out _bReadOnlyCrmServerUrl, "None");

						_bReadOnlyOrganizationName = false;
						_internalOrganizationName = null;
						// The working organization name is validated against the working server
						// URL chosen just above, so the server must be resolved first.
						if (!InitializeInternalOrganizationName(ref _internalOrganizationName, _internalCrmServerUrl, organizationName, designTimeOrganizationName, isRequired, out _bReadOnlyOrganizationName))
						{
							returnValue = QueryOrganizationName(_wizardHost, PersistableObject, ref _internalCrmServerUrl, _bReadOnlyCrmServerUrl,
								ref _internalOrganizationName, _bReadOnlyOrganizationName);
							if (returnValue == ModalWindowButtonTypes.OK)
							{
								if (!_bReadOnlyCrmServerUrl)
								{
									designTimeCrmServerUrl.Parts.Clear();
									designTimeCrmServerUrl.Parts.AddRange(_internalCrmServerUrl.Parts.ToArray());
								}
								if (!_bReadOnlyOrganizationName)
								{
									designTimeOrganizationName.Parts.Clear();
									designTimeOrganizationName.Parts.AddRange(_internalOrganizationName.Parts.ToArray());
								}
							}
							// Both design-time values are cleared only when both were empty at
							// entry; the invalid-list message is then set.
							if (returnValue == ModalWindowButtonTypes.Cancel)
							{
								if (clearCrmServerUrl)
								{
									designTimeCrmServerUrl.Parts.Clear();
									designTimeOrganizationName.Parts.Clear();
								}
								_errorMessage = CrmSharedResources.errorInvalidList;
								_exceptionMessage = string.Empty;
							}
						}
					}
					else if (organizationName.DesignTimeValue.Length != 0)
					{
						if (IsValueTypePartField(organizationName) && EvaluateOrganizationNameExpression(organizationName.DesignTimeValue))
						{
							_errorMessage = CrmSharedResources.errorInvalidList;
							_exceptionMessage = string.Empty;
							return ModalWindowButtonTypes.Ignore;
						}
					}
					else if (organizationName.Parts.Count == 0)
					{
						return ModalWindowButtonTypes.Ignore;
					}
				}
				else
				{
					return ModalWindowButtonTypes.Ignore;
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Error-list variant: instead of stopping at the first failure it collects one
		/// CrmEvaluationError per failing input, so the page can flag both the server URL and
		/// organization fields together.
		/// </summary>
		public ModalWindowButtonTypes EvaluateDesignTimeOrganizationName(SolriVo crmServerUrl, ref SolriVo designTimeCrmServerUrl,
			SolriVo organizationName, ref SolriVo designTimeOrganizationName, bool isRequired, out List<CrmEvaluationError> errorCollection)
		{
			ModalWindowButtonTypes returnValue = ModalWindowButtonTypes.OK;
			MustQuery = true;
			// Computed before any value changes, as in the single-message variant.
			bool clearCrmServerUrl = CanClearOrganizationNameForCancel(isRequired, designTimeCrmServerUrl, designTimeOrganizationName);
			errorCollection = new List<CrmEvaluationError>();
			CrmEvaluationError tempError;

			// Reset before the server section so that a working value from an earlier call cannot
			// be reused.
			_bReadOnlyCrmServerUrl = false;
			_internalCrmServerUrl = null;
			// The marker string on the design-time server URL makes it the working value and
			// forces the dialog step.
			if (designTimeCrmServerUrl.Parts.Count != 0 && designTimeCrmServerUrl.DesignTimeValue == "{F80D552A-515D-40de-87EE-3A3BC7087BF0}")
			{
				_internalCrmServerUrl = designTimeCrmServerUrl;
				MustQuery = true;
			}
			else
			{
				// Unlike the single-message variant there is no part-count check; an empty part
				// list counts as all literal, so its blank text lands in the empty-URL error.
				if (IsValueTypePartField(crmServerUrl) && crmServerUrl.DesignTimeValue.Trim().Length == 0)
				{
					tempError = new CrmEvaluationError();
					tempError.CrmErrorType = eCrmErrorType.CrmServerUrl;
					tempError.ErrorMessage = CrmSharedResources.errorEmptySiteURL;
					errorCollection.Add(tempError);
					MustQuery = false;
				}
				else if (IsValueTypePartField(crmServerUrl) && EvaluateCrmServerUrlExpression(crmServerUrl.DesignTimeValue))
				{
					tempError = new CrmEvaluationError();
					tempError.CrmErrorType = eCrmErrorType.CrmServerUrl;
					tempError.ErrorMessage = CrmSharedResources.errorInvalidURL;
					errorCollection.Add(tempError);
					MustQuery = false;
				}
                else if(IsValueTypePartField(crmServerUrl) && !StandardValidation.IsUrl(crmServerUrl.DesignTimeValue))
                {
                    tempError = new CrmEvaluationError();
                    tempError.CrmErrorType = eCrmErrorType.CrmServerUrl;
                    tempError.ErrorMessage = CrmSharedResources.errorInvalidURL;
                    errorCollection.Add(tempError);
                    MustQuery = false;
                }
				// When required, this assignment replaces the MustQuery value set by the checks
				// above: an unresolved server forces the dialog, a resolved one clears the flag.
				if (isRequired)
				{
					//Perform the evaluation even if no changes to the CRM server url, it might be incorrect
					if (!InitializeInternalCrmServer(ref _internalCrmServerUrl, crmServerUrl, designTimeCrmServerUrl, isRequired, out _bReadOnlyCrmServerUrl, "None"))
					{
						MustQuery = true;
					}
					else
					{
						MustQuery = false;
					}
				}
			}

			_bReadOnlyOrganizationName = false;
			_internalOrganizationName = null;
			// The marker string on the design-time organization name forces the dialog step
			// regardless of how the server section ended.
			if (designTimeOrganizationName.Parts.Count != 0 && designTimeOrganizationName.DesignTimeValue == "{12C29B8E-ABCD-4043-B7F7-7044DCD93B25}")
			{
				_internalOrganizationName = designTimeOrganizationName;
				MustQuery = true;
			}
			else
			{
				if (IsValueTypePartField(organizationName) && organizationName.DesignTimeValue.Trim().Length == 0)
				{
					tempError = new CrmEvaluationError();
					tempError.CrmErrorType = eCrmErrorType.OrganizationName;
					tempError.ErrorMessage = CrmSharedResources.errorEmptyList;
					errorCollection.Add(tempError);
					MustQuery = false;
				}
				else if (IsValueTypePartField(organizationName) && EvaluateOrganizationNameExpression(organizationName.DesignTimeValue))
				{
					tempError = new CrmEvaluationError();
					tempError.CrmErrorType = eCrmErrorType.OrganizationName;
					tempError.ErrorMessage = CrmSharedResources.errorInvalidList;
					errorCollection.Add(tempError);
					MustQuery = false;
				}
				// When required, the organization resolve result becomes the final MustQuery, so
				// the dialog is shown exactly when the organization name could not be resolved or
				// carries the marker.
				if (isRequired)
				{
					//Perform the evaluation even if no changes to the crm server url or the selected item, it might be incorrect
					if (!InitializeInternalOrganizationName(ref _internalOrganizationName, _internalCrmServerUrl, organizationName, designTimeOrganizationName, isRequired, out _bReadOnlyOrganizationName))
					{
						MustQuery = true;
					}
					else
					{
						MustQuery = false;
					}
				}
			}			

			// When MustQuery is true but a value is optional, no dialog is shown and OK is
			// returned with any collected errors left in the list.
			if (MustQuery)
			{
				if (isRequired)
				{
					// The out argument replaces the list built above; afterwards it holds only the
					// errors the dialog records on Cancel.
					returnValue = QueryOrganizationName(_wizardHost, PersistableObject, ref _internalCrmServerUrl, _bReadOnlyCrmServerUrl,
						ref _internalOrganizationName, _bReadOnlyOrganizationName, out errorCollection);
					if (returnValue == ModalWindowButtonTypes.OK)
					{
						if (!_bReadOnlyCrmServerUrl)
						{
							designTimeCrmServerUrl.Parts.Clear();
							designTimeCrmServerUrl.Parts.AddRange(_internalCrmServerUrl.Parts.ToArray());
						}
						if (!_bReadOnlyOrganizationName)
						{
							designTimeOrganizationName.Parts.Clear();
							designTimeOrganizationName.Parts.AddRange(_internalOrganizationName.Parts.ToArray());
						}
					}
					if (returnValue == ModalWindowButtonTypes.Cancel)
					{
						if (clearCrmServerUrl)
						{
							designTimeCrmServerUrl.Parts.Clear();
							designTimeOrganizationName.Parts.Clear();
						}
					}
				}
			}
			else if (errorCollection.Count != 0)
				return ModalWindowButtonTypes.Ignore;
			return returnValue;
		}

		/// <summary>
		/// Checks both text boxes before anything else, recording an error for each empty one, and
		/// returns Ignore if either was empty; the flag name is reused only as an any-empty marker.
		/// </summary>
		public ModalWindowButtonTypes EvaluateDesignTimeOrganizationName(K2TextBox crmServerUrl, ref SolriVo designTimeCrmServerUrl,
			K2TextBox organizationName, ref SolriVo designTimeOrganizationName, bool isRequired, out List<CrmEvaluationError> errorCollection)
		{
			errorCollection = new List<CrmEvaluationError>();
			CrmEvaluationError tempError;
			bool clearCrmServerUrl = false;
			if (StandardValidation.IsEmpty(crmServerUrl))
			{
				tempError = new CrmEvaluationError();
				tempError.CrmErrorType = eCrmErrorType.CrmServerUrl;
				tempError.ErrorMessage = CrmSharedResources.errorEmptySiteURL;
				errorCollection.Add(tempError);
				clearCrmServerUrl = true;
			}
			if (StandardValidation.IsEmpty(organizationName))
			{
				tempError = new CrmEvaluationError();
				tempError.CrmErrorType = eCrmErrorType.OrganizationName;
				tempError.ErrorMessage = CrmSharedResources.errorEmptyList;
				errorCollection.Add(tempError);
				clearCrmServerUrl = true;
			}

			if (clearCrmServerUrl)
				return ModalWindowButtonTypes.Ignore;
			return EvaluateDesignTimeOrganizationName(GetK2TextBoxField(crmServerUrl, designTimeCrmServerUrl), ref designTimeCrmServerUrl,
				GetK2TextBoxField(organizationName, designTimeOrganizationName), ref designTimeOrganizationName, isRequired, out errorCollection);
		}

		/// <summary>
		/// Same live-then-design-time choice as GetInternalCrmServerUrl, applied to the
		/// organization name.
		/// </summary>
		private SolriVo GetInternalOrganizationName(SolriVo crmServerUrl, SolriVo organizationName, SolriVo designTimeOrganizationName, bool isRequired, out bool readOnly)
		{
			readOnly = false;
			if (IsValidOrganizationName(crmServerUrl, organizationName, isRequired))
			{
				readOnly = true;
				// Choosing the live value empties the design-time organization name so the saved
				// value no longer takes precedence.
				designTimeOrganizationName.Parts.Clear();
				return organizationName;
			}
			else if (IsValidOrganizationName(crmServerUrl, designTimeOrganizationName, isRequired))
			{
				readOnly = false;
				return designTimeOrganizationName;
			}
			return null;
		}

		/// <summary>
		/// Only the organization value is inspected: it needs at least one part, and literal text,
		/// when present, must pass EvaluateOrganizationNameExpression; the server URL and
		/// isRequired play no part in the result.
		/// </summary>
		private bool IsValidOrganizationName(SolriVo crmServerUrl, SolriVo organizationName, bool isRequired)
		{
			if (organizationName.Parts.Count > 0)
			{
				if (organizationName.DesignTimeValue.Length != 0)
				{
					if (IsValueTypePartField(organizationName) && EvaluateOrganizationNameExpression(organizationName.DesignTimeValue))
					{
						return false;
					}
				}
				else if (organizationName.Parts.Count == 0)
				{
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns true when a valid organization name was found; otherwise the design-time object,
		/// seeded with the live text if it has no parts, becomes the working value and false asks
		/// for the dialog.
		/// </summary>
		private bool InitializeInternalOrganizationName(ref SolriVo InternalOrganizationName, SolriVo crmServerUrl, SolriVo organizationName,
			SolriVo designTimeOrganizationName, bool isRequired, out bool readOnly)
		{
			if (GetInternalOrganizationName(crmServerUrl, organizationName, designTimeOrganizationName, isRequired, out readOnly) == null)
			{
				InternalOrganizationName = designTimeOrganizationName;
				RueseFieldInput(organizationName, InternalOrganizationName);
				readOnly = false;
				return false;
			}
			else
			{
				if (readOnly)
					InternalOrganizationName = organizationName;
				else if (!readOnly)
					InternalOrganizationName = designTimeOrganizationName;
				return true;
			}
		}

		/// <summary>
		/// Text-box overload: copies the live parts into a SolriVo parented like the design-time
		/// value before choosing.
		/// </summary>
		public SolriVo GetOrganizationName(K2TextBox organizationName, SolriVo designTimeOrganizationName)
		{
			return GetOrganizationName(GetK2TextBoxField(organizationName, designTimeOrganizationName), designTimeOrganizationName);
		}

		/// <summary>
		/// A design-time value with parts takes precedence over the live value.
		/// </summary>
		public SolriVo GetOrganizationName(SolriVo organizationName, SolriVo designTimeOrganizationName)
		{
			if (designTimeOrganizationName.Parts.Count > 0)
			{
				return designTimeOrganizationName;
			}
			return organizationName;
		}

		/// <summary>
		/// Returns the design-time value as editable, or the live value with readOnly set true.
		/// </summary>
		public SolriVo GetOrganizationName(SolriVo organizationName, SolriVo designTimeOrganizationName, out bool readOnly)
		{
			readOnly = false;
			if (designTimeOrganizationName.Parts.Count > 0)
			{
				readOnly = false;
				return designTimeOrganizationName;
			}
			readOnly = true;
			return organizationName;
		}

		/// <summary>
		/// Text-box entry point: only an empty entity-type box is rejected here, with Ignore and
		/// the empty-content-type message.
		/// </summary>
		public ModalWindowButtonTypes EvaluateDesignTimeEntityType(K2TextBox crmServerUrl, ref SolriVo designTimeCrmServerUrl,
			K2TextBox organizationName, ref SolriVo designTimeOrganizationName, K2TextBox entityType, ref SolriVo designTimeEntityType,
			bool isRequired, bool isContentTypeRequired)
		{
			_errorMessage = string.Empty;
			_exceptionMessage = string.Empty;
			if (StandardValidation.IsEmpty(entityType))
			{
				_errorMessage = CrmSharedResources.errorEmptyContentType;
				_exceptionMessage = string.Empty;
				return ModalWindowButtonTypes.Ignore;
			}
			return EvaluateDesignTimeEntityType(GetK2TextBoxField(crmServerUrl, designTimeCrmServerUrl), ref designTimeCrmServerUrl,
				GetK2TextBoxField(organizationName, designTimeOrganizationName), ref designTimeOrganizationName,
				GetK2TextBoxField(entityType, designTimeEntityType), ref designTimeEntityType, isRequired, isContentTypeRequired);
		}

		/// <summary>
		/// Entity-type counterpart of the organization evaluation: the server URL and organization
		/// name are resolved first so the dialog can show all three, then the entity type decides
		/// whether the dialog is needed.
		/// </summary>
		public ModalWindowButtonTypes EvaluateDesignTimeEntityType(SolriVo crmServerUrl, ref SolriVo designTimeCrmServerUrl,
			SolriVo organizationName, ref SolriVo designTimeOrganizationName, SolriVo entityType, ref SolriVo designTimeEntityType,
			bool isRequired, bool isContentTypeRequired)
		{
			ModalWindowButtonTypes returnValue = ModalWindowButtonTypes.OK;
			MustQuery = true;
			_errorMessage = string.Empty;
			_exceptionMessage = string.Empty;
			// True only when a value is required and all three design-time values were empty at
			// entry.
			bool clearCrmServerUrl = CanClearEntityTypeForCancel(isRequired, designTimeCrmServerUrl, designTimeOrganizationName, designTimeEntityType);

			// The marker string on the design-time entity type resolves all three working values
			// and opens the dialog without checking the entity text.
			if (designTimeEntityType.Parts.Count != 0 && designTimeEntityType.DesignTimeValue == "{CCED894C-0F17-4f35-AD56-F42EBFB3DA69}")
			{
				_bReadOnlyCrmServerUrl = false;
				_internalCrmServerUrl = null;
				InitializeInternalCrmServer(ref _internalCrmServerUrl, crmServerUrl, designTimeCrmServerUrl, isRequired, out _bReadOnlyCrmServerUrl, "None");

				_bReadOnlyOrganizationName = false;
				_internalOrganizationName = null;
				// The organization is validated against the working server URL just resolved, so
				// this call must follow the server resolve.
				InitializeInternalOrganizationName(ref _internalOrganizationName, _internalCrmServerUrl, organizationName, designTimeOrganizationName, isRequired, out _bReadOnlyOrganizationName);

				_bReadOnlyEntityType = false;
				_internalEntityType = null;
				// This overload takes no organization name; none of the three resolve results are
				// checked, since the dialog follows regardless.
				InitializeInternalEntityType(ref _internalEntityType, _internalCrmServerUrl, entityType, designTimeEntityType, isRequired,
					out _bReadOnlyEntityType);

				returnValue = QueryEntityType(_wizardHost, PersistableObject, ref _internalCrmServerUrl, _bReadOnlyCrmServerUrl,
					ref _internalOrganizationName, _bReadOnlyOrganizationName, ref _internalEntityType, _bReadOnlyEntityType, isContentTypeRequired);
				// Unlike the validation path below, all three values are copied back without
				// looking at the read-only flags.
				if (returnValue == ModalWindowButtonTypes.OK)
				{
					designTimeCrmServerUrl.Parts.Clear();
					designTimeCrmServerUrl.Parts.AddRange(_internalCrmServerUrl.Parts.ToArray());

					designTimeOrganizationName.Parts.Clear();
					designTimeOrganizationName.Parts.AddRange(_internalOrganizationName.Parts.ToArray());

					designTimeEntityType.Parts.Clear();
					designTimeEntityType.Parts.AddRange(_internalEntityType.Parts.ToArray());
				}
			}
			else
			{
				// Entity checks run in order and stop at the first failure: no parts, blank
				// literal text, then text rejected by EvaluateEntityTypeExpression.
				if (entityType.Parts.Count == 0)
				{
					_errorMessage = CrmSharedResources.errorEmptyContentType;
					_exceptionMessage = string.Empty;
					MustQuery = false;
				}
				else if (IsValueTypePartField(entityType) && entityType.DesignTimeValue.Trim().Length == 0)
				{
					_errorMessage = CrmSharedResources.errorEmptyContentType;
					_exceptionMessage = string.Empty;
					MustQuery = false;
				}
				else if (IsValueTypePartField(entityType) && EvaluateEntityTypeExpression(entityType.DesignTimeValue))
				{
					_errorMessage = CrmSharedResources.errorInvalidContentType;
					_exceptionMessage = string.Empty;
					MustQuery = false;
				}
				if (MustQuery)
				{
					if (isRequired)
					{
						//Perform the evaluation even if no changes to the CRM server url, list, or entityType item, it might be incorrect
						_bReadOnlyCrmServerUrl = false;
						_internalCrmServerUrl = null;
						InitializeInternalCrmServer(ref _internalCrmServerUrl, crmServerUrl, designTimeCrmServerUrl, isRequired, out _bReadOnlyCrmServerUrl, "None");

						_bReadOnlyOrganizationName = false;
						_internalOrganizationName = null;
						InitializeInternalOrganizationName(ref _internalOrganizationName, _internalCrmServerUrl, organizationName, designTimeOrganizationName, isRequired, out _bReadOnlyOrganizationName);

						_bReadOnlyEntityType = false;
						_internalEntityType = null;
						// Only the entity resolve result is checked; false means no valid entity
						// type was found and the dialog must run.
						if (!InitializeInternalEntityType(ref _internalEntityType, _internalCrmServerUrl, _internalOrganizationName,
							entityType, designTimeEntityType, isRequired, out _bReadOnlyEntityType))
						{
							returnValue = QueryEntityType(_wizardHost, PersistableObject,
								ref _internalCrmServerUrl, _bReadOnlyCrmServerUrl, ref _internalOrganizationName, _bReadOnlyOrganizationName,
								ref _internalEntityType, _bReadOnlyEntityType, isContentTypeRequired);
							if (returnValue == ModalWindowButtonTypes.OK)
							{
								if (!_bReadOnlyCrmServerUrl)
								{
									designTimeCrmServerUrl.Parts.Clear();
									designTimeCrmServerUrl.Parts.AddRange(_internalCrmServerUrl.Parts.ToArray());
								}
								if (!_bReadOnlyOrganizationName)
								{
									designTimeOrganizationName.Parts.Clear();
									designTimeOrganizationName.Parts.AddRange(_internalOrganizationName.Parts.ToArray());
								}
								if (!_bReadOnlyEntityType)
								{
									designTimeEntityType.Parts.Clear();
									designTimeEntityType.Parts.AddRange(_internalEntityType.Parts.ToArray());
								}
							}
							// All three design-time values are cleared only when all three were
							// empty at entry; the invalid-content-type message is then set.
							if (returnValue == ModalWindowButtonTypes.Cancel)
							{
								if (clearCrmServerUrl)
								{
									designTimeCrmServerUrl.Parts.Clear();
									designTimeOrganizationName.Parts.Clear();
									designTimeEntityType.Parts.Clear();
								}
								_errorMessage = CrmSharedResources.errorInvalidContentType;
								_exceptionMessage = string.Empty;
							}
						}
					}
					else if (entityType.DesignTimeValue.Length != 0)
					{
						if (IsValueTypePartField(entityType) && EvaluateEntityTypeExpression(entityType.DesignTimeValue))
						{
							_errorMessage = CrmSharedResources.errorInvalidContentType;
							_exceptionMessage = string.Empty;
							return ModalWindowButtonTypes.Ignore;
						}
					}
					else if (entityType.Parts.Count == 0)
					{
						return ModalWindowButtonTypes.Ignore;
					}
				}
				else
				{
					return ModalWindowButtonTypes.Ignore;
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Checks all three text boxes first, recording one error per empty box, and returns Ignore
		/// if any was empty; the organization error here uses the empty-list-item message.
		/// </summary>
		public ModalWindowButtonTypes EvaluateDesignTimeEntityType(K2TextBox crmServerUrl, ref SolriVo designTimeCrmServerUrl,
			K2TextBox organizationName, ref SolriVo designTimeOrganizationName, K2TextBox entityType, ref SolriVo designTimeEntityType,
			bool isRequired, bool isContentTypeRequired, out List<CrmEvaluationError> errorCollection)
		{
			errorCollection = new List<CrmEvaluationError>();
			CrmEvaluationError tempError;
			bool clearCrmServerUrl = false;
			if (StandardValidation.IsEmpty(crmServerUrl))
			{
				tempError = new CrmEvaluationError();
				tempError.CrmErrorType = eCrmErrorType.CrmServerUrl;
				tempError.ErrorMessage = CrmSharedResources.errorEmptySiteURL;
				errorCollection.Add(tempError);
				clearCrmServerUrl = true;
			}
			if (StandardValidation.IsEmpty(organizationName))
			{
				tempError = new CrmEvaluationError();
				tempError.CrmErrorType = eCrmErrorType.OrganizationName;
				tempError.ErrorMessage = CrmSharedResources.errorEmptyListItem;
				errorCollection.Add(tempError);
				clearCrmServerUrl = true;
			}
			if (StandardValidation.IsEmpty(entityType))
			{
				tempError = new CrmEvaluationError();
				tempError.CrmErrorType = eCrmErrorType.EntityTYpe;
				tempError.ErrorMessage = CrmSharedResources.errorEmptyContentType;
				errorCollection.Add(tempError);
				clearCrmServerUrl = true;
			}

			if (clearCrmServerUrl)
				return ModalWindowButtonTypes.Ignore;
			return EvaluateDesignTimeEntityType(GetK2TextBoxField(crmServerUrl, designTimeCrmServerUrl), ref designTimeCrmServerUrl,
				GetK2TextBoxField(organizationName, designTimeOrganizationName), ref designTimeOrganizationName,
				GetK2TextBoxField(entityType, designTimeEntityType), ref designTimeEntityType, isRequired, isContentTypeRequired, out errorCollection);
		}

		/// <summary>
		/// Error-list variant for the entity type: the server, organization and entity sections
		/// each record their own errors, and with isRequired each resolve result overwrites
		/// MustQuery, so the entity section decides whether the dialog runs.
		/// </summary>
		public ModalWindowButtonTypes EvaluateDesignTimeEntityType(SolriVo crmServerUrl, ref SolriVo designTimeCrmServerUrl,
			SolriVo organizationName, ref SolriVo designTimeOrganizationName, SolriVo entityType, ref SolriVo designTimeEntityType,
			bool isRequired, bool isContentTypeRequired, out List<CrmEvaluationError> errorCollection)
		{
			ModalWindowButtonTypes returnValue = ModalWindowButtonTypes.OK;
			MustQuery = true;
			bool clearCrmServerUrl = CanClearEntityTypeForCancel(isRequired, designTimeCrmServerUrl, designTimeOrganizationName, designTimeEntityType);
			errorCollection = new List<CrmEvaluationError>();
			CrmEvaluationError tempError;

			_bReadOnlyCrmServerUrl = false;
			_internalCrmServerUrl = null;
			// The server marker makes the design-time value the working value and forces the
			// dialog step.
			if (designTimeCrmServerUrl.Parts.Count != 0 && designTimeCrmServerUrl.DesignTimeValue == "{F80D552A-515D-40de-87EE-3A3BC7087BF0}")
			{
				_internalCrmServerUrl = designTimeCrmServerUrl;
				MustQuery = true;
			}
			else
			{
				if (IsValueTypePartField(crmServerUrl) && crmServerUrl.DesignTimeValue.Trim().Length == 0)
				{
					tempError = new CrmEvaluationError();
					tempError.CrmErrorType = eCrmErrorType.CrmServerUrl;
					tempError.ErrorMessage = CrmSharedResources.errorEmptySiteURL;
					errorCollection.Add(tempError);
					MustQuery = false;
				}
				else if (IsValueTypePartField(crmServerUrl) && EvaluateCrmServerUrlExpression(crmServerUrl.DesignTimeValue))
				{
					tempError = new CrmEvaluationError();
					tempError.CrmErrorType = eCrmErrorType.CrmServerUrl;
					tempError.ErrorMessage = CrmSharedResources.errorInvalidURL;
					errorCollection.Add(tempError);
					MustQuery = false;
				}
                else if(IsValueTypePartField(crmServerUrl) && !StandardValidation.IsUrl(crmServerUrl.DesignTimeValue))
                {
                    tempError = new CrmEvaluationError();
                    tempError.CrmErrorType = eCrmErrorType.CrmServerUrl;
                    tempError.ErrorMessage = CrmSharedResources.errorInvalidURL;
                    errorCollection.Add(tempError);
                    MustQuery = false;
                }
				if (isRequired)
				{
					//Perform the evaluation even if no changes to the CRM server url, it might be incorrect
					if (!InitializeInternalCrmServer(ref _internalCrmServerUrl, crmServerUrl, designTimeCrmServerUrl, isRequired, out _bReadOnlyCrmServerUrl, "None"))
					{
						MustQuery = true;
					}
					else
					{
						MustQuery = false;
					}
				}
			}

			_bReadOnlyOrganizationName = false;
			_internalOrganizationName = null;
			// The organization marker does the same for the organization name.
			if (designTimeOrganizationName.Parts.Count != 0 && designTimeOrganizationName.DesignTimeValue == "{12C29B8E-ABCD-4043-B7F7-7044DCD93B25}")
			{
				_internalOrganizationName = designTimeOrganizationName;
				MustQuery = true;
			}
			else
			{
				if (IsValueTypePartField(organizationName) && organizationName.DesignTimeValue.Trim().Length == 0)
				{
					tempError = new CrmEvaluationError();
					tempError.CrmErrorType = eCrmErrorType.OrganizationName;
					tempError.ErrorMessage = CrmSharedResources.errorEmptyList;
					errorCollection.Add(tempError);
					MustQuery = false;
				}
				else if (IsValueTypePartField(organizationName) && EvaluateOrganizationNameExpression(organizationName.DesignTimeValue))
				{
					tempError = new CrmEvaluationError();
					tempError.CrmErrorType = eCrmErrorType.OrganizationName;
					tempError.ErrorMessage = CrmSharedResources.errorInvalidList;
					errorCollection.Add(tempError);
					MustQuery = false;
				}
				if (isRequired)
				{
					//Perform the evaluation even if no changes to the crm server url or the selected item, it might be incorrect
					if (!InitializeInternalOrganizationName(ref _internalOrganizationName, _internalCrmServerUrl, organizationName, designTimeOrganizationName, isRequired, out _bReadOnlyOrganizationName))
					{
						MustQuery = true;
					}
					else
					{
						MustQuery = false;
					}
				}
			}

			_bReadOnlyEntityType = false;
			_internalEntityType = null;
			// The entity marker forces the dialog step even if earlier sections recorded errors.
			if (designTimeEntityType.Parts.Count != 0 && designTimeEntityType.DesignTimeValue == "{CCED894C-0F17-4f35-AD56-F42EBFB3DA69}")
			{
				_internalEntityType = designTimeEntityType;
				MustQuery = true;
			}
			else
			{
				if (IsValueTypePartField(entityType) && entityType.DesignTimeValue.Trim().Length == 0)
				{
					tempError = new CrmEvaluationError();
					tempError.CrmErrorType = eCrmErrorType.EntityTYpe;
					tempError.ErrorMessage = CrmSharedResources.errorEmptyContentType;
					errorCollection.Add(tempError);
					MustQuery = false;
				}
				else if (IsValueTypePartField(entityType) && EvaluateEntityTypeExpression(entityType.DesignTimeValue))
				{
					tempError = new CrmEvaluationError();
					tempError.CrmErrorType = eCrmErrorType.EntityTYpe;
					tempError.ErrorMessage = CrmSharedResources.errorInvalidContentType;
					errorCollection.Add(tempError);
					MustQuery = false;
				}
				if (isRequired)
				{
					//Perform the evaluation even if no changes to the crm server url, list, or entityType item, it might be incorrect
					if (!InitializeInternalEntityType(ref _internalEntityType, _internalCrmServerUrl, _internalOrganizationName,
						entityType, designTimeEntityType, isRequired, out _bReadOnlyEntityType))
					{
						MustQuery = true;
					}
					else
					{
						MustQuery = false;
					}
				}
			}

			if (MustQuery)
			{
				if (isRequired)
				{
					// The out argument replaces the list collected above with the one the dialog
					// query builds on Cancel.
					returnValue = QueryEntityType(_wizardHost, PersistableObject,
						ref _internalCrmServerUrl, _bReadOnlyCrmServerUrl, ref _internalOrganizationName, _bReadOnlyOrganizationName,
						ref _internalEntityType, _bReadOnlyEntityType, isContentTypeRequired, out errorCollection);
					if (returnValue == ModalWindowButtonTypes.OK)
					{
						if (!_bReadOnlyCrmServerUrl)
						{
							designTimeCrmServerUrl.Parts.Clear();
							designTimeCrmServerUrl.Parts.AddRange(_internalCrmServerUrl.Parts.ToArray());
						}
						if (!_bReadOnlyOrganizationName)
						{
							designTimeOrganizationName.Parts.Clear();
							designTimeOrganizationName.Parts.AddRange(_internalOrganizationName.Parts.ToArray());
						}
						if (!_bReadOnlyEntityType)
						{
							designTimeEntityType.Parts.Clear();
							designTimeEntityType.Parts.AddRange(_internalEntityType.Parts.ToArray());
						}
					}
					if (returnValue == ModalWindowButtonTypes.Cancel)
					{
						if (clearCrmServerUrl)
						{
							designTimeCrmServerUrl.Parts.Clear();
							designTimeOrganizationName.Parts.Clear();
							designTimeEntityType.Parts.Clear();
						}
					}
				}
			}
			else if (errorCollection.Count != 0)
				return ModalWindowButtonTypes.Ignore;
			return returnValue;
		}

		/// <summary>
		/// Live-then-design-time choice for the entity type; choosing the live value empties the
		/// design-time value and flags the result read-only.
		/// </summary>
		private SolriVo GetInternalEntityType(SolriVo crmServerUrl, SolriVo organizationName, SolriVo entityType, SolriVo designTimeEntityType, bool isRequired, out bool readOnly)
		{
			readOnly = false;
			if (IsValidEntityType(crmServerUrl, organizationName, entityType, isRequired))
			{
				readOnly = true;
				designTimeEntityType.Parts.Clear();
				return entityType;
			}
			else if (IsValidEntityType(crmServerUrl, organizationName, designTimeEntityType, isRequired))
			{
				readOnly = false;
				return designTimeEntityType;
			}
			return null;
		}

		/// <summary>
		/// Only the entity value is inspected: it needs parts, and literal text, when present, must
		/// pass EvaluateEntityTypeExpression; the other arguments do not affect the result.
		/// </summary>
		private bool IsValidEntityType(SolriVo crmServerUrl, SolriVo organizationName, SolriVo entityType, bool isRequired)
		{
			if (entityType.Parts.Count > 0)
			{
				if (entityType.DesignTimeValue.Length != 0)
				{
					if (IsValueTypePartField(entityType) && EvaluateEntityTypeExpression(entityType.DesignTimeValue))
					{
						return false;
					}
				}
				else if (entityType.Parts.Count == 0)
				{
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns true when a valid entity type was found; otherwise the design-time object,
		/// seeded with the live text if empty, becomes the working value and false asks for the
		/// dialog.
		/// </summary>
		private bool InitializeInternalEntityType(ref SolriVo InternalEntityType, SolriVo crmServerUrl, SolriVo organizationName,
			SolriVo entityType, SolriVo designTimeEntityType, bool isRequired, out bool readOnly)
		{
			if (GetInternalEntityType(crmServerUrl, organizationName, entityType, designTimeEntityType, isRequired, out readOnly) == null)
			{
				InternalEntityType = designTimeEntityType;
				RueseFieldInput(entityType, InternalEntityType);
				readOnly = false;
				return false;
			}
			else
			{
				if (readOnly)
					InternalEntityType = entityType;
				else if (!readOnly)
					InternalEntityType = designTimeEntityType;
				return true;
			}
		}

		/// <summary>
		/// Variant without an organization name, used when only the server URL is resolved beside
		/// the entity type; the choice rules match the overload above.
		/// </summary>
		private SolriVo GetInternalEntityType(SolriVo crmServerUrl, SolriVo entityType, SolriVo designTimeEntityType, bool isRequired, out bool readOnly)
		{
			readOnly = false;
			if (IsValidEntityType(crmServerUrl, entityType, isRequired))
			{
				readOnly = true;
				designTimeEntityType.Parts.Clear();
				return entityType;
			}
			else if (IsValidEntityType(crmServerUrl, designTimeEntityType, isRequired))
			{
				readOnly = false;
				return designTimeEntityType;
			}
			return null;
		}

		private bool IsValidEntityType(SolriVo crmServerUrl, SolriVo entityType, bool isRequired)
		{
			if (entityType.Parts.Count > 0)
			{
				if (entityType.DesignTimeValue.Length != 0)
				{
					if (IsValueTypePartField(entityType) && EvaluateEntityTypeExpression(entityType.DesignTimeValue))
					{
						return false;
					}
				}
				else if (entityType.Parts.Count == 0)
				{
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Resolve step for the variant without an organization name; the working value and return
		/// meaning match the overload above.
		/// </summary>
		private bool InitializeInternalEntityType(ref SolriVo InternalEntityType, SolriVo crmServerUrl, SolriVo entityType, SolriVo designTimeEntityType, bool isRequired, out bool readOnly)
		{
			if (GetInternalEntityType(crmServerUrl, entityType, designTimeEntityType, isRequired, out readOnly) == null)
			{
				InternalEntityType = designTimeEntityType;
				RueseFieldInput(entityType, InternalEntityType);
				readOnly = false;
				return false;
			}
			else
			{
				if (readOnly)
					InternalEntityType = entityType;
				else if (!readOnly)
					InternalEntityType = designTimeEntityType;
				return true;
			}
		}

		/// <summary>
		/// Text-box overload: the live parts are copied into a SolriVo parented like the
		/// design-time value.
		/// </summary>
		public SolriVo GetEntityType(K2TextBox entityType, SolriVo designTimeEntityType)
		{
			return GetEntityType(GetK2TextBoxField(entityType, designTimeEntityType), designTimeEntityType);
		}

		/// <summary>
		/// A design-time entity type with parts takes precedence over the live value.
		/// </summary>
		public SolriVo GetEntityType(SolriVo entityType, SolriVo designTimeEntityType)
		{
			if (designTimeEntityType.Parts.Count > 0)
			{
				return designTimeEntityType;
			}
			return entityType;
		}

		/// <summary>
		/// Returns the design-time value as editable, or the live value with readOnly set true.
		/// </summary>
		public SolriVo GetEntityType(SolriVo entityType, SolriVo designTimeEntityType, out bool readOnly)
		{
			readOnly = false;
			if (designTimeEntityType.Parts.Count > 0)
			{
				readOnly = false;
				return designTimeEntityType;
			}
			readOnly = true;
			return entityType;
		}

		/// <summary>
		/// Shows the dialog repeatedly until OK is pressed with a server URL that passes
		/// EvaluateCrmServerUrlExpression and IsSite, or until Cancel or Close; returns the last
		/// button and leaves the edited value in crmServerUrl.
		/// </summary>
		public ModalWindowButtonTypes QueryCrmServerUrl(IWizardHostService wizardHost, PersistableContainerObject persistableObject, ref SolriVo crmServerUrl, bool readOnlySite, string webTemplate)
		{
			ModalWindowButtonTypes returnValue = ModalWindowButtonTypes.OK;
			bool isValidOptions = true;
			// The organization and entity slots share this one empty SolriVo, passed with
			// read-only set, so only the server URL is offered for editing.
			SolriVo tempOrg = new SolriVo();
			do
			{
				returnValue = K2CrmDialog.Show(ref crmServerUrl, readOnlySite, ref tempOrg, true, ref tempOrg, true);
				if (returnValue == ModalWindowButtonTypes.OK)
				{
					// A rejected value sets isValidOptions false and the loop shows the dialog
					// again with the same references.
					if (EvaluateCrmServerUrlExpression(crmServerUrl.DesignTimeValue))
					{
						isValidOptions = false;
					}
					else if (!IsSite(crmServerUrl))
					{
						isValidOptions = false;
					}
					else
					{
						isValidOptions = true;
					}
				}
				// Cancel and Close end the loop without validating, leaving the dialog's values in
				// the by-ref arguments.
				if (returnValue == ModalWindowButtonTypes.Cancel)
					isValidOptions = true;
				if (returnValue == ModalWindowButtonTypes.Close)
					isValidOptions = true;
			}
			while (!isValidOptions);
			return returnValue;
		}

		/// <summary>
		/// Dialog loop for server URL plus organization name: OK is accepted only when the URL
		/// passes both checks and the organization text passes EvaluateOrganizationNameExpression;
		/// the entity slot is passed as null.
		/// </summary>
		public ModalWindowButtonTypes QueryOrganizationName(IWizardHostService wizardHost, PersistableContainerObject persistableObject, ref SolriVo crmServerUrl, bool readOnlyCrmServerUrl, ref SolriVo organizationName, bool readOnlyOrganizationName)
		{
			ModalWindowButtonTypes returnValue = ModalWindowButtonTypes.OK;
			bool isValidOptions = true;
			SolriVo tempField = null;

			do
			{
				returnValue = K2CrmDialog.Show(ref crmServerUrl, readOnlyCrmServerUrl, ref organizationName, readOnlyOrganizationName, ref tempField, false);
				if (returnValue == ModalWindowButtonTypes.OK)
				{
					if (EvaluateCrmServerUrlExpression(crmServerUrl.DesignTimeValue))
					{
						isValidOptions = false;
					}
					else if (!IsSite(crmServerUrl))
					{
						isValidOptions = false;
					}
					else if (EvaluateOrganizationNameExpression(organizationName.DesignTimeValue))
					{
						isValidOptions = false;
					}
					else
					{
						isValidOptions = true;
					}
				}
				if (returnValue == ModalWindowButtonTypes.Cancel)
					isValidOptions = true;
				if (returnValue == ModalWindowButtonTypes.Close)
					isValidOptions = true;
			}
			while (!isValidOptions);
			return returnValue;
		}

		/// <summary>
		/// Same loop as above, but on Cancel it also lists which of the dialog's current values
		/// would have been rejected.
		/// </summary>
		public ModalWindowButtonTypes QueryOrganizationName(IWizardHostService wizardHost, PersistableContainerObject persistableObject, ref SolriVo crmServerUrl, bool readOnlyCrmServerUrl,
			ref SolriVo organizationName, bool readOnlyOrganizationName, out List<CrmEvaluationError> errorCollection)
		{
			ModalWindowButtonTypes returnValue = ModalWindowButtonTypes.OK;
			bool isValidOptions = true;

			errorCollection = new List<CrmEvaluationError>();
			SolriVo tempField = null;
			CrmEvaluationError tempError;

			do
			{
				returnValue = K2CrmDialog.Show(ref crmServerUrl, readOnlyCrmServerUrl, ref organizationName, readOnlyOrganizationName, ref tempField, false);
				if (returnValue == ModalWindowButtonTypes.OK)
				{
					if (EvaluateCrmServerUrlExpression(crmServerUrl.DesignTimeValue))
					{
						isValidOptions = false;
					}
					else if (!IsSite(crmServerUrl))
					{
						isValidOptions = false;
					}
					else if(EvaluateOrganizationNameExpression(organizationName.DesignTimeValue))
					{
						isValidOptions = false;
					}
					else
					{
						isValidOptions = true;
					}
				}
				if (returnValue == ModalWindowButtonTypes.Cancel)
				{
					// The list is rebuilt on each Cancel, and the URL gets at most one error
					// because the two URL checks are chained with else.
					isValidOptions = true;
					errorCollection = new List<CrmEvaluationError>();
					if (EvaluateCrmServerUrlExpression(crmServerUrl.DesignTimeValue))
					{
						tempError = new CrmEvaluationError();
						tempError.CrmErrorType = eCrmErrorType.CrmServerUrl;
						tempError.ErrorMessage = CrmSharedResources.errorInvalidURL;
						errorCollection.Add(tempError);
					}
					else if (!IsSite(crmServerUrl))
					{
						tempError = new CrmEvaluationError();
						tempError.CrmErrorType = eCrmErrorType.CrmServerUrl;
						tempError.ErrorMessage = CrmSharedResources.errorInvalidURL;
						errorCollection.Add(tempError);
					}
					if (EvaluateOrganizationNameExpression(organizationName.DesignTimeValue))
					{
						tempError = new CrmEvaluationError();
						tempError.CrmErrorType = eCrmErrorType.OrganizationName;
						tempError.ErrorMessage = CrmSharedResources.errorInvalidList;
						errorCollection.Add(tempError);
					}
				}
				if (returnValue == ModalWindowButtonTypes.Close)
					isValidOptions = true;
			}
			while (!isValidOptions);
			return returnValue;
		}

		/// <summary>
		/// Dialog loop for all three values; the entity text is checked on OK only when
		/// isEntityTypeRequired is true, so an optional entity type may be left empty.
		/// </summary>
		public ModalWindowButtonTypes QueryEntityType(IWizardHostService wizardHost, PersistableContainerObject persistableObject,
			ref SolriVo crmServerUrl, bool readOnlyCrmServerUrl, ref SolriVo organizationName, bool readOnlyOrganizationName,
			ref SolriVo entityType, bool readOnlyEntityType, bool isEntityTypeRequired)
		{
			ModalWindowButtonTypes returnValue = ModalWindowButtonTypes.OK;
			bool isValidOptions = true;

			do
			{
				returnValue = K2CrmDialog.Show(ref crmServerUrl, readOnlyCrmServerUrl, ref organizationName, readOnlyOrganizationName, ref entityType, readOnlyEntityType);
				if (returnValue == ModalWindowButtonTypes.OK)
				{
					if (EvaluateCrmServerUrlExpression(crmServerUrl.DesignTimeValue))
					{
						isValidOptions = false;
					}
					else if (!IsSite(crmServerUrl))
					{
						isValidOptions = false;
					}
					else if (EvaluateOrganizationNameExpression(organizationName.DesignTimeValue))
					{
						isValidOptions = false;
					}
					else if (isEntityTypeRequired)
					{
						if (EvaluateEntityTypeExpression(entityType.DesignTimeValue))
						{
							isValidOptions = false;
						}
						else
						{
							isValidOptions = true;
						}
					}
					else
					{
						isValidOptions = true;
					}
				}
				if (returnValue == ModalWindowButtonTypes.Cancel)
					isValidOptions = true;
				if (returnValue == ModalWindowButtonTypes.Close)
					isValidOptions = true;
			}
			while (!isValidOptions);
			return returnValue;
		}

		/// <summary>
		/// Dialog loop for server URL and entity type, with the organization slot null; here the
		/// entity text is always checked on OK.
		/// </summary>
		public ModalWindowButtonTypes QueryEntityType(IWizardHostService wizardHost, PersistableContainerObject persistableObject, ref SolriVo crmServerUrl, bool readOnlyCrmServerUrl, ref SolriVo entityType, bool readOnlyEntityType)
		{
			ModalWindowButtonTypes returnValue = ModalWindowButtonTypes.OK;
			bool isValidOptions = true;
			SolriVo tempField = null;
			do
			{
				returnValue = K2CrmDialog.Show(ref crmServerUrl, readOnlyCrmServerUrl, ref tempField, false, ref entityType, readOnlyEntityType);
				if (returnValue == ModalWindowButtonTypes.OK)
				{
					if (EvaluateCrmServerUrlExpression(crmServerUrl.DesignTimeValue))
					{
						isValidOptions = false;
					}
					else if (!IsSite(crmServerUrl))
					{
						isValidOptions = false;
					}
					else if (EvaluateEntityTypeExpression(entityType.DesignTimeValue))
					{
						isValidOptions = false;
					}
					else
					{
						isValidOptions = true;
					}
				}
				if (returnValue == ModalWindowButtonTypes.Cancel)
					isValidOptions = true;
				if (returnValue == ModalWindowButtonTypes.Close)
					isValidOptions = true;
			}
			while (!isValidOptions);
			return returnValue;
		}

		/// <summary>
		/// Three-value loop that also reports, on Cancel, which of the dialog's current values
		/// would have been rejected; each of the three inputs can add its own error.
		/// </summary>
		private ModalWindowButtonTypes QueryEntityType(IWizardHostService wizardHost, PersistableContainerObject persistableObject, ref SolriVo crmServerUrl, bool readOnlyCrmServerUrl,
			ref SolriVo organizationName, bool readOnlyOrganizationName, ref SolriVo entityType, bool readOnlyEntityType, bool isEntityTypeRequired, out List<CrmEvaluationError> errorCollection)
		{
			ModalWindowButtonTypes returnValue = ModalWindowButtonTypes.OK;
			bool isValidOptions = true;

			errorCollection = new List<CrmEvaluationError>();
			CrmEvaluationError tempError;
			do
			{
				returnValue = K2CrmDialog.Show(ref crmServerUrl, readOnlyCrmServerUrl, ref organizationName, readOnlyOrganizationName, ref entityType, readOnlyEntityType);
				if (returnValue == ModalWindowButtonTypes.OK)
				{
					if (EvaluateCrmServerUrlExpression(crmServerUrl.DesignTimeValue))
					{
						isValidOptions = false;
					}
					else if (!IsSite(crmServerUrl))
					{
						isValidOptions = false;
					}
					else if (EvaluateOrganizationNameExpression(organizationName.DesignTimeValue))
					{
						isValidOptions = false;
					}
					else if (isEntityTypeRequired)
					{
						if (EvaluateEntityTypeExpression(entityType.DesignTimeValue))
						{
							isValidOptions = false;
						}
						else
						{
							isValidOptions = true;
						}
					}
					else
					{
						isValidOptions = true;
					}
				}
				if (returnValue == ModalWindowButtonTypes.Cancel)
				{
					isValidOptions = true;
					errorCollection = new List<CrmEvaluationError>();
					if (EvaluateCrmServerUrlExpression(crmServerUrl.DesignTimeValue))
					{
						tempError = new CrmEvaluationError();
						tempError.CrmErrorType = eCrmErrorType.CrmServerUrl;
						tempError.ErrorMessage = CrmSharedResources.errorInvalidURL;
						errorCollection.Add(tempError);
					}
					else if (!IsSite(crmServerUrl))
					{
						tempError = new CrmEvaluationError();
						tempError.CrmErrorType = eCrmErrorType.CrmServerUrl;
						tempError.ErrorMessage = CrmSharedResources.errorInvalidURL;
						errorCollection.Add(tempError);
					}
					if (EvaluateOrganizationNameExpression(organizationName.DesignTimeValue))
					{
						tempError = new CrmEvaluationError();
						tempError.CrmErrorType = eCrmErrorType.OrganizationName;
						tempError.ErrorMessage = CrmSharedResources.errorInvalidList;
						errorCollection.Add(tempError);
					}
					if (EvaluateEntityTypeExpression(entityType.DesignTimeValue))
					{
						tempError = new CrmEvaluationError();
						tempError.CrmErrorType = eCrmErrorType.EntityTYpe;
						tempError.ErrorMessage = CrmSharedResources.errorInvalidContentType;
						errorCollection.Add(tempError);
					}
				}
				if (returnValue == ModalWindowButtonTypes.Close)
					isValidOptions = true;
			}
			while (!isValidOptions);
			return returnValue;
		}

		/// <summary>
		/// Edit entry points open the dialog directly, without the text checks the Evaluate methods
		/// run first.
		/// </summary>
		public ModalWindowButtonTypes EditCrmServerUrl(K2TextBox crmServerUrl, ref SolriVo designTimeCrmServerUrl)
		{
			return EditCrmServerUrl(GetK2TextBoxField(crmServerUrl, designTimeCrmServerUrl), ref designTimeCrmServerUrl, "None");
		}

		public ModalWindowButtonTypes EditCrmServerUrl(K2TextBox crmServerUrl, ref SolriVo designTimeCrmServerUrl, string webTemplate)
		{
			return EditCrmServerUrl(GetK2TextBoxField(crmServerUrl, designTimeCrmServerUrl), ref designTimeCrmServerUrl, webTemplate);
		}

		public ModalWindowButtonTypes EditCrmServerUrl(SolriVo crmServerUrl, ref SolriVo designTimeCrmServerUrl)
		{
			return EditCrmServerUrl(crmServerUrl, ref designTimeCrmServerUrl, "None");
		}

		public ModalWindowButtonTypes EditCrmServerUrl(SolriVo crmServerUrl, ref SolriVo designTimeCrmServerUrl, string webTemplate)
		{
			bool readOnly = false;
			// The design-time value is edited when it has parts; otherwise the live value is shown
			// read-only.
			SolriVo liveCrmServerUrl = GetCrmServerUrl(crmServerUrl, designTimeCrmServerUrl, out readOnly);
			ModalWindowButtonTypes returnValue = QueryCrmServerUrl(_wizardHost, PersistableObject, ref liveCrmServerUrl, readOnly, webTemplate);
			if (returnValue == ModalWindowButtonTypes.OK)
			{
				if (!readOnly)
				{
					// On OK an editable result replaces the caller's reference, unlike the
					// Evaluate methods, which copy parts into the existing design-time object.
					designTimeCrmServerUrl = liveCrmServerUrl;
				}
			}
			return returnValue;
		}

		public ModalWindowButtonTypes EditOrganizationName(K2TextBox crmServerUrl, ref SolriVo designTimeCrmServerUrl,
			K2TextBox organizationName, ref SolriVo designTimeOrganizationName)
		{
			return EditOrganizationName(GetK2TextBoxField(crmServerUrl, designTimeCrmServerUrl), ref designTimeCrmServerUrl,
				GetK2TextBoxField(organizationName, designTimeOrganizationName), ref designTimeOrganizationName);
		}

		/// <summary>
		/// Picks each value as design-time when it has parts, else live and read-only, and assigns
		/// only the editable ones back after OK.
		/// </summary>
		public ModalWindowButtonTypes EditOrganizationName(SolriVo crmServerUrl, ref SolriVo designTimeCrmServerUrl,
			SolriVo organizationName, ref SolriVo designTimeOrganizationName)
		{
			bool readOnlyCrmServerUrl = false;
			bool readOnlyOrganizationName = false;

			SolriVo liveCrmServerUrl = GetCrmServerUrl(crmServerUrl, designTimeCrmServerUrl, out readOnlyCrmServerUrl);
			SolriVo liveOrganizationName = GetOrganizationName(organizationName, designTimeOrganizationName, out readOnlyOrganizationName);

			ModalWindowButtonTypes returnValue = QueryOrganizationName(_wizardHost, PersistableObject, ref liveCrmServerUrl, readOnlyCrmServerUrl,
				ref liveOrganizationName, readOnlyOrganizationName);
			if (returnValue == ModalWindowButtonTypes.OK)
			{
				if (!readOnlyCrmServerUrl)
				{
					designTimeCrmServerUrl = liveCrmServerUrl;
				}
				if (!readOnlyOrganizationName)
				{
					designTimeOrganizationName = liveOrganizationName;
				}
			}
			return returnValue;
		}

		public ModalWindowButtonTypes EditEntityType(K2TextBox crmServerUrl, ref SolriVo designTimeCrmServerUrl,
			K2TextBox organizationName, ref SolriVo designTimeOrganizationName, K2TextBox entityType, ref SolriVo designTimeEntityType,
			bool isEntityTypeRequired)
		{
			return EditEntityType(GetK2TextBoxField(crmServerUrl, designTimeCrmServerUrl), ref designTimeCrmServerUrl,
				GetK2TextBoxField(organizationName, designTimeOrganizationName), ref designTimeOrganizationName,
				GetK2TextBoxField(entityType, designTimeEntityType), ref designTimeEntityType, isEntityTypeRequired);
		}

		/// <summary>
		/// Three-value edit: the isEntityTypeRequired flag controls whether the dialog loop
		/// validates the entity text on OK.
		/// </summary>
		public ModalWindowButtonTypes EditEntityType(SolriVo crmServerUrl, ref SolriVo designTimeCrmServerUrl,
			SolriVo organizationName, ref SolriVo designTimeOrganizationName, SolriVo entityType, ref SolriVo designTimeEntityType,
			bool isEntityTypeRequired)
		{
			bool readOnlyCrmServerUrl = false;
			bool readOnlyOrganizationName = false;
			bool readOnlyEntityType = false;

			SolriVo liveCrmServerUrl = GetCrmServerUrl(crmServerUrl, designTimeCrmServerUrl, out readOnlyCrmServerUrl);
			SolriVo liveOrganizationName = GetOrganizationName(organizationName, designTimeOrganizationName, out readOnlyOrganizationName);
			SolriVo liveEntityType = GetEntityType(entityType, designTimeEntityType, out readOnlyEntityType);

			ModalWindowButtonTypes returnValue = QueryEntityType(_wizardHost, PersistableObject, ref liveCrmServerUrl, readOnlyCrmServerUrl,
				ref liveOrganizationName, readOnlyOrganizationName, ref liveEntityType, readOnlyEntityType, isEntityTypeRequired);

			if (returnValue == ModalWindowButtonTypes.OK)
			{
				if (!readOnlyCrmServerUrl)
				{
					designTimeCrmServerUrl = liveCrmServerUrl;
				}
				if (!readOnlyOrganizationName)
				{
					designTimeOrganizationName = liveOrganizationName;
				}
				if (!readOnlyEntityType)
				{
					designTimeEntityType = liveEntityType;
				}
			}
			return returnValue;
		}

		public ModalWindowButtonTypes EditEntityType(K2TextBox crmServerUrl, ref SolriVo designTimeCrmServerUrl, K2TextBox entityType, ref SolriVo designTimeEntityType)
		{
			return EditEntityType(GetK2TextBoxField(crmServerUrl, designTimeCrmServerUrl), ref designTimeCrmServerUrl,
				GetK2TextBoxField(entityType, designTimeEntityType), ref designTimeEntityType);
		}

		/// <summary>
		/// Two-value edit for server URL and entity type, using the dialog loop that leaves the
		/// organization slot null.
		/// </summary>
		public ModalWindowButtonTypes EditEntityType(SolriVo crmServerUrl, ref SolriVo designTimeCrmServerUrl, SolriVo entityType, ref SolriVo designTimeEntityType)
		{
			bool readOnlyCrmServerUrl = false;
			bool readOnlyEntityType = false;

			SolriVo liveCrmServerUrl = GetCrmServerUrl(crmServerUrl, designTimeCrmServerUrl, out readOnlyCrmServerUrl);
			SolriVo liveEntityType = GetEntityType(entityType, designTimeEntityType, out readOnlyEntityType);

			ModalWindowButtonTypes returnValue = QueryEntityType(_wizardHost, PersistableObject, ref liveCrmServerUrl, readOnlyCrmServerUrl, ref liveEntityType, readOnlyEntityType);

			if (returnValue == ModalWindowButtonTypes.OK)
			{
				if (!readOnlyCrmServerUrl)
				{
					designTimeCrmServerUrl = liveCrmServerUrl;
				}
				if (!readOnlyEntityType)
				{
					designTimeEntityType = liveEntityType;
				}
			}
			return returnValue;
		}

		private void EvaluateTextBoxUrl(K2TextBox crmServerUrl, SolriVo crmServerUrl2)
		{
			bool IsValueTypeField = true;
			foreach (SolriVoPart part in crmServerUrl.SolriVo.Parts)
			{
				if (part.GetType() != typeof(ValueTypePart))
				{
					IsValueTypeField = false;
					break;
				}
			}
			if (IsValueTypeField)
			{
				crmServerUrl.SolriVo = crmServerUrl2;
				crmServerUrl.UpdateLayout();
			}
		}

		public bool PingUrl(string Url, System.Net.CredentialCache credentialCache)
		{
			try
			{
				return false;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Seeds an empty design-time value with the live text as a single literal part, so the
		/// dialog opens with what the user typed; a design-time value that already has parts is
		/// left unchanged.
		/// </summary>
		private void RueseFieldInput(SolriVo liveCrmField, SolriVo designTimeCrmField)
		{
			if (designTimeCrmField.Parts.Count == 0 && liveCrmField.DesignTimeValue.Length != 0)
			{
				designTimeCrmField.Parts.Add(new ValueTypePart(liveCrmField.DesignTimeValue));
			}
		}

		/// <summary>
		/// Builds a new SolriVo under the design-time value's parent holding the text box's parts;
		/// the part list is new, so clearing or adding to it leaves the box's own list alone,
		/// though the part objects are shared.
		/// </summary>
		private SolriVo GetK2TextBoxField(K2TextBox K2, SolriVo persistableField)
		{
			SolriVo tempField = null;
			tempField = new SolriVo(persistableField.Parent);
			tempField.Parts.AddRange(K2.SolriVo.Parts.ToArray());
			return tempField;
		}

		/// <summary>
		/// Same copy, parented directly to the given container.
		/// </summary>
		private SolriVo GetK2TextBoxField(K2TextBox K2, PersistableContainerObject persistableContainerObject)
		{
			SolriVo tempField = null;
			tempField = new SolriVo(persistableContainerObject);
			tempField.Parts.AddRange(K2.SolriVo.Parts.ToArray());
			return tempField;
		}

		/// <summary>
		/// Chooses the parent from the box's PluginContext: the WizardDefinition of a Process,
		/// Activity or Event; any other context throws InvalidOperationException.
		/// </summary>
		private SolriVo GetK2TextBoxField(K2TextBox K2)
		{
			SolriVo tempField = null;
			if (K2.PluginContext is Process)
			{
				tempField = new SolriVo(((Process)(K2.PluginContext)).WizardDefinition);
			}
			else if (K2.PluginContext is Activity)
			{
				tempField = new SolriVo(((Activity)(K2.PluginContext)).WizardDefinition);
			}
			else if (K2.PluginContext is SourceCode.Workflow.Authoring.Event)
			{
				tempField = new SolriVo(((SourceCode.Workflow.Authoring.Event)(K2.PluginContext)).WizardDefinition);
			}
			else
			{
				throw new InvalidOperationException("GetK2TextBoxField failed: The SolriVo must have an PluginContext of type Process or Event");
			}
			tempField.Parts.AddRange(K2.SolriVo.Parts.ToArray());
			return tempField;
		}

		/// <summary>
		/// True only when the value is required and the design-time server URL has no parts; an
		/// optional value is never cleared on Cancel.
		/// </summary>
		private bool CanClearCrmServerUrlForCancel(bool isValueRequired, SolriVo crmServerUrl)
		{
			bool clearCrmServerUrl = false;
			if (isValueRequired)
			{
				if (crmServerUrl.Parts.Count == 0)
				{
					clearCrmServerUrl = true;
				}
				else
				{
					clearCrmServerUrl = false;
				}
			}
			return clearCrmServerUrl;
		}

		/// <summary>
		/// True only when the value is required and both design-time values are empty, so a Cancel
		/// never wipes out a saved value.
		/// </summary>
		private bool CanClearOrganizationNameForCancel(bool isValueRequired, SolriVo crmServerUrl, SolriVo organizationName)
		{
			bool clearCrmServerUrl = false;
			bool clearOrganization = false;
			if (isValueRequired)
			{
				if (crmServerUrl.Parts.Count == 0)
				{
					clearCrmServerUrl = true;
				}
				else
				{
					clearCrmServerUrl = false;
				}
				if (organizationName.Parts.Count == 0)
				{
					clearOrganization = true;
				}
				else
				{
					clearOrganization = false;
				}
			}
			return clearCrmServerUrl && clearOrganization;
		}

		private bool CanClearEntityTypeForCancel(bool isValueRequired, SolriVo crmServerUrl, SolriVo organizationName)
		{
			bool clearCrmServerUrl = false;
			bool clearOrganization = false;

			if (isValueRequired)
			{
				if (crmServerUrl.Parts.Count == 0)
				{
					clearCrmServerUrl = true;
				}
				else
				{
					clearCrmServerUrl = false;
				}
				if (organizationName.Parts.Count == 0)
				{
					clearOrganization = true;
				}
				else
				{
					clearOrganization = false;
				}
			}
			return clearCrmServerUrl && clearOrganization;
		}

		/// <summary>
		/// True only when the value is required and all three design-time values are empty.
		/// </summary>
		private bool CanClearEntityTypeForCancel(bool isValueRequired, SolriVo crmServerUrl, SolriVo organization, SolriVo entityType)
		{
			bool clearCrmServerUrl = false;
			bool clearOrganization = false;
			bool clearEntityType = false;

			if (isValueRequired)
			{
				if (crmServerUrl.Parts.Count == 0)
				{
					clearCrmServerUrl = true;
				}
				else
				{
					clearCrmServerUrl = false;
				}
				if (organization.Parts.Count == 0)
				{
					clearOrganization = true;
				}
				else
				{
					clearOrganization = false;
				}
				if (entityType.Parts.Count == 0)
				{
					clearEntityType = true;
				}
				else
				{
					clearEntityType = false;
				}
			}
			return clearCrmServerUrl && clearOrganization && clearEntityType;
		}

        /// <summary>
        /// Accepts a data field only when its type is String, an XML field only when its XPath is
        /// longer than one character, and every other part type.
        /// </summary>
        public bool IsValidSiteURLFieldPart(SolriVoPart part)
        {
            if (part is DataFieldPart)
            {
                if (((DataFieldPart)part).Type == DataTypes.String)
                {
                    return true;
                }
                return false;
            }
            else if (part is XmlFieldPart)
            {
                if (((XmlFieldPart)part).XPath.Length > 1)
                {
                    return true;
                }
                return false;
            }
            return true;
        }

		/// <summary>
		/// Returns true when the text is rejected; callers treat true as an invalid URL.
		/// </summary>
		public static bool EvaluateCrmServerUrlExpression(string expression)
		{
			bool returnValue = false;
			// Patterns are regular expressions, so characters with regex meaning are escaped; any
			// match anywhere in the text rejects it.
			string[] evaluationExpressions = new string[] { @"\*", @"\?", "\"", "<", ">", @"\|", "#", "{", "}", "&", "~", @"\+" };

			// Empty text, a leading underscore or dot, a trailing dot or slash, any backslash, or
			// a double dot rejects the value before the regex checks.
			if (expression.Length == 0 || expression.StartsWith("_") || expression.StartsWith(".") 
				|| expression.EndsWith(".") || expression.Contains(@"\") || expression.EndsWith("/")
				|| expression.IndexOf("..") != -1)
			{
				return true;
			}
			foreach (string invalidExpression in evaluationExpressions)
			{
				Regex regMatch = new Regex((invalidExpression).ToString(), RegexOptions.IgnoreCase);
				if (regMatch.Match(expression).Success)
				{
					return true;
				}
			}
			int httpCount = expression.IndexOf(":");
			if (httpCount != -1)
			{
				httpCount = expression.IndexOf(":", httpCount + 1);
			}
			int indexOfLastColon = expression.LastIndexOf(":");
			if ((httpCount != -1) && (indexOfLastColon != -1))
			{
				if (httpCount == indexOfLastColon)
				{
					int indexOfFistSlash = expression.IndexOf("//");
					int indexOfSecondSlash = expression.IndexOf("/", indexOfFistSlash + 2);
					if (indexOfSecondSlash != -1)
					{
						if ((httpCount > indexOfFistSlash) && (httpCount < indexOfSecondSlash))
						{
							returnValue = false;
						}
						else
						{
							returnValue = true;
						}
					}
					else
					{
						returnValue = false;
					}
				}
				else
				{
					returnValue = true;
				}
			}
			else
			{
				returnValue = false;
			}
			return returnValue;
		}

		/// <summary>
		/// Returns true when the organization name is rejected: empty, longer than 255 characters,
		/// ending with a dot, or containing a double dot.
		/// </summary>
		public static bool EvaluateOrganizationNameExpression(string expression)
		{
			string[] evaluationExpressions = new string[] {};

			if (expression.Length == 0 || expression.Length > 255 || expression.EndsWith(".") || expression.IndexOf("..") != -1)
			{
				return true;
			}

			foreach (string invalidExpression in evaluationExpressions)
			{
				Regex regMatch = new Regex((invalidExpression).ToString(), RegexOptions.IgnoreCase);
				if (regMatch.Match(expression).Success)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns true when the entity type name is rejected; the length limit here is 128
		/// characters.
		/// </summary>
		public static bool EvaluateEntityTypeExpression(string expression)
		{
			// Rejected characters include # % & * : < > ? / { | } ~ and the control character
			// U+007F, escaped where they have regex meaning.
			string[] evaluationExpressions = new string[] { "#", "%", "&", @"\*", ":", "<", ">", @"\?", "/", "{", @"\|", "}", "~", @"\u007F" };

			// Empty text, more than 128 characters, a leading underscore, a trailing dot or a
			// double dot rejects the name before the character checks.
			if (expression.Length == 0 || expression.Length > 128 || expression.StartsWith("_") || expression.EndsWith(".") || expression.IndexOf("..") != -1)
			{
				return true;
			}
			foreach (string invalidExpression in evaluationExpressions)
			{
				Regex regMatch = new Regex((invalidExpression).ToString(), RegexOptions.IgnoreCase);
				if (regMatch.Match(expression).Success)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// An empty box sets the empty-URL message and returns false; otherwise the box's parts are
		/// copied under its plugin context's wizard definition and checked with IsSite.
		/// </summary>
		public bool IsWeb(K2TextBox crmServerUrls)
		{
			bool result = false;
			_errorMessage = string.Empty;
			_exceptionMessage = string.Empty;

			if (StandardValidation.IsEmpty(crmServerUrls))
			{
				_errorMessage = CrmSharedResources.errorEmptySiteURL;
				result = false;
			}
			else
			{
				result = IsWeb(GetK2TextBoxField(crmServerUrls));
			}            
			return result;
		}

		public bool IsWeb(SolriVo crmServerUrl)
		{
			_errorMessage = string.Empty;
			_exceptionMessage = string.Empty;
			return IsWeb(crmServerUrl.DesignTimeValue);
		}

		/// <summary>
		/// Same test as IsSite; both message fields are reset first.
		/// </summary>
		public bool IsWeb(string crmServerUrl)
		{
			_errorMessage = string.Empty;
			_exceptionMessage = string.Empty;
			return IsSite(crmServerUrl);
		}

		/// <summary>
		/// Text-box form of IsSite: an empty box returns false with the empty-URL message;
		/// otherwise the live value is built from the plugin context, which throws for an
		/// unsupported context type.
		/// </summary>
		public bool IsSite(K2TextBox crmServerUrl)
		{
			bool result = false;
			_errorMessage = string.Empty;
			_exceptionMessage = string.Empty;

			if (StandardValidation.IsEmpty(crmServerUrl))
			{
				_errorMessage = CrmSharedResources.errorEmptySiteURL;
				result = false;
			}
			else
			{
				result = IsSite(GetK2TextBoxField(crmServerUrl));
			}            
			return result;
		}

		/// <summary>
		/// Checks only the SolriVo's design-time text, whatever kind of parts produced it.
		/// </summary>
		public bool IsSite(SolriVo crmServerUrl)
		{
			_errorMessage = string.Empty;
			_exceptionMessage = string.Empty;
			return IsSite(crmServerUrl.DesignTimeValue);
		}

		/// <summary>
		/// Every IsSite and IsWeb overload resets both message fields, so calling one during an
		/// evaluation replaces any message already set there.
		/// </summary>
		public bool IsSite(string crmServerUrl)
		{
			bool result = false;
			_errorMessage = string.Empty;
			_exceptionMessage = string.Empty;

			// StandardValidation.IsWebServer writes its own message into _errorMessage through the
			// out parameter.
			if (StandardValidation.IsWebServer(crmServerUrl, out _errorMessage))
			{
				result = true;
			}
			else
			{
				// A failure that came back without a message gets the generic no-server message,
				// so ErrorMessage is non-empty whenever this returns false.
				if (_errorMessage == string.Empty)
				{
					_errorMessage = CrmSharedResources.errorNoSharePointServer;
				}
				result = false;
			}
			return result;
		}

		/// <summary>
		/// True when every part is a literal ValueTypePart; an empty part list also counts as true,
		/// so callers check the part count separately when emptiness matters.
		/// </summary>
		public bool IsValueTypePartField(SolriVo sharePointField)
		{
			foreach (SolriVoPart part in sharePointField.Parts)
			{
				if (!(part is ValueTypePart))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Idempotent public dispose: the first call disposes the dialog and stops the finalizer
		/// from running; later calls do nothing.
		/// </summary>
		public void Dispose()
		{
			if (_isDisposed)
			{
				return;
			}
			Dispose(true);
			GC.SuppressFinalize(this);
			_isDisposed = true;
		}

		/// <summary>
		/// Because this is a struct, the error lists hold copies, so every property is set before
		/// Add; changing an element read back from a list changes only that copy.
		/// </summary>
		public struct CrmEvaluationError
		{
			public eCrmErrorType crmErrorType;
			public string errorMessage;
			public string exceptionMessage;

			public eCrmErrorType CrmErrorType
			{
				get { return crmErrorType; }
				set { crmErrorType = value; }
			}
			public string ErrorMessage
			{
				get { return errorMessage; }
				set { errorMessage = value; }
			}
			public string ExceptionMessage
			{
				get { return exceptionMessage; }
				set { exceptionMessage = value; }
			}
		}

		/// <summary>
		/// Tags each CrmEvaluationError with the input it belongs to, so the page can mark the
		/// matching field.
		/// </summary>
		public enum eCrmErrorType
		{
			CrmServerUrl = 1,
			OrganizationName = 2,
			EntityTYpe = 4,
			None = 153,
		}

		/// <summary>
		/// Only a disposing call touches the dialog; both paths drop every reference so the working
		/// values and host can be collected.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_k2SPDialog != null)
				{
					_k2SPDialog.Dispose();
				}
			}
			_k2SPDialog = null;
			_wizardHost = null;
			_persistableObject = null;
			_internalCrmServerUrl = null;
			_internalOrganizationName = null;
			_internalEntityType = null;
			
		}

		/// <summary>
		/// True after Dispose or the finalizer has run; the instance should not be used for further
		/// evaluations then, since its dialog and host references are null.
		/// </summary>
		public bool IsDisposed
		{
			get { return _isDisposed; }
		}
	}
}
