/*
 * Drives the NSF setup screen. It loads any stored NSF setup into the page, lets the user pick a
 * selection rule, a bill type and a correspondence process setup, and saves the result.
 * SetDefaultValues creates one INSFSetup component and registers it in CompList under the "NSF"
 * key. InitialLoad then renders the page, and every handler after that reads and changes that same
 * component. The key of a loaded record is kept in page state, and OnClickSave uses it to choose
 * between Update and Add. The two lookups open child applets whose close callbacks copy the user's
 * choice back into the component and the edit boxes.
 */
namespace Welririx.Billing
{
	#region Using Directives
	using System;
    using System.Data;
	using Welririx.Core;
	using Welririx.Core.Business;
    using Welririx.Core.Correspondence;
	using Welririx.UI.Web.Controls;
    using Welririx.UI.Web.Events;
	using Welririx.UI.Web.State;
	#endregion
	
	/// <summary>
	/// Applet Class. This class provides all the UI event handler functions to be plugged into the ManageNSF.aspx page.
	/// The class handles the Initialization of the page, and the communications from the UI to the Business Objects.
	/// </summary>
	public class ManageNSFApplet : Welririx.UI.Web.VisualApplet
	{
		#region Private Member Variables

        //--------------------------------------------------------------------------------------------------------------
        // <Moniker> Declarations
        //--------------------------------------------------------------------------------------------------------------
        /// <summary>the component moniker</summary>
        private const string m_NSFSETUPMoniker = "Welririx.Billing.NSFSetup";
        /// <summary>the component moniker</summary>
        private const string m_NSFSETUPSMoniker = "Welririx.Billing.NSFSetupCollection";
        /// <summary>
        /// Moniker of the child applet that OnClickBillType opens to search bill types; its choice
        /// comes back through OnBillTypePopupClose.
        /// </summary>
        private const string m_BILLTYPEPOPUPAPPLET_Moniker = "Welririx.Billing.TransactionLookupBillTypePopupApplet";
        //---------------------------------------------------------------------------------------------------------------
        // Control Id Constants
        //---------------------------------------------------------------------------------------------------------------
        private const string m_NSFSELECTIONRULEDropDownBox = "ddbNSFSelectionRule"; //DropDownBox
        /// <summary>
        /// Id of the bill type edit box. OnChangeSelectionRule shows or hides it, and
        /// DisplayMessage and OnClickSave use it as the target for validation text and focus.
        /// </summary>
        private const string m_BILLTYPEEditBox = "ebBillType";

        /// <summary>The id of the EditBox control for the NSF Correspondence Setup</summary>
        private const string m_NSFCORRESPONDENCESETUPEditBox = "ebCorrespondenceProcessSetup";

        /// <summary>The key used for the state variable for the NSFSetup</summary>
        private const string m_SVNSFkey = "NSFkey";

        /// <summary>The key used to lookup the NSF Setup in the components collection.</summary>
        private const string m_NSF = "NSF";

        /// <summary>The aspx page associated with this applet</summary>
        private const string m_NSFPage = "ManageNSF.aspx";

        #endregion

		#region Overridden Properties

		/// <summary>
		/// Oerridden property to return the Url of this applet.
		/// </summary>
		protected override string PageUrl
		{
			// Builds the page URL from the base path, e.g. a PagePath of "/Billing" gives
			// "/Billing/ManageNSF.aspx"; InitView passes this to SetViewPage.
			get { return PagePath + "/" + m_NSFPage; }
		}

		#endregion
        
        #region Lifeline Overridable Methods

		/// <summary>
		/// Define default values for controls on the page.
		/// </summary>
		/// <returns></returns>
		protected override Result SetDefaultValues()
		{
			Result l_Result = Result.Success;

			// The base defaults run first, and the component is only created if they succeed.
			l_Result += base.SetDefaultValues();

			// Create reference to Component.
            if (l_Result.IsSuccess)
            {
                // Every handler relies on this single shared component. If the moniker does not
                // yield an INSFSetup, nothing is registered, this method still returns success,
                // and later handlers report NULLComponent errors instead.
                INSFSetup l_NSFSetup = NewComponent(m_NSFSETUPMoniker, CurrentUser) as INSFSetup;
                if (l_NSFSetup != null)
                {
                    // Registered under m_NSF so that every handler can fetch the same instance
                    // with CompList.GetByID(m_NSF).
                    CompList.Add(l_NSFSetup, m_NSF);
                }
            }
			
			return l_Result;
		}

		/// <summary>
		/// Clears the state variable on dispose
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();
            // Removes the stored NSF setup key, which OnClickSave reads to decide between Update
            // and Add.
            ClearStateValue(m_SVNSFkey);
		}

		#endregion

        #region View Loading Methods
		/// <summary>
		/// Initializes the view, then define a handler for the loading of the page.
		/// </summary>
		/// <returns></returns>
		public override Result InitView()
		{
			Result l_Result = Result.Success;
			// Attaches this applet to ManageNSF.aspx through PageUrl; the page is rendered later,
			// in InitialLoad.
			l_Result += SetViewPage(PageUrl);
			return l_Result;
		}

		/// <summary>
		/// Renders the UI when the View is loaded.
		/// </summary>
		/// <returns></returns>
		protected override Result InitialLoad()
		{
			Result l_Result = Result.Success;
			l_Result += base.InitialLoad();
			if (l_Result.IsSuccess)
				l_Result += RenderNSFSetupPage();
			return l_Result;
		}

        #endregion

        #region Event Handlers

        /// <summary>
        /// This method opens the correspondence setup lookup applet
        /// </summary>
        /// <returns>The result</returns>
        public Result OnClickCorrespondenceProcessSetup()
        {
            Result l_Result = Result.Success;

            //currently selected correspondence setup
            int l_currentCorrspndSetupLookupKey = NullDefault.IntDefault;
            // Reads the current correspondence setup key from the shared component so the lookup
            // can open on the current selection.
            INSFSetup l_NSFSetup = CompList.GetByID(m_NSF) as INSFSetup;
            if (l_NSFSetup != null)
            {
                l_currentCorrspndSetupLookupKey = (l_NSFSetup.CorrespondenceProcessSetup).CorrespondenceProcessSetupKey;
            }
            else
            {
                // Without the component an error is added, the key stays at its default, and
                // neither lookup branch below runs.
                l_Result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "CorrespondenceProcessSetup component is NULL in OnClickCorrespondenceProcessSetup().", l_Result.Exception);
            }

            //look up the lookup
            if (l_currentCorrspndSetupLookupKey != NullDefault.IntDefault && l_currentCorrspndSetupLookupKey > 1)
            {
                // Used when a setup is already selected, i.e. the key is not the null default and
                // is greater than 1 (e.g. key 7). The lookup opens with that key and 0, and the
                // choice returns through OnClickCorrespondenceProcessSetupClosed.
                l_Result += CallChildApplet("Welririx.Core.Correspondence.CorrespondenceSetupLookupApplet",
                            new EventDelegate(OnClickCorrespondenceProcessSetupClosed), true, l_currentCorrspndSetupLookupKey, 0);
            }
            else if (l_NSFSetup != null)
            {
                // No setup is picked yet. Without the NSF setup component, the error above is
                // returned and no lookup opens.
                l_Result = Result.Success;
                // Used when the key is the null default or 1 or less. The fixed arguments 1 and 5
                // are passed instead of a real key.
                l_Result += CallChildApplet("Welririx.Core.Correspondence.CorrespondenceSetupLookupApplet",
                                            new EventDelegate(OnClickCorrespondenceProcessSetupClosed), true, 1, 5);
            }
            return l_Result;
        }

        /// <summary>
        /// This method is called when the CorrespondenceSetupLookupApplet is closed.
        /// </summary>
        /// <param name="p_Return">The parameters passed back from the CorrespondenceSetupLookupApplet.</param>
        /// <returns>The result.</returns>
        public Result OnClickCorrespondenceProcessSetupClosed(params object[] p_Return)
        {
            Result l_Result = Result.Success;
            // A null or empty return leaves the component and the edit box unchanged and returns
            // success.
            if (p_Return != null && p_Return.Length > 0)
            {
                INSFSetup l_NSFSetup = CompList.GetByID(m_NSF) as INSFSetup;
                if (l_NSFSetup != null)
                {
                    //create new component as the didn't call the parent applets
                    ICorrespondenceProcessSetup l_CorrespondenceProcessSetup = ServerApplication.NewComponent("Welririx.Core.Correspondence.CorrespondenceProcessSetup", CurrentUser)
                                                          as ICorrespondenceProcessSetup;
                    if (l_CorrespondenceProcessSetup != null)
                    {
                        int l_CorrespondenceProcessSetupKey = Converter.CastToInt(p_Return[0]);
                        // Only keys greater than 1 are loaded, e.g. a return of 9 sets the key and
                        // calls LoadByKey. For the null default or 1, the fresh component is not
                        // loaded but is still assigned below.
                        if (l_CorrespondenceProcessSetupKey != NullDefault.IntDefault && l_CorrespondenceProcessSetupKey > 1)
                        {
                            l_CorrespondenceProcessSetup.CorrespondenceProcessSetupKey = l_CorrespondenceProcessSetupKey;
                            l_Result += l_CorrespondenceProcessSetup.LoadByKey();
                        }
                        //else -> no match selected

                        if (l_Result.IsSuccess)
                        {
                            // Replaces the setup object on the shared component. The edit box then
                            // shows that object's Name, so the screen matches what OnClickSave
                            // will store.
                            l_NSFSetup.CorrespondenceProcessSetup = l_CorrespondenceProcessSetup;
                            l_Result += SetControlValue(m_NSFCORRESPONDENCESETUPEditBox, l_CorrespondenceProcessSetup.Name);
                        }
                    }
                    else
                    {
                        // Raised when the correspondence component cannot be created; the NSF
                        // setup keeps its previous correspondence setup.
                        l_Result += new Result(this, 4425991L, ResultSeverity.Error, "CorrespondenceProcessSetup component is NULL in OnClickCorrespondenceProcessSetupClosed().", l_Result.Exception);
                    }
                }
                else
                {
                    l_Result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "CorrespondenceProcessSetup component is NULL in OnClickCorrespondenceProcessSetupClosed().", l_Result.Exception);
                }
            }
            return l_Result;
        }

		/// <summary>
		/// Handler for clicking on the Save button.
		/// This adds/updates the NSF Setup and closes the page.
		/// </summary>
		/// <returns>The result of the command</returns>
		public Result OnClickSave()
		{
			Result l_Result = Result.Success;
            Boolean l_bValidResult = true;

            // The dropdown value comes from GetControlValueContaining. A null value is treated as
            // the control being missing and reported as NOTFOUNDControl.
            object l_SelectionRuleControl = GetControlValueContaining(m_NSFSELECTIONRULEDropDownBox);
            if (l_SelectionRuleControl != null)
			{
                INSFSetup l_NSFSetup = CompList.GetByID(m_NSF) as INSFSetup;
                if (l_NSFSetup != null)
                {
                    // The dropdown values come from the "Value" column loaded in
                    // PopulateNSFSelectionRules. Enum.Parse throws if the string is not a name or
                    // numeric value of NSFFeeBillTypes.
                    l_NSFSetup.BillTypeSelectionRule = (NSFFeeBillTypes)Enum.Parse(typeof(NSFFeeBillTypes), Converter.CastToString(l_SelectionRuleControl));
                    if (l_NSFSetup.BillTypeSelectionRule != NSFFeeBillTypes.OriginalBillTypeofBillPayment)
                    {
                        // For any rule other than OriginalBillTypeofBillPayment the bill type key
                        // is forced to 1, so a bill type picked earlier is not kept. This matches
                        // OnChangeSelectionRule hiding the bill type box for these rules.
                        l_NSFSetup.BillType.BillTypeKey = 1;
                    }
                    else
                    {
                        // Under OriginalBillTypeofBillPayment a bill type must have been chosen in
                        // OnBillTypePopupClose. A key of 1 or less, e.g. the 1 set above on an
                        // earlier save, blocks the save.
                        if (l_NSFSetup.BillType.BillTypeKey <= 1)
                        {
                            l_bValidResult = false;
                            // Assignment, not +=, so the outcome of the validation message
                            // replaces the earlier result. The INVALIDBillType ID is shown as
                            // validation text on the bill type box, not in a message box.
                            l_Result = DisplayMessage("INVALIDBillType", CmdShowMessageBox.MessageBoxType.OK);
                            if (l_Result.IsSuccess)
                            {
                                // Focus moves to the bill type box only if the validation message
                                // was placed without error.
                                l_Result += Page.AddCommand(new CmdSetFocus(GetDecoratedName(m_BILLTYPEEditBox)));
                            }
                        }
                    }

                    if (l_bValidResult)
                    {
                        // A key in state means RenderNSFSetupPage found a stored record. For
                        // example, a saved 12 sets NSFSetupKey to 12 and calls Update; without a
                        // key, Add creates a new record.
                        object oNSFSetupKey = GetStateValue(m_SVNSFkey);
                        if (oNSFSetupKey != null)
                        {
                            l_NSFSetup.NSFSetupKey = Converter.CastToInt(oNSFSetupKey);

                            l_Result += l_NSFSetup.Update();
                            if (l_Result.IsSuccess)
                            {
                                // Assignment again, so the confirmation message result replaces
                                // the Update result before CloseView is considered.
                                l_Result = DisplayMessage("SUCCESSFULNSFSetupUpdate", CmdShowMessageBox.MessageBoxType.OKCancel);
                            }
                        }
                        else // It is not in the Database.  Create one.
                        {
                            l_Result += l_NSFSetup.Add();
                            if (l_Result.IsSuccess)
                            {
                                l_Result = DisplayMessage("SUCCESSFULNSFSetupAdd", CmdShowMessageBox.MessageBoxType.OKCancel);
                            }
                        }

                        // Close the UI.
                        if (l_Result.IsSuccess)
                            l_Result += CloseView();
                    }
                }
                else
                {
                    // Raised when SetDefaultValues did not register the NSF setup component.
                    l_Result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OnClickSaveNullObj", this));
                }
			}
			else
			{
                l_Result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OnClickSaveControlNotFound", this));
			}
			return l_Result;
		}
            
        /// <summary>
        /// Handler for changing the Selection Rule Dropdown selection.
        /// This shows or hides the Bill Type edit box and sets whether it is required.
        /// </summary>
        /// <returns>The result of the command</returns>
        public Result OnChangeSelectionRule()
        {
            Result l_Result = Result.Success;

            // Runs both as the dropdown change handler and at the end of RenderNSFSetupPage, so
            // the bill type box state always follows the dropdown value it reads.
            object l_SelectionRuleControl = GetControlValueContaining(m_NSFSELECTIONRULEDropDownBox);
            if (l_SelectionRuleControl != null)
            {
                NSFFeeBillTypes l_SelectionRule = (NSFFeeBillTypes)Enum.Parse(typeof(NSFFeeBillTypes), Converter.CastToString(l_SelectionRuleControl));
                // Every rule except OriginalBillTypeofBillPayment hides the bill type box and
                // makes it optional. The matching rule shows it and makes it required, in line
                // with the check in OnClickSave.
                if (l_SelectionRule != NSFFeeBillTypes.OriginalBillTypeofBillPayment)
                {
                    l_Result += SetControlAttribute(GetDecoratedName(m_BILLTYPEEditBox), "Visible", false);
                    // Required is changed only after the Visible change succeeds, so a failure can
                    // leave the box visible but with its old Required setting.
                    if (l_Result.IsSuccess)
                    {
                        l_Result += SetControlAttribute(GetDecoratedName(m_BILLTYPEEditBox), "Required", false);
                    }
                }
                else
                {
                    l_Result += SetControlAttribute(GetDecoratedName(m_BILLTYPEEditBox), "Visible", true);
                    if (l_Result.IsSuccess)
                    {
                        l_Result += SetControlAttribute(GetDecoratedName(m_BILLTYPEEditBox), "Required", true);
                    }
                }
            }
            else
            {
                l_Result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OnChangeSelectionRuleControlNotFound", this));
            }

            return l_Result;
        }

        /// <summary>
        /// This method opens the Bill Type lookup applet to search by Bill Type.
        /// </summary>
        /// <returns>The result.</returns>
        public Result OnClickBillType()
		{
            Result l_Result = Result.Success;

            // The current text of the bill type box is handed to the popup, e.g. a partly typed
            // code becomes its starting search.
            string BillType = Converter.CastToString(GetControlValueContaining(m_BILLTYPEEditBox));

            l_Result += CallChildApplet(m_BILLTYPEPOPUPAPPLET_Moniker, new EventDelegate(OnBillTypePopupClose), BillType);
            return l_Result;
        }

        /// <summary>
        /// This method is called when the Bill Type popup applet is closed.  It inserts the bill type
        /// that is selected from the popup into the business object.
        /// </summary>
        /// <param name="p_BillType">The parameters passed back from the Bill Type popup applet.</param>
        /// <returns>The result.</returns>
        public Result OnBillTypePopupClose(params object[] p_BillType)
        {
            Result l_Result = Result.Success;

            // An empty return leaves the bill type unchanged. The first element is read as the
            // popup's GridState.
            if (p_BillType.Length > 0)
            {
                INSFSetup l_NSFSetup = CompList.GetByID(m_NSF) as INSFSetup;
                if (l_NSFSetup != null)
                {
                    GridState l_GridState = p_BillType[0] as GridState;

                    // UI Validation
                    if (l_GridState.SelectedRows.Count > 0)
                    {
                        // Both the name and the key are copied from the named grid cells. The key
                        // is what OnClickSave checks to be greater than 1 under
                        // OriginalBillTypeofBillPayment.
                        l_NSFSetup.BillType.BillType = Converter.CastToString(l_GridState.SelectedRows[0].Cells["BillType.BillType"].Value);
                        l_NSFSetup.BillType.BillTypeKey = Converter.CastToInt(l_GridState.SelectedRows[0].Cells["BillType.BillTypeKey"].Value);
                        l_Result += SetControlValue(m_BILLTYPEEditBox, l_NSFSetup.BillType.BillType);
                    }

                }
                else
                {
                    l_Result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OnBillTypePopupCloseNullObj", this));
                }
            }
            return l_Result;
        }

        #endregion // Event Handlers

        #region Private Methods

        /// <summary>
        /// Method that renders / populates the NSF Setup Record UI (server side)
        /// </summary>
        /// <returns>The result</returns>
        private Result RenderNSFSetupPage()
		{
			Result l_Result = Result.Success;

            // The dropdown is filled first so that the stored rule set further down can match one
            // of its items.
            l_Result += PopulateNSFSelectionRules();

            //-----------------------------------------------------------------------------------------------------
            // View Title
            //-----------------------------------------------------------------------------------------------------
            if (l_Result.IsSuccess)
            {
                // Set the Title.
                l_Result += SetViewTabTitle("NSF Setup");
            }

            //-----------------------------------------------------------------------------------------------------
            // NSF Setup
            //-----------------------------------------------------------------------------------------------------
            //Look whether a NSF Setup record exists (manage v list)
            if (l_Result.IsSuccess)
            {
                // Loads every stored NSF setup record to see whether the page edits an existing
                // record or creates a new one.
                INSFSetupCollection l_NSFSetupCollection = NewComponent(m_NSFSETUPSMoniker, CurrentUser) as INSFSetupCollection;
                if (l_NSFSetupCollection != null)
                {
                    l_Result += l_NSFSetupCollection.Load();
                    // With no records, no state key is saved and the component stays new, so
                    // OnClickSave will call Add.
                    if (l_Result.IsSuccess && l_NSFSetupCollection.Count > 0)
                    {
                        //add state key
                        foreach (INSFSetup l_NSFSetup in l_NSFSetupCollection)
                        {
                            // The state key is overwritten on each pass, so with several records
                            // the last one in the collection is the one later saved by Update.
                            SaveStateValue(m_SVNSFkey, l_NSFSetup.NSFSetupKey);
                            INSFSetup l_component = CompList.GetByID(m_NSF) as INSFSetup;
                            if (l_component != null)
                            {
                                l_component.NSFSetupKey = l_NSFSetup.NSFSetupKey;
                                // The shared component is reloaded by key, so OnClickSave later
                                // updates the same object whose values are shown here.
                                l_Result += l_component.LoadByKey();
                                // The edit boxes and the dropdown are filled only when the load
                                // both succeeded and found data.
                                if (l_Result.IsSuccess && !l_Result.IsNoDataFound)
                                {
                                    //update screen output fields
                                    l_Result += SetControlValue(m_NSFCORRESPONDENCESETUPEditBox, Converter.CastToString(l_component.CorrespondenceProcessSetup.Name));
                                    l_Result += SetControlValue(m_BILLTYPEEditBox, l_component.BillType.BillType);
                                    object l_control = FindControl(m_NSFSELECTIONRULEDropDownBox);                                    
                                    if (l_control != null)
                                    {
                                        DropDownBox l_ddbSelectionRule = (DropDownBox)l_control;
                                        // The dropdown selection is taken from the collection
                                        // item's rule, not from the component just loaded by key.
                                        l_ddbSelectionRule.SelectedValue = Converter.CastToString(l_NSFSetup.BillTypeSelectionRule);
                                    }
                                    else
                                    {
                                        // The dropdown could not be found, so the stored rule is
                                        // not shown and later steps are skipped.
                                        l_Result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("RenderNSFSetupPageControlNotFound", this));
                                    }
                                }
                            }
                            else
                            {
                                l_Result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("RenderNSFSetupPageNullObj", this));
                            }
                        }
                    }

                }
                else
                {
                    // Raised when the collection component cannot be created;
                    // OnChangeSelectionRule is then skipped.
                    l_Result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("RenderNSFSetupPageNullComponent", this));
                }
            }

            if (l_Result.IsSuccess)
            {
                // Sets the bill type box's visibility and Required flag to match the selection
                // rule now in the dropdown.
                l_Result += OnChangeSelectionRule();
            }

            return l_Result;
		}

        /// <summary>
        /// This method Populates the Selection Rule DropDown
        /// </summary>
        /// <returns>The result</returns>
        private Result PopulateNSFSelectionRules()
        {
            Result l_Result = Result.Success;
            object l_SelectionRuleControl = FindControl(m_NSFSELECTIONRULEDropDownBox);
            if (l_SelectionRuleControl != null)
            {
                DropDownBox l_ddbNSFSelectionRule = (DropDownBox)l_SelectionRuleControl;
                INSFSetup l_NSFSetup = CompList.GetByID(m_NSF) as INSFSetup;
                if (l_NSFSetup != null)
                {
                    DataTable l_dtNSFSelectionRules = new DataTable();
                    // The component supplies the rule list as a DataTable with "Display" and
                    // "Value" columns; nothing is added to the dropdown if this call fails.
                    l_Result += l_NSFSetup.GetNSFBillTypeSelectionRules(ref l_dtNSFSelectionRules);
                    if (l_Result.IsSuccess)
                    {
                        foreach (DataRow l_dr in l_dtNSFSelectionRules.Rows)
                        {
                            // Each row becomes one item: the display text is shown, and the value
                            // is what OnClickSave and OnChangeSelectionRule parse back into
                            // NSFFeeBillTypes.
                            l_ddbNSFSelectionRule.AddItem(new DropDownItem(Converter.CastToString(l_dr["Display"]), Converter.CastToString(l_dr["Value"]), NullDefault.StringDefault));
                        }
                    }
                }
                else
                {
                    l_Result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("PopulateNSFSelectionRulesNullObj", this));
                }
            }
            else
            {
                l_Result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("PopulateNSFSelectionRulesControlNotFound", this));
            }
            return l_Result;

        }

        /// <summary>
        /// Loads the message text for p_sMsgID from the message catalog and shows it.
        /// INVALIDBillType goes to the bill type box as validation text, and every other ID opens a
        /// message box of the given type.
        /// </summary>
        private Result DisplayMessage(string p_sMsgID, CmdShowMessageBox.MessageBoxType p_msgType)
		{
			Result l_Result = Result.Success;
			string l_sStrMessage = NullDefault.StringDefault;

			// Get the Message from Message Catalog.
			if (ServerApplication.Strings != null)
				l_Result += ServerApplication.Strings.LoadLocalString(ref l_sStrMessage, this, p_sMsgID, new string[0]);

			if (l_Result.IsSuccess)
			{
				// Null or empty text shows nothing, and the result stays as it was.
				if (l_sStrMessage != null && l_sStrMessage.Length > 0)
                if (p_sMsgID.Equals("INVALIDBillType"))
                {
                    l_Result += Page.AddCommand(new CmdSetValidationMsg(GetDecoratedName(m_BILLTYPEEditBox), l_sStrMessage));
                }
                else
				{
					l_Result += OpenMessageBox(l_sStrMessage, p_msgType);
				}
			}
			return l_Result;
        }


        #endregion Private Methods

        #region ResultCodes Struct
        public struct ResultCodesApplet
        {
            /// <summary>
            /// Codes passed to Result when the shared component is missing or a page control cannot
            /// be found.
            /// </summary>
            public const long NULLComponent = 0;
            public const long NOTFOUNDControl = 1;
            public const long EXCESSNSFSetupRecords = 2;
        }
        #endregion ResultCodes Struct
    }
}
