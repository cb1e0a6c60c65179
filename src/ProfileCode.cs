/*
 * Keeps a list of up to five named player profiles in five fixed slots and lets the player add,
 * select and delete them. Each slot's name is held twice, in a local field and in
 * Config.Instance.profiles, and every change writes both. Adding fills the first empty slot, and
 * deleting moves the later slots down by one, so filled slots stay packed from slot 1 as long as
 * they start that way. Each profile also has a folder under the persistent data path. AddProfile
 * creates it, and a DeleteProfile method removes it. Selecting a slot stores its index and name in
 * the config and saves it, and it also sets which buttons and fields can be used.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;

public class ProfileCode : MonoBehaviour
{
    /// <summary>
    /// Confirmation popup for deleting a profile. Start hides it, DeleteProfileDialog shows it, and
    /// confirming or cancelling hides it again.
    /// </summary>
    public GameObject popupPanel;
    public Text popuptText;
    public Text popuptYes;
    public Text popuptNo;
    public Text profile1Text;
    public Text profile2Text;
    public Text profile3Text;
    public Text profile4Text;
    public Text profile5Text;
    public GameObject profile1Field;
    public GameObject profile2Field;
    public GameObject profile3Field;
    public GameObject profile4Field;
    public GameObject profile5Field;
    public GameObject profile1SelButton;
    public GameObject profile2SelButton;
    public GameObject profile3SelButton;
    public GameObject profile4SelButton;
    public GameObject profile5SelButton;
    public GameObject profile1DelButton;
    public GameObject profile2DelButton;
    public GameObject profile3DelButton;
    public GameObject profile4DelButton;
    public GameObject profile5DelButton;
    public Text addingText;
    public InputField addingField;
    public Button addingButton;
    /// <summary>
    /// Slot number chosen in DeleteProfileDialog and waiting for confirmation. Zero means no
    /// deletion is pending, and DeleteProfileConfirm deletes nothing for it.
    /// </summary>
    private int deletingProfile;

    /// <summary>
    /// Local copies of the five slot names. An empty string marks a free slot, and UpdateUI hides
    /// that slot's row.
    /// </summary>
    private string profile1 = string.Empty;
    private string profile2 = string.Empty;
    private string profile3 = string.Empty;
    private string profile4 = string.Empty;
    private string profile5 = string.Empty;
    /// <summary>
    /// Currently selected slot, from 1 to 5. After any change it is written to
    /// Config.Instance.profiles.SelectedProfile.
    /// </summary>
    private int selectedProfile = 1;
    
    // Start is called before the first frame update
    void Start()
    {
        // Set texts from localization file
        Text TextBack = GameObject.Find("TextBack").GetComponent<Text>();
        // Each label is looked up by its GameObject name. If an object is renamed in the scene,
        // Find returns null and the GetComponent call throws, so Start stops at that label.
        TextBack.text = Localization.Instance.lang.textBack;
        Text TextPlaceHolder = GameObject.Find("TextPlaceholder").GetComponent<Text>();
        TextPlaceHolder.text = Localization.Instance.lang.textPlaceHolder;
        Text TextAdd = GameObject.Find("TextAdd").GetComponent<Text>();
        TextAdd.text = Localization.Instance.lang.textAdd;
        Text TextProfilename = GameObject.Find("TextProfilename").GetComponent<Text>();
        TextProfilename.text = Localization.Instance.lang.textProfileName;
        Text TextSelect1 = GameObject.Find("TextSelect1").GetComponent<Text>();
        TextSelect1.text = Localization.Instance.lang.textSelect;
        Text TextSelect2 = GameObject.Find("TextSelect2").GetComponent<Text>();
        TextSelect2.text = Localization.Instance.lang.textSelect;
        Text TextSelect3 = GameObject.Find("TextSelect3").GetComponent<Text>();
        TextSelect3.text = Localization.Instance.lang.textSelect;
        Text TextSelect4 = GameObject.Find("TextSelect4").GetComponent<Text>();
        TextSelect4.text = Localization.Instance.lang.textSelect;
        Text TextSelect5 = GameObject.Find("TextSelect5").GetComponent<Text>();
        TextSelect5.text = Localization.Instance.lang.textSelect;
        Text TextDelete1 = GameObject.Find("TextDelete1").GetComponent<Text>();
        TextDelete1.text = Localization.Instance.lang.textDelete;
        Text TextDelete2 = GameObject.Find("TextDelete2").GetComponent<Text>();
        TextDelete2.text = Localization.Instance.lang.textDelete;
        Text TextDelete3 = GameObject.Find("TextDelete3").GetComponent<Text>();
        TextDelete3.text = Localization.Instance.lang.textDelete;
        Text TextDelete4 = GameObject.Find("TextDelete4").GetComponent<Text>();
        TextDelete4.text = Localization.Instance.lang.textDelete;
        Text TextDelete5 = GameObject.Find("TextDelete5").GetComponent<Text>();
        TextDelete5.text = Localization.Instance.lang.textDelete;

        // Deactivate Popup
        popupPanel.SetActive(false);

        // Set config values
        profile1 = Config.Instance.profiles.Profile1;
        profile2 = Config.Instance.profiles.Profile2;
        profile3 = Config.Instance.profiles.Profile3;
        profile4 = Config.Instance.profiles.Profile4;
        profile5 = Config.Instance.profiles.Profile5;
        // The checks below move the selection to slot 1 when the saved slot is empty. For example,
        // a saved 4 with slot 4 empty becomes 1.
        selectedProfile = Config.Instance.profiles.SelectedProfile;
        // Sanity
        if (selectedProfile == 2 && profile2 == string.Empty) {
            selectedProfile = 1;
        }
        if (selectedProfile == 3 && profile3 == string.Empty) {
            selectedProfile = 1;
        }
        if (selectedProfile == 4 && profile4 == string.Empty) {
            selectedProfile = 1;
        }
        if (selectedProfile == 5 && profile5 == string.Empty) {
            selectedProfile = 1;
        }
        UpdateUI();
        // Select current profile
        if (selectedProfile == 1) {
            // UpdateUI has already shown or hidden each row, and this call then sets which of them
            // can be used. Passing false keeps the click from playing when the screen opens.
            SelectProfile1(false);
        }
        if (selectedProfile == 2) {
            SelectProfile2(false);
        }
        if (selectedProfile == 3) {
            SelectProfile3(false);
        }
        if (selectedProfile == 4) {
            SelectProfile4(false);
        }
        if (selectedProfile == 5) {
            SelectProfile5(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown is true only on the frame the key goes down, so holding it adds once.
        if (addingField.text != string.Empty && Input.GetKeyDown(KeyCode.Return)) {
            // Enter acts like the add button, but only while the input has text. AddProfile then
            // checks the name itself.
            AddProfile();
        }
    }

    /// <summary>
    /// Shows each slot's name and shows or hides its row, select button and delete button by
    /// whether the name is empty. Add, delete and Start call it after the slot fields change.
    /// </summary>
    public void UpdateUI() {
        profile1Text.text = profile1;
        profile2Text.text = profile2;
        profile3Text.text = profile3;
        profile4Text.text = profile4;
        profile5Text.text = profile5;

        // Sanity check
        if (profile1 == string.Empty) {
            // Empty slots are hidden first and filled slots are shown afterwards, so each row ends
            // up in exactly one state whatever it was before.
            profile1Field.SetActive(false);
        }
        if (profile2 == string.Empty) {
            profile2Field.SetActive(false);
        }
        if (profile3 == string.Empty) {
            profile3Field.SetActive(false);
        }
        if (profile4 == string.Empty) {
            profile4Field.SetActive(false);
        }
        if (profile5 == string.Empty) {
            profile5Field.SetActive(false);
        }
        if (profile1 == string.Empty) {
            profile1SelButton.SetActive(false);
        }
        if (profile2 == string.Empty) {
            profile2SelButton.SetActive(false);
        }
        if (profile3 == string.Empty) {
            profile3SelButton.SetActive(false);
        }
        if (profile4 == string.Empty) {
            profile4SelButton.SetActive(false);
        }
        if (profile5 == string.Empty) {
            profile5SelButton.SetActive(false);
        }
        if (profile1 == string.Empty) {
            profile1DelButton.SetActive(false);
        }
        if (profile2 == string.Empty) {
            profile2DelButton.SetActive(false);
        }
        if (profile3 == string.Empty) {
            profile3DelButton.SetActive(false);
        }
        if (profile4 == string.Empty) {
            profile4DelButton.SetActive(false);
        }
        if (profile5 == string.Empty) {
            profile5DelButton.SetActive(false);
        }
        
        if (profile1 != string.Empty) {
            profile1Field.SetActive(true);
        }
        if (profile2 != string.Empty) {
            profile2Field.SetActive(true);
        }
        if (profile3 != string.Empty) {
            profile3Field.SetActive(true);
        }
        if (profile4 != string.Empty) {
            profile4Field.SetActive(true);
        }
        if (profile5 != string.Empty) {
            profile5Field.SetActive(true);
        }
        if (profile1 != string.Empty) {
            profile1SelButton.SetActive(true);
        }
        if (profile2 != string.Empty) {
            profile2SelButton.SetActive(true);
        }
        if (profile3 != string.Empty) {
            profile3SelButton.SetActive(true);
        }
        if (profile4 != string.Empty) {
            profile4SelButton.SetActive(true);
        }
        if (profile5 != string.Empty) {
            profile5SelButton.SetActive(true);
        }
        if (profile1 != string.Empty) {
            profile1DelButton.SetActive(true);
        }
        if (profile2 != string.Empty) {
            profile2DelButton.SetActive(true);
        }
        if (profile3 != string.Empty) {
            profile3DelButton.SetActive(true);
        }
        if (profile4 != string.Empty) {
            profile4DelButton.SetActive(true);
        }
        if (profile5 != string.Empty) {
            profile5DelButton.SetActive(true);
        }
        // Because the slots are packed, a filled slot 5 means all five are taken. Adding is turned
        // off until one is deleted.
        if (profile5 == string.Empty) {
            addingField.interactable = true;
            addingButton.interactable = true;
        } else {
            addingField.interactable = false;
            addingButton.interactable = false;
        }
        // Center Cursor
        addingField.Select();
        // When AddProfile calls this, the name has already been copied into newName. Clearing the
        // input here does not change the name used later for the folder.
        addingField.text = string.Empty;
    }

    /// <summary>
    /// Reads the displayed text of the input. An empty name, or one that is not a single folder
    /// name inside the profile area, does nothing.
    /// </summary>
    public void AddProfile() {
        // The click plays before any check, so a rejected name still gives feedback. If a slot
        // gets the name, a folder with that name is then created under
        // Application.persistentDataPath in StreamingAssets. CreateDirectory does nothing if the
        // folder already exists.
        SoundButton.Instance.ButtonPlay();
        // The name comes from the Text component showing the typed text, not from
        // addingField.text, which Update checks.
        string newName = addingText.text;
        if (!SaveProfiles.IsFolderName(newName)) {
            return;
        }
        // The match is exact and case-sensitive, so "Ann" and "ann" can both exist. On a match the
        // input is focused again so the player can edit the name.
        if (newName == profile1 || newName == profile2 || newName == profile3 || newName == profile4 || newName == profile5) {
            // Select text
            addingField.ActivateInputField();
            addingField.Select();
            return;
        }
        // The first empty slot wins. With slots 1 and 2 filled, a new name goes to slot 3 and
        // becomes the selected profile.
        if (profile1 == string.Empty) {
            // Set to profile1 
            profile1 = newName;
            profile1Text.text = profile1;
            Config.Instance.profiles.Profile1 = newName;
            // UpdateUI shows the new row first. SelectProfile1 then sets which buttons can be used
            // and saves the config, which also stores the new slot name set just above.
            UpdateUI();
            SelectProfile1(true);
        } else if (profile2 == string.Empty) {
            // Set to profile2 
            profile2 = newName;
            profile2Text.text = profile2;
            Config.Instance.profiles.Profile2 = newName;
            UpdateUI();
            SelectProfile2(true);
        } else if (profile3 == string.Empty) {
            // Set to profile3 
            profile3 = newName;
            profile3Text.text = profile3;
            Config.Instance.profiles.Profile3 = newName;
            UpdateUI();
            SelectProfile3(true);
        } else if (profile4 == string.Empty) {
            // Set to profile4 
            profile4 = newName;
            profile4Text.text = profile4;
            Config.Instance.profiles.Profile4 = newName;
            UpdateUI();
            SelectProfile4(true);
        } else if (profile5 == string.Empty) {
            // Set to profile5 
            profile5 = newName;
            profile5Text.text = profile5;
            Config.Instance.profiles.Profile5 = newName;
            UpdateUI();
            SelectProfile5(true);
        }
        // Create new directory
        Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "./StreamingAssets/" + newName + "/"));
    }

    /// <summary>
    /// Only records which slot to delete and fills the popup. Nothing is removed until
    /// DeleteProfileConfirm runs. The name shown comes from the config, which the other methods
    /// keep equal to the local slot fields.
    /// </summary>
    public void DeleteProfileDialog(int id) {
        SoundButton.Instance.ButtonPlay();
        deletingProfile = id;
        if (id == 1) {
            popuptText.text = Localization.Instance.lang.textDeleteConfirm + Config.Instance.profiles.Profile1;
        } else if (id == 2) {
            popuptText.text = Localization.Instance.lang.textDeleteConfirm + Config.Instance.profiles.Profile2;
        } else if (id == 3) {
            popuptText.text = Localization.Instance.lang.textDeleteConfirm + Config.Instance.profiles.Profile3;
        } else if (id == 4) {
            popuptText.text = Localization.Instance.lang.textDeleteConfirm + Config.Instance.profiles.Profile4;
        } else if (id == 5) {
            popuptText.text = Localization.Instance.lang.textDeleteConfirm + Config.Instance.profiles.Profile5;
        }
        // The Yes and No labels are set on every opening, so they follow the current language.
        popuptYes.text = Localization.Instance.lang.textYes;
        popuptNo.text = Localization.Instance.lang.textNo;
        popupPanel.SetActive(true);
    }
    /// <summary>
    /// Runs the delete for the slot chosen in DeleteProfileDialog. A zero or an id outside 1 to 5
    /// matches no branch, and only the save and the popup closing happen.
    /// </summary>
    public void DeleteProfileConfirm() {
        SoundButton.Instance.ButtonPlay();
        if (deletingProfile == 1) {
            DeleteProfile1();
        }
        if (deletingProfile == 2) {
            DeleteProfile2();
        }
        if (deletingProfile == 3) {
            DeleteProfile3();
        }
        if (deletingProfile == 4) {
            DeleteProfile4();
        }
        if (deletingProfile == 5) {
            DeleteProfile5();
        }
        // This save covers deletions where no SelectProfile call ran, for example deleting slot 4
        // while slot 2 is selected. In that case the moved slot names would not be written
        // otherwise.
        Config.Instance.profiles.Save();
        // Resetting to zero stops a second confirm from deleting the slot that has moved into this
        // position.
        deletingProfile = 0;
        popupPanel.SetActive(false);
    }
    public void DeleteProfileCancel() {
        SoundButton.Instance.ButtonPlay();
        // Cancelling clears the pending slot, so a later confirm without a new dialog deletes
        // nothing.
        deletingProfile = 0;
        popupPanel.SetActive(false);
    }

    /// <summary>
    /// Deletes the profile in slot 1 and moves slots 2 to 5 down by one, leaving slot 5 empty.
    /// DeleteProfile2 to DeleteProfile5 follow the same pattern from their own slot onward.
    /// </summary>
    public void DeleteProfile1() {
        // Delete Directory
        if (Directory.Exists(Path.Combine(Application.persistentDataPath, "./StreamingAssets/" + profile1 + "/"))) {
            // The recursive delete removes the profile's folder and everything in it. The Exists
            // check skips this step when no folder was ever created.
            Directory.Delete(Path.Combine(Application.persistentDataPath, "./StreamingAssets/" + profile1 + "/"), true);
        }
        // Move profiles
        profile1 = profile2;
        profile2 = profile3;
        profile3 = profile4;
        profile4 = profile5;
        profile5 = string.Empty;
        // Save to Config
        Config.Instance.profiles.Profile1 = profile1;
        Config.Instance.profiles.Profile2 = profile2;
        Config.Instance.profiles.Profile3 = profile3;
        Config.Instance.profiles.Profile4 = profile4;
        Config.Instance.profiles.Profile5 = string.Empty;
        // Check selected profile active
        if (selectedProfile == 2) {
            // The selection follows the profile, not the slot number. With slots A, B, C and C
            // selected in slot 3, deleting slot 1 leaves B, C, and SelectProfile2 keeps C active.
            // Each SelectProfile call also saves the slot names just written.
            SelectProfile1(true);
        }
        if (selectedProfile == 3) {
            SelectProfile2(true);
        }
        if (selectedProfile == 4) {
            SelectProfile3(true);
        }
        if (selectedProfile == 5) {
            SelectProfile4(true);
        }
        // Called after the move so that the slot left empty at the end is hidden.
        UpdateUI();
    }
    /// <summary>
    /// Removes slot 2's folder, moves slots 3 to 5 down by one, and keeps the same profile selected
    /// if it was in a higher slot.
    /// </summary>
    public void DeleteProfile2() {
        if (Directory.Exists(Path.Combine(Application.persistentDataPath, "./StreamingAssets/" + profile2 + "/"))) {
            Directory.Delete(Path.Combine(Application.persistentDataPath, "./StreamingAssets/" + profile2 + "/"), true);
        }

        profile2 = profile3;
        profile3 = profile4;
        profile4 = profile5;
        profile5 = string.Empty;

        Config.Instance.profiles.Profile2 = profile2;
        Config.Instance.profiles.Profile3 = profile3;
        Config.Instance.profiles.Profile4 = profile4;
        Config.Instance.profiles.Profile5 = string.Empty;

        // A selection in slot 3 becomes slot 2 because that profile moved down. A selection in
        // slot 1 stays where it is.
        if (selectedProfile == 3) {
            SelectProfile2(true);
        }
        if (selectedProfile == 4) {
            SelectProfile3(true);
        }
        if (selectedProfile == 5) {
            SelectProfile4(true);
        }
        UpdateUI();
    }
    public void DeleteProfile3() {
        if (Directory.Exists(Path.Combine(Application.persistentDataPath, "./StreamingAssets/" + profile3 + "/"))) {
            Directory.Delete(Path.Combine(Application.persistentDataPath, "./StreamingAssets/" + profile3 + "/"), true);
        }

        profile3 = profile4;
        profile4 = profile5;
        profile5 = string.Empty;

        Config.Instance.profiles.Profile3 = profile3;
        Config.Instance.profiles.Profile4 = profile4;
        Config.Instance.profiles.Profile5 = string.Empty;

        // Only slots 4 and 5 move, so only a selection there needs to be adjusted.
        if (selectedProfile == 4) {
            SelectProfile3(true);
        }
        if (selectedProfile == 5) {
            SelectProfile4(true);
        }
        UpdateUI();
    }
    public void DeleteProfile4() {
        if (Directory.Exists(Path.Combine(Application.persistentDataPath, "./StreamingAssets/" + profile4 + "/"))) {
            Directory.Delete(Path.Combine(Application.persistentDataPath, "./StreamingAssets/" + profile4 + "/"), true);
        }

        profile4 = profile5;
        profile5 = string.Empty;

        Config.Instance.profiles.Profile4 = profile4;
        Config.Instance.profiles.Profile5 = string.Empty;

        // Only slot 5 moves down, into slot 4.
        if (selectedProfile == 5) {
            SelectProfile4(true);
        }
        UpdateUI();
    }
    /// <summary>
    /// Slot 5 is the last one, so nothing moves down. Only its folder and name are cleared.
    /// </summary>
    public void DeleteProfile5() {
        if (Directory.Exists(Path.Combine(Application.persistentDataPath, "./StreamingAssets/" + profile5 + "/"))) {
            Directory.Delete(Path.Combine(Application.persistentDataPath, "./StreamingAssets/" + profile5 + "/"), true);
        }

        profile5 = string.Empty;
        Config.Instance.profiles.Profile5 = string.Empty;
        // A selection in the now-empty slot 5 falls back to slot 1.
        if (selectedProfile == 5) {
            SelectProfile1(true);
        }
        UpdateUI();
    }

    /// <summary>
    /// Makes slot 1 the active profile. Pass false when the selection comes from code rather than a
    /// click, as Start does, so no sound plays.
    /// </summary>
    public void SelectProfile1(bool sound = true) {
        if (sound) {
            SoundButton.Instance.ButtonPlay();
        }
        selectedProfile = 1;
        // Stores both the index and the profile name, then saves at once, so the choice persists
        // even if the screen is left right away.
        Config.Instance.profiles.SelectedProfile = selectedProfile;
        Config.Instance.profiles.ProfileActive = profile1;
        Config.Instance.profiles.Save();
        // The selected slot's select button and delete button are turned off, so the active
        // profile cannot be deleted from this screen. The other slots' buttons are turned back on.
        profile1SelButton.GetComponent<Button>().interactable = false;
        profile2SelButton.GetComponent<Button>().interactable = true;
        profile3SelButton.GetComponent<Button>().interactable = true;
        profile4SelButton.GetComponent<Button>().interactable = true;
        profile5SelButton.GetComponent<Button>().interactable = true;
        profile1DelButton.GetComponent<Button>().interactable = false;
        profile2DelButton.GetComponent<Button>().interactable = true;
        profile3DelButton.GetComponent<Button>().interactable = true;
        profile4DelButton.GetComponent<Button>().interactable = true;
        profile5DelButton.GetComponent<Button>().interactable = true;
        // Only the selected slot's name field can be used, and the others are turned off.
        profile1Field.GetComponent<InputField>().interactable = true;
        profile2Field.GetComponent<InputField>().interactable = false;
        profile3Field.GetComponent<InputField>().interactable = false;
        profile4Field.GetComponent<InputField>().interactable = false;
        profile5Field.GetComponent<InputField>().interactable = false;
    }
    /// <summary>
    /// Same steps as SelectProfile1 for slot 2. Slot 2's buttons are off, and only its name field
    /// can be used.
    /// </summary>
    public void SelectProfile2(bool sound = true) {
        if (sound) {
            SoundButton.Instance.ButtonPlay();
        }
        selectedProfile = 2;
        Config.Instance.profiles.SelectedProfile = selectedProfile;
        Config.Instance.profiles.ProfileActive = profile2;
        Config.Instance.profiles.Save();
        profile1SelButton.GetComponent<Button>().interactable = true;
        profile2SelButton.GetComponent<Button>().interactable = false;
        profile3SelButton.GetComponent<Button>().interactable = true;
        profile4SelButton.GetComponent<Button>().interactable = true;
        profile5SelButton.GetComponent<Button>().interactable = true;
        profile1DelButton.GetComponent<Button>().interactable = true;
        profile2DelButton.GetComponent<Button>().interactable = false;
        profile3DelButton.GetComponent<Button>().interactable = true;
        profile4DelButton.GetComponent<Button>().interactable = true;
        profile5DelButton.GetComponent<Button>().interactable = true;
        profile1Field.GetComponent<InputField>().interactable = false;
        profile2Field.GetComponent<InputField>().interactable = true;
        profile3Field.GetComponent<InputField>().interactable = false;
        profile4Field.GetComponent<InputField>().interactable = false;
        profile5Field.GetComponent<InputField>().interactable = false;
    }
    /// <summary>
    /// Same steps for slot 3. The stored ProfileActive is the name in profile3 at the time of the
    /// call.
    /// </summary>
    public void SelectProfile3(bool sound = true) {
        if (sound) {
            SoundButton.Instance.ButtonPlay();
        }
        selectedProfile = 3;
        Config.Instance.profiles.SelectedProfile = selectedProfile;
        Config.Instance.profiles.ProfileActive = profile3;
        Config.Instance.profiles.Save();
        profile1SelButton.GetComponent<Button>().interactable = true;
        profile2SelButton.GetComponent<Button>().interactable = true;
        profile3SelButton.GetComponent<Button>().interactable = false;
        profile4SelButton.GetComponent<Button>().interactable = true;
        profile5SelButton.GetComponent<Button>().interactable = true;
        profile1DelButton.GetComponent<Button>().interactable = true;
        profile2DelButton.GetComponent<Button>().interactable = true;
        profile3DelButton.GetComponent<Button>().interactable = false;
        profile4DelButton.GetComponent<Button>().interactable = true;
        profile5DelButton.GetComponent<Button>().interactable = true;
        profile1Field.GetComponent<InputField>().interactable = false;
        profile2Field.GetComponent<InputField>().interactable = false;
        profile3Field.GetComponent<InputField>().interactable = true;
        profile4Field.GetComponent<InputField>().interactable = false;
        profile5Field.GetComponent<InputField>().interactable = false;
    }
    /// <summary>
    /// Same steps for slot 4. DeleteProfile5 calls it when the selected profile moves down from
    /// slot 5.
    /// </summary>
    public void SelectProfile4(bool sound = true) {
        if (sound) {
            SoundButton.Instance.ButtonPlay();
        }
        selectedProfile = 4;
        Config.Instance.profiles.SelectedProfile = selectedProfile;
        Config.Instance.profiles.ProfileActive = profile4;
        Config.Instance.profiles.Save();
        profile1SelButton.GetComponent<Button>().interactable = true;
        profile2SelButton.GetComponent<Button>().interactable = true;
        profile3SelButton.GetComponent<Button>().interactable = true;
        profile4SelButton.GetComponent<Button>().interactable = false;
        profile5SelButton.GetComponent<Button>().interactable = true;
        profile1DelButton.GetComponent<Button>().interactable = true;
        profile2DelButton.GetComponent<Button>().interactable = true;
        profile3DelButton.GetComponent<Button>().interactable = true;
        profile4DelButton.GetComponent<Button>().interactable = false;
        profile5DelButton.GetComponent<Button>().interactable = true;
        profile1Field.GetComponent<InputField>().interactable = false;
        profile2Field.GetComponent<InputField>().interactable = false;
        profile3Field.GetComponent<InputField>().interactable = false;
        profile4Field.GetComponent<InputField>().interactable = true;
        profile5Field.GetComponent<InputField>().interactable = false;
    }
    /// <summary>
    /// Same steps for slot 5. It only runs when slot 5 holds a name, through Start or through
    /// AddProfile filling the last free slot.
    /// </summary>
    public void SelectProfile5(bool sound = true) {
        if (sound) {
            SoundButton.Instance.ButtonPlay();
        }
        selectedProfile = 5;
        Config.Instance.profiles.SelectedProfile = selectedProfile;
        Config.Instance.profiles.ProfileActive = profile5;
        Config.Instance.profiles.Save();
        profile1SelButton.GetComponent<Button>().interactable = true;
        profile2SelButton.GetComponent<Button>().interactable = true;
        profile3SelButton.GetComponent<Button>().interactable = true;
        profile4SelButton.GetComponent<Button>().interactable = true;
        profile5SelButton.GetComponent<Button>().interactable = false;
        profile1DelButton.GetComponent<Button>().interactable = true;
        profile2DelButton.GetComponent<Button>().interactable = true;
        profile3DelButton.GetComponent<Button>().interactable = true;
        profile4DelButton.GetComponent<Button>().interactable = true;
        profile5DelButton.GetComponent<Button>().interactable = false;
        profile1Field.GetComponent<InputField>().interactable = false;
        profile2Field.GetComponent<InputField>().interactable = false;
        profile3Field.GetComponent<InputField>().interactable = false;
        profile4Field.GetComponent<InputField>().interactable = false;
        profile5Field.GetComponent<InputField>().interactable = true;
    }
}
