/*
 * Draws the live state of program and preview sources, keys, transitions, macros, device
 * categories and a paged menu onto Stream Deck buttons. SetButtonStates walks a table that maps
 * command keys to button contexts, splits each key into a command and a value, and picks an image
 * and a title for every context. It reads the current State, PanelState, menu and device lists
 * from the StateManager. Helpers build image paths from a naming pattern in which a colour word
 * (Grey, Green, Orange, Red) is part of the file name, and they swap that word to show selection
 * or activity. Every image goes through SetButtonImage, whose static per-context cache stops
 * unchanged images from being resent until ClearImgCache empties it. Titles are always sent, after
 * GetButtonTitleString wraps them into at most three short lines.
 */
using Microsoft.Extensions.Logging;
using StreamDeckLib;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace GalveRia
{
    /// <summary>
    /// Holds no per-instance state. Its only field is the static image cache, so every instance
    /// shares what has already been sent to each context.
    /// </summary>
    public class ButtonManager
    {
        /// <summary>
        /// Path fragments matched with Contains against ButtonItem.BtnImgName to classify menu
        /// items. The order of the checks in GetButtonItemAttributes depends on these values
        /// overlapping.
        /// </summary>
        private const string effectsPath = @"btnimages/defaults/transitions";
        private const string prevPath = @"btnimages/defaults/prev";
        private const string nextPath = @"btnimages/defaults/next";
        private const string upPath = @"btnimages/defaults/up";
        private const string enterPath = @"btnimages/defaults/enter";
        private const string controlsPath = @"btnimages/defaults/controls";
        private const string numberPath = @"btnimages/defaults/numbers";
        /// <summary>
        /// Contains numberPath as a prefix, so any name that matches this constant also matches
        /// numberPath. This is why it has to be tested first.
        /// </summary>
        private const string numericPath = @"btnimages/defaults/numbers/numbers";
        /// <summary>
        /// Seven-character marker put in front of a title to flag a selected item.
        /// GetButtonTitleString removes it, wraps the rest and puts the marker back as a separate
        /// first and last line. Its length equals the seven-character wrap width.
        /// </summary>
        private const string selectedBtnString = "=======";
        /// <summary>
        /// Maps a button context to the image path last sent to it. The map is static and is never
        /// trimmed except by ClearImgCache, so an entry stays after its button goes away.
        /// </summary>
        private static Dictionary<string, string> curImgTable = new Dictionary<string, string>();

        /// <summary>
        /// contextTable keys have the form "&lt;command number&gt;~&lt;value&gt;", and each key
        /// maps to every button context bound to that command and value. stateChange limits which
        /// kinds of button are redrawn (see the comment below). DO_CUT, SET_ME2_NAMES_SRC and
        /// FLEX_BTN_PRESSED are redrawn on any value, and the Auto title is set on any value.
        /// Commands without a case are skipped.
        /// </summary>
        public void SetButtonStates(ConnectionManager Manager, StateManager stateManager, Dictionary<string, List<string>> contextTable, int stateChange)
        {
            try
            {
                // Read once, so every button in one pass is drawn from the same snapshot. Each
                // case still checks it for null and falls back to the inactive look when it is
                // missing.
                State curState = stateManager.GetCurState();

                // stateChange: 1 = sources only, 2 = panel only, 3 = both
                // Update all buttons for this context
                foreach (string btnKey in contextTable.Keys)
                {
                    // Keys that have no "~" or have no numeric prefix decode to SET_PROGRAM_SOURCE
                    // with value "0". A malformed key is therefore drawn as a program button
                    // rather than skipped.
                    Commands btnType = GetButtonType(btnKey);
                    string val = GetButtonValue(btnKey);
                    // iterate through all buttons with these commands
                    foreach (string context in contextTable[btnKey])
                    {
                        // Errors are caught per context, so one failing button is logged and the
                        // rest of the table is still updated.
                        try
                        {
                            switch (btnType)
                            {
                                case Commands.SET_PROGRAM_SOURCE:
                                    if (stateChange == 1 || stateChange == 3)
                                    {
                                        // Source changed - update program button
                                        if (curState != null && curState.ProgramSource.ToString().Equals(val))
                                        {
                                            SetButtonImage(Manager, context, @"images/buttons/bus/Prog_RedG_Button.png");
                                        }
                                        else
                                        {
                                            SetButtonImage(Manager, context, @"images/buttons/bus/Prog_GreyG_Button.png");
                                        }

                                        // The title is refreshed together with the image because
                                        // the name of a source can change while its position stays
                                        // the same.
                                        UpdateSourceButtonText(Manager, stateManager, context, val);
                                    }
                                    break;
                                case Commands.SET_PREVIEW_SOURCE:
                                    if (stateChange == 1 || stateChange == 3)
                                    {
                                        // Only the button whose value equals the preview source is
                                        // lit. It turns red while a transition is running, because
                                        // the preview source is then also going on air, and orange
                                        // otherwise.
                                        if (curState != null && curState.PreviewSource.ToString().Equals(val))
                                        {
                                            if (curState.TransitionStarted > 0)
                                            {
                                                SetButtonImage(Manager, context, @"images/buttons/bus/Prev_RedG_Button.png");
                                            }
                                            else
                                            {
                                                SetButtonImage(Manager, context, @"images/buttons/bus/Prev_OrangeG_Button.png");
                                            }
                                        }
                                        else
                                        {
                                            SetButtonImage(Manager, context, @"images/buttons/bus/Prev_GreyG_Button.png");
                                        }

                                        UpdateSourceButtonText(Manager, stateManager, context, val);
                                    }
                                    break;
                                case Commands.TOGGLE_OVERLAY1:
                                    if (stateChange == 1 || stateChange == 3)
                                    {
                                        UpdateKeyState(Manager, stateManager, context, 1);
                                    }
                                    break;
                                case Commands.TOGGLE_OVERLAY2:
                                    if (stateChange == 1 || stateChange == 3)
                                    {
                                        UpdateKeyState(Manager, stateManager, context, 2);
                                    }
                                    break;
                                case Commands.TOGGLE_OVERLAY3:
                                    if (stateChange == 1 || stateChange == 3)
                                    {
                                        UpdateKeyState(Manager, stateManager, context, 3);
                                    }
                                    break;
                                case Commands.TOGGLE_OVERLAY4:
                                    if (stateChange == 1 || stateChange == 3)
                                    {
                                        UpdateKeyState(Manager, stateManager, context, 4);
                                    }
                                    break;
                                case Commands.TOGGLE_OVERLAY5:
                                    if (stateChange == 1 || stateChange == 3)
                                    {
                                        UpdateKeyState(Manager, stateManager, context, 5);
                                    }
                                    break;
                                case Commands.TOGGLE_OVERLAY6:
                                    if (stateChange == 1 || stateChange == 3)
                                    {
                                        UpdateKeyState(Manager, stateManager, context, 6);
                                    }
                                    break;
                                case Commands.DO_CUT:
                                    // Always set to the grey image. The cut has no lasting state
                                    // to show.
                                    SetButtonImage(Manager, context, @"images/buttons/transition/Cut_Button_Grey.png");
                                    break;
                                case Commands.DO_AUTO_TRANSITION:
                                    // Sent on every pass, even when stateChange is 2, because
                                    // titles are not cached and the button could otherwise keep a
                                    // stale title.
                                    SetButtonTitle(Manager, context, "Auto");
                                    if (stateChange == 1 || stateChange == 3)
                                    {
                                        if (curState != null && curState.TransitionStarted > 0)
                                        {
                                            SetButtonImage(Manager, context, @"images/buttons/transition/Transition_Red_Button.png");
                                        }
                                        else
                                        {
                                            SetButtonImage(Manager, context, @"images/buttons/transition/Transition_Grey_Button.png");
                                        }
                                    }
                                    break;
                                case Commands.ME2_FTB_BTN_PRESSED:
                                    if (stateChange == 1 || stateChange == 3)
                                    {
                                        // Any positive FadeToBlack value counts as active, so the
                                        // button is red for as long as the fade is running or
                                        // held.
                                        if (curState != null && curState.FadeToBlack > 0)
                                        {
                                            SetButtonImage(Manager, context, @"images/buttons/transition/FTB_Button_Red.png");
                                        }
                                        else
                                        {
                                            SetButtonImage(Manager, context, @"images/buttons/transition/FTB_Button_Grey.png");
                                        }
                                    }
                                    break;
                                case Commands.MIX_BTN_PRESSED:
                                    if (stateChange == 1 || stateChange == 3)
                                    {
                                        // true marks the Mix button and false the Effect button.
                                        // The two share one drawing routine, which lights
                                        // whichever one matches State.MixOn.
                                        UpdateMixFXButton(Manager, curState, context, true);
                                    }
                                    break;
                                case Commands.EFFECT_BTN_PRESSED:
                                    if (stateChange == 1 || stateChange == 3)
                                    {
                                        UpdateMixFXButton(Manager, curState, context, false);
                                    }
                                    break;
                                case Commands.SET_ME2_NAMES_SRC:
                                    // Drawn on every pass whatever stateChange is, because the
                                    // memory list is read fresh from the StateManager each time.
                                    UpdateMacroNames(Manager, stateManager, context, val);
                                    break;
                                case Commands.SET_DEVICE_SELECTION:
                                    if (stateChange == 2 || stateChange == 3)
                                    {
                                        // Redrawn only for panel changes (2 or 3), since category
                                        // selection is stored in the PanelState and not in the
                                        // source state.
                                        UpdateDeviceButton(Manager, stateManager, context, val);
                                    }
                                    break;
                                case Commands.FLEX_BTN_PRESSED:
                                    // Also drawn whatever stateChange is. The menu page and the
                                    // selection come from the StateManager at call time.
                                    UpdatePixPad(Manager, stateManager, context, val);
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // The null-conditional on InnerException keeps the log call from
                            // throwing when there is no inner exception, so the message still goes
                            // out.
                            Manager.LogMessageAsync(context, "Error updating button " + btnType.ToString() + ": " + ex.Message + "\nInner exception: " + ex.InnerException?.Message + "\n" + ex.StackTrace);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached only when something outside the per-context block fails, such as reading
                // the state or decoding a key. The log has no context, and every button after the
                // failure is skipped for this pass.
                Manager.LogMessageAsync("", "Error updating buttons: " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The value "100" is a fixed label, "ME 1". Any other value is matched against the
        /// DevPosition of each source device. For example, value "3" with a device at position 3
        /// whose ItemName is a path ending in "intro.mov" gives "3: intro". After wrapping at seven
        /// characters it is shown as "3: intr" and "o" on two lines.
        /// </summary>
        private void UpdateSourceButtonText(ConnectionManager Manager, StateManager stateManager, string context, string buttonVal)
        {
            bool found_val = false;

            List<Device> srcList = stateManager.GetSrcDeviceList();
            if (buttonVal.Equals("100"))
            {
                SetButtonTitle(Manager, context, "ME 1");
                found_val = true;
            }
            else
            {
                // Stops at the first device with a matching position. A match with an empty
                // ItemName still ends the search and leaves found_val false, so the plain number
                // is shown.
                foreach (Device srcDev in srcList)
                {
                    if (srcDev != null && srcDev.DevPosition.ToString().Equals(buttonVal))
                    {
                        if (srcDev.ItemName.Length > 0)
                        {
                            SetButtonTitle(Manager, context, buttonVal + ": " + Path.GetFileNameWithoutExtension(srcDev.ItemName));
                            found_val = true;
                        }
                        break;
                    }
                }
            }

            if (!found_val)
            {
                // The trailing newline is part of the title text. It also adds one to the length
                // that GetButtonTitleString uses when deciding to wrap.
                SetButtonTitle(Manager, context, buttonVal + "\n");
            }
        }

        /// <summary>
        /// The image name is chosen first (Mix_Button or FX_Button2), and then a colour suffix is
        /// added. The title is always cleared because the name is drawn inside the image.
        /// </summary>
        private void UpdateMixFXButton(ConnectionManager Manager, State state, string context, bool mix)
        {
            string imageName = "Mix_Button";
            SetButtonTitle(Manager, context, "");
            if (!mix)
            {
                imageName = "FX_Button2";
            }
            if (state != null)
            {
                // A button is lit when MixOn equals the mix flag, so exactly one of the pair is
                // highlighted. The lit one is red while a transition is running and orange
                // otherwise.
                if (state.MixOn == mix)
                {
                    if (state.TransitionStarted > 0)
                    {
                        SetButtonImage(Manager, context, @"images/buttons/transition/" + imageName + "_Red.png");
                    }
                    else
                    {
                        SetButtonImage(Manager, context, @"images/buttons/transition/" + imageName + "_Orange.png");
                    }
                }
                else
                {
                    SetButtonImage(Manager, context, @"images/buttons/transition/" + imageName + "_Grey.png");
                }
            }
            else
            {
                SetButtonImage(Manager, context, @"images/buttons/transition/" + imageName + "_Grey.png");
            }
        }

        /// <summary>
        /// Draws one key of a 12-key page of the flex menu. The starting title and image are a
        /// blank green button, which is what shows when nothing on the page matches. The title and
        /// image are sent after the try block, so they are set even if the lookup failed partway.
        /// </summary>
        private void UpdatePixPad(ConnectionManager Manager, StateManager stateManager, string context, string val)
        {
            int btnVal = -1;
            string img = @"images/buttons/Green_Gradient_Button.png";
            string title = "";
            Manager.LogMessageAsync(context, "Updating PixPad button " + val);
            try
            {
                if (int.TryParse(val, out btnVal))
                {
                    ArrayList curMenu = stateManager.GetCurMenu();
                    PanelState panelState = stateManager.GetCurPanelState();
                    if (panelState != null)
                    {
                        // The page level from GetFlexLevel(1) picks which group of twelve menu
                        // entries this page shows.
                        int curLevel = panelState.GetFlexLevel(1);
                        // Changes the one-based key value into a zero-based menu index on the
                        // current page. For example, key 3 on level 2 gives 3 + 24 - 1 = 26.
                        int btnNum = btnVal + (curLevel * 12) - 1;
                        // Searches the whole menu and does not stop at a match. If several items
                        // share a MenuIndex, the last one wins.
                        for (int i = 0; i < curMenu.Count; i++)
                        {
                            // Every entry in the menu is cast to ButtonItem. An entry of any other
                            // type throws, and the error is logged by the catch below while the
                            // default blank button is still drawn.
                            ButtonItem item = (ButtonItem)curMenu[i];
                            if (item != null && item.MenuIndex == btnNum)
                            {
                                // GetFlexSelected returns a one-based position, so it is compared
                                // with btnNum + 1. For example, a selection of 27 lights menu
                                // index 26.
                                if (panelState.GetFlexSelected(1) == btnNum + 1) // flex selected
                                {
                                    img = @"images/buttons/Red_Gradient_Button.png";
                                }
                                else
                                {
                                    img = @"images/buttons/Green_Gradient_Button.png";
                                }

                                // determine title - if it's a device, try to get the device icon

                                if (curMenu[i] is Device)
                                {
                                    Device device = (Device)curMenu[i];
                                    // Devices first try a thumbnail picture taken from their media
                                    // file. GetDeviceAttributes falls back to the ordinary item
                                    // look when no thumbnail is found, and it replaces both the
                                    // title and the image chosen above.
                                    GetDeviceAttributes(device, panelState.GetFlexSelected(1) == btnNum + 1, out title, out img, Manager, context);
                                    Manager.LogMessageAsync(context, "Got device attributes: " + title + "," + img);
                                }
                                else
                                {
                                    GetButtonItemAttributes(item, panelState.GetFlexSelected(1) == btnNum + 1, out title, out img);
                                }
                            }
                        }
                    }
                    else
                    {
                        Manager.LogMessageAsync(context, "Panel state is null: " + val);
                    }
                }
                else
                {
                    Manager.LogMessageAsync(context, "Could not convert to integer: " + val);
                }
            }
            catch (Exception ex)
            {
                Manager.LogMessageAsync(context, "Error updating PixPad button " + val + ": " + ex.Message + "\nInner exception: " + ex.InnerException?.Message + "\n" + ex.StackTrace);
            }
            
            Manager.LogMessageAsync(context, "Setting PixPad button " + val + ": " + title + "," + img);
            SetButtonTitle(Manager, context, title);
            SetButtonImage(Manager, context, img);
        }

        /// <summary>
        /// With a thumbnail, the button shows the picture and its file name, and a selected device
        /// gets the marker prefix in its title instead of a red image. Without one, it gets the
        /// same look as any menu item, with any extension removed from the title.
        /// </summary>
        private void GetDeviceAttributes(Device device, bool selected, out string btnText, out string btnImg, ConnectionManager Manager, string context)
        {
            btnText = Path.GetFileNameWithoutExtension(device.ItemName);

            // set default the icon here
            // look for image
            if (selected)
            {
                btnImg = @"images/buttons/Red_Gradient_Button.png";
            }
            else
            {
                btnImg = @"images/buttons/Green_Gradient_Button.png";
            }

            // Returns string.Empty when there is no thumbnail or the lookup fails, so the
            // comparison below is the only test for a hit.
            string snapshot = GetImageThumbnail(device.ItemName, Manager, context);
            if (!snapshot.Equals(string.Empty))
            {
                btnText = Path.GetFileNameWithoutExtension(snapshot);
                btnImg = snapshot;
                if (selected)
                {
                    btnText = selectedBtnString + btnText;
                }
            }
            else
            {
                GetButtonItemAttributes(device, selected, out btnText, out btnImg);
                // Removes an extension from the item's title, so a file-based item name such as
                // "intro.mov" is shown as "intro".
                btnText = Path.GetFileNameWithoutExtension(btnText);
            }
        }

        /// <summary>
        /// Sorts an item by which default path its BtnImgName contains. Transition effects get
        /// their name as the title. Navigation and number items get a fixed image with no title.
        /// Everything else uses ItemName as the title and a background chosen by GetBackgroundImg.
        /// The fixed navigation images are always green; selection does not change them.
        /// </summary>
        private void GetButtonItemAttributes(ButtonItem buttonItem, bool selected, out string btnText, out string btnImg)
        {
            bool customButtonImg = false;

            // try to set the title/icon based on the type of device
            btnImg = @"images/buttons/Green_Gradient_Button.png";
            // Index of the last "/". When there is none it is -1, so Substring(imgIndex + 1) gives
            // the whole name.
            int imgIndex = buttonItem.BtnImgName.LastIndexOf("/");
            if (buttonItem.BtnImgName.Contains(effectsPath))
            {
                // Uses the last part of the path as the effect name. For example,
                // ".../transitions/Fx Wipe" gives "Fx Wipe".
                btnText = buttonItem.BtnImgName.Substring(imgIndex + 1);
                if (selected)
                {
                    btnText = selectedBtnString + btnText;
                }
            }
            else if (buttonItem.BtnImgName.Contains(prevPath))
            {
                btnImg = @"images/buttons/pixpad/navigation/Back_Arrow_Green_Button.png";
                btnText = "";
                customButtonImg = true;
            }
            else if (buttonItem.BtnImgName.Contains(nextPath))
            {
                btnImg = @"images/buttons/pixpad/navigation/Next_Arrow_Green_Button.png";
                btnText = "";
                customButtonImg = true;
            }
            else if (buttonItem.BtnImgName.Contains(upPath))
            {
                btnImg = @"images/buttons/pixpad/navigation/Up_Arrow_Green_Button.png";
                btnText = "";
                customButtonImg = true;
            }
            else if (buttonItem.BtnImgName.Contains(numericPath))
            {
                btnImg = @"images/buttons/pixpad/navigation/Numeric_Green_Button.png";
                btnText = "";
                customButtonImg = true;
            }
            else if (buttonItem.BtnImgName.Contains(numberPath))
            {
                // The last part of the path chooses a digit image. For example, ".../numbers/5"
                // gives "images/buttons/pixpad/numbers/5_Green_Button.png".
                btnImg = @"images/buttons/pixpad/numbers/" + buttonItem.BtnImgName.Substring(imgIndex + 1) + "_Green_Button.png";
                btnText = "";
                customButtonImg = true;
            }
            else if (buttonItem.BtnImgName.Contains(enterPath))
            {
                btnImg = @"images/buttons/pixpad/navigation/Enter_Arrow_Green_Button.png";
                btnText = "";
                customButtonImg = true;
            }
            else if (buttonItem.BtnImgName.Contains(controlsPath))
            {
                btnImg = @"images/buttons/pixpad/navigation/Controls_Green_Button.png";
                btnText = "";
                customButtonImg = true;
            }
            else
            {
                // Line breaks become spaces so that GetButtonTitleString controls where lines
                // break.
                btnText = buttonItem.ItemName.Replace("\n", " ").Replace("\r", " ");
            }

            if (!customButtonImg)
            {
                btnImg = GetBackgroundImg(buttonItem, selected);
            }
        }

        /// <summary>
        /// Each check below is a separate if, so when a name matches more than one pattern the last
        /// match decides the icon. An empty result falls back to the plain green gradient. The
        /// Green-to-Red swap at the end marks selection and works only on paths that contain the
        /// word Green.
        /// </summary>
        private string GetBackgroundImg(ButtonItem buttonItem, bool selected)
        {
            // set default the icon here
            // look for image
            string img = @"images/buttons/";
            string src = "";
            if (buttonItem.BtnImgName.Contains(effectsPath) || buttonItem.BtnImgName.Contains(@"btnimages/defaults/transadjust"))
            {
                // try to find way to associated image
                string nickname = Path.GetFileName(buttonItem.BtnImgName);
                // Only effect names that start with "Fx " look for a picture of their own. The
                // picture path is relative, so File.Exists resolves it against the process's
                // current directory. For example, "Fx Wipe" is looked up as "images/effects/Fx
                // Wipe.jpg".
                if (nickname.StartsWith("Fx "))
                {
                    src = @"images/effects/" + nickname + ".jpg";
                    if (!File.Exists(src))
                    {
                        src = img + @"icons/Effects_Button_Green.png";
                    }
                }
                else
                {
                    src = img + @"icons/Effects_Button_Green.png";
                }
            }
            if (buttonItem.BtnImgName.Contains(@"btnimages/defaults/memories/quickmems"))
            {
                src = img + @"icons/Macro_Button_Green.png";
            }
            if (buttonItem.BtnImgName.Contains(@"btnimages/defaults/clip"))
            {
                src = img + @"icons/Clip_Button_Green.png";
            }
            if (buttonItem.BtnImgName.Contains(@"btnimages/defaults/cg"))
            {
                src = img + @"icons/CG_Button_Green.png";
            }
            if (buttonItem.BtnImgName.Contains(@"btnimages/defaults/stills"))
            {
                src = img + @"icons/Still_Button_Green.png";
            }
            if (buttonItem.BtnImgName.Contains(@"btnimages/defaults/animation"))
            {
                src = img + @"icons/Animation_Button_Green.png";
            }
            if (buttonItem.BtnImgName.Contains(@"btnimages/defaults/logos"))
            {
                src = img + @"icons/Logo_Button_Green.png";
            }
            if (buttonItem.BtnImgName.Contains(@"btnimages/defaults/cam") || buttonItem.BtnImgName.Contains(@"btnimages/plugins/PTPlugin") || buttonItem.BtnImgName.Contains(@"btnimages/plugins/presetbuttons"))
            {
                src = img + @"icons/Camera_Button_Green.png";
                // Preset buttons prefer their own thumbnail when that file exists. If not, they
                // keep the camera icon set just above.
                if (buttonItem.BtnImgName.Contains(@"btnimages/plugins/presetbuttons"))
                {
                    if (File.Exists(buttonItem.ThumbnailImg))
                    {
                        src = buttonItem.ThumbnailImg;
                    }
                }
            }

            // Checks both slash styles for this plugin, because Contains matches characters
            // literally and does not treat "/" and "\" as the same.
            if (buttonItem.BtnImgName.Contains(@"btnimages/plugins/ddr") || buttonItem.BtnImgName.Contains(@"btnimages/plugins/omneon") || buttonItem.BtnImgName.Contains(@"btnimages\plugins\omneon"))
            {
                src = @"images/buttons/icons/Video_Server_Button_Green.png";
            }
            if (buttonItem.BtnImgName.Contains(@"btnimages/plugins/dvr"))
            {
                src = @"images/buttons/icons/Tape_Button_Green.png";
            }
            // ViewCast items get the encoder icon only when they have a real name. An empty name
            // or a single space keeps whatever an earlier check set, or the default.
            if (buttonItem.BtnImgName.Contains(@"btnimages/plugins/ViewCast") && buttonItem.ItemName.Length > 0 && !buttonItem.ItemName.Equals(" "))
            {
                src = @"images/buttons/icons/Encoder_Button_Green.png";
            }
            if (buttonItem.BtnImgName.Contains(@"btnimages/plugins/KiPro"))
            {
                src = @"images/buttons/icons/KiPro_Button_Green.png";
            }
            if (buttonItem.BtnImgName.Contains(@"btnimages/plugins/timer"))
            {
                src = @"images/buttons/icons/Timer_Button_Green.png";
            }
            if (buttonItem.BtnImgName.Contains(@"btnimages/plugins/Encoder"))
            {
                src = @"images/buttons/icons/Streamer_Button_Green.png";
            }
            if (buttonItem.BtnImgName.Contains(@"btnimages/plugins/Recorder"))
            {
                src = @"images/buttons/icons/Recorder_Button_Green.png";
            }
            if (buttonItem.BtnImgName.Contains(@"btnimages/defaults/key") || buttonItem.BtnImgName.Contains(@"btnimages/defaults/dve"))
            {
                src = @"images/buttons/icons/Key_Button_Green.png";
            }
            if (buttonItem.BtnImgName.Contains(@"btnimages/defaults/aux"))
            {
                src = @"images/buttons/icons/Aux_Button_Green.png";
            }
            if (buttonItem.BtnImgName.Contains(@"btnimages/defaults/chroma") || buttonItem.BtnImgName.Contains(@"btnimages/defaults/source") || buttonItem.BtnImgName.Contains(@"btnimages/defaults/virtualsets") || buttonItem.BtnImgName.Contains(@"aspectcontrols") || buttonItem.BtnImgName.Contains(@"Aspect Controls"))
            {
                src = @"images/buttons/icons/ClearKey_Button_Green.png";
            }

            if (src.Length == 0)
                src = @"images/buttons/Green_Gradient_Button.png";

            if (selected)
                src = src.Replace("Green", "Red");

            return src;
        }

        /// <summary>
        /// Gives the label for a wildcard category key. Keys 1–3 start as "Device 1"–"Device 3",
        /// and keys 13–15 start as "Device 4"–"Device 6"; for example, 14 - 9 = 5 gives "Device 5".
        /// A known BtnImgName on the item then replaces this with a fixed label, and "_L" variants
        /// get the same label as the plain name. Other key numbers keep "Device".
        /// </summary>
        private string GetWildcardText(ButtonItem buttonItem, int num)
        {
            // try to get string from device
            string wcString = "Device";
            switch (num)
            {
                case 1:
                case 2:
                case 3:
                    wcString = "Device " + num.ToString();
                    break;
                case 13:
                case 14:
                case 15:
                    wcString = "Device " + (num - 9).ToString();
                    break;
            }

            if (buttonItem != null)
            {
                // Matches the exact string. The category names in these cases contain two spaces
                // before "CH", and any other spelling falls through and keeps the device label.
                switch (buttonItem.BtnImgName)
                {
                    case "btnimages/defaults/CG  CH1":
                    case "btnimages/defaults/CG  CH1_L":
                        wcString = "CG\n1";
                        break;
                    case "btnimages/defaults/CG  CH2":
                    case "btnimages/defaults/CG  CH2_L":
                        wcString = "CG\n2";
                        break;
                    case "btnimages/defaults/Stills  CH1":
                    case "btnimages/defaults/Stills  CH1_L":
                        wcString = "Stills 1";
                        break;
                    case "btnimages/defaults/Stills  CH2":
                    case "btnimages/defaults/Stills  CH2_L":
                        wcString = "Stills 2";
                        break;
                    case "btnimages/defaults/Clips  CH1":
                    case "btnimages/defaults/Clips  CH1_L":
                        wcString = "Clips\n1";
                        break;
                    case "btnimages/defaults/Clips  CH2":
                    case "btnimages/defaults/Clips  CH2_L":
                        wcString = "Clips\n2";
                        break;
                    case "btnimages/defaults/Logo  CH1":
                    case "btnimages/defaults/Anim  CH1":
                    case "btnimages/defaults/Logo  CH1_L":
                    case "btnimages/defaults/Anim  CH1_L":
                        wcString = "Logos\n1";
                        break;
                    case "btnimages/defaults/Logo  CH2":
                    case "btnimages/defaults/Anim  CH2":
                    case "btnimages/defaults/Logo  CH2_L":
                    case "btnimages/defaults/Anim  CH2_L":
                        wcString = "Logos\n2";
                        break;
                    case "btnimages/plugins/DeckControl/Deck Control":
                    case "btnimages/plugins/DeckControl/Deck Control_L":
                        wcString = "Deck Control";
                        break;
                    case "btnimages/plugins/ddr/ExDDR":
                    case "btnimages/plugins/ddr/ExDDR_L":
                        wcString = "DDR";
                        break;
                    case "btnimages/plugins/encoder/device":
                    case "btnimages/plugins/encoder/device_L":
                        wcString = "Stream";
                        break;
                    case "btnimages/plugins/PTPlugin/Sony":
                    case "btnimages/plugins/PTPlugin/Sony_L":
                        wcString = "Sony";
                        break;
                    case "btnimages/plugins/PTPlugin/Panasonic":
                    case "btnimages/plugins/PTPlugin/Panasonic_L":
                        wcString = "Panasonic";
                        break;
                    case "btnimages/plugins/PTPlugin/Telemetrics":
                    case "btnimages/plugins/PTPlugin/Telemetrics_L":
                        wcString = "Telemetrics";
                        break;
                    case "btnimages/plugins/PTPlugin/Hitachi":
                    case "btnimages/plugins/PTPlugin/Hitachi_L":
                        wcString = "Hitachi";
                        break;
                    case "btnimages/plugins/recorder/device":
                    case "btnimages/plugins/recorder/device_L":
                        wcString = "Record";
                        break;
                    case "btnimages/plugins/timer/timer":
                    case "btnimages/plugins/timer/timer_L":
                        wcString = "Timer";
                        break;
                    case "btnimages/plugins/ViewCast/ViewCast":
                    case "btnimages/plugins/ViewCast/ViewCast_L":
                        wcString = "ViewCast";
                        break;
                }
            }
            return wcString;
        }
        /// <summary>
        /// Picks the grey icon for a category item. Items with no image name, or the name
        /// "btnimages/empty", are matched on ItemName, and an unmatched name there returns "".
        /// Items with an image name are matched exactly and fall back to the grey gradient. Grey is
        /// used so UpdateDeviceButton can recolour the path by replacing "Grey".
        /// </summary>
        private string GetCategoryImg(ButtonItem buttonItem)
        {
            // set default the icon here
            // look for image
            string img = @"images/buttons/";
            string src = "";
            string buttonImgName = buttonItem.BtnImgName;
            if (buttonImgName.Length == 0 || buttonImgName.Equals("btnimages/empty"))
            {
                switch (buttonItem.ItemName)
                {
                    case "Title":
                        src = img + @"devices/CG1_Grey_Button.png";
                        break;
                    case "CG 2":
                        src = img + @"devices/CG2_Grey_Button.png";
                        break;
                    case "Still":
                        src = img + @"devices/Still1_Grey_Button.png";
                        break;
                    case "Stills 2":
                        src = img + @"devices/Still2_Grey_Button.png";
                        break;
                    case "Clip":
                        src = img + @"devices/Clip1_Grey_Button.png";
                        break;
                    case "Clips 2":
                        src = img + @"devices/Clip2_Grey_Button.png";
                        break;
                    case "Logo":
                    case "Anim":
                        src = img + @"devices/Logo1_Grey_Button.png";
                        break;
                    case "Logo 2":
                    case "Anim 2":
                        src = img + @"devices/Logo2_Grey_Button.png";
                        break;
                    case "Memory":
                        // This path contains "Green" and not "Grey", so the colour replacement in
                        // UpdateDeviceButton does not change it.
                        src = img + @"icons/Macro_Button_Green.png";
                        break;
                }
            }
            else
            {
                switch (buttonImgName)
                {
                    case "btnimages/defaults/CG  CH1":
                    case "btnimages/defaults/CG  CH1_L":
                        src = img + @"devices/CG1_Grey_Button.png";
                        break;
                    case "btnimages/defaults/CG  CH2":
                    case "btnimages/defaults/CG  CH2_L":
                        src = img + @"devices/CG2_Grey_Button.png";
                        break;
                    case "btnimages/defaults/Stills  CH1":
                    case "btnimages/defaults/Stills  CH1_L":
                        src = img + @"devices/Still1_Grey_Button.png";
                        break;
                    case "btnimages/defaults/Stills  CH2":
                    case "btnimages/defaults/Stills  CH2_L":
                        src = img + @"devices/Still2_Grey_Button.png";
                        break;
                    case "btnimages/defaults/Clips  CH1":
                    case "btnimages/defaults/Clips  CH1_L":
                        src = img + @"devices/Clip1_Grey_Button.png";
                        break;
                    case "btnimages/defaults/Clips  CH2":
                    case "btnimages/defaults/Clips  CH2_L":
                        src = img + @"devices/Clip2_Grey_Button.png";
                        break;
                    case "btnimages/defaults/Logo  CH1":
                    case "btnimages/defaults/Anim  CH1":
                    case "btnimages/defaults/Logo  CH1_L":
                    case "btnimages/defaults/Anim  CH1_L":
                        src = img + @"devices/Logo1_Grey_Button.png";
                        break;
                    case "btnimages/defaults/Logo  CH2":
                    case "btnimages/defaults/Anim  CH2":
                    case "btnimages/defaults/Logo  CH2_L":
                    case "btnimages/defaults/Anim  CH2_L":
                        src = img + @"devices/Logo2_Grey_Button.png";
                        break;
                    case "btnimages/plugins/DeckControl/Deck Control":
                    case "btnimages/plugins/DeckControl/Deck Control_L":
                        src = img + @"icons/KiPro_Button_Grey.png";
                        break;
                    case "btnimages/plugins/ddr/ExDDR":
                    case "btnimages/plugins/ddr/ExDDR_L":
                        src = img + @"icons/Video_Server_Button_Grey.png";
                        break;
                    case "btnimages/plugins/encoder/device":
                    case "btnimages/plugins/encoder/device_L":
                        src = img + @"icons/Streamer_Button_Grey.png";
                        break;
                    case "btnimages/plugins/PTPlugin/Sony":
                    case "btnimages/plugins/PTPlugin/Sony_L":
                    case "btnimages/plugins/PTPlugin/Panasonic":
                    case "btnimages/plugins/PTPlugin/Panasonic_L":
                    case "btnimages/plugins/PTPlugin/Telemetrics":
                    case "btnimages/plugins/PTPlugin/Telemetrics_L":
                    case "btnimages/plugins/PTPlugin/Hitachi":
                    case "btnimages/plugins/PTPlugin/Hitachi_L":
                        src = img + @"icons/Camera_Button_Grey.png";
                        break;
                    case "btnimages/plugins/recorder/device":
                    case "btnimages/plugins/recorder/device_L":
                        src = img + @"icons/Recorder_Button_Grey.png";
                        break;
                    case "btnimages/plugins/timer/timer":
                    case "btnimages/plugins/timer/timer_L":
                        src = img + @"icons/Timer_Button_Grey.png";
                        break;
                    case "btnimages/plugins/ViewCast/ViewCast":
                    case "btnimages/plugins/ViewCast/ViewCast_L":
                        src = img + @"icons/Encoder_Button_Grey.png";
                        break;
                    default:
                        src = img + @"Grey_Gradient_Button.png";
                        break;
                }
            }
            return src;
        }

        /// <summary>
        /// Looks for a picture beside a media file, in a "bmps" subfolder with the same base name,
        /// trying .png first and then .bmp. For example, "D:\media\intro.mov" is checked as
        /// "D:\media\bmps\intro.png" and then "D:\media\bmps\intro.bmp". An empty path returns
        /// string.Empty at once, with no file access and no log.
        /// </summary>
        public static string GetImageThumbnail(string filePath, ConnectionManager Manager, string context)
        {
            if (filePath.Length == 0)
                return string.Empty;

            try
            {
                // determine path to snapshot file
                string dir = Path.GetDirectoryName(filePath);
                string shotFileName = Path.GetFileNameWithoutExtension(filePath);
                // For a root path, Path.GetDirectoryName returns null and Path.Combine then
                // throws. The catch below turns that into a log entry and an empty result.
                string shotPath = Path.Combine(dir, "bmps", shotFileName + ".png");

                if (File.Exists(shotPath))
                {
                    return shotPath;
                }
                else
                {
                    // try extension .bmp
                    shotPath = Path.ChangeExtension(shotPath, ".bmp");
                    if (File.Exists(shotPath))
                    {
                        return shotPath;
                    }
                }
            }
            catch (Exception ex)
            {
                Manager.LogMessageAsync(context, "Error getting thumbnail image: " + ex.Message + "\n" + ex.StackTrace);
            }

            return string.Empty;
        }

        /// <summary>
        /// The value is a one-based slot in the memory list. A non-numeric value returns without
        /// touching the button, so it keeps its old title and image.
        /// </summary>
        private void UpdateMacroNames(ConnectionManager Manager, StateManager stateManager, string context, string val)
        {
            int btnVal = -1;
            if (int.TryParse(val, out btnVal))
            {
                // if there's no macro here, set the title to none and the button to a grey icon
                // if there is a macro here, set the title and set the icon to a blue icon
                List<ButtonItem> macroList = stateManager.GetMemoriesList();
                // Slot 0, negative slots and slots past the end of the list all show the empty
                // "none" button.
                if (btnVal > 0 && btnVal <= macroList.Count)
                {
                    ButtonItem item = macroList[btnVal - 1];
                    // check for empty
                    if (item.ItemName.Equals("-1"))
                    {
                        // clear
                        SetButtonImage(Manager, context, @"images/buttons/macros/Macro_Grey_Button.png");
                        SetButtonTitle(Manager, context, "none");
                    }
                    else
                    {
                        // set
                        SetButtonImage(Manager, context, @"images/buttons/macros/Macro_Blue_Button.png");
                        SetButtonTitle(Manager, context, item.ItemName);
                    }
                }
                else
                {
                    // clear
                    SetButtonImage(Manager, context, @"images/buttons/macros/Macro_Grey_Button.png");
                    SetButtonTitle(Manager, context, "none");
                }
            }
        }

        /// <summary>
        /// Fixed layout for category keys: 1–3 and 13–15 are wildcards labelled by GetWildcardText,
        /// 4 is Macros, and 5–12 are the two channels of CG, Clips, Stills and Logos. The item is
        /// looked up one-based in the category list. The image is built in Grey and then recoloured
        /// to Orange when this key is the selected category.
        /// </summary>
        private void UpdateDeviceButton(ConnectionManager Manager, StateManager stateManager, string context, string val)
        {
            int btnVal = -1;

            string color = "Grey";
            string prefix = "";
            string title = "Device " + val;
            string img = "";
            PanelState panelState = stateManager.GetCurPanelState();
            List<ButtonItem> catList = stateManager.GetCategoryList();
            if (int.TryParse(val, out btnVal))
            {
                ButtonItem item = null;
                // item stays null when the value is outside the category list, and GetWildcardText
                // and the image lookup below both handle that.
                if (btnVal > 0 && btnVal <= catList.Count)
                {
                    item = catList[btnVal - 1];
                }
                string catImg = "";
                switch (btnVal)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 13:
                    case 14:
                    case 15:
                        // wildcard buttons
                        title = GetWildcardText(item, btnVal);
                        break;
                    case 4:
                        title = "Macros";
                        // catImg is also set here so the image lookup from the item below is
                        // skipped. img is already filled, so the grey path built from catImg is
                        // not used either.
                        catImg = @"icons/Macro";
                        img = @"images/buttons/icons/Macro_Button_Grey.png";
                        break;

                    case 5:
                        prefix = "CG1";
                        title = "CG\n1";
                        catImg = @"devices/CG1";
                        break;
                    case 6:
                        prefix = "Clip1";
                        title = "Clips\n1";
                        catImg = @"devices/Clip1";
                        break;
                    case 7:
                        prefix = "Still1";
                        title = "Stills 1";
                        catImg = @"devices/Still1";
                        break;
                    case 8:
                        prefix = "Logo1";
                        title = "Logos\n1";
                        catImg = @"devices/Logo1";
                        break;
                    case 9:
                        prefix = "CG2";
                        title = "CG\n2";
                        catImg = @"devices/CG2";
                        break;
                    case 10:
                        prefix = "Clip2";
                        title = "Clips\n2";
                        catImg = @"devices/Clip2";
                        break;
                    case 11:
                        prefix = "Still2";
                        title = "Stills 2";
                        catImg = @"devices/Still2";
                        break;
                    case 12:
                        prefix = "Logo2";
                        title = "Logos\n2";
                        catImg = @"devices/Logo2";
                        break;
                }

                // Only keys without a fixed category image (the wildcards, and numbers with no
                // case) take their image from the item. This can give "" when the item's name is
                // not recognised.
                if (catImg.Length == 0 && item != null)
                {
                    img = GetCategoryImg(item);
                }
                if (catImg.Length > 0 && img.Length == 0)
                {
                    // For example, key 6 gives "images/buttons/devices/Clip1_Grey_Button.png".
                    // When key 6 is selected, the replacement below makes it
                    // "Clip1_Orange_Button.png".
                    img = @"images/buttons/" + catImg + @"_Grey_Button.png";
                }

                // GetCategorySelected(1) is compared directly with the one-based key number.
                if (panelState != null && panelState.GetCategorySelected(1) == btnVal)
                {
                    color = "Orange";
                }
            }
            // A non-numeric value skips all of the above and gets the title "Device <value>" on a
            // plain gradient in the colour chosen above, which is grey.
            SetButtonTitle(Manager, context, title);

            if (img.Length > 0)
            {
                SetButtonImage(Manager, context, img.Replace("Grey", color));
            }
            else if (prefix.Length > 0)
            {
                SetButtonImage(Manager, context, @"images/buttons/devices/" + prefix + "_" + color + "_Button.png");
            }
            else
            {
                SetButtonImage(Manager, context, @"images/buttons/" + color + "_Gradient_Button.png");
            }
        }

        /// <summary>
        /// Sends an image only when it differs from the last one sent to this context. The cache
        /// entry is written right after the send call, whatever that call goes on to do. Images set
        /// some other way than through this method are not seen by the cache.
        /// </summary>
        private void SetButtonImage(ConnectionManager Manager, string context, string img)
        {
            if (curImgTable.ContainsKey(context) && curImgTable[context].Equals(img))
            {
                // skip!
            }
            else
            {
                Manager.SetImageAsync(context, img);
                curImgTable[context] = img;
            }
        }

        private void SetButtonTitle(ConnectionManager Manager, string context, string title)
        {
            // Titles go through no cache and are sent on every call.
            Manager.SetTitleAsync(context, GetButtonTitleString(title));
        }

        /// <summary>
        /// Wraps a title into lines of seven characters, with at most three lines, and cuts
        /// anything longer. For example, "ABCDEFGHIJKLMNOP" becomes "ABCDEFG", "HIJKLMN" and "OP".
        /// A title that starts with the selection marker loses it and is wrapped on its own, and
        /// the marker is then added as a separate top and bottom line.
        /// </summary>
        private string GetButtonTitleString(string title)
        {
            bool selected = false;
            int newlines = 1;
            string newTitle = title;
            string testTitle = title;
            if (title.IndexOf(selectedBtnString) == 0)
            {
                if (title.Length == selectedBtnString.Length)
                {
                    testTitle = "";
                    newTitle = "";
                }
                else
                {
                    testTitle = title.Substring(selectedBtnString.Length);
                    newTitle = title.Substring(selectedBtnString.Length);
                }
                selected = true;
            }
            // The length counts any newline already in the title, so "CG\n1" (4 characters) is not
            // wrapped again.
            if (testTitle.Length > 7)
            {
                // add carriage return
                newTitle = newTitle.Insert(7, "\n");
                newlines = 2;
            }
            if (testTitle.Length > 14)
            {
                // add carriage return
                newTitle = newTitle.Insert(15, "\n");
                newlines = 3;
            }
            if (testTitle.Length > 21)
            {
                // cut off string 
                newTitle = newTitle.Substring(0, 23);
            }
            if (selected)
            {
                string insertString = selectedBtnString + "\n";
                // Adds blank lines after the top marker for each line the text does not use. For
                // example, the one-line title "Intro" becomes the marker, two empty lines, "Intro"
                // and the marker, which lines the text up with the bottom marker.
                for (int i = 0; i < 3 - newlines; i++)
                {
                    insertString += "\n";
                }
                newTitle = insertString + newTitle + "\n" + selectedBtnString;
            }
            return newTitle;
        }

        /// <summary>
        /// Works out a three-step state for key 1–6 and picks the image
        /// Key&lt;n&gt;_&lt;colour&gt;_Button.png from it. Key numbers outside 1–6, or a null
        /// state, stay at state 0, which is green.
        /// </summary>
        private void UpdateKeyState(ConnectionManager Manager, StateManager stateManager, string context, int key)
        {
            State curState = stateManager.GetCurState();
            string keyStr = key.ToString();
            string color = "Green";
            int state = 0;
            if (curState != null)
            {
                switch (key)
                {
                    case 1:
                        // The conditional operator binds more loosely than ||, so the test is
                        // (overlay source set OR background key during a transition) → 2.
                        // Otherwise it is 1 if the background key is on, else 0. For example,
                        // OverlaySrc2 = 0 and BackgroundKey2 on with no transition gives state 1,
                        // which is orange.
                        state = (curState.OverlaySrc1 != 0 || (curState.BackgroundKey1 && curState.TransitionStarted > 0) ? 2 : (curState.BackgroundKey1 ? 1 : 0));
                        break;
                    case 2:
                        state = (curState.OverlaySrc2 != 0 || (curState.BackgroundKey2 && curState.TransitionStarted > 0) ? 2 : (curState.BackgroundKey2 ? 1 : 0));
                        break;
                    case 3:
                        state = (curState.OverlaySrc3 != 0 || (curState.BackgroundKey3 && curState.TransitionStarted > 0) ? 2 : (curState.BackgroundKey3 ? 1 : 0));
                        break;
                    case 4:
                        state = (curState.OverlaySrc4 != 0 || (curState.BackgroundKey4 && curState.TransitionStarted > 0) ? 2 : (curState.BackgroundKey4 ? 1 : 0));
                        break;
                    case 5:
                        state = (curState.OverlaySrc5 != 0 || (curState.BackgroundKey5 && curState.TransitionStarted > 0) ? 2 : (curState.BackgroundKey5 ? 1 : 0));
                        break;
                    case 6:
                        state = (curState.OverlaySrc6 != 0 || (curState.BackgroundKey6 && curState.TransitionStarted > 0) ? 2 : (curState.BackgroundKey6 ? 1 : 0));
                        break;
                }
            }

            switch (state)
            {
                case 0:
                    color = "Green";
                    break;
                case 1:
                    color = "Orange";
                    break;
                case 2:
                    color = "Red";
                    break;
            }

            SetButtonImage(Manager, context, @"images/buttons/keys/Key" + keyStr + "_" + color + "_Button.png");
            SetButtonTitle(Manager, context, GetKeyText(key, curState, stateManager));
        }

        /// <summary>
        /// The title names the source feeding the key, and starts as "Direct Key &lt;n&gt;". The
        /// key's source index is zero-based: 99 is shown as "ME 1", and any other index is looked
        /// up as DevPosition index + 1. For example, index 2 finds the device at position 3. A
        /// device with an empty ItemName, or no matching device, leaves the default text.
        /// </summary>
        private string GetKeyText(int key, State state, StateManager stateManager)
        {
            string src = "Direct Key " + key.ToString();
            if (state != null)
            {
                // get text from key
                int stateVal = -1;
                switch (key)
                {
                    case 1:
                        stateVal = state.OverlaySrcIndex1;
                        break;
                    case 2:
                        stateVal = state.OverlaySrcIndex2;
                        break;
                    case 3:
                        stateVal = state.OverlaySrcIndex3;
                        break;
                    case 4:
                        stateVal = state.OverlaySrcIndex4;
                        break;
                    case 5:
                        stateVal = state.OverlaySrcIndex5;
                        break;
                    case 6:
                        stateVal = state.OverlaySrcIndex6;
                        break;
                }
                // 99 here is one below the value "100" that UpdateSourceButtonText also shows as
                // "ME 1", which fits the +1 used for device positions.
                if (stateVal == 99)
                {
                    src = "ME 1";
                }
                else
                {
                    List<Device> srcList = stateManager.GetSrcDeviceList();
                    foreach (Device srcDev in srcList)
                    {
                        if (srcDev != null && srcDev.DevPosition == stateVal + 1)
                        {
                            if (srcDev.ItemName.Length > 0)
                            {
                                src = Path.GetFileNameWithoutExtension(srcDev.ItemName);
                            }
                            break;
                        }
                    }
                }
            }
            return src;
        }

        /// <summary>
        /// Reads the text before the first "~" as the command number. For example, "12~4" gives
        /// (Commands)12. The key is treated as having no "~" when the tilde is missing or comes
        /// first, and a non-numeric prefix also falls back to SET_PROGRAM_SOURCE.
        /// </summary>
        private Commands GetButtonType(string btnKey)
        {
            Commands curCommand = Commands.SET_PROGRAM_SOURCE;
            int commandNum = 0;
            int StrIndex = btnKey.IndexOf("~");
            if (StrIndex > 0)
            {
                if (int.TryParse(btnKey.Substring(0, StrIndex), out commandNum))
                {
                    try
                    {
                        // Casting an int to an enum accepts any number, even one no enum member
                        // has. Such a value matches no case in SetButtonStates and the button is
                        // left as it is.
                        curCommand = (Commands)commandNum;
                    }
                    catch (Exception)
                    {
                        curCommand = Commands.SET_PROGRAM_SOURCE;
                    }
                }
            }
            return curCommand;
        }

        /// <summary>
        /// Returns everything after the first "~", so "12~4" gives "4" and "12~4~x" gives "4~x".
        /// Without a usable "~" the value is "0". A key ending in "~" gives an empty value.
        /// </summary>
        private string GetButtonValue(string btnKey)
        {
            string val = "0";
            int StrIndex = btnKey.IndexOf("~");
            if (StrIndex > 0 && btnKey.Length > StrIndex)
            {
                val = btnKey.Substring(StrIndex + 1);
            }
            return val;
        }

        /// <summary>
        /// Empties the shared cache so the next SetButtonImage call for each context resends its
        /// image even if it has not changed. This matters when the buttons were redrawn by
        /// something other than this class.
        /// </summary>
        public void ClearImgCache()
        {
            curImgTable.Clear();
        }
    }
}
