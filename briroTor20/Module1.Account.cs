/*
 * Runs the account pages of the control panel. Each handler takes its WinForms panel from a
 * managed-object slot in the native CControlPanel: Create at offset 20, Manage at 24, Optional at
 * 28, Click Balance at 32, Email at 36, Password at 40 and Invite at 44. FieldGiven checks the
 * required fields, and then one normeFenWS request goes out with the AccountHash string as its
 * first argument. Answers are '^'-separated with a status first. The user sees the second field
 * when there is one, otherwise the whole answer or its first field. The handlers rely on the Shown
 * methods having stored each panel in its slot before attaching them.
 */
using System;
using System.Windows.Forms;

// The account handlers: Create (FillCreatePanel fills the panel), Manage (LoadAlerts fills it), Optional Data,
// Click Balance (LoadClickBalance fills it), Email, Password and Invite (ClearInviteFields, once both are attached).
internal partial class Module1
{
    /// <summary>
    /// The registration hash that every account request carries, read as aqm reads it.
    /// </summary>
    internal static unsafe string AccountHash(CControlPanel* e)
    {
        // *(int*)e reads the address held in the first four bytes of the object, and the hash
        // string lies 180 bytes past that address, not past e itself; its characters are copied
        // into a new managed string.
        return new string(CStringGetString((ATL.CSimpleString*)(*(int*)e + 180)));
    }

    /// <summary>
    /// An empty field gets a message naming it, and the request is not sent.
    /// </summary>
    internal static bool FieldGiven(Control field, string name)
    {
        // Trim makes a field of only spaces count as empty, while the text itself stays as typed
        // for the request.
        if (field.Text.Trim().Length > 0)
        {
            return true;
        }
        // The message is built from the name, so "keywords" gives "Please enter the keywords." in
        // a box captioned with the product name.
        System.Windows.Forms.MessageBox.Show("Please enter the " + name + ".", "briroTor Tracking Plus");
        return false;
    }

    /// <summary>
    /// Shows the text after the service's status field ("SUCCESS^..." or "FAILURE^reason") and
    /// returns the fields.
    /// </summary>
    internal static string[] ShowServiceAnswer(string answer)
    {
        // StringSplitOptions.None keeps empty fields, so "SUCCESS^" gives two fields with an empty
        // second one and the box shows nothing; an answer with no '^' gives a single field.
        string[] fields = answer.Split(new string[1] { "^" }, StringSplitOptions.None);
        // With only one field the whole answer is shown, e.g. a bare "FAILURE" appears as is.
        System.Windows.Forms.MessageBox.Show(fields.Length > 1 ? fields[1] : answer, "briroTor Tracking Plus");
        return fields;
    }

    /// <summary>
    /// Called from OnCreateShown when the Create panel is first stored. It fills the language and
    /// country lists, selects the first entry of each, then asks the service through aqm whether
    /// the account may create alerts. A 0 from aqm (refusal, short answer or failed call) makes apv
    /// disable every input and both buttons.
    /// </summary>
    internal static unsafe void FillCreatePanel(CControlPanel* __nativeThis)
    {
        quaneLor.PanelCreate panel = GetCreate((gcroot_PanelCreate*)((long)__nativeThis + 20L));
        // Each SelectedIndex setting must come after its AddRange, because index 0 on an empty
        // combo box is out of range and throws.
        panel.ComboBoxLanguage.Items.AddRange(new object[6] { "English", "French", "German", "Italian", "Portuguese", "Spanish" });
        panel.ComboBoxLanguage.SelectedIndex = 0;
        panel.ComboBoxCountry.Items.AddRange(new object[7] { "United States", "Canada", "United Kingdom", "Australia", "France", "Germany", "Spain" });
        panel.ComboBoxCountry.SelectedIndex = 0;
        if (aqm(__nativeThis) == 0)
        {
            apv(__nativeThis);
        }
    }

    /// <summary>
    /// Previews the alert as typed by copying the name, message and display URL into a modal
    /// AlertWindow; nothing is checked or sent, and the using block disposes the window once
    /// ShowDialog returns.
    /// </summary>
    internal static unsafe void OnCreateTestClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        quaneLor.PanelCreate panel = GetCreate((gcroot_PanelCreate*)((long)__nativeThis + 20L));
        using (quaneLor.AlertWindow window = new quaneLor.AlertWindow())
        {
            window.LabelAlertName.Text = panel.TextBoxAlertName.Text;
            window.LabelMessage.Text = panel.TextBoxMessage.Text;
            window.LabelDisplayUrl.Text = panel.TextBoxDisplayUrl.Text;
            window.ShowDialog();
        }
    }

    internal static unsafe void OnCreateCreateClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        quaneLor.PanelCreate panel = GetCreate((gcroot_PanelCreate*)((long)__nativeThis + 20L));
        // The || chain stops at the first empty field, so one click shows at most one message,
        // checked in the order name, keywords, message, display URL, destination URL.
        if (!FieldGiven(panel.TextBoxAlertName, "alert name") || !FieldGiven(panel.TextBoxKeywords, "keywords") || !FieldGiven(panel.TextBoxMessage, "message") || !FieldGiven(panel.TextBoxDisplayUrl, "display URL") || !FieldGiven(panel.TextBoxDestinationUrl, "destination URL"))
        {
            return;
        }
        uint maxClicks;
        // uint.TryParse refuses negatives, decimals and values above 4294967295, so "-5" or "1.5"
        // show the message and stop before any request.
        if (!uint.TryParse(panel.TextBoxMaxClicks.Text.Trim(), out maxClicks))
        {
            System.Windows.Forms.MessageBox.Show("Please enter the maximum clicks as a whole number.", "briroTor Tracking Plus");
            return;
        }
        WebReference.normeFenWS service = new WebReference.normeFenWS();
        // Arguments go as hash, name, language, keywords, message, display URL, destination URL,
        // country, max clicks, start date; max clicks is resent in its parsed form, so " 007 "
        // becomes "7", and the date is formatted yyyy-MM-dd whatever the user's culture.
        ShowServiceAnswer(service.MC011(AccountHash(__nativeThis), panel.TextBoxAlertName.Text, panel.ComboBoxLanguage.Text, panel.TextBoxKeywords.Text, panel.TextBoxMessage.Text, panel.TextBoxDisplayUrl.Text, panel.TextBoxDestinationUrl.Text, panel.ComboBoxCountry.Text, maxClicks.ToString(), panel.DateTimeStartDate.Value.ToString("yyyy-MM-dd")));
    }

    /// <summary>
    /// Rebuilds the Manage list from the service; it runs when the Manage panel is first stored and
    /// on every Refresh click.
    /// </summary>
    internal static unsafe void LoadAlerts(CControlPanel* __nativeThis)
    {
        // The answer is "SUCCESS" and one "id|name|status|clicks" field per alert; the id stays in
        // the row's Tag. A refusal's reason is shown as a row of its own.
        ListView list = GetView((gcroot_PanelView*)((long)__nativeThis + 24L)).ListViewAlerts;
        // Clearing first makes each load replace the rows rather than add to them.
        list.Items.Clear();
        WebReference.normeFenWS service = new WebReference.normeFenWS();
        string[] fields = service.MC012(AccountHash(__nativeThis)).Split(new string[1] { "^" }, StringSplitOptions.None);
        // ToUpper makes the status check case-insensitive, so "success" passes too.
        if (fields[0].ToUpper() != "SUCCESS")
        {
            // This row gets no Tag, so selecting it makes SelectedAlert report that no alert is
            // selected.
            list.Items.Add(new ListViewItem(new string[3] { fields.Length > 1 ? fields[1] : fields[0], "", "" }));
            return;
        }
        // Starting at 1 skips the status field; an answer of just "SUCCESS" leaves the list empty.
        for (int i = 1; i < fields.Length; i++)
        {
            // Each field needs at least four '|' parts for indices 0 to 3; e.g.
            // "42|Spring|Active|17" gives the columns Spring, Active, 17 and the Tag "42".
            string[] alert = fields[i].Split('|');
            list.Items.Add(new ListViewItem(new string[3] { alert[1], alert[2], alert[3] })).Tag = alert[0];
        }
    }

    internal static unsafe void OnViewRefreshClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        LoadAlerts(__nativeThis);
    }

    /// <summary>
    /// The id of the alert selected in Manage; with none selected, a message and null.
    /// </summary>
    internal static unsafe string SelectedAlert(CControlPanel* e)
    {
        // The Manage list lives in the panel at slot offset 24; the null Tag test also catches a
        // refusal row that LoadAlerts added.
        ListView list = GetView((gcroot_PanelView*)((long)e + 24L)).ListViewAlerts;
        if (list.SelectedItems.Count == 0 || list.SelectedItems[0].Tag == null)
        {
            System.Windows.Forms.MessageBox.Show("Please select an alert.", "briroTor Tracking Plus");
            return null;
        }
        return (string)list.SelectedItems[0].Tag;
    }

    internal static unsafe void OnViewDeleteClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        string alert = SelectedAlert(__nativeThis);
        if (alert != null)
        {
            // The answer is shown but the list is not reloaded, so the deletion appears in the
            // list only after Refresh.
            ShowServiceAnswer(new WebReference.normeFenWS().MC013(AccountHash(__nativeThis), alert));
        }
    }

    internal static unsafe void OnViewPauseResumeClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        string alert = SelectedAlert(__nativeThis);
        if (alert != null)
        {
            // As with Delete, the list keeps its old status column until the next Refresh.
            ShowServiceAnswer(new WebReference.normeFenWS().MC014(AccountHash(__nativeThis), alert));
        }
    }

    internal static unsafe void OnOptionalSaveClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        quaneLor.PanelOptional panel = GetOptional((gcroot_PanelOptional*)((long)__nativeThis + 28L));
        // Every field is optional; the country is the checked button's text.
        string country = panel.RadioButtonUsa.Checked ? panel.RadioButtonUsa.Text : (panel.RadioButtonCanada.Checked ? panel.RadioButtonCanada.Text : (panel.RadioButtonInt.Checked ? panel.RadioButtonInt.Text : ""));
        // The region is the combo box text, so typed text is sent when no choices are listed; with
        // no country button checked the country goes as "".
        ShowServiceAnswer(new WebReference.normeFenWS().MC015(AccountHash(__nativeThis), panel.TextBoxName.Text, panel.TextBoxAddress.Text, panel.TextBoxCity.Text, panel.ComboBoxRegion.Text, panel.TextBoxPostalCode.Text, country, panel.TextBoxPhone.Text));
    }

    /// <summary>
    /// The address follows its country: the region and postal-code labels and the region choices
    /// (none: free text). A region of the former country is not kept.
    /// </summary>
    internal static unsafe void SetRegions(CControlPanel* e, string region, string postalCode, string[] choices)
    {
        quaneLor.PanelOptional panel = GetOptional((gcroot_PanelOptional*)((long)e + 28L));
        panel.LabelRegion.Text = region;
        panel.LabelPostalCode.Text = postalCode;
        // Clearing the items and then the text drops a region left from the former country, e.g.
        // "Ontario" after switching to USA.
        panel.ComboBoxRegion.Items.Clear();
        panel.ComboBoxRegion.Text = "";
        panel.ComboBoxRegion.Items.AddRange(choices);
    }

    internal static unsafe void OnOptionalIntClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        // An empty choice array leaves the region box open to free typing.
        SetRegions(__nativeThis, "Region:", "Postal code:", new string[0]);
    }

    internal static unsafe void OnOptionalCanadaClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        SetRegions(__nativeThis, "Province:", "Postal code:", new string[13]
        {
            "Alberta", "British Columbia", "Manitoba", "New Brunswick", "Newfoundland and Labrador",
            "Northwest Territories", "Nova Scotia", "Nunavut", "Ontario", "Prince Edward Island",
            "Quebec", "Saskatchewan", "Yukon"
        });
    }

    internal static unsafe void OnOptionalUsaClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        SetRegions(__nativeThis, "State:", "ZIP code:", new string[50]
        {
            "Alabama", "Alaska", "Arizona", "Arkansas", "California", "Colorado", "Connecticut",
            "Delaware", "Florida", "Georgia", "Hawaii", "Idaho", "Illinois", "Indiana", "Iowa",
            "Kansas", "Kentucky", "Louisiana", "Maine", "Maryland", "Massachusetts", "Michigan",
            "Minnesota", "Mississippi", "Missouri", "Montana", "Nebraska", "Nevada", "New Hampshire",
            "New Jersey", "New Mexico", "New York", "North Carolina", "North Dakota", "Ohio",
            "Oklahoma", "Oregon", "Pennsylvania", "Rhode Island", "South Carolina", "South Dakota",
            "Tennessee", "Texas", "Utah", "Vermont", "Virginia", "Washington", "West Virginia",
            "Wisconsin", "Wyoming"
        });
    }

    /// <summary>
    /// Runs when the Click Balance panel is first stored and on every Refresh, writing the result
    /// to the balance label instead of a message box.
    /// </summary>
    internal static unsafe void LoadClickBalance(CControlPanel* __nativeThis)
    {
        // The answer is "SUCCESS^balance", or "FAILURE^reason": either way the second field is shown.
        WebReference.normeFenWS service = new WebReference.normeFenWS();
        string[] fields = service.MC016(AccountHash(__nativeThis)).Split(new string[1] { "^" }, StringSplitOptions.None);
        // With no '^' in the answer the first field, i.e. the whole answer, is shown.
        GetClicks((gcroot_PanelClicks*)((long)__nativeThis + 32L)).LabelBalance.Text = fields.Length > 1 ? fields[1] : fields[0];
    }

    internal static unsafe void OnClickRefreshClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        LoadClickBalance(__nativeThis);
    }

    internal static unsafe void OnEmailSaveClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        quaneLor.PanelEmail panel = GetEmail((gcroot_PanelEmail*)((long)__nativeThis + 36L));
        if (!FieldGiven(panel.TextBoxNew, "new email address") || !FieldGiven(panel.TextBoxPassword, "password"))
        {
            return;
        }
        // The new address is trimmed before sending; the password goes exactly as typed.
        ShowServiceAnswer(new WebReference.normeFenWS().MC017(AccountHash(__nativeThis), panel.TextBoxNew.Text.Trim(), panel.TextBoxPassword.Text));
    }

    internal static unsafe void OnPasswordSaveClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        quaneLor.PanelPassword panel = GetPassword((gcroot_PanelPassword*)((long)__nativeThis + 40L));
        if (!FieldGiven(panel.TextBoxCurrent, "current password") || !FieldGiven(panel.TextBoxNew, "new password") || !FieldGiven(panel.TextBoxConfirm, "new password again"))
        {
            return;
        }
        // This is an ordinal comparison in which spaces count, so "abc" and "abc " differ; only
        // the new password is sent, not its confirmation.
        if (panel.TextBoxNew.Text != panel.TextBoxConfirm.Text)
        {
            System.Windows.Forms.MessageBox.Show("The new password and its confirmation differ. Please enter the new password twice the same.", "briroTor Tracking Plus");
            return;
        }
        ShowServiceAnswer(new WebReference.normeFenWS().MC018(AccountHash(__nativeThis), panel.TextBoxCurrent.Text, panel.TextBoxNew.Text));
    }

    internal static unsafe void OnInviteSendClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        quaneLor.PanelInvite panel = GetInvite((gcroot_PanelInvite*)((long)__nativeThis + 44L));
        // Only the friend's address is required; the name and message may be empty.
        if (!FieldGiven(panel.TextBoxFriendEmail, "friend's email address"))
        {
            return;
        }
        ShowServiceAnswer(new WebReference.normeFenWS().MC019(AccountHash(__nativeThis), panel.TextBoxFriendEmail.Text.Trim(), panel.TextBoxFriendName.Text, panel.TextBoxMessage.Text));
    }

    internal static unsafe void OnInviteResetClick(CControlPanel* __nativeThis, object sender, EventArgs e)
    {
        quaneLor.PanelInvite panel = GetInvite((gcroot_PanelInvite*)((long)__nativeThis + 44L));
        panel.TextBoxFriendEmail.Text = "";
        panel.TextBoxFriendName.Text = "";
        panel.TextBoxMessage.Text = "";
    }

    internal static unsafe void ClearInviteFields(CControlPanel* __nativeThis)
    {
        // Reuses the Reset handler with a null sender, which it never reads.
        OnInviteResetClick(__nativeThis, null, EventArgs.Empty);
    }
}
