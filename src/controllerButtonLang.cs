/*
 * Runs a gamepad rebinding screen in which each instance sits on one button whose flags choose the
 * game action it stands for, and Awake writes that action's localized name into its label.
 * reBindControls makes the matching action in the set reached through pauseCanvas,
 * pauseMenu.buttonObj and hudBtns listen for input, and installs that set's single OnBindingFound
 * handler. The handler refuses some controls, takes the chosen button from whichever action held
 * it, gives that action the old buttons through swapBinding, and updates eight slot labels plus
 * matching PlayerPrefs keys. stopListen then saves the set under "Bindings-cont" when something
 * changed and resets listeners, colors and focus.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using InControl;



/// <summary>
/// Every object here is located with GameObject.Find by name, and Find returns only active objects.
/// Most methods therefore expect active objects named pauseCanvas, cancelContBindingBtn,
/// controllerRebind, doneControlCanvasBtnCont and the numbered controllerBtnText slots, and they
/// call GetComponent on the result without a null check. A maintainer renaming or disabling any of
/// these in the scene has to update the strings here too, or the calls will throw a
/// NullReferenceException at the point of use.
/// </summary>
public class controllerButtonLang : MonoBehaviour
{

    /// <summary>
    /// Flags choosing which action this button stands for, normally exactly one per instance.
    /// Awake, reBindControls and Retext test them with separate if statements rather than else-if,
    /// so if several are set, every matching branch runs, and for labels the branch checked last
    /// decides the final text.
    /// </summary>
    public bool piggy;
    public bool equipBow;
    public bool action;
    public bool concentrate;
    public bool attack;
    public bool run;
    public bool switchPlayer;
    public bool zoom;
    /// <summary>
    /// markers, dog, topDown, horse, rewind, fastforward, pause and hud have label branches in
    /// Awake, and all but pause have one in Retext, but none has a branch in reBindControls. A
    /// button carrying only one of these flags shows a label, yet pressing it starts no listening
    /// and installs no handler.
    /// </summary>
    public bool markers;
    public bool dog;
    public bool topDown;
    public bool horse;
    public bool rewind;
    public bool fastforward;
    public bool pause;
    public bool hud;
    /// <summary>
    /// Set on the instance attached to the cancel button. For that instance Awake fills every
    /// controllerBtnText slot instead of a single label, and the other instances reach it through
    /// GameObject.Find("cancelContBindingBtn") to read and write currentlyBinding.
    /// </summary>
    public bool cancelBtn;
    /// <summary>
    /// Becomes true only after a handler has assigned one of the eight tracked buttons: Action1 to
    /// Action4, both bumpers and both stick clicks. stopListen and stopListen2 write the action set
    /// to PlayerPrefs only while it is true and then clear it. reBindControls, CancelListen and
    /// showRebindMenu reset it to false before doing anything else.
    /// </summary>
    public bool hasChangedBinding;
    /// <summary>
    /// UI object showing this button's action name. Awake and Retext write to it through
    /// GetComponent&lt;Text&gt;, so whenever a label flag is set it needs a Text component.
    /// </summary>
    public GameObject label;
    public GameObject label2;
    /// <summary>
    /// Chooses the main-menu layout. showRebindMenu hides rebindableBtnsGO when this is set, and
    /// CancelListen makes rebindableBtnsGO visible again in place of hiding controllerRebind.
    /// </summary>
    public bool mainmenuBool;

    /// <summary>
    /// Copy of the action flag taken in Awake. reBindControls and Retext test this copy rather than
    /// action, so changing action after Awake doesn't change which listener or label those methods
    /// use.
    /// </summary>
    private bool actionbool;



    /// <summary>
    /// Meaningful on the cancel-button instance. reBindControls stores there the GameObject of the
    /// button whose action is now listening, and stopListen, CancelListen and showRebindMenu set it
    /// back to null. The code always writes it through the cancel button found by name, never on
    /// this, so it holds the same value whichever button ran the code.
    /// </summary>
    public GameObject currentlyBinding;

    /// <summary>
    /// A fresh set is built for each instance in Awake. Every listen, swap, removal and save in
    /// this class goes through the set held by hudBtns, reached from pauseCanvas, not through this
    /// field.
    /// </summary>
    public MyCharacterActions characterActions;

    /// <summary>
    /// Runs once when the object loads, before any button can be pressed, so every label holds
    /// localized text before the screen is first shown. An ordinary button instance writes only its
    /// own label. The cancel-button instance instead writes all twelve slot texts, then overlays
    /// whatever the rebinding code saved in PlayerPrefs earlier.
    /// </summary>
    void Awake()
    {
        characterActions = new MyCharacterActions();


        // Each flag branch looks up one localization key and writes it into label. With a single
        // flag set, exactly one branch fires. The order of the ifs matters only when several flags
        // are set, in which case the later branch overwrites the earlier text.
        if (piggy)
        {
            label.GetComponent<Text>().text = LocalizationText.GetText("piggytxtlabel");



        }
        if (equipBow)
        {
            label.GetComponent<Text>().text = LocalizationText.GetText("equipBowtxtlabel");

        }
        // Apart from writing the label, this branch copies the flag into actionbool. Awake is the
        // only place that copies it.
        if (action)
        {
            actionbool = true;
            label.GetComponent<Text>().text = LocalizationText.GetText("actiontxtlabel");

        }
        if (concentrate)
        {
            label.GetComponent<Text>().text = LocalizationText.GetText("concentratetxtlabel");

        }
        if (attack)
        {
            label.GetComponent<Text>().text = LocalizationText.GetText("attacktxtlabel");

        }
        if (run)
        {
            label.GetComponent<Text>().text = LocalizationText.GetText("runtxtlabel");

        }
        if (switchPlayer)
        {
            label.GetComponent<Text>().text = LocalizationText.GetText("switchPlayertxtlabel");

        }
        if (zoom)
        {
            label.GetComponent<Text>().text = LocalizationText.GetText("zoomtxtlabel");

        }
        if (markers)
        {
            label.GetComponent<Text>().text = LocalizationText.GetText("markerstxtlabel");

        }
        if (dog)
        {
            label.GetComponent<Text>().text = LocalizationText.GetText("dogtxtlabel");

        }
        if (topDown)
        {
            label.GetComponent<Text>().text = LocalizationText.GetText("topDowntxtlabel");

        }
        if (horse)
        {
            label.GetComponent<Text>().text = LocalizationText.GetText("horsetxtlabel");

        }
        if (rewind)
        {
            label.GetComponent<Text>().text = LocalizationText.GetText("rewindtxtlabel");

        }
        if (fastforward)
        {
            label.GetComponent<Text>().text = LocalizationText.GetText("fastforwardtxtlabel");

        }
        if (hud)
        {
            label.GetComponent<Text>().text = LocalizationText.GetText("hudtxtlabel");

        }
        // pause is tested after hud, so on an object with both flags the pause text is the one
        // left in label.
        if (pause)
        {
            label.GetComponent<Text>().text = LocalizationText.GetText("pausetxtlabel");

        }
        // Only the cancel-button instance runs this block, because only it has cancelBtn set. It
        // localizes the cancel text and then builds the whole slot table shown on the rebind
        // screen.
        if (cancelBtn)
        {
            // The cancel text is looked up by a hierarchy path and checked for null before use.
            // The slot lookups below have no such check and assume every controllerBtnText object
            // exists and is active.
            if (GameObject.Find("cancelContBindingBtn/cancelContBindingTxt/") != null)
            {
                GameObject.Find("cancelContBindingBtn/cancelContBindingTxt/").GetComponent<Text>().text = LocalizationText.GetText("CancelDefaultPopupTxt");
            }
            // First every slot gets its default localized action name. The number in each object
            // name identifies the slot. The rebinding code pairs slots 4, 1, 3, 2, 5, 6, 12 and 7
            // with Action1, Action2, Action3, Action4, RightBumper, LeftBumper, RightStickButton
            // and LeftStickButton in that order. This block relies on the same pairing when it
            // restores saved text.
            GameObject.Find("controllerBtnText (1)").GetComponent<Text>().text = LocalizationText.GetText("equipBowtxtlabel");
            GameObject.Find("controllerBtnText (2)").GetComponent<Text>().text = LocalizationText.GetText("piggytxtlabel");
            GameObject.Find("controllerBtnText (3)").GetComponent<Text>().text = LocalizationText.GetText("switchPlayertxtlabel");
            GameObject.Find("controllerBtnText (4)").GetComponent<Text>().text = LocalizationText.GetText("actiontxtlabel");
            GameObject.Find("controllerBtnText (5)").GetComponent<Text>().text = LocalizationText.GetText("attacktxtlabel");
            GameObject.Find("controllerBtnText (6)").GetComponent<Text>().text = LocalizationText.GetText("runtxtlabel");
            GameObject.Find("controllerBtnText (7)").GetComponent<Text>().text = LocalizationText.GetText("concentratetxtlabelCont");
            GameObject.Find("controllerBtnText (8)").GetComponent<Text>().text = LocalizationText.GetText("markerstxtlabel");
            GameObject.Find("controllerBtnText (9)").GetComponent<Text>().text = LocalizationText.GetText("dogtxtlabel");
            GameObject.Find("controllerBtnText (10)").GetComponent<Text>().text = LocalizationText.GetText("topDowntxtlabel");
            // Slots 8 to 11 receive only these defaults. No PlayerPrefs key read below and no
            // handler in this class writes to them, so their text stays fixed across rebinds.
            GameObject.Find("controllerBtnText (11)").GetComponent<Text>().text = LocalizationText.GetText("dogHorsetxtlabel");
            GameObject.Find("controllerBtnText (12)").GetComponent<Text>().text = LocalizationText.GetText("zoomtxtlabelCont");
            // Next, saved text overrides the defaults. Each key is named after a button and holds
            // the localized action text stored when that button was last assigned, so the stored
            // string appears exactly as it was written. For example, if Bow held Action2 and took
            // RightBumper from FireAttack, the key Action2 now holds the attack text, so slot 1
            // shows attack instead of the bow default.
            if (PlayerPrefs.HasKey("Action1"))
            {
                GameObject.Find("controllerBtnText (4)").GetComponent<Text>().text = PlayerPrefs.GetString("Action1");
            }
            if (PlayerPrefs.HasKey("Action2"))
            {
                GameObject.Find("controllerBtnText (1)").GetComponent<Text>().text = PlayerPrefs.GetString("Action2");
            }
            if (PlayerPrefs.HasKey("Action3"))
            {
                GameObject.Find("controllerBtnText (3)").GetComponent<Text>().text = PlayerPrefs.GetString("Action3");
            }
            if (PlayerPrefs.HasKey("Action4"))
            {
                GameObject.Find("controllerBtnText (2)").GetComponent<Text>().text = PlayerPrefs.GetString("Action4");
            }
            // The bumper and stick-click keys map to slots 5, 6, 12 and 7. Slot 12 is the only
            // slot above 7 that a saved key can change.
            if (PlayerPrefs.HasKey("RightBumper"))
            {
                GameObject.Find("controllerBtnText (5)").GetComponent<Text>().text = PlayerPrefs.GetString("RightBumper");
            }
            if (PlayerPrefs.HasKey("LeftBumper"))
            {
                GameObject.Find("controllerBtnText (6)").GetComponent<Text>().text = PlayerPrefs.GetString("LeftBumper");
            }
            // Keys that were never written leave the default from above in place. After
            // defaultBindings deletes all eight keys, this block falls back to the defaults on the
            // next Awake.
            if (PlayerPrefs.HasKey("RightStickButton"))
            {
                GameObject.Find("controllerBtnText (12)").GetComponent<Text>().text = PlayerPrefs.GetString("RightStickButton");
            }
            if (PlayerPrefs.HasKey("LeftStickButton"))
            {
                GameObject.Find("controllerBtnText (7)").GetComponent<Text>().text = PlayerPrefs.GetString("LeftStickButton");
            }
        }
    }









    /// <summary>
    /// Entry point for a button press. It starts listening on the one action matching this
    /// instance's flag and installs the handler that completes the rebind. The handler is stored in
    /// ListenOptions of the shared set, so each press replaces the handler installed by any earlier
    /// press. The handler doesn't run during this call; it runs later, when InControl detects an
    /// input on the listening action.
    /// </summary>
    public void reBindControls()
    {



        // Cleared first so that a flag left over from an earlier session can't make the next
        // stopListen save bindings that this press didn't change.
        hasChangedBinding = false;
        //trigger rebinding script


        if (piggy)
        {

            // Starts detection on PiggyBack. The action is reached through pauseCanvas and
            // pauseMenu.buttonObj every time, so the set that gets rebound is always the one
            // currently held by hudBtns.
            GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.PiggyBack.ListenForBinding();
            // Colors all eight tracked slot labels, not just this action's. The slot that will
            // change isn't known until an input arrives.
            highlightTxt();

            // Marks this GameObject as the rebind in progress on the cancel button's instance. It
            // stays there until stopListen, CancelListen or showRebindMenu sets it to null.
            GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().currentlyBinding = this.gameObject;
            // The lambda closes over this instance, so hasChangedBinding and stopListen below
            // refer to the button that was pressed. action is the listening action and binding is
            // the detected control. A false return rejects the input.
            GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.ListenOptions.OnBindingFound = delegate (PlayerAction action, BindingSource binding)
            {
                // The rejected controls are the four D-pad directions, Pause, Command and both
                // triggers. Each test builds a new DeviceBindingSource and compares it with ==,
                // which InControl's BindingSource evaluates by control rather than by reference. A
                // rejected input changes no binding, label or key; it only closes the session.
                if (binding == new DeviceBindingSource(InputControlType.DPadDown) || binding == new DeviceBindingSource(InputControlType.DPadUp) || binding == new DeviceBindingSource(InputControlType.DPadRight) || binding == new DeviceBindingSource(InputControlType.DPadLeft) || binding == new DeviceBindingSource(InputControlType.Pause) || binding == new DeviceBindingSource(InputControlType.Command) || binding == new DeviceBindingSource(InputControlType.RightTrigger) || binding == new DeviceBindingSource(InputControlType.LeftTrigger) || binding == new DeviceBindingSource(InputControlType.Command))
                {

                    // stopListen, called two lines later, also stops every action in the set. With
                    // the flag cleared first, that call saves nothing.
                    GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.PiggyBack.StopListeningForBinding();
                    hasChangedBinding = false;
                    stopListen();
                    return false;

                }
                // The whole reassignment is skipped without an active pauseCanvas. In that case
                // the code after this block only closes the session and returns true, leaving
                // every binding unchanged.
                if (GameObject.Find("pauseCanvas"))
                {
                    // Walks every action in the set to find any that already owns the detected
                    // control. The result is that one button never stays bound to two actions
                    // after this handler finishes.
                    foreach (var actionBinding in GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.Actions)
                    {
                        // Stops detection on every action as the loop passes it, not just the
                        // listening one, so no action keeps waiting for input once this input has
                        // been handled.
                        actionBinding.StopListeningForBinding();
                        // Actions that don't hold the detected control are left untouched apart
                        // from the stop call.
                        if (actionBinding.Bindings.Contains(binding))
                        {
                            // The listening action already owns this control, so it is simply
                            // removed. The ClearBindings and AddDefaultBinding after the loop put
                            // it back as that action's only binding. For example, if PiggyBack
                            // holds Action3 and the player presses Action3 again, PiggyBack ends
                            // up with just Action3 and slot 3 gets the piggy text.
                            if (actionBinding == action)
                            {
                                actionBinding.RemoveBinding(binding);
                                GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.RemoveBinding(binding);
                            }
                            else
                            {
                                // Another action owned the control: the control is removed and
                                // that action's bindings are all cleared. swapBinding then gives
                                // it each tracked button the listening action holds at this
                                // moment. This has to happen before action.ClearBindings below,
                                // which would erase the buttons swapBinding reads.
                                actionBinding.RemoveBinding(binding);
                                actionBinding.ClearBindings();
                                GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.RemoveBinding(binding);
                                // Arguments are passed as (listening action, displaced action).
                                // Inside swapBinding the parameter names read the other way round:
                                // actionbinding is the listening action whose buttons are copied,
                                // and action is the one that receives them.
                                swapBinding(action, actionBinding);
                            }
                        }
                    }

                    // Whatever the loop did, the listening action ends with exactly one binding:
                    // the detected control.
                    action.ClearBindings();
                    action.AddDefaultBinding(binding);
                    // Set before the slot checks so the final else can undo it when the control
                    // isn't one of the eight tracked buttons.
                    hasChangedBinding = true;

                    //change text of action
                    if (binding == new DeviceBindingSource(InputControlType.Action1))
                    {
                        // Writes the piggy text into the slot paired with the detected button, and
                        // saves the same text under that button's key so the cancel-button Awake
                        // can restore it. For example, binding LeftBumper updates slot 6 and the
                        // LeftBumper key. The chain stops at the first match, so exactly one slot
                        // changes.
                        GameObject.Find("controllerBtnText (4)").GetComponent<Text>().text = LocalizationText.GetText("piggytxtlabel"); ;
                        PlayerPrefs.SetString("Action1", LocalizationText.GetText("piggytxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.Action2))
                    {
                        GameObject.Find("controllerBtnText (1)").GetComponent<Text>().text = LocalizationText.GetText("piggytxtlabel"); ;
                        PlayerPrefs.SetString("Action2", LocalizationText.GetText("piggytxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.Action3))
                    {
                        GameObject.Find("controllerBtnText (3)").GetComponent<Text>().text = LocalizationText.GetText("piggytxtlabel"); ;
                        PlayerPrefs.SetString("Action3", LocalizationText.GetText("piggytxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.Action4))
                    {
                        GameObject.Find("controllerBtnText (2)").GetComponent<Text>().text = LocalizationText.GetText("piggytxtlabel"); ;
                        PlayerPrefs.SetString("Action4", LocalizationText.GetText("piggytxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.RightBumper))
                    {
                        GameObject.Find("controllerBtnText (5)").GetComponent<Text>().text = LocalizationText.GetText("piggytxtlabel"); ;
                        PlayerPrefs.SetString("RightBumper", LocalizationText.GetText("piggytxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.LeftBumper))
                    {
                        GameObject.Find("controllerBtnText (6)").GetComponent<Text>().text = LocalizationText.GetText("piggytxtlabel"); ;
                        PlayerPrefs.SetString("LeftBumper", LocalizationText.GetText("piggytxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.RightStickButton))
                    {
                        GameObject.Find("controllerBtnText (12)").GetComponent<Text>().text = LocalizationText.GetText("piggytxtlabel"); ;
                        PlayerPrefs.SetString("RightStickButton", LocalizationText.GetText("piggytxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.LeftStickButton))
                    {
                        GameObject.Find("controllerBtnText (7)").GetComponent<Text>().text = LocalizationText.GetText("piggytxtlabel"); ;
                        PlayerPrefs.SetString("LeftStickButton", LocalizationText.GetText("piggytxtlabel"));
                    }
                    else
                    {
                        // Any other accepted control, such as a stick direction or a face-button
                        // variant not listed, stays bound in memory. Clearing the flag here means
                        // stopListen won't write the set to PlayerPrefs and no slot text changes.
                        hasChangedBinding = false;
                    }
                }
                // Closes the session. stopListen saves the set if flagged, stops all listeners,
                // moves focus to the done button and hides the rebind panel when it is fully
                // shown. unhighlightTxt then returns the slot labels to white.
                stopListen();
                unhighlightTxt();
                // Accepts the input in InControl's terms. The binding lists were already rewritten
                // above, so the outcome comes from this code.
                return true;
            };

        }
        if (equipBow)
        {

            // Same steps as the PiggyBack branch, this time listening on Bow.
            GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.Bow.ListenForBinding();
            highlightTxt();
            GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().currentlyBinding = this.gameObject;
            // Bow's handler applies the same reject list, ownership loop, swap and slot mapping as
            // the other handlers. It writes equipBowtxtlabel into the slot and key.
            GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.ListenOptions.OnBindingFound = delegate (PlayerAction action, BindingSource binding)
            {
                if (binding == new DeviceBindingSource(InputControlType.DPadDown) || binding == new DeviceBindingSource(InputControlType.DPadUp) || binding == new DeviceBindingSource(InputControlType.DPadRight) || binding == new DeviceBindingSource(InputControlType.DPadLeft) || binding == new DeviceBindingSource(InputControlType.Pause) || binding == new DeviceBindingSource(InputControlType.Command) || binding == new DeviceBindingSource(InputControlType.RightTrigger) || binding == new DeviceBindingSource(InputControlType.LeftTrigger) || binding == new DeviceBindingSource(InputControlType.Command))
                {

                    GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.Bow.StopListeningForBinding();
                    hasChangedBinding = false;
                    stopListen();
                    return false;

                }
                if (GameObject.Find("pauseCanvas"))
                {
                    foreach (var actionBinding in GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.Actions)
                    {
                        actionBinding.StopListeningForBinding();
                        if (actionBinding.Bindings.Contains(binding))
                        {
                            if (actionBinding == action)
                            {
                                actionBinding.RemoveBinding(binding);
                                GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.RemoveBinding(binding);
                            }
                            else
                            {
                                actionBinding.RemoveBinding(binding);
                                actionBinding.ClearBindings();
                                GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.RemoveBinding(binding);
                                swapBinding(action, actionBinding);
                            }
                        }
                    }

                    action.ClearBindings();
                    action.AddDefaultBinding(binding);
                    hasChangedBinding = true;

                    //change text of action
                    if (binding == new DeviceBindingSource(InputControlType.Action1))
                    {
                        // For example, Bow taking Action1 puts the bow text in slot 4 and stores
                        // it under the Action1 key.
                        GameObject.Find("controllerBtnText (4)").GetComponent<Text>().text = LocalizationText.GetText("equipBowtxtlabel"); ;
                        PlayerPrefs.SetString("Action1", LocalizationText.GetText("equipBowtxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.Action2))
                    {
                        GameObject.Find("controllerBtnText (1)").GetComponent<Text>().text = LocalizationText.GetText("equipBowtxtlabel"); ;
                        PlayerPrefs.SetString("Action2", LocalizationText.GetText("equipBowtxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.Action3))
                    {
                        GameObject.Find("controllerBtnText (3)").GetComponent<Text>().text = LocalizationText.GetText("equipBowtxtlabel"); ;
                        PlayerPrefs.SetString("Action3", LocalizationText.GetText("equipBowtxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.Action4))
                    {
                        GameObject.Find("controllerBtnText (2)").GetComponent<Text>().text = LocalizationText.GetText("equipBowtxtlabel"); ;
                        PlayerPrefs.SetString("Action4", LocalizationText.GetText("equipBowtxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.RightBumper))
                    {
                        GameObject.Find("controllerBtnText (5)").GetComponent<Text>().text = LocalizationText.GetText("equipBowtxtlabel"); ;
                        PlayerPrefs.SetString("RightBumper", LocalizationText.GetText("equipBowtxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.LeftBumper))
                    {
                        GameObject.Find("controllerBtnText (6)").GetComponent<Text>().text = LocalizationText.GetText("equipBowtxtlabel"); ;
                        PlayerPrefs.SetString("LeftBumper", LocalizationText.GetText("equipBowtxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.RightStickButton))
                    {
                        GameObject.Find("controllerBtnText (12)").GetComponent<Text>().text = LocalizationText.GetText("equipBowtxtlabel"); ;
                        PlayerPrefs.SetString("RightStickButton", LocalizationText.GetText("equipBowtxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.LeftStickButton))
                    {
                        GameObject.Find("controllerBtnText (7)").GetComponent<Text>().text = LocalizationText.GetText("equipBowtxtlabel"); ;
                        PlayerPrefs.SetString("LeftStickButton", LocalizationText.GetText("equipBowtxtlabel"));
                    }
                    else
                    {
                        hasChangedBinding = false;
                    }
                }
                // This handler returns directly after stopListen, which already resets the slot
                // colors through its own unhighlightTxt call.
                stopListen();

                return true;

            };
        }
        if (actionbool)
        {

            // Listens on ActionBtn. The branch is gated by actionbool, the copy of action made in
            // Awake.
            GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.ActionBtn.ListenForBinding();
            highlightTxt();
            GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().currentlyBinding = this.gameObject;
            // The Debug.Log calls in this branch and its handler only write to the Unity console.
            // They don't affect listening or binding.
            Debug.Log("actionbool");
            GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.ListenOptions.OnBindingFound = delegate (PlayerAction action, BindingSource binding)
            {
                // These three logs run before the reject test, so rejected inputs such as a D-pad
                // press are logged too. binding.Name is the control's display name as InControl
                // reports it.
                Debug.Log("Escape");
                Debug.Log(binding.Name.ToString());

                Debug.Log(InputControlType.DPadLeft);
                // Same reject list as the other handlers. A rejected input leaves ActionBtn's old
                // bindings in place.
                if (binding == new DeviceBindingSource(InputControlType.DPadDown) || binding == new DeviceBindingSource(InputControlType.DPadUp) || binding == new DeviceBindingSource(InputControlType.DPadRight) || binding == new DeviceBindingSource(InputControlType.DPadLeft) || binding == new DeviceBindingSource(InputControlType.Pause) || binding == new DeviceBindingSource(InputControlType.Command) || binding == new DeviceBindingSource(InputControlType.RightTrigger) || binding == new DeviceBindingSource(InputControlType.LeftTrigger) || binding == new DeviceBindingSource(InputControlType.Command))
                {

                    GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.ActionBtn.StopListeningForBinding();
                    hasChangedBinding = false;
                    stopListen();
                    return false;

                }
                if (GameObject.Find("pauseCanvas"))
                {
                    foreach (var actionBinding in GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.Actions)
                    {
                        actionBinding.StopListeningForBinding();
                        if (actionBinding.Bindings.Contains(binding))
                        {
                            if (actionBinding == action)
                            {
                                actionBinding.RemoveBinding(binding);
                                GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.RemoveBinding(binding);
                            }
                            else
                            {
                                actionBinding.RemoveBinding(binding);
                                actionBinding.ClearBindings();
                                GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.RemoveBinding(binding);
                                swapBinding(action, actionBinding);
                            }
                        }
                    }

                    // ActionBtn now holds only the detected control. Its slot text uses
                    // actiontxtlabel, the same key Awake uses for this action's label.
                    action.ClearBindings();
                    action.AddDefaultBinding(binding);
                    hasChangedBinding = true;

                    //change text of action
                    if (binding == new DeviceBindingSource(InputControlType.Action1))
                    {
                        // For example, with ActionBtn bound to Action1, slot 4 and the Action1 key
                        // both receive the action text.
                        GameObject.Find("controllerBtnText (4)").GetComponent<Text>().text = LocalizationText.GetText("actiontxtlabel"); ;
                        PlayerPrefs.SetString("Action1", LocalizationText.GetText("actiontxtlabel"));
                    }

                    else if (binding == new DeviceBindingSource(InputControlType.Action2))
                    {
                        GameObject.Find("controllerBtnText (1)").GetComponent<Text>().text = LocalizationText.GetText("actiontxtlabel"); ;
                        PlayerPrefs.SetString("Action2", LocalizationText.GetText("actiontxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.Action3))
                    {
                        GameObject.Find("controllerBtnText (3)").GetComponent<Text>().text = LocalizationText.GetText("actiontxtlabel"); ;
                        PlayerPrefs.SetString("Action3", LocalizationText.GetText("actiontxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.Action4))
                    {
                        GameObject.Find("controllerBtnText (2)").GetComponent<Text>().text = LocalizationText.GetText("actiontxtlabel"); ;
                        PlayerPrefs.SetString("Action4", LocalizationText.GetText("actiontxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.RightBumper))
                    {
                        GameObject.Find("controllerBtnText (5)").GetComponent<Text>().text = LocalizationText.GetText("actiontxtlabel"); ;
                        PlayerPrefs.SetString("RightBumper", LocalizationText.GetText("actiontxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.LeftBumper))
                    {
                        GameObject.Find("controllerBtnText (6)").GetComponent<Text>().text = LocalizationText.GetText("actiontxtlabel"); ;
                        PlayerPrefs.SetString("LeftBumper", LocalizationText.GetText("actiontxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.RightStickButton))
                    {
                        GameObject.Find("controllerBtnText (12)").GetComponent<Text>().text = LocalizationText.GetText("actiontxtlabel"); ;
                        PlayerPrefs.SetString("RightStickButton", LocalizationText.GetText("actiontxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.LeftStickButton))
                    {
                        GameObject.Find("controllerBtnText (7)").GetComponent<Text>().text = LocalizationText.GetText("actiontxtlabel"); ;
                        PlayerPrefs.SetString("LeftStickButton", LocalizationText.GetText("actiontxtlabel"));
                    }
                    else
                    {
                        hasChangedBinding = false;
                    }
                }
                stopListen();
                unhighlightTxt();
                return true;


            };
        }


        if (concentrate)
        {

            // Listens on SloMo, the action this class labels with the concentrate keys.
            GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.SloMo.ListenForBinding();
            highlightTxt();
            GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().currentlyBinding = this.gameObject;
            // SloMo's handler follows the shared flow and writes concentratetxtlabel. swapBinding
            // uses the same key when SloMo is the displaced action.
            GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.ListenOptions.OnBindingFound = delegate (PlayerAction action, BindingSource binding)
            {
                if (binding == new DeviceBindingSource(InputControlType.DPadDown) || binding == new DeviceBindingSource(InputControlType.DPadUp) || binding == new DeviceBindingSource(InputControlType.DPadRight) || binding == new DeviceBindingSource(InputControlType.DPadLeft) || binding == new DeviceBindingSource(InputControlType.Pause) || binding == new DeviceBindingSource(InputControlType.Command) || binding == new DeviceBindingSource(InputControlType.RightTrigger) || binding == new DeviceBindingSource(InputControlType.LeftTrigger) || binding == new DeviceBindingSource(InputControlType.Command))
                {

                    GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.SloMo.StopListeningForBinding();
                    hasChangedBinding = false;
                    stopListen();
                    return false;

                }
                if (GameObject.Find("pauseCanvas"))
                {
                    foreach (var actionBinding in GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.Actions)
                    {
                        actionBinding.StopListeningForBinding();
                        if (actionBinding.Bindings.Contains(binding))
                        {
                            if (actionBinding == action)
                            {
                                actionBinding.RemoveBinding(binding);
                                GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.RemoveBinding(binding);
                            }
                            else
                            {
                                actionBinding.RemoveBinding(binding);
                                actionBinding.ClearBindings();
                                GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.RemoveBinding(binding);
                                swapBinding(action, actionBinding);
                            }
                        }
                    }

                    action.ClearBindings();
                    action.AddDefaultBinding(binding);
                    hasChangedBinding = true;

                    //change text of action
                    if (binding == new DeviceBindingSource(InputControlType.Action1))
                    {
                        // For example, SloMo moved to Action1 puts the concentrate text in slot 4
                        // and in the Action1 key.
                        GameObject.Find("controllerBtnText (4)").GetComponent<Text>().text = LocalizationText.GetText("concentratetxtlabel"); ;
                        PlayerPrefs.SetString("Action1", LocalizationText.GetText("concentratetxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.Action2))
                    {
                        GameObject.Find("controllerBtnText (1)").GetComponent<Text>().text = LocalizationText.GetText("concentratetxtlabel"); ;
                        PlayerPrefs.SetString("Action2", LocalizationText.GetText("concentratetxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.Action3))
                    {
                        GameObject.Find("controllerBtnText (3)").GetComponent<Text>().text = LocalizationText.GetText("concentratetxtlabel"); ;
                        PlayerPrefs.SetString("Action3", LocalizationText.GetText("concentratetxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.Action4))
                    {
                        GameObject.Find("controllerBtnText (2)").GetComponent<Text>().text = LocalizationText.GetText("concentratetxtlabel"); ;
                        PlayerPrefs.SetString("Action4", LocalizationText.GetText("concentratetxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.RightBumper))
                    {
                        GameObject.Find("controllerBtnText (5)").GetComponent<Text>().text = LocalizationText.GetText("concentratetxtlabel"); ;
                        PlayerPrefs.SetString("RightBumper", LocalizationText.GetText("concentratetxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.LeftBumper))
                    {
                        GameObject.Find("controllerBtnText (6)").GetComponent<Text>().text = LocalizationText.GetText("concentratetxtlabel"); ;
                        PlayerPrefs.SetString("LeftBumper", LocalizationText.GetText("concentratetxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.RightStickButton))
                    {
                        GameObject.Find("controllerBtnText (12)").GetComponent<Text>().text = LocalizationText.GetText("concentratetxtlabel"); ;
                        PlayerPrefs.SetString("RightStickButton", LocalizationText.GetText("concentratetxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.LeftStickButton))
                    {
                        GameObject.Find("controllerBtnText (7)").GetComponent<Text>().text = LocalizationText.GetText("concentratetxtlabel"); ;
                        PlayerPrefs.SetString("LeftStickButton", LocalizationText.GetText("concentratetxtlabel"));
                    }
                    else
                    {
                        hasChangedBinding = false;
                    }
                }
                stopListen();
                unhighlightTxt();
                return true;

            };
        }


        if (attack)
        {

            // Listens on FireAttack, which this class labels with attacktxtlabel.
            GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.FireAttack.ListenForBinding();
            highlightTxt();

            GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().currentlyBinding = this.gameObject;
            // FireAttack's handler follows the shared flow. A FireAttack rebind onto a bumper or
            // stick click also updates that slot, since all eight tracked buttons are checked.
            GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.ListenOptions.OnBindingFound = delegate (PlayerAction action, BindingSource binding)
            {
                if (binding == new DeviceBindingSource(InputControlType.DPadDown) || binding == new DeviceBindingSource(InputControlType.DPadUp) || binding == new DeviceBindingSource(InputControlType.DPadRight) || binding == new DeviceBindingSource(InputControlType.DPadLeft) || binding == new DeviceBindingSource(InputControlType.Pause) || binding == new DeviceBindingSource(InputControlType.Command) || binding == new DeviceBindingSource(InputControlType.RightTrigger) || binding == new DeviceBindingSource(InputControlType.LeftTrigger) || binding == new DeviceBindingSource(InputControlType.Command))
                {

                    GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.FireAttack.StopListeningForBinding();
                    hasChangedBinding = false;
                    stopListen();
                    return false;

                }
                if (GameObject.Find("pauseCanvas"))
                {
                    foreach (var actionBinding in GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.Actions)
                    {
                        actionBinding.StopListeningForBinding();
                        if (actionBinding.Bindings.Contains(binding))
                        {
                            if (actionBinding == action)
                            {
                                actionBinding.RemoveBinding(binding);
                                GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.RemoveBinding(binding);
                            }
                            else
                            {
                                actionBinding.RemoveBinding(binding);
                                actionBinding.ClearBindings();
                                GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.RemoveBinding(binding);
                                swapBinding(action, actionBinding);
                            }
                        }
                    }

                    action.ClearBindings();
                    action.AddDefaultBinding(binding);
                    hasChangedBinding = true;

                    //change text of action
                    if (binding == new DeviceBindingSource(InputControlType.Action1))
                    {
                        // For example, FireAttack moved to Action1 writes the attack text to slot
                        // 4 and the Action1 key.
                        GameObject.Find("controllerBtnText (4)").GetComponent<Text>().text = LocalizationText.GetText("attacktxtlabel"); ;
                        PlayerPrefs.SetString("Action1", LocalizationText.GetText("attacktxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.Action2))
                    {
                        GameObject.Find("controllerBtnText (1)").GetComponent<Text>().text = LocalizationText.GetText("attacktxtlabel"); ;
                        PlayerPrefs.SetString("Action2", LocalizationText.GetText("attacktxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.Action3))
                    {
                        GameObject.Find("controllerBtnText (3)").GetComponent<Text>().text = LocalizationText.GetText("attacktxtlabel"); ;
                        PlayerPrefs.SetString("Action3", LocalizationText.GetText("attacktxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.Action4))
                    {
                        GameObject.Find("controllerBtnText (2)").GetComponent<Text>().text = LocalizationText.GetText("attacktxtlabel"); ;
                        PlayerPrefs.SetString("Action4", LocalizationText.GetText("attacktxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.RightBumper))
                    {
                        GameObject.Find("controllerBtnText (5)").GetComponent<Text>().text = LocalizationText.GetText("attacktxtlabel"); ;
                        PlayerPrefs.SetString("RightBumper", LocalizationText.GetText("attacktxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.LeftBumper))
                    {
                        GameObject.Find("controllerBtnText (6)").GetComponent<Text>().text = LocalizationText.GetText("attacktxtlabel"); ;
                        PlayerPrefs.SetString("LeftBumper", LocalizationText.GetText("attacktxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.RightStickButton))
                    {
                        GameObject.Find("controllerBtnText (12)").GetComponent<Text>().text = LocalizationText.GetText("attacktxtlabel"); ;
                        PlayerPrefs.SetString("RightStickButton", LocalizationText.GetText("attacktxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.LeftStickButton))
                    {
                        GameObject.Find("controllerBtnText (7)").GetComponent<Text>().text = LocalizationText.GetText("attacktxtlabel"); ;
                        PlayerPrefs.SetString("LeftStickButton", LocalizationText.GetText("attacktxtlabel"));
                    }
                    else
                    {
                        hasChangedBinding = false;
                    }
                }
                stopListen();
                unhighlightTxt();
                return true;

            };
        }


        if (run)
        {

            // Listens on RunWalk, labeled with runtxtlabel.
            GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.RunWalk.ListenForBinding();
            highlightTxt();

            GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().currentlyBinding = this.gameObject;
            // RunWalk's handler applies the same reject list and swap. Taking a button from
            // another action moves RunWalk's previous tracked buttons to that action.
            GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.ListenOptions.OnBindingFound = delegate (PlayerAction action, BindingSource binding)
            {
                if (binding == new DeviceBindingSource(InputControlType.DPadDown) || binding == new DeviceBindingSource(InputControlType.DPadUp) || binding == new DeviceBindingSource(InputControlType.DPadRight) || binding == new DeviceBindingSource(InputControlType.DPadLeft) || binding == new DeviceBindingSource(InputControlType.Pause) || binding == new DeviceBindingSource(InputControlType.Command) || binding == new DeviceBindingSource(InputControlType.RightTrigger) || binding == new DeviceBindingSource(InputControlType.LeftTrigger) || binding == new DeviceBindingSource(InputControlType.Command))
                {

                    GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.RunWalk.StopListeningForBinding();
                    hasChangedBinding = false;
                    stopListen();
                    return false;

                }
                if (GameObject.Find("pauseCanvas"))
                {
                    foreach (var actionBinding in GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.Actions)
                    {
                        actionBinding.StopListeningForBinding();
                        if (actionBinding.Bindings.Contains(binding))
                        {
                            if (actionBinding == action)
                            {
                                actionBinding.RemoveBinding(binding);
                                GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.RemoveBinding(binding);
                            }
                            else
                            {
                                actionBinding.RemoveBinding(binding);
                                actionBinding.ClearBindings();
                                GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.RemoveBinding(binding);
                                swapBinding(action, actionBinding);
                            }
                        }
                    }

                    action.ClearBindings();
                    action.AddDefaultBinding(binding);
                    hasChangedBinding = true;

                    //change text of action
                    if (binding == new DeviceBindingSource(InputControlType.Action1))
                    {
                        // For example, RunWalk on Action1 writes the run text to slot 4 and to the
                        // Action1 key.
                        GameObject.Find("controllerBtnText (4)").GetComponent<Text>().text = LocalizationText.GetText("runtxtlabel"); ;
                        PlayerPrefs.SetString("Action1", LocalizationText.GetText("runtxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.Action2))
                    {
                        GameObject.Find("controllerBtnText (1)").GetComponent<Text>().text = LocalizationText.GetText("runtxtlabel"); ;
                        PlayerPrefs.SetString("Action2", LocalizationText.GetText("runtxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.Action3))
                    {
                        GameObject.Find("controllerBtnText (3)").GetComponent<Text>().text = LocalizationText.GetText("runtxtlabel"); ;
                        PlayerPrefs.SetString("Action3", LocalizationText.GetText("runtxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.Action4))
                    {
                        GameObject.Find("controllerBtnText (2)").GetComponent<Text>().text = LocalizationText.GetText("runtxtlabel"); ;
                        PlayerPrefs.SetString("Action4", LocalizationText.GetText("runtxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.RightBumper))
                    {
                        GameObject.Find("controllerBtnText (5)").GetComponent<Text>().text = LocalizationText.GetText("runtxtlabel"); ;
                        PlayerPrefs.SetString("RightBumper", LocalizationText.GetText("runtxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.LeftBumper))
                    {
                        GameObject.Find("controllerBtnText (6)").GetComponent<Text>().text = LocalizationText.GetText("runtxtlabel"); ;
                        PlayerPrefs.SetString("LeftBumper", LocalizationText.GetText("runtxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.RightStickButton))
                    {
                        GameObject.Find("controllerBtnText (12)").GetComponent<Text>().text = LocalizationText.GetText("runtxtlabel"); ;
                        PlayerPrefs.SetString("RightStickButton", LocalizationText.GetText("runtxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.LeftStickButton))
                    {
                        GameObject.Find("controllerBtnText (7)").GetComponent<Text>().text = LocalizationText.GetText("runtxtlabel"); ;
                        PlayerPrefs.SetString("LeftStickButton", LocalizationText.GetText("runtxtlabel"));
                    }
                    else
                    {
                        hasChangedBinding = false;
                    }
                }
                stopListen();
                unhighlightTxt();
                return true;

            };
        }


        if (switchPlayer)
        {

            // Listens on the action named Switch, labeled with switchPlayertxtlabel.
            GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.Switch.ListenForBinding();
            highlightTxt();
            GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().currentlyBinding = this.gameObject;
            // Switch's handler follows the shared flow. swapBinding matches this action by its
            // Name string "Switch" when it is the one displaced.
            GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.ListenOptions.OnBindingFound = delegate (PlayerAction action, BindingSource binding)
            {
                if (binding == new DeviceBindingSource(InputControlType.DPadDown) || binding == new DeviceBindingSource(InputControlType.DPadUp) || binding == new DeviceBindingSource(InputControlType.DPadRight) || binding == new DeviceBindingSource(InputControlType.DPadLeft) || binding == new DeviceBindingSource(InputControlType.Pause) || binding == new DeviceBindingSource(InputControlType.Command) || binding == new DeviceBindingSource(InputControlType.RightTrigger) || binding == new DeviceBindingSource(InputControlType.LeftTrigger) || binding == new DeviceBindingSource(InputControlType.Command))
                {

                    GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.Switch.StopListeningForBinding();
                    hasChangedBinding = false;
                    stopListen();
                    return false;

                }
                if (GameObject.Find("pauseCanvas"))
                {
                    foreach (var actionBinding in GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.Actions)
                    {
                        actionBinding.StopListeningForBinding();
                        if (actionBinding.Bindings.Contains(binding))
                        {
                            if (actionBinding == action)
                            {
                                actionBinding.RemoveBinding(binding);
                                GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.RemoveBinding(binding);
                            }
                            else
                            {
                                actionBinding.RemoveBinding(binding);
                                actionBinding.ClearBindings();
                                GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.RemoveBinding(binding);
                                swapBinding(action, actionBinding);
                            }
                        }
                    }

                    action.ClearBindings();
                    action.AddDefaultBinding(binding);
                    hasChangedBinding = true;

                    //change text of action
                    if (binding == new DeviceBindingSource(InputControlType.Action1))
                    {
                        // For example, Switch on Action1 writes the switch text to slot 4 and to
                        // the Action1 key.
                        GameObject.Find("controllerBtnText (4)").GetComponent<Text>().text = LocalizationText.GetText("switchPlayertxtlabel"); ;
                        PlayerPrefs.SetString("Action1", LocalizationText.GetText("switchPlayertxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.Action2))
                    {
                        GameObject.Find("controllerBtnText (1)").GetComponent<Text>().text = LocalizationText.GetText("switchPlayertxtlabel"); ;
                        PlayerPrefs.SetString("Action2", LocalizationText.GetText("switchPlayertxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.Action3))
                    {
                        GameObject.Find("controllerBtnText (3)").GetComponent<Text>().text = LocalizationText.GetText("switchPlayertxtlabel"); ;
                        PlayerPrefs.SetString("Action3", LocalizationText.GetText("switchPlayertxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.Action4))
                    {
                        GameObject.Find("controllerBtnText (2)").GetComponent<Text>().text = LocalizationText.GetText("switchPlayertxtlabel"); ;
                        PlayerPrefs.SetString("Action4", LocalizationText.GetText("switchPlayertxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.RightBumper))
                    {
                        GameObject.Find("controllerBtnText (5)").GetComponent<Text>().text = LocalizationText.GetText("switchPlayertxtlabel"); ;
                        PlayerPrefs.SetString("RightBumper", LocalizationText.GetText("switchPlayertxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.LeftBumper))
                    {
                        GameObject.Find("controllerBtnText (6)").GetComponent<Text>().text = LocalizationText.GetText("switchPlayertxtlabel"); ;
                        PlayerPrefs.SetString("LeftBumper", LocalizationText.GetText("switchPlayertxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.RightStickButton))
                    {
                        GameObject.Find("controllerBtnText (12)").GetComponent<Text>().text = LocalizationText.GetText("switchPlayertxtlabel"); ;
                        PlayerPrefs.SetString("RightStickButton", LocalizationText.GetText("switchPlayertxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.LeftStickButton))
                    {
                        GameObject.Find("controllerBtnText (7)").GetComponent<Text>().text = LocalizationText.GetText("switchPlayertxtlabel"); ;
                        PlayerPrefs.SetString("LeftStickButton", LocalizationText.GetText("switchPlayertxtlabel"));
                    }
                    else
                    {
                        hasChangedBinding = false;
                    }
                }
                stopListen();
                unhighlightTxt();
                return true;

            };
        }


        if (zoom)
        {

            // Listens on Zoom, the last action that reBindControls handles.
            GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.Zoom.ListenForBinding();
            highlightTxt();
            GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().currentlyBinding = this.gameObject;
            // Zoom's handler follows the shared flow and writes zoomtxtlabel into the slot and
            // key.
            GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.ListenOptions.OnBindingFound = delegate (PlayerAction action, BindingSource binding)
            {
                if (binding == new DeviceBindingSource(InputControlType.DPadDown) || binding == new DeviceBindingSource(InputControlType.DPadUp) || binding == new DeviceBindingSource(InputControlType.DPadRight) || binding == new DeviceBindingSource(InputControlType.DPadLeft) || binding == new DeviceBindingSource(InputControlType.Pause) || binding == new DeviceBindingSource(InputControlType.Command) || binding == new DeviceBindingSource(InputControlType.RightTrigger) || binding == new DeviceBindingSource(InputControlType.LeftTrigger) || binding == new DeviceBindingSource(InputControlType.Command))
                {

                    GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.Zoom.StopListeningForBinding();
                    hasChangedBinding = false;
                    stopListen();
                    return false;

                }
                if (GameObject.Find("pauseCanvas"))
                {
                    foreach (var actionBinding in GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.Actions)
                    {
                        actionBinding.StopListeningForBinding();
                        if (actionBinding.Bindings.Contains(binding))
                        {
                            if (actionBinding == action)
                            {
                                // In this handler, the case where Zoom already owns the control
                                // also clears all of Zoom's bindings. The result is the same as in
                                // the other handlers, because Zoom is cleared and given the
                                // detected control after the loop anyway.
                                actionBinding.RemoveBinding(binding);
                                actionBinding.ClearBindings();
                                GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.RemoveBinding(binding);
                            }
                            else
                            {
                                actionBinding.RemoveBinding(binding);
                                actionBinding.ClearBindings();
                                GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.RemoveBinding(binding);
                                swapBinding(action, actionBinding);
                            }
                        }
                    }

                    action.ClearBindings();
                    action.AddDefaultBinding(binding);
                    hasChangedBinding = true;

                    //change text of action
                    if (binding == new DeviceBindingSource(InputControlType.Action1))
                    {
                        // For example, Zoom on Action1 writes the zoom text to slot 4 and to the
                        // Action1 key.
                        GameObject.Find("controllerBtnText (4)").GetComponent<Text>().text = LocalizationText.GetText("zoomtxtlabel"); ;
                        PlayerPrefs.SetString("Action1", LocalizationText.GetText("zoomtxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.Action2))
                    {
                        GameObject.Find("controllerBtnText (1)").GetComponent<Text>().text = LocalizationText.GetText("zoomtxtlabel"); ;
                        PlayerPrefs.SetString("Action2", LocalizationText.GetText("zoomtxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.Action3))
                    {
                        GameObject.Find("controllerBtnText (3)").GetComponent<Text>().text = LocalizationText.GetText("zoomtxtlabel"); ;
                        PlayerPrefs.SetString("Action3", LocalizationText.GetText("zoomtxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.Action4))
                    {
                        GameObject.Find("controllerBtnText (2)").GetComponent<Text>().text = LocalizationText.GetText("zoomtxtlabel"); ;
                        PlayerPrefs.SetString("Action4", LocalizationText.GetText("zoomtxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.RightBumper))
                    {
                        GameObject.Find("controllerBtnText (5)").GetComponent<Text>().text = LocalizationText.GetText("zoomtxtlabel"); ;
                        PlayerPrefs.SetString("RightBumper", LocalizationText.GetText("zoomtxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.LeftBumper))
                    {
                        GameObject.Find("controllerBtnText (6)").GetComponent<Text>().text = LocalizationText.GetText("zoomtxtlabel"); ;
                        PlayerPrefs.SetString("LeftBumper", LocalizationText.GetText("zoomtxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.RightStickButton))
                    {
                        GameObject.Find("controllerBtnText (12)").GetComponent<Text>().text = LocalizationText.GetText("zoomtxtlabel"); ;
                        PlayerPrefs.SetString("RightStickButton", LocalizationText.GetText("zoomtxtlabel"));
                    }
                    else if (binding == new DeviceBindingSource(InputControlType.LeftStickButton))
                    {
                        GameObject.Find("controllerBtnText (7)").GetComponent<Text>().text = LocalizationText.GetText("zoomtxtlabel"); ;
                        PlayerPrefs.SetString("LeftStickButton", LocalizationText.GetText("zoomtxtlabel"));
                    }
                    else
                    {
                        hasChangedBinding = false;
                    }
                }
                stopListen();
                unhighlightTxt();
                return true;

            };
        }






    }



    /// <summary>
    /// Ends a listening session, whether input was accepted or rejected. It persists changes,
    /// resets listeners, returns focus and hides the rebind panel. Every handler calls it, and it
    /// is public, so a UI event can call it as well.
    /// </summary>
    public void stopListen()
    { //save data








        // Saves only when the handler marked a tracked button as changed. Rejected inputs and
        // untracked controls reach here with the flag false and write nothing.
        if (hasChangedBinding)
        {
            // Save serializes the whole hudBtns action set to one string. Storing it under
            // Bindings-cont keeps every action's current bindings, not just the one that changed.
            string data = GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.Save();
            PlayerPrefs.SetString("Bindings-cont", data);
            Debug.Log("saveData");
        }
        // Cleared whether or not a save happened, so a second call without a new rebind writes
        // nothing.
        hasChangedBinding = false;


        // Clearing the selection first makes the next call change the selection even if the done
        // button was already selected, so controller navigation restarts from it.
        EventSystem.current.SetSelectedGameObject(null);


        // The done button receives focus so a gamepad can move on after the rebind.
        EventSystem.current.SetSelectedGameObject(GameObject.Find("doneControlCanvasBtnCont"), null);



        // Guarded by pauseCanvas because the action set is only reachable through it. Without that
        // object, listeners are not stopped here.
        if (GameObject.Find("pauseCanvas"))
        {


            foreach (var action in GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.Actions)
            {
                // Stops detection on every action so no listener survives the session.
                action.StopListeningForBinding();
            }
            // Clears the in-progress marker on the cancel button's instance.
            GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().currentlyBinding = null;

        }

        // The rebind panel counts as shown only when its alpha is exactly 1, which is the value
        // showRebindMenu sets. At any other alpha this block leaves the panel alone.
        if (GameObject.Find("controllerRebind") && GameObject.Find("controllerRebind").GetComponent<CanvasGroup>().alpha == 1f)
        {
            GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().currentlyBinding = null;
            // Turns off interaction and raycast blocking along with visibility, so the hidden
            // panel can't take clicks or focus.
            GameObject.Find("controllerRebind").GetComponent<CanvasGroup>().interactable = false;
            GameObject.Find("controllerRebind").GetComponent<CanvasGroup>().blocksRaycasts = false;
            GameObject.Find("controllerRebind").GetComponent<CanvasGroup>().alpha = 0;

            // Repeats the listener stop. This block itself doesn't check pauseCanvas, so it relies
            // on pauseCanvas being found when the panel is visible.
            foreach (var action in GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.Actions)
            {
                action.StopListeningForBinding();
            }
            GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().currentlyBinding = null;
        }

        // Resets the slot labels to white even when no input was accepted.
        unhighlightTxt();

    }

    /// <summary>
    /// Variant of stopListen that only persists a flagged change and resets the colors. It leaves
    /// focus, listeners, currentlyBinding and the rebind panel as they are.
    /// </summary>
    public void stopListen2()
    { //save data








        // Uses the same key, Bindings-cont, as stopListen, so whichever of the two saves last
        // determines what is stored.
        if (hasChangedBinding)
        {
            string data = GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.Save();
            PlayerPrefs.SetString("Bindings-cont", data);
        }
        hasChangedBinding = false;

        // Only the label colors are reset here; any action still listening keeps listening.
        unhighlightTxt();

    }

    /// <summary>
    /// Opens the confirmation popup for restoring default controller bindings and localizes its
    /// three texts each time it opens.
    /// </summary>
    public void defaultBindingsPopUp()
    {
        // CanvasGroup alpha, interactable and blocksRaycasts are set together with the Image
        // raycast target, so the popup is visible and also catches clicks and navigation.
        GameObject.Find("defaultPopupCont").GetComponent<CanvasGroup>().interactable = true;
        GameObject.Find("defaultPopupCont").GetComponent<CanvasGroup>().alpha = 1;
        // The popup object needs both an Image and a CanvasGroup, since both are fetched without
        // null checks.
        GameObject.Find("defaultPopupCont").GetComponent<Image>().raycastTarget = true;
        GameObject.Find("defaultPopupCont").GetComponent<CanvasGroup>().blocksRaycasts = true;

        // Texts are set on every open, so the popup follows the current localization.
        GameObject.Find("defaultPopupTxtCont").GetComponent<Text>().text = LocalizationText.GetText("defaultPopupTxtCont");
        GameObject.Find("CancelDefaultPopupTxtCont").GetComponent<Text>().text = LocalizationText.GetText("CancelDefaultPopupTxt");
        GameObject.Find("resetDefaultPopupTxtCont").GetComponent<Text>().text = LocalizationText.GetText("resetDefaultPopupTxt");


        // Focus starts on the popup's cancel button, so a stray confirm press on a gamepad
        // dismisses the popup instead of resetting.
        EventSystem.current.SetSelectedGameObject(null);
        EventSystem.current.SetSelectedGameObject(GameObject.Find("cancelDefaultPopupBtnCont"), null);
    }

    /// <summary>
    /// Closes the popup by reversing each of the four visibility and raycast settings that
    /// defaultBindingsPopUp turned on.
    /// </summary>
    public void CanceldefaultBindingsPopUp()
    {
        GameObject.Find("defaultPopupCont").GetComponent<CanvasGroup>().interactable = false;
        GameObject.Find("defaultPopupCont").GetComponent<CanvasGroup>().alpha = 0;
        GameObject.Find("defaultPopupCont").GetComponent<Image>().raycastTarget = false;
        GameObject.Find("defaultPopupCont").GetComponent<CanvasGroup>().blocksRaycasts = false;

        // Returns focus to the done button, the same target stopListen uses.
        EventSystem.current.SetSelectedGameObject(null);
        EventSystem.current.SetSelectedGameObject(GameObject.Find("doneControlCanvasBtnCont"), null);
    }

    /// <summary>
    /// Resets to defaults by removing the saved binding string and the eight slot-text keys, then
    /// calls restartBtn on pauseMenu.
    /// </summary>
    public void defaultBindings()
    {
        // Deleting Bindings-cont removes the saved set. The live action set in hudBtns isn't
        // modified by this method itself.
        PlayerPrefs.DeleteKey("Bindings-cont");
        PlayerPrefs.DeleteKey("Action1");
        PlayerPrefs.DeleteKey("Action2");
        PlayerPrefs.DeleteKey("Action3");
        PlayerPrefs.DeleteKey("Action4");
        PlayerPrefs.DeleteKey("RightBumper");
        PlayerPrefs.DeleteKey("LeftBumper");
        PlayerPrefs.DeleteKey("RightStickButton");
        PlayerPrefs.DeleteKey("LeftStickButton");


        // Runs after all deletions, so whatever restartBtn does sees no saved bindings or slot
        // texts.
        GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().restartBtn();
    }

    /// <summary>
    /// Aborts a rebind without saving. Listeners stop and the panel closes, with the layout chosen
    /// by mainmenuBool.
    /// </summary>
    public void CancelListen()
    {
        // Clearing the flag means no later stopListen or stopListen2 on this instance saves a
        // change from the aborted session.
        hasChangedBinding = false;



        // Focus moves to the done button, as in stopListen.
        EventSystem.current.SetSelectedGameObject(null);
        EventSystem.current.SetSelectedGameObject(GameObject.Find("doneControlCanvasBtnCont"), null);

        // Listeners are stopped only when pauseCanvas is found, because the action set is reached
        // through it. The panel handling below sits inside the same check.
        if (GameObject.Find("pauseCanvas"))
        {
            foreach (var action in GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.Actions)
            {
                action.StopListeningForBinding();
            }

            // In the pause-menu layout the rebind panel is hidden and the in-progress marker is
            // cleared.
            if (!mainmenuBool)
            {

                // The panel is hidden by alpha, interactable and blocksRaycasts together, the same
                // three settings stopListen uses.
                GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().currentlyBinding = null;
                GameObject.Find("controllerRebind").GetComponent<CanvasGroup>().interactable = false;
                GameObject.Find("controllerRebind").GetComponent<CanvasGroup>().blocksRaycasts = false;
                GameObject.Find("controllerRebind").GetComponent<CanvasGroup>().alpha = 0;

            }

            else
            {
                // In the main-menu layout the rebindableBtnsGO group is shown again, undoing what
                // showRebindMenu hid. controllerRebind and currentlyBinding are not touched on
                // this path.
                GameObject.Find("rebindableBtnsGO").GetComponent<CanvasGroup>().interactable = true;
                GameObject.Find("rebindableBtnsGO").GetComponent<CanvasGroup>().blocksRaycasts = true;
                GameObject.Find("rebindableBtnsGO").GetComponent<CanvasGroup>().alpha = 1;

            }
        }
        // The slot labels go back to white in every case, even when pauseCanvas is missing.
        unhighlightTxt();

    }

    /// <summary>
    /// Opens the controller rebind panel, hiding the main-menu buttons first when mainmenuBool is
    /// set.
    /// </summary>
    public void showRebindMenu()
    {
        // Resetting the flag keeps a stale value from being saved by the first stopListen of this
        // visit.
        hasChangedBinding = false;



        // Only in the main-menu layout is rebindableBtnsGO hidden; CancelListen reverses this on
        // the same flag.
        if (mainmenuBool)
        {
            GameObject.Find("rebindableBtnsGO").GetComponent<CanvasGroup>().interactable = false;
            GameObject.Find("rebindableBtnsGO").GetComponent<CanvasGroup>().blocksRaycasts = false;
            GameObject.Find("rebindableBtnsGO").GetComponent<CanvasGroup>().alpha = 0;


        }


        // The panel is opened only when pauseCanvas is found, because the rebind code needs the
        // action set reached through it.
        if (GameObject.Find("pauseCanvas"))
        {

            // No rebind is in progress when the panel first opens.
            GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().currentlyBinding = null;
            GameObject.Find("controllerRebind").GetComponent<CanvasGroup>().interactable = true;
            GameObject.Find("controllerRebind").GetComponent<CanvasGroup>().blocksRaycasts = true;
            GameObject.Find("controllerRebind").GetComponent<CanvasGroup>().alpha = 1;



            EventSystem.current.SetSelectedGameObject(null);
            // Initial focus goes to controllerBtnBOW, so gamepad navigation starts on that button.
            EventSystem.current.SetSelectedGameObject(GameObject.Find("controllerBtnBOW"), null);
        }
    }


    /// <summary>
    /// Colors the eight tracked slot labels cyan to show that the screen is waiting for input.
    /// </summary>
    private void highlightTxt()
    {
        // Vector4 converts implicitly to Color as (r, g, b, a), so (0, 1, 1, 1) is opaque cyan,
        // with no red and full green and blue.
        GameObject.Find("controllerBtnText (1)").GetComponent<Text>().color = new Vector4(0, 1, 1, 1);
        GameObject.Find("controllerBtnText (2)").GetComponent<Text>().color = new Vector4(0, 1, 1, 1);
        GameObject.Find("controllerBtnText (3)").GetComponent<Text>().color = new Vector4(0, 1, 1, 1);
        GameObject.Find("controllerBtnText (4)").GetComponent<Text>().color = new Vector4(0, 1, 1, 1);
        GameObject.Find("controllerBtnText (5)").GetComponent<Text>().color = new Vector4(0, 1, 1, 1);
        GameObject.Find("controllerBtnText (6)").GetComponent<Text>().color = new Vector4(0, 1, 1, 1);
        GameObject.Find("controllerBtnText (7)").GetComponent<Text>().color = new Vector4(0, 1, 1, 1);
        GameObject.Find("controllerBtnText (12)").GetComponent<Text>().color = new Vector4(0, 1, 1, 1);

        // The outline keeps alpha 0.5, so only its hue changes between highlighted and normal
        // states.
        GameObject.Find("controllerBtnText (1)").GetComponent<Outline>().effectColor = new Vector4(0, 1, 1, .5f);
        GameObject.Find("controllerBtnText (2)").GetComponent<Outline>().effectColor = new Vector4(0, 1, 1, .5f);
        GameObject.Find("controllerBtnText (3)").GetComponent<Outline>().effectColor = new Vector4(0, 1, 1, .5f);
        GameObject.Find("controllerBtnText (4)").GetComponent<Outline>().effectColor = new Vector4(0, 1, 1, .5f);
        GameObject.Find("controllerBtnText (5)").GetComponent<Outline>().effectColor = new Vector4(0, 1, 1, .5f);
        GameObject.Find("controllerBtnText (6)").GetComponent<Outline>().effectColor = new Vector4(0, 1, 1, .5f);
        GameObject.Find("controllerBtnText (7)").GetComponent<Outline>().effectColor = new Vector4(0, 1, 1, .5f);
        GameObject.Find("controllerBtnText (12)").GetComponent<Outline>().effectColor = new Vector4(0, 1, 1, .5f);
    }
    /// <summary>
    /// Undoes highlightTxt by setting the same eight labels to opaque white, (1, 1, 1, 1).
    /// </summary>
    private void unhighlightTxt()
    {
        GameObject.Find("controllerBtnText (1)").GetComponent<Text>().color = new Vector4(1, 1, 1, 1);
        GameObject.Find("controllerBtnText (2)").GetComponent<Text>().color = new Vector4(1, 1, 1, 1);
        GameObject.Find("controllerBtnText (3)").GetComponent<Text>().color = new Vector4(1, 1, 1, 1);
        GameObject.Find("controllerBtnText (4)").GetComponent<Text>().color = new Vector4(1, 1, 1, 1);
        GameObject.Find("controllerBtnText (5)").GetComponent<Text>().color = new Vector4(1, 1, 1, 1);
        GameObject.Find("controllerBtnText (6)").GetComponent<Text>().color = new Vector4(1, 1, 1, 1);
        GameObject.Find("controllerBtnText (7)").GetComponent<Text>().color = new Vector4(1, 1, 1, 1);
        GameObject.Find("controllerBtnText (12)").GetComponent<Text>().color = new Vector4(1, 1, 1, 1);
        // The outlines go back to white at half alpha, matching the alpha highlightTxt used.
        GameObject.Find("controllerBtnText (1)").GetComponent<Outline>().effectColor = new Vector4(1, 1, 1, .5f);
        GameObject.Find("controllerBtnText (2)").GetComponent<Outline>().effectColor = new Vector4(1, 1, 1, .5f);
        GameObject.Find("controllerBtnText (3)").GetComponent<Outline>().effectColor = new Vector4(1, 1, 1, .5f);
        GameObject.Find("controllerBtnText (4)").GetComponent<Outline>().effectColor = new Vector4(1, 1, 1, .5f);
        GameObject.Find("controllerBtnText (5)").GetComponent<Outline>().effectColor = new Vector4(1, 1, 1, .5f);
        GameObject.Find("controllerBtnText (6)").GetComponent<Outline>().effectColor = new Vector4(1, 1, 1, .5f);
        GameObject.Find("controllerBtnText (7)").GetComponent<Outline>().effectColor = new Vector4(1, 1, 1, .5f);
        GameObject.Find("controllerBtnText (12)").GetComponent<Outline>().effectColor = new Vector4(1, 1, 1, .5f);
    }

    /// <summary>
    /// Gives the displaced action every tracked button the listening action still holds, so the two
    /// actions trade buttons. Each of the eight buttons is tested on its own, so a listening action
    /// holding two tracked buttons hands over both. Untracked controls such as stick directions are
    /// not passed on.
    /// </summary>
    private void swapBinding(PlayerAction actionbinding, PlayerAction action)
    {
        // HasBinding is called with a new DeviceBindingSource, relying on InControl binding
        // equality by control type. For example, if Bow holds Action1 when it takes a button from
        // Zoom, Zoom receives Action1, and slot 4 and the Action1 key get the zoom text.
        if (actionbinding.HasBinding(new DeviceBindingSource(InputControlType.Action1)))
        {

            // The binding is added before the name checks, so an action whose Name matches none of
            // the eight strings still gets the button, but no slot text or key changes.
            action.AddDefaultBinding(InputControlType.Action1);
            // Names are compared as exact strings. Renaming an action in the action set breaks the
            // match for its label without any error.
            if (action.Name == "Switch")
            {
                GameObject.Find("controllerBtnText (4)").GetComponent<Text>().text = LocalizationText.GetText("switchPlayertxtlabel"); ;
                PlayerPrefs.SetString("Action1", LocalizationText.GetText("switchPlayertxtlabel"));
            }

            if (action.Name == "PiggyBack")
            {
                GameObject.Find("controllerBtnText (4)").GetComponent<Text>().text = LocalizationText.GetText("piggytxtlabel"); ;
                PlayerPrefs.SetString("Action1", LocalizationText.GetText("piggytxtlabel"));
            }
            if (action.Name == "Bow")
            {
                GameObject.Find("controllerBtnText (4)").GetComponent<Text>().text = LocalizationText.GetText("equipBowtxtlabel"); ;
                PlayerPrefs.SetString("Action1", LocalizationText.GetText("equipBowtxtlabel"));
            }
            if (action.Name == "SloMo")
            {

                GameObject.Find("controllerBtnText (4)").GetComponent<Text>().text = LocalizationText.GetText("concentratetxtlabel"); ;
                PlayerPrefs.SetString("Action1", LocalizationText.GetText("concentratetxtlabel"));
            }
            if (action.Name == "ActionBtn")
            {

                GameObject.Find("controllerBtnText (4)").GetComponent<Text>().text = LocalizationText.GetText("actiontxtlabel"); ;
                PlayerPrefs.SetString("Action1", LocalizationText.GetText("actiontxtlabel"));
            }
            if (action.Name == "RunWalk")
            {

                GameObject.Find("controllerBtnText (4)").GetComponent<Text>().text = LocalizationText.GetText("runtxtlabel"); ;
                PlayerPrefs.SetString("Action1", LocalizationText.GetText("runtxtlabel"));
            }
            if (action.Name == "FireAttack")
            {
                GameObject.Find("controllerBtnText (4)").GetComponent<Text>().text = LocalizationText.GetText("attacktxtlabel"); ;
                PlayerPrefs.SetString("Action1", LocalizationText.GetText("attacktxtlabel"));
            }
            if (action.Name == "Zoom")
            {
                GameObject.Find("controllerBtnText (4)").GetComponent<Text>().text = LocalizationText.GetText("zoomtxtlabel"); ;
                PlayerPrefs.SetString("Action1", LocalizationText.GetText("zoomtxtlabel"));
            }

            
        }


        // Action2 goes to the displaced action, and its text lands in slot 1 and the Action2 key.
        if (actionbinding.HasBinding(new DeviceBindingSource(InputControlType.Action2)))
        {
            
            action.AddDefaultBinding(InputControlType.Action2);
            if (action.Name == "Switch")
            {
                GameObject.Find("controllerBtnText (1)").GetComponent<Text>().text = LocalizationText.GetText("switchPlayertxtlabel"); ;
                PlayerPrefs.SetString("Action2", LocalizationText.GetText("switchPlayertxtlabel"));
            }

            if (action.Name == "PiggyBack")
            {
                GameObject.Find("controllerBtnText (1)").GetComponent<Text>().text = LocalizationText.GetText("piggytxtlabel"); ;
                PlayerPrefs.SetString("Action2", LocalizationText.GetText("piggytxtlabel"));
            }
            if (action.Name == "Bow")
            {
                GameObject.Find("controllerBtnText (1)").GetComponent<Text>().text = LocalizationText.GetText("equipBowtxtlabel"); ;
                PlayerPrefs.SetString("Action2", LocalizationText.GetText("equipBowtxtlabel"));
            }
            if (action.Name == "SloMo")
            {

                GameObject.Find("controllerBtnText (1)").GetComponent<Text>().text = LocalizationText.GetText("concentratetxtlabel"); ;
                PlayerPrefs.SetString("Action2", LocalizationText.GetText("concentratetxtlabel"));
            }
            if (action.Name == "ActionBtn")
            {

                GameObject.Find("controllerBtnText (1)").GetComponent<Text>().text = LocalizationText.GetText("actiontxtlabel"); ;
                PlayerPrefs.SetString("Action2", LocalizationText.GetText("actiontxtlabel"));
            }
            if (action.Name == "RunWalk")
            {

                GameObject.Find("controllerBtnText (1)").GetComponent<Text>().text = LocalizationText.GetText("runtxtlabel"); ;
                PlayerPrefs.SetString("Action2", LocalizationText.GetText("runtxtlabel"));
            }
            if (action.Name == "FireAttack")
            {
                GameObject.Find("controllerBtnText (1)").GetComponent<Text>().text = LocalizationText.GetText("attacktxtlabel"); ;
                PlayerPrefs.SetString("Action2", LocalizationText.GetText("attacktxtlabel"));
            }
            if (action.Name == "Zoom")
            {
                GameObject.Find("controllerBtnText (1)").GetComponent<Text>().text = LocalizationText.GetText("zoomtxtlabel"); ;
                PlayerPrefs.SetString("Action2", LocalizationText.GetText("zoomtxtlabel"));
            }


        }


        // Action3 goes to the displaced action, and its text lands in slot 3 and the Action3 key.
        if (actionbinding.HasBinding(new DeviceBindingSource(InputControlType.Action3)))
        {

            action.AddDefaultBinding(InputControlType.Action3);
            if (action.Name == "Switch")
            {
                GameObject.Find("controllerBtnText (3)").GetComponent<Text>().text = LocalizationText.GetText("switchPlayertxtlabel"); ;
                PlayerPrefs.SetString("Action3", LocalizationText.GetText("switchPlayertxtlabel"));
            }

            if (action.Name == "PiggyBack")
            {
                GameObject.Find("controllerBtnText (3)").GetComponent<Text>().text = LocalizationText.GetText("piggytxtlabel"); ;
                PlayerPrefs.SetString("Action3", LocalizationText.GetText("piggytxtlabel"));
            }
            if (action.Name == "Bow")
            {
                GameObject.Find("controllerBtnText (3)").GetComponent<Text>().text = LocalizationText.GetText("equipBowtxtlabel"); ;
                PlayerPrefs.SetString("Action3", LocalizationText.GetText("equipBowtxtlabel"));
            }
            if (action.Name == "SloMo")
            {

                GameObject.Find("controllerBtnText (3)").GetComponent<Text>().text = LocalizationText.GetText("concentratetxtlabel"); ;
                PlayerPrefs.SetString("Action3", LocalizationText.GetText("concentratetxtlabel"));
            }
            if (action.Name == "ActionBtn")
            {

                GameObject.Find("controllerBtnText (3)").GetComponent<Text>().text = LocalizationText.GetText("actiontxtlabel"); ;
                PlayerPrefs.SetString("Action3", LocalizationText.GetText("actiontxtlabel"));
            }
            if (action.Name == "RunWalk")
            {

                GameObject.Find("controllerBtnText (3)").GetComponent<Text>().text = LocalizationText.GetText("runtxtlabel"); ;
                PlayerPrefs.SetString("Action3", LocalizationText.GetText("runtxtlabel"));
            }
            if (action.Name == "FireAttack")
            {
                GameObject.Find("controllerBtnText (3)").GetComponent<Text>().text = LocalizationText.GetText("attacktxtlabel"); ;
                PlayerPrefs.SetString("Action3", LocalizationText.GetText("attacktxtlabel"));
            }
            if (action.Name == "Zoom")
            {
                GameObject.Find("controllerBtnText (3)").GetComponent<Text>().text = LocalizationText.GetText("zoomtxtlabel"); ;
                PlayerPrefs.SetString("Action3", LocalizationText.GetText("zoomtxtlabel"));
            }


        }


        // Action4 goes to the displaced action, and its text lands in slot 2 and the Action4 key.
        if (actionbinding.HasBinding(new DeviceBindingSource(InputControlType.Action4)))
        {

            action.AddDefaultBinding(InputControlType.Action4);
            if (action.Name == "Switch")
            {
                GameObject.Find("controllerBtnText (2)").GetComponent<Text>().text = LocalizationText.GetText("switchPlayertxtlabel"); ;
                PlayerPrefs.SetString("Action4", LocalizationText.GetText("switchPlayertxtlabel"));
            }

            if (action.Name == "PiggyBack")
            {
                GameObject.Find("controllerBtnText (2)").GetComponent<Text>().text = LocalizationText.GetText("piggytxtlabel"); ;
                PlayerPrefs.SetString("Action4", LocalizationText.GetText("piggytxtlabel"));
            }
            if (action.Name == "Bow")
            {
                GameObject.Find("controllerBtnText (2)").GetComponent<Text>().text = LocalizationText.GetText("equipBowtxtlabel"); ;
                PlayerPrefs.SetString("Action4", LocalizationText.GetText("equipBowtxtlabel"));
            }
            if (action.Name == "SloMo")
            {

                GameObject.Find("controllerBtnText (2)").GetComponent<Text>().text = LocalizationText.GetText("concentratetxtlabel"); ;
                PlayerPrefs.SetString("Action4", LocalizationText.GetText("concentratetxtlabel"));
            }
            if (action.Name == "ActionBtn")
            {

                GameObject.Find("controllerBtnText (2)").GetComponent<Text>().text = LocalizationText.GetText("actiontxtlabel"); ;
                PlayerPrefs.SetString("Action4", LocalizationText.GetText("actiontxtlabel"));
            }
            if (action.Name == "RunWalk")
            {

                GameObject.Find("controllerBtnText (2)").GetComponent<Text>().text = LocalizationText.GetText("runtxtlabel"); ;
                PlayerPrefs.SetString("Action4", LocalizationText.GetText("runtxtlabel"));
            }
            if (action.Name == "FireAttack")
            {
                GameObject.Find("controllerBtnText (2)").GetComponent<Text>().text = LocalizationText.GetText("attacktxtlabel"); ;
                PlayerPrefs.SetString("Action4", LocalizationText.GetText("attacktxtlabel"));
            }
            if (action.Name == "Zoom")
            {
                GameObject.Find("controllerBtnText (2)").GetComponent<Text>().text = LocalizationText.GetText("zoomtxtlabel"); ;
                PlayerPrefs.SetString("Action4", LocalizationText.GetText("zoomtxtlabel"));
            }


        }


        // RightBumper goes to the displaced action, and its text lands in slot 5 and the
        // RightBumper key.
        if (actionbinding.HasBinding(new DeviceBindingSource(InputControlType.RightBumper)))
        {

            action.AddDefaultBinding(InputControlType.RightBumper);
            if (action.Name == "Switch")
            {
                GameObject.Find("controllerBtnText (5)").GetComponent<Text>().text = LocalizationText.GetText("switchPlayertxtlabel"); ;
                PlayerPrefs.SetString("RightBumper", LocalizationText.GetText("switchPlayertxtlabel"));
            }

            if (action.Name == "PiggyBack")
            {
                GameObject.Find("controllerBtnText (5)").GetComponent<Text>().text = LocalizationText.GetText("piggytxtlabel"); ;
                PlayerPrefs.SetString("RightBumper", LocalizationText.GetText("piggytxtlabel"));
            }
            if (action.Name == "Bow")
            {
                GameObject.Find("controllerBtnText (5)").GetComponent<Text>().text = LocalizationText.GetText("equipBowtxtlabel"); ;
                PlayerPrefs.SetString("RightBumper", LocalizationText.GetText("equipBowtxtlabel"));
            }
            if (action.Name == "SloMo")
            {

                GameObject.Find("controllerBtnText (5)").GetComponent<Text>().text = LocalizationText.GetText("concentratetxtlabel"); ;
                PlayerPrefs.SetString("RightBumper", LocalizationText.GetText("concentratetxtlabel"));
            }
            if (action.Name == "ActionBtn")
            {

                GameObject.Find("controllerBtnText (5)").GetComponent<Text>().text = LocalizationText.GetText("actiontxtlabel"); ;
                PlayerPrefs.SetString("RightBumper", LocalizationText.GetText("actiontxtlabel"));
            }
            if (action.Name == "RunWalk")
            {

                GameObject.Find("controllerBtnText (5)").GetComponent<Text>().text = LocalizationText.GetText("runtxtlabel"); ;
                PlayerPrefs.SetString("RightBumper", LocalizationText.GetText("runtxtlabel"));
            }
            if (action.Name == "FireAttack")
            {
                GameObject.Find("controllerBtnText (5)").GetComponent<Text>().text = LocalizationText.GetText("attacktxtlabel"); ;
                PlayerPrefs.SetString("RightBumper", LocalizationText.GetText("attacktxtlabel"));
            }
            if (action.Name == "Zoom")
            {
                GameObject.Find("controllerBtnText (5)").GetComponent<Text>().text = LocalizationText.GetText("zoomtxtlabel"); ;
                PlayerPrefs.SetString("RightBumper", LocalizationText.GetText("zoomtxtlabel"));
            }


        }

        // LeftBumper goes to the displaced action, and its text lands in slot 6 and the LeftBumper
        // key.
        if (actionbinding.HasBinding(new DeviceBindingSource(InputControlType.LeftBumper)))
        {

            action.AddDefaultBinding(InputControlType.LeftBumper);
            if (action.Name == "Switch")
            {
                GameObject.Find("controllerBtnText (6)").GetComponent<Text>().text = LocalizationText.GetText("switchPlayertxtlabel"); ;
                PlayerPrefs.SetString("LeftBumper", LocalizationText.GetText("switchPlayertxtlabel"));
            }

            if (action.Name == "PiggyBack")
            {
                GameObject.Find("controllerBtnText (6)").GetComponent<Text>().text = LocalizationText.GetText("piggytxtlabel"); ;
                PlayerPrefs.SetString("LeftBumper", LocalizationText.GetText("piggytxtlabel"));
            }
            if (action.Name == "Bow")
            {
                GameObject.Find("controllerBtnText (6)").GetComponent<Text>().text = LocalizationText.GetText("equipBowtxtlabel"); ;
                PlayerPrefs.SetString("LeftBumper", LocalizationText.GetText("equipBowtxtlabel"));
            }
            if (action.Name == "SloMo")
            {

                GameObject.Find("controllerBtnText (6)").GetComponent<Text>().text = LocalizationText.GetText("concentratetxtlabel"); ;
                PlayerPrefs.SetString("LeftBumper", LocalizationText.GetText("concentratetxtlabel"));
            }
            if (action.Name == "ActionBtn")
            {

                GameObject.Find("controllerBtnText (6)").GetComponent<Text>().text = LocalizationText.GetText("actiontxtlabel"); ;
                PlayerPrefs.SetString("LeftBumper", LocalizationText.GetText("actiontxtlabel"));
            }
            if (action.Name == "RunWalk")
            {

                GameObject.Find("controllerBtnText (6)").GetComponent<Text>().text = LocalizationText.GetText("runtxtlabel"); ;
                PlayerPrefs.SetString("LeftBumper", LocalizationText.GetText("runtxtlabel"));
            }
            if (action.Name == "FireAttack")
            {
                GameObject.Find("controllerBtnText (6)").GetComponent<Text>().text = LocalizationText.GetText("attacktxtlabel"); ;
                PlayerPrefs.SetString("LeftBumper", LocalizationText.GetText("attacktxtlabel"));
            }
            if (action.Name == "Zoom")
            {
                GameObject.Find("controllerBtnText (6)").GetComponent<Text>().text = LocalizationText.GetText("zoomtxtlabel"); ;
                PlayerPrefs.SetString("LeftBumper", LocalizationText.GetText("zoomtxtlabel"));
            }


        }

        // RightStickButton goes to the displaced action, and its text lands in slot 12 and the
        // RightStickButton key.
        if (actionbinding.HasBinding(new DeviceBindingSource(InputControlType.RightStickButton)))
        {

            action.AddDefaultBinding(InputControlType.RightStickButton);
            if (action.Name == "Switch")
            {
                GameObject.Find("controllerBtnText (12)").GetComponent<Text>().text = LocalizationText.GetText("switchPlayertxtlabel"); ;
                PlayerPrefs.SetString("RightStickButton", LocalizationText.GetText("switchPlayertxtlabel"));
            }

            if (action.Name == "PiggyBack")
            {
                GameObject.Find("controllerBtnText (12)").GetComponent<Text>().text = LocalizationText.GetText("piggytxtlabel"); ;
                PlayerPrefs.SetString("RightStickButton", LocalizationText.GetText("piggytxtlabel"));
            }
            if (action.Name == "Bow")
            {
                GameObject.Find("controllerBtnText (12)").GetComponent<Text>().text = LocalizationText.GetText("equipBowtxtlabel"); ;
                PlayerPrefs.SetString("RightStickButton", LocalizationText.GetText("equipBowtxtlabel"));
            }
            if (action.Name == "SloMo")
            {

                GameObject.Find("controllerBtnText (12)").GetComponent<Text>().text = LocalizationText.GetText("concentratetxtlabel"); ;
                PlayerPrefs.SetString("RightStickButton", LocalizationText.GetText("concentratetxtlabel"));
            }
            if (action.Name == "ActionBtn")
            {

                GameObject.Find("controllerBtnText (12)").GetComponent<Text>().text = LocalizationText.GetText("actiontxtlabel"); ;
                PlayerPrefs.SetString("RightStickButton", LocalizationText.GetText("actiontxtlabel"));
            }
            if (action.Name == "RunWalk")
            {

                GameObject.Find("controllerBtnText (12)").GetComponent<Text>().text = LocalizationText.GetText("runtxtlabel"); ;
                PlayerPrefs.SetString("RightStickButton", LocalizationText.GetText("runtxtlabel"));
            }
            if (action.Name == "FireAttack")
            {
                GameObject.Find("controllerBtnText (12)").GetComponent<Text>().text = LocalizationText.GetText("attacktxtlabel"); ;
                PlayerPrefs.SetString("RightStickButton", LocalizationText.GetText("attacktxtlabel"));
            }
            if (action.Name == "Zoom")
            {
                GameObject.Find("controllerBtnText (12)").GetComponent<Text>().text = LocalizationText.GetText("zoomtxtlabel"); ;
                PlayerPrefs.SetString("RightStickButton", LocalizationText.GetText("zoomtxtlabel"));
            }


        }

        // LeftStickButton goes to the displaced action, and its text lands in slot 7, the last
        // tracked pairing.
        if (actionbinding.HasBinding(new DeviceBindingSource(InputControlType.LeftStickButton)))
        {

            action.AddDefaultBinding(InputControlType.LeftStickButton);
            if (action.Name == "Switch")
            {
                GameObject.Find("controllerBtnText (7)").GetComponent<Text>().text = LocalizationText.GetText("switchPlayertxtlabel"); ;
                PlayerPrefs.SetString("LeftStickButton", LocalizationText.GetText("switchPlayertxtlabel"));
            }

            if (action.Name == "PiggyBack")
            {
                GameObject.Find("controllerBtnText (7)").GetComponent<Text>().text = LocalizationText.GetText("piggytxtlabel"); ;
                PlayerPrefs.SetString("LeftStickButton", LocalizationText.GetText("piggytxtlabel"));
            }
            if (action.Name == "Bow")
            {
                GameObject.Find("controllerBtnText (7)").GetComponent<Text>().text = LocalizationText.GetText("equipBowtxtlabel"); ;
                PlayerPrefs.SetString("LeftStickButton", LocalizationText.GetText("equipBowtxtlabel"));
            }
            if (action.Name == "SloMo")
            {

                GameObject.Find("controllerBtnText (7)").GetComponent<Text>().text = LocalizationText.GetText("concentratetxtlabel"); ;
                PlayerPrefs.SetString("LeftStickButton", LocalizationText.GetText("concentratetxtlabel"));
            }
            if (action.Name == "ActionBtn")
            {

                GameObject.Find("controllerBtnText (7)").GetComponent<Text>().text = LocalizationText.GetText("actiontxtlabel"); ;
                PlayerPrefs.SetString("LeftStickButton", LocalizationText.GetText("actiontxtlabel"));
            }
            if (action.Name == "RunWalk")
            {

                GameObject.Find("controllerBtnText (7)").GetComponent<Text>().text = LocalizationText.GetText("runtxtlabel"); ;
                PlayerPrefs.SetString("LeftStickButton", LocalizationText.GetText("runtxtlabel"));
            }
            if (action.Name == "FireAttack")
            {
                GameObject.Find("controllerBtnText (7)").GetComponent<Text>().text = LocalizationText.GetText("attacktxtlabel"); ;
                PlayerPrefs.SetString("LeftStickButton", LocalizationText.GetText("attacktxtlabel"));
            }
            if (action.Name == "Zoom")
            {
                GameObject.Find("controllerBtnText (7)").GetComponent<Text>().text = LocalizationText.GetText("zoomtxtlabel"); ;
                PlayerPrefs.SetString("LeftStickButton", LocalizationText.GetText("zoomtxtlabel"));
            }


        }

    }



    /// <summary>
    /// Refreshes this button's own Text and its label from localization, then lets a per-action
    /// PlayerPrefs string replace the button text. This object must carry a Text component, because
    /// each branch writes to gameObject.GetComponent&lt;Text&gt;() directly.
    /// </summary>
    private void Retext()
    {
        // The localized text is written first and then overwritten only when a saved entry exists,
        // so an absent key leaves the localized text showing.
        if (piggy)
        {
            gameObject.GetComponent<Text>().text = LocalizationText.GetText("piggytxtKey");
            label.GetComponent<Text>().text = LocalizationText.GetText("piggytxtlabel");

            // The key is the flag name followed by "-Bindings-cont". For example, "piggy-" +
            // "Bindings-cont" reads "piggy-Bindings-cont", a different key from the Bindings-cont
            // entry that stopListen writes.
            if (PlayerPrefs.HasKey("piggy-" + "Bindings-cont"))
            {
                gameObject.GetComponent<Text>().text = PlayerPrefs.GetString("piggy-" + "Bindings-cont");
            }
        }
        if (equipBow)
        {
            gameObject.GetComponent<Text>().text = LocalizationText.GetText("equipBowtxtKey");
            label.GetComponent<Text>().text = LocalizationText.GetText("equipBowtxtlabel");
            if (PlayerPrefs.HasKey("equipBow-" + "Bindings-cont"))
            {
                gameObject.GetComponent<Text>().text = PlayerPrefs.GetString("equipBow-" + "Bindings-cont");
            }
        }
        // The action branch is gated by actionbool, the copy made in Awake, like the ActionBtn
        // branch in reBindControls.
        if (actionbool)
        {

            gameObject.GetComponent<Text>().text = LocalizationText.GetText("actiontxtKey");
            label.GetComponent<Text>().text = LocalizationText.GetText("actiontxtlabel");
            if (PlayerPrefs.HasKey("action-" + "Bindings-cont"))
            {
                gameObject.GetComponent<Text>().text = PlayerPrefs.GetString("action-" + "Bindings-cont");
            }
        }
        if (concentrate)
        {
            gameObject.GetComponent<Text>().text = LocalizationText.GetText("concentratetxtKey");
            label.GetComponent<Text>().text = LocalizationText.GetText("concentratetxtlabel");
            if (PlayerPrefs.HasKey("concentrate-" + "Bindings-cont"))
            {
                gameObject.GetComponent<Text>().text = PlayerPrefs.GetString("concentrate-" + "Bindings-cont");
            }
        }
        if (attack)
        {
            gameObject.GetComponent<Text>().text = LocalizationText.GetText("attacktxtKey");
            label.GetComponent<Text>().text = LocalizationText.GetText("attacktxtlabel");
            if (PlayerPrefs.HasKey("attack-" + "Bindings-cont"))
            {
                gameObject.GetComponent<Text>().text = PlayerPrefs.GetString("attack-" + "Bindings-cont");
            }
        }
        if (run)
        {
            gameObject.GetComponent<Text>().text = LocalizationText.GetText("runtxtKey");
            label.GetComponent<Text>().text = LocalizationText.GetText("runtxtlabel");
            if (PlayerPrefs.HasKey("run-" + "Bindings-cont"))
            {
                gameObject.GetComponent<Text>().text = PlayerPrefs.GetString("run-" + "Bindings-cont");
            }
        }
        if (switchPlayer)
        {
            gameObject.GetComponent<Text>().text = LocalizationText.GetText("switchPlayertxtKey");
            label.GetComponent<Text>().text = LocalizationText.GetText("switchPlayertxtlabel");
            if (PlayerPrefs.HasKey("switchPlayer-" + "Bindings-cont"))
            {
                gameObject.GetComponent<Text>().text = PlayerPrefs.GetString("switchPlayer-" + "Bindings-cont");
            }
        }
        if (zoom)
        {
            gameObject.GetComponent<Text>().text = LocalizationText.GetText("zoomtxtKey");
            label.GetComponent<Text>().text = LocalizationText.GetText("zoomtxtlabel");
            if (PlayerPrefs.HasKey("zoom-" + "Bindings-cont"))
            {
                gameObject.GetComponent<Text>().text = PlayerPrefs.GetString("zoom-" + "Bindings-cont");
            }
        }
        // From markers on, these flags have no rebind handler. They still get localized button
        // text, label text and an optional saved override here.
        if (markers)
        {
            gameObject.GetComponent<Text>().text = LocalizationText.GetText("markerstxtKey");
            label.GetComponent<Text>().text = LocalizationText.GetText("markerstxtlabel");
            if (PlayerPrefs.HasKey("markers-" + "Bindings-cont"))
            {
                gameObject.GetComponent<Text>().text = PlayerPrefs.GetString("markers-" + "Bindings-cont");
            }
        }
        if (dog)
        {
            gameObject.GetComponent<Text>().text = LocalizationText.GetText("dogtxtKey");
            label.GetComponent<Text>().text = LocalizationText.GetText("dogtxtlabel");
            if (PlayerPrefs.HasKey("dog-" + "Bindings-cont"))
            {
                gameObject.GetComponent<Text>().text = PlayerPrefs.GetString("dog-" + "Bindings-cont");
            }
        }
        if (topDown)
        {
            gameObject.GetComponent<Text>().text = LocalizationText.GetText("topDowntxtKey");
            label.GetComponent<Text>().text = LocalizationText.GetText("topDowntxtlabel");
            if (PlayerPrefs.HasKey("topDown-" + "Bindings-cont"))
            {
                gameObject.GetComponent<Text>().text = PlayerPrefs.GetString("topDown-" + "Bindings-cont");
            }
        }
        if (horse)
        {
            gameObject.GetComponent<Text>().text = LocalizationText.GetText("horsetxtKey");
            label.GetComponent<Text>().text = LocalizationText.GetText("horsetxtlabel");
            if (PlayerPrefs.HasKey("horse-" + "Bindings-cont"))
            {
                gameObject.GetComponent<Text>().text = PlayerPrefs.GetString("horse-" + "Bindings-cont");
            }
        }
        if (rewind)
        {
            gameObject.GetComponent<Text>().text = LocalizationText.GetText("rewindtxtKey");
            label.GetComponent<Text>().text = LocalizationText.GetText("rewindtxtlabel");
            if (PlayerPrefs.HasKey("rewind-" + "Bindings-cont"))
            {
                gameObject.GetComponent<Text>().text = PlayerPrefs.GetString("rewind-" + "Bindings-cont");
            }
        }
        if (fastforward)
        {
            gameObject.GetComponent<Text>().text = LocalizationText.GetText("fastforwardtxtKey");
            label.GetComponent<Text>().text = LocalizationText.GetText("fastforwardtxtlabel");
            if (PlayerPrefs.HasKey("fastforward-" + "Bindings-cont"))
            {
                gameObject.GetComponent<Text>().text = PlayerPrefs.GetString("fastforward-" + "Bindings-cont");
            }
        }
        if (hud)
        {
            gameObject.GetComponent<Text>().text = LocalizationText.GetText("hudtxtKey");
            label.GetComponent<Text>().text = LocalizationText.GetText("hudtxtlabel");
            if (PlayerPrefs.HasKey("hud-" + "Bindings-cont"))
            {
                gameObject.GetComponent<Text>().text = PlayerPrefs.GetString("hud-" + "Bindings-cont");
            }
        }
        // pause gets localized text and label but no PlayerPrefs override, unlike every other
        // branch in this method.
        if (pause)
        {
            gameObject.GetComponent<Text>().text = LocalizationText.GetText("pausetxtKey");
            label.GetComponent<Text>().text = LocalizationText.GetText("pausetxtlabel");

        }
    }
}
