/*
 * Holds the display texts, control positions, flex-menu position, media-transport flags, memory
 * settings and mode flags of one control panel. Most values exist twice, once per display, and are
 * reached through paired Get/Set methods whose int display argument selects the first or second
 * copy. The parameterless constructor fills two 15-slot flex-level lists and sets the starting
 * values. The XML constructor runs it and then overlays values from state nodes keyed by a numeric
 * ID attribute, while the copy constructors run it and then overwrite fields from another instance
 * through that instance's public accessors. Per-display getters fall back to the display-1 value
 * for any display other than 2 (GetLastFlexLevel returns 0 instead), and setters ignore any
 * display other than 1 and 2.
 */
using System;
using System.Collections;
using System.Xml;
using GalveRia;

public class PanelState
{
    /// <summary>
    /// Shared starting value for both menu ids and, in text form, for both plugin fields. It is
    /// public, static and not readonly, so assigning it elsewhere would change what instances
    /// created afterwards start with, and what Reset puts back into the menu ids.
    /// </summary>
    public static Guid nullGuid = new Guid("00000000-0000-0000-0000-000000000000");

    // Configurable per instance
    private PanelTypes panelType = PanelTypes.PANEL_TYPE_1ME;

    /// <summary>
    /// The panel layout that Is2ME and Has4Knobs both derive from on each read. Setting it here
    /// replaces any variant that Is2ME chose, and neither Reset nor the XML loader changes it; only
    /// the constructors and this setter do.
    /// </summary>
    public PanelTypes PanelType
    {
        get { return panelType; }
        set { panelType = value; }
    }

    /// <summary>
    /// Collapses the panel type to a one-ME or two-ME answer, and the setter moves between the two
    /// families while keeping the compact and wide variants of the family already in use.
    /// </summary>
    public bool Is2ME
    {
        get
        {
            // True for the plain, wide and compact two-ME types alike, so callers cannot tell the
            // two-ME variants apart through this property.
            return (panelType == PanelTypes.PANEL_TYPE_2ME || panelType == PanelTypes.PANEL_TYPE_2ME_WIDE || panelType == PanelTypes.PANEL_TYPE_2ME_COMPACT);
        }
        set
        {
            // Setting true keeps 2ME_WIDE and 2ME_COMPACT as they are and turns anything else into
            // plain 2ME. For example, true on 1ME_WIDE gives 2ME, so the wide form is lost on the
            // switch.
            if (value)
            {
                if (panelType != PanelTypes.PANEL_TYPE_2ME_COMPACT && panelType != PanelTypes.PANEL_TYPE_2ME_WIDE)
                {
                    panelType = PanelTypes.PANEL_TYPE_2ME;
                }
            }
            else
            {
                // Setting false keeps 1ME_WIDE and 1ME_COMPACT and turns anything else into plain
                // 1ME. For example, false on 2ME_COMPACT gives 1ME rather than 1ME_COMPACT, and
                // false on 1ME_COMPACT leaves it unchanged.
                if (panelType != PanelTypes.PANEL_TYPE_1ME_COMPACT && panelType != PanelTypes.PANEL_TYPE_1ME_WIDE)
                {
                    panelType = PanelTypes.PANEL_TYPE_1ME;
                }
            }
        }
    }

    /// <summary>
    /// Read-only and computed on each call. It is true for the compact and wide one-ME types and
    /// for any type Is2ME accepts. Plain 1ME, and any type not named here, gives false.
    /// </summary>
    public bool Has4Knobs
    {
        get { return (panelType == PanelTypes.PANEL_TYPE_1ME_COMPACT || panelType == PanelTypes.PANEL_TYPE_1ME_WIDE || Is2ME); }
    }

    // Multiple instance states
    private bool inRates = false;
    /// <summary>
    /// The two ME memory flags, together with inRates, are loaded from XML as "1" for true, copied
    /// by the cloner and cleared by Reset.
    /// </summary>
    private bool me1Mem = false;
    private bool me2Mem = false;

    public bool InRates
    {
        get { return inRates; }
        set { inRates = value; }
    }

    public bool ME1Mem
    {
        get { return me1Mem; }
        set { me1Mem = value; }
    }

    public bool ME2Mem
    {
        get { return me2Mem; }
        set { me2Mem = value; }
    }

    /// <summary>
    /// Of these five flags, the XML loader reads only the two macro-paused ones. The cloner copies
    /// all five, and Reset clears every one except isScripts, which survives a reset.
    /// </summary>
    private bool isScripts = false;
    private bool savingScripts = false;
    private bool runningScripts = false;
    private bool macroPaused = false;
    private bool macroPaused2 = false;

    // Script states

    public bool IsScripts
    {
        get { return isScripts; }
        set { isScripts = value; }
    }

    public bool SavingScripts
    {
        get { return savingScripts; }
        set { savingScripts = value; }
    }

    public bool RunningScripts
    {
        get { return runningScripts; }
        set { runningScripts = value; }
    }

    public bool MacroPaused
    {
        get { return macroPaused; }
        set { macroPaused = value; }
    }

    public bool MacroPaused2
    {
        get { return macroPaused2; }
        set { macroPaused2 = value; }
    }

    // Flex levels for each instance of hardware
    private ArrayList flexLevelArray = new ArrayList();

    /// <summary>
    /// Parallel to the first list and used for display 2. Both hold boxed ints, one per device
    /// index 0 to 14, and GetLastFlexLevel casts them back with (int). Reset assigns by index, so
    /// it needs all 15 slots to exist.
    /// </summary>
    private ArrayList flexLevelArray2 = new ArrayList();

    // Next button marked in flex mode
    private int category_selected = -1;

    /// <summary>
    /// Selection markers for display 2 and for the flex menu start at -1, and Reset returns them to
    /// -1, while the flex levels start at 0.
    /// </summary>
    private int category_selected2 = -1;
    private int flex_level = 0;
    private int flex_level2 = 0;
    /// <summary>
    /// Unlike its neighbours, the on-deck value has one copy shared by both displays, so the cloner
    /// and the loader copy it through a plain property rather than a display argument.
    /// </summary>
    private int flex_ondeck = -1;
    private int flex_selected = -1;
    private int flex_selected2 = -1;

    public int FlexOnDeck
    {
        get { return flex_ondeck; }
        set { flex_ondeck = value; }
    }

    // Level of menu hierarchy being viewed
    private Guid cur_menu_id = nullGuid;

    /// <summary>
    /// Starts as nullGuid, and Reset returns it to nullGuid. The loader parses its text with new
    /// Guid, so badly formed text throws out of buildStateFromXML.
    /// </summary>
    private Guid cur_menu_id2 = nullGuid;

    // Text to display
    private string main_text = "";

    /// <summary>
    /// Main texts start empty, while the line-2 and memory texts start as a single space. Reset
    /// gives the line-2 texts a space again but sets the memory texts to an empty string.
    /// </summary>
    private string main_text2 = "";
    private string line2_text = " ";
    private string line2_text2 = " ";
    private string memory_text1 = " ";
    private string memory_text2 = " ";
    private string memory_clock_text = " ";

    // Text attached to various controls
    private string knob_text1 = "";

    /// <summary>
    /// Second-display copies of the four knob labels. The loader blanks any of them to a single
    /// space when its text matches that display's main text.
    /// </summary>
    private string knob_text1_2 = "";
    private string knob_text2 = "";
    private string knob_text2_2 = "";
    private string knob_text3 = "";
    private string knob_text3_2 = "";
    private string knob_text4 = "";
    private string knob_text4_2 = "";
    /// <summary>
    /// One clock text per display. The memory clock text declared above is a separate single value
    /// with its own property.
    /// </summary>
    private string clock_text = "";
    private string clock_text2 = "";

    // Stores all main text
    private string cur_text = "";

    // Slider position and start position
    private double slider_position = 0.0;

    /// <summary>
    /// The first slider position pair is double and the started pair is int; only the two positions
    /// are read from XML, with invariant-culture parsing.
    /// </summary>
    private double slider_position_me1 = 0.0;
    /// <summary>
    /// Neither started counter has an XML case, so after loading they keep the 0 from the
    /// constructor unless a clone copies them.
    /// </summary>
    private int slider_started = 0;
    private int slider_started_me1 = 0;

    // Knob positions
    private double knob_position1 = 0.0;

    private double knob_position2 = 0.0;
    private double knob_position3 = 0.0;
    private double knob_position4 = 0.0;
    /// <summary>
    /// Only knob 1 has a saved position, one per display. It is copied by the cloner and zeroed by
    /// Reset but never loaded from XML.
    /// </summary>
    private double saved_knob_position1 = 0.0;
    private double knob_position1_2 = 0.0;
    private double knob_position2_2 = 0.0;
    private double knob_position3_2 = 0.0;
    private double knob_position4_2 = 0.0;
    /// <summary>
    /// Second-display saved knob-1 position, read and written through the display-2 branch of the
    /// saved-position accessors.
    /// </summary>
    private double saved_knob_position1_2 = 0.0;

    // Information needed to send commands to server
    private int cur_to_index = 0;

    //Tracks if shift is held on Streamdeck software
    private bool shift_on = false;

    //Tracks type of screen to set for panel 1 and 2
    private int panel_mode = 0;

    /// <summary>
    /// Second panel mode. Both modes default to 0 and are reached through SetPanelMode and
    /// GetPanelMode, where display 2 selects this field.
    /// </summary>
    private int panel_mode2 = 0;
    /// <summary>
    /// Single values for the whole panel, not per display. Both the declarations and Reset give 1,
    /// 160 and 160, and the loader replaces them from XML with int.Parse.
    /// </summary>
    private int dve_mode = 1;
    private int dve_crop_mode = 160;
    private int chroma_crop_mode = 160;
    /// <summary>
    /// The "_me1" field is the one that display 2 selects in Get/SetLastEffectsFlexLevel, so
    /// display 1 maps to the unsuffixed field. Neither field is read from XML.
    /// </summary>
    private int last_effects_flex_level = 0;
    private int last_effects_flex_level_me1 = 0;
    /// <summary>
    /// Starts as the text form of nullGuid, while Reset sets both plugin fields to an empty string.
    /// Code that compares against nullGuid.ToString() therefore sees a different value after Reset.
    /// </summary>
    private string cur_plugin = nullGuid.ToString();

    // Current plugin
    private string cur_plugin2 = nullGuid.ToString();

    /// <summary>
    /// Transport flags are stored as int, not bool. The loader accepts any integer text through
    /// int.Parse rather than the "1"-only test used for the bool fields.
    /// </summary>
    private int is_playing = 0;

    // Track if media is playing
    private int is_playing2 = 0;

    /// <summary>
    /// Display-1 reversed flag, which pairs with is_reversed2 through SetIsReversed and
    /// GetIsReversed.
    /// </summary>
    private int is_reversed = 0;

    // Track if media is reversed
    private int is_reversed2 = 0;

    /// <summary>
    /// Rewind and fast-forward flags per display; like the other transport flags they start at 0
    /// and Reset zeroes them.
    /// </summary>
    private int rewind_on = 0;
    private int rewind_on2 = 0;

    /// <summary>
    /// Fast-forward flags for displays 1 and 2, selected by the display argument of
    /// Set/GetFastForwardOn.
    /// </summary>
    private int fast_forward_on = 0;
    private int fast_forward_on2 = 0;

    // Tracks current save memory
    private int cur_memory = 1;

    /// <summary>
    /// Memory numbers start at 1 and recall rates at 0. Reset leaves all six alone and the XML
    /// loader has no case for them, so only the constructors and these setters change them.
    /// </summary>
    private int cur_memory_me1 = 1;
    private int cur_memory_me2 = 1;
    private int cur_recall_rate = 0;
    private int cur_recall_rate_me1 = 0;
    private int cur_recall_rate_me2 = 0;
    /// <summary>
    /// Save-type values are long rather than int. Like the memory numbers, they are copied by the
    /// cloner but neither reset nor loaded from XML.
    /// </summary>
    private long save_type = 0;
    private long last_save_type = 0;
    private long last_save_type_me1 = 0;
    private long last_save_type_me2 = 0;

    // Tracks memory to erase on panel
    private int memory_to_erase = 0;

    /// <summary>
    /// The erase, save and copy targets start at 0, are copied by the cloner and are not touched by
    /// Reset or the loader.
    /// </summary>
    private int memory_to_save = 0;
    private int memory_to_copy = 0;
    private int memory_to_copy_to = 0;

    //Save All Types
    private long save_all = 0;

    private long save_all_me1 = 0;
    private long save_all_me1_no_key5 = 0;
    private long save_all_me1_no_key6 = 0;
    private long save_all_no_key4 = 0;
    private long save_all_no_key456_no_ibob_dsk = 0;
    private long save_all_no_key456 = 0;
    private long save_all_key456_no_ibob_dsk = 0;

    // Keyer Number for controls
    private bool key_4_controls = false;

    /// <summary>
    /// The loader reads the three keyer flags as "1" for true, but the two aux flags below have no
    /// XML case. Reset clears all five.
    /// </summary>
    private bool key_5_controls = false;
    private bool key_6_controls = false;

    //Aux Number for controls
    private bool aux_3_controls = false;

    /// <summary>
    /// Aux 4 flag; false by default and restored to false by Reset.
    /// </summary>
    private bool aux_4_controls = false;

    //Source Index for Source Attributes
    private int source_attributes_index = -1;

    /// <summary>
    /// Source-attribute indexes start at -1, and Reset returns them to -1; the loader takes any
    /// integer for either display.
    /// </summary>
    private int source_attributes_index2 = -1;

    // Image for Joystick button on service from memory or source button push
    private string cur_joystick_btn_img = "btnimages/empty_L";

    // Imgage for Joystick button when in flex mode
    private string cur_joystick_btn_flex_img = "";

    // Prefference for memory - names on or just numbers
    private bool me1_names_on = false;

    /// <summary>
    /// Second-ME names preference; loaded from XML only when the text is exactly "1".
    /// </summary>
    private bool me2_names_on = false;

    //Prefference for memory - hold a or recall a for first part of macro when choosing macro
    private bool hold_a = false;

    // Preference for when memory button is pressed for delete using hold b or run m for the first part of macro when choosing macro
    private bool hold_b = false;

    // Optional feature to start selected number when using direct memory buttons
    private bool mem_auto_start = true;

    // Which joystick device are we on (multiple device scene mode is possible)
    private int joystick_device = 1;  // Default to 1

    // ME priority settings
    private int me1_key_priority_mode = 0;

    /// <summary>
    /// Key priority modes for the two MEs start at 0 and are loaded from XML with int.Parse.
    /// </summary>
    private int me2_key_priority_mode = 0;

    //Main Bus Monitoring
    private int main_bus_me = 2;

    /// <summary>
    /// Display-independent slider value. The loader fills it with invariant-culture parsing, so
    /// "0.5" reads the same on a machine whose culture uses a decimal comma.
    /// </summary>
    public double SliderPosition
    {
        get { return slider_position; }
        set { slider_position = value; }
    }

    public double SliderPositionME1
    {
        get { return slider_position_me1; }
        set { slider_position_me1 = value; }
    }

    /// <summary>
    /// Has no XML case; it keeps its constructor value of 0 after loading unless set here or copied
    /// by the cloner.
    /// </summary>
    public int SliderStarted
    {
        get { return slider_started; }
        set { slider_started = value; }
    }

    public int SliderStartedME1
    {
        get { return slider_started_me1; }
        set { slider_started_me1 = value; }
    }

    /// <summary>
    /// Copied by the cloner and emptied by Reset, but never loaded from XML.
    /// </summary>
    public string CurText
    {
        get { return cur_text; }
        set { cur_text = value; }
    }

    /// <summary>
    /// Single index shared by both displays, loaded from XML with int.Parse and reset to 0.
    /// </summary>
    public int CurToIndex
    {
        get { return cur_to_index; }
        set { cur_to_index = value; }
    }

    /// <summary>
    /// Loaded from XML as true only when the node text is exactly "1"; Reset clears it.
    /// </summary>
    public bool ShiftOn
    {
        get { return shift_on; }
        set { shift_on = value; }
    }

    public int DveMode
    {
        get { return dve_mode; }
        set { dve_mode = value; }
    }

    public int DveCropMode
    {
        get { return dve_crop_mode; }
        set { dve_crop_mode = value; }
    }

    public int ChromaCropMode
    {
        get { return chroma_crop_mode; }
        set { chroma_crop_mode = value; }
    }

    /// <summary>
    /// Not part of Reset, so a reset panel keeps its current memory number.
    /// </summary>
    public int CurMemory
    {
        get { return cur_memory; }
        set { cur_memory = value; }
    }

    public int CurMemoryME1
    {
        get { return cur_memory_me1; }
        set { cur_memory_me1 = value; }
    }

    public int CurMemoryME2
    {
        get { return cur_memory_me2; }
        set { cur_memory_me2 = value; }
    }

    public int CurRecallRate
    {
        get { return cur_recall_rate; }
        set { cur_recall_rate = value; }
    }

    public int CurRecallRateME1
    {
        get { return cur_recall_rate_me1; }
        set { cur_recall_rate_me1 = value; }
    }

    public int CurRecallRateME2
    {
        get { return cur_recall_rate_me2; }
        set { cur_recall_rate_me2 = value; }
    }

    /// <summary>
    /// Not part of Reset or the XML loader; only the cloner and this setter change it.
    /// </summary>
    public long SaveType
    {
        get { return save_type; }
        set { save_type = value; }
    }

    public long LastSaveType
    {
        get { return last_save_type; }
        set { last_save_type = value; }
    }

    public long LastSaveTypeME1
    {
        get { return last_save_type_me1; }
        set { last_save_type_me1 = value; }
    }

    public long LastSaveTypeME2
    {
        get { return last_save_type_me2; }
        set { last_save_type_me2 = value; }
    }

    public int MemoryToErase
    {
        get { return memory_to_erase; }
        set { memory_to_erase = value; }
    }

    public int MemoryToSave
    {
        get { return memory_to_save; }
        set { memory_to_save = value; }
    }

    public int MemoryToCopy
    {
        get { return memory_to_copy; }
        set { memory_to_copy = value; }
    }

    public int MemoryToCopyTo
    {
        get { return memory_to_copy_to; }
        set { memory_to_copy_to = value; }
    }

    /// <summary>
    /// These three keyer properties are the only ones of the keyer and aux group that the XML
    /// loader sets.
    /// </summary>
    public bool Key4Controls
    {
        get { return key_4_controls; }
        set { key_4_controls = value; }
    }

    public bool Key5Controls
    {
        get { return key_5_controls; }
        set { key_5_controls = value; }
    }

    public bool Key6Controls
    {
        get { return key_6_controls; }
        set { key_6_controls = value; }
    }

    /// <summary>
    /// No XML case exists for either aux flag, so loading leaves them at their constructor value of
    /// false.
    /// </summary>
    public bool Aux3Controls
    {
        get { return aux_3_controls; }
        set { aux_3_controls = value; }
    }

    public bool Aux4Controls
    {
        get { return aux_4_controls; }
        set { aux_4_controls = value; }
    }

    public int SourceAttributesIndex
    {
        get { return source_attributes_index; }
        set { source_attributes_index = value; }
    }

    public int SourceAttributesIndex2
    {
        get { return source_attributes_index2; }
        set { source_attributes_index2 = value; }
    }

    /// <summary>
    /// Starts as the same image path that Reset puts back; the loader replaces it with the node
    /// text as given.
    /// </summary>
    public string CurJoystickBtnImg
    {
        get { return cur_joystick_btn_img; }
        set { cur_joystick_btn_img = value; }
    }

    public string CurJoystickBtnFlexImg
    {
        get { return cur_joystick_btn_flex_img; }
        set { cur_joystick_btn_flex_img = value; }
    }

    public bool ME1NamesOn
    {
        get { return me1_names_on; }
        set { me1_names_on = value; }
    }

    public bool ME2NamesOn
    {
        get { return me2_names_on; }
        set { me2_names_on = value; }
    }

    public bool HoldA
    {
        get { return hold_a; }
        set { hold_a = value; }
    }

    public bool HoldB
    {
        get { return hold_b; }
        set { hold_b = value; }
    }

    /// <summary>
    /// Defaults to true. Reset sets it back to true, and the loader has no case for it.
    /// </summary>
    public bool MemAutoStart
    {
        get { return mem_auto_start; }
        set { mem_auto_start = value; }
    }

    /// <summary>
    /// Defaults to 1 and is restored to 1 by Reset; the loader accepts any integer.
    /// </summary>
    public int JoyStickDevice
    {
        get { return joystick_device; }
        set { joystick_device = value; }
    }

    public int ME1KeyPriorityMode
    {
        get { return me1_key_priority_mode; }
        set { me1_key_priority_mode = value; }
    }

    public int ME2KeyPriorityMode
    {
        get { return me2_key_priority_mode; }
        set { me2_key_priority_mode = value; }
    }

    /// <summary>
    /// Defaults to 2, and Reset restores 2; loaded from XML with int.Parse.
    /// </summary>
    public int MainBusME
    {
        get { return main_bus_me; }
        set { main_bus_me = value; }
    }

    /// <summary>
    /// The memory texts are single values rather than per display. They start as a single space but
    /// are empty after Reset.
    /// </summary>
    public string MemoryText1
    {
        get { return memory_text1; }
        set { memory_text1 = value; }
    }

    public string MemoryText2
    {
        get { return memory_text2; }
        set { memory_text2 = value; }
    }

    public string MemoryClockText
    {
        get { return memory_clock_text; }
        set { memory_clock_text = value; }
    }

    // Our constructor for each instance of hardware
    public PanelState()
    {
        // Fills each list with 15 zeros, one per device index 0 to 14. GetLastFlexLevel and
        // SetLastFlexLevel check against Count, and Reset assigns by index, so both lists must be
        // built here before any of them run.
        for (int i = 0; i < 15; i++)
        {
            flexLevelArray.Add(0);
        }

        // Second list, built to the same length so that index checks written against either list
        // hold for both.
        for (int i = 0; i < 15; i++)
        {
            flexLevelArray2.Add(0);
        }
    }

    // Our XML constructor
    public PanelState(XmlNodeList panelStateNodes)
        : this()
    {
        // Runs after this(), so the lists exist and every field has its starting value. Any state
        // the node list does not mention keeps that value.
        buildStateFromXML(panelStateNodes);
    }

    // Our cloner with panel type change - used when creating the mini panel list
    public PanelState(PanelState panelState, PanelTypes type)
        : this(panelState)
    {
        // Runs after the full clone, which copied the source's panel type, so this assignment
        // wins. The rest of the copied state is kept as it is.
        panelType = type;
    }

    // Our cloner constructor
    public PanelState(PanelState panelState)
        : this()
    {
        // this() runs first and builds both 15-slot lists. The body then overwrites fields from
        // the source through its public accessors, one display at a time where a field is per
        // display.
        panelType = panelState.PanelType;
        isScripts = panelState.IsScripts;
        // Emptied before refilling so that the list ends with exactly 15 copied entries rather
        // than 30.
        flexLevelArray.Clear();

        for (int i = 0; i < 15; i++)
        {
            // Reads the source's slot for display 1 at each index; GetLastFlexLevel returns 0 for
            // any index the source does not have.
            flexLevelArray.Add(panelState.GetLastFlexLevel(1, i));
        }

        flexLevelArray2.Clear();

        for (int i = 0; i < 15; i++)
        {
            // Same copy for display 2; the source getter's display argument of 2 selects its
            // second list.
            flexLevelArray2.Add(panelState.GetLastFlexLevel(2, i));
        }

        // Per-display fields are read with display 1 for the unsuffixed field and display 2 for
        // the "2" or "_2" field.
        category_selected = panelState.GetCategorySelected(1);
        category_selected2 = panelState.GetCategorySelected(2);
        flex_level = panelState.GetFlexLevel(1);
        flex_level2 = panelState.GetFlexLevel(2);
        // Shared by both displays, so it is copied once through its property.
        flex_ondeck = panelState.FlexOnDeck;
        flex_selected = panelState.GetFlexSelected(1);
        flex_selected2 = panelState.GetFlexSelected(2);
        cur_menu_id = panelState.GetCurMenuId(1);
        cur_menu_id2 = panelState.GetCurMenuId(2);
        // Copying through SetMainText is avoided here; the field is assigned directly, so a main
        // text containing both "~" and "-" is copied even though SetMainText would refuse it.
        main_text = panelState.GetMainText(1);
        line2_text = panelState.GetLine2Text(1);
        knob_text1 = panelState.GetKnob1Text(1);
        knob_text2 = panelState.GetKnob2Text(1);
        knob_text3 = panelState.GetKnob3Text(1);
        knob_text4 = panelState.GetKnob4Text(1);
        clock_text = panelState.GetClockText(1);
        main_text2 = panelState.GetMainText(2);
        line2_text2 = panelState.GetLine2Text(2);
        // The memory texts are single values and are copied through their properties.
        memory_text1 = panelState.MemoryText1;
        memory_text2 = panelState.MemoryText2;
        memory_clock_text = panelState.MemoryClockText;
        knob_text1_2 = panelState.GetKnob1Text(2);
        knob_text2_2 = panelState.GetKnob2Text(2);
        knob_text3_2 = panelState.GetKnob3Text(2);
        knob_text4_2 = panelState.GetKnob4Text(2);
        clock_text2 = panelState.GetClockText(2);
        slider_position = panelState.SliderPosition;
        slider_position_me1 = panelState.SliderPositionME1;
        slider_started = panelState.SliderStarted;
        slider_started_me1 = panelState.SliderStartedME1;
        knob_position1 = panelState.GetKnobPosition1(1);
        knob_position2 = panelState.GetKnobPosition2(1);
        knob_position3 = panelState.GetKnobPosition3(1);
        knob_position4 = panelState.GetKnobPosition4(1);
        saved_knob_position1 = panelState.GetSavedKnobPosition1(1);
        knob_position1_2 = panelState.GetKnobPosition1(2);
        knob_position2_2 = panelState.GetKnobPosition2(2);
        knob_position3_2 = panelState.GetKnobPosition3(2);
        knob_position4_2 = panelState.GetKnobPosition4(2);
        saved_knob_position1_2 = panelState.GetSavedKnobPosition1(2);
        cur_to_index = panelState.CurToIndex;
        shift_on = panelState.ShiftOn;
        panel_mode = panelState.GetPanelMode(1);
        panel_mode2 = panelState.GetPanelMode(2);
        dve_mode = panelState.DveMode;
        dve_crop_mode = panelState.DveCropMode;
        chroma_crop_mode = panelState.ChromaCropMode;
        cur_text = panelState.CurText;
        // GetLastEffectsFlexLevel(2) returns the "_me1" field, so this keeps each value in the
        // same field it came from.
        last_effects_flex_level = panelState.GetLastEffectsFlexLevel(1);
        last_effects_flex_level_me1 = panelState.GetLastEffectsFlexLevel(2);
        // Copies the plugin text as stored, whether it is the nullGuid text set at construction or
        // the empty string set by Reset.
        cur_plugin = panelState.GetCurPlugin(1);
        cur_plugin2 = panelState.GetCurPlugin(2);
        is_playing = panelState.GetIsPlaying(1);
        is_playing2 = panelState.GetIsPlaying(2);
        is_reversed = panelState.GetIsReversed(1);
        is_reversed2 = panelState.GetIsReversed(2);
        rewind_on = panelState.GetRewindOn(1);
        rewind_on2 = panelState.GetRewindOn(2);
        fast_forward_on = panelState.GetFastForwardOn(1);
        fast_forward_on2 = panelState.GetFastForwardOn(2);
        cur_memory = panelState.CurMemory;
        cur_memory_me1 = panelState.CurMemoryME1;
        cur_memory_me2 = panelState.CurMemoryME2;
        cur_recall_rate = panelState.CurRecallRate;
        cur_recall_rate_me1 = panelState.CurRecallRateME1;
        cur_recall_rate_me2 = panelState.CurRecallRateME2;
        save_type = panelState.SaveType;
        last_save_type = panelState.LastSaveType;
        last_save_type_me1 = panelState.LastSaveTypeME1;
        last_save_type_me2 = panelState.LastSaveTypeME2;
        memory_to_erase = panelState.MemoryToErase;
        memory_to_save = panelState.MemoryToSave;
        memory_to_copy = panelState.MemoryToCopy;
        memory_to_copy_to = panelState.MemoryToCopyTo;
        key_4_controls = panelState.Key4Controls;
        key_5_controls = panelState.Key5Controls;
        key_6_controls = panelState.Key6Controls;
        aux_3_controls = panelState.Aux3Controls;
        aux_4_controls = panelState.Aux4Controls;
        source_attributes_index = panelState.SourceAttributesIndex;
        source_attributes_index2 = panelState.SourceAttributesIndex2;
        cur_joystick_btn_img = panelState.CurJoystickBtnImg;
        cur_joystick_btn_flex_img = panelState.CurJoystickBtnFlexImg;
        me1_names_on = panelState.ME1NamesOn;
        me2_names_on = panelState.ME2NamesOn;
        hold_a = panelState.HoldA;
        hold_b = panelState.HoldB;
        mem_auto_start = panelState.MemAutoStart;
        joystick_device = panelState.JoyStickDevice;
        me1_key_priority_mode = panelState.ME1KeyPriorityMode;
        me2_key_priority_mode = panelState.ME2KeyPriorityMode;
        // The ME memory and rates flags are copied here although they sit apart from the other
        // bool settings above.
        inRates = panelState.InRates;
        me1Mem = panelState.ME1Mem;
        me2Mem = panelState.ME2Mem;
        main_bus_me = panelState.MainBusME;
        savingScripts = panelState.SavingScripts;
        runningScripts = panelState.RunningScripts;
        macroPaused = panelState.MacroPaused;
        // This is the last field copied. The save_all fields are never copied and keep their
        // constructor values.
        macroPaused2 = panelState.MacroPaused2;
    }

    // Our reset method
    public void Reset()
    {
        // Assigns by index rather than clearing, so both lists keep their 15 slots and later index
        // checks still pass.
        for (int i = 0; i < 15; i++)
        {
            flexLevelArray[i] = 0;
        }

        for (int i = 0; i < 15; i++)
        {
            flexLevelArray2[i] = 0;
        }

        // Markers go back to -1 and levels to 0, matching the declarations.
        category_selected = -1;
        category_selected2 = -1;
        flex_level = 0;
        flex_level2 = 0;
        flex_ondeck = -1;
        flex_selected = -1;
        flex_selected2 = -1;
        // Both menu ids go back to the shared nullGuid value as it stands when Reset runs.
        cur_menu_id = nullGuid;
        cur_menu_id2 = nullGuid;
        main_text = "";
        // Line-2 texts go back to a single space, but the memory texts set a few lines below
        // become empty rather than the single space they start with.
        line2_text = " ";
        knob_text1 = "";
        knob_text2 = "";
        knob_text3 = "";
        knob_text4 = "";
        clock_text = "";
        main_text2 = "";
        line2_text2 = " ";
        memory_text1 = "";
        memory_text2 = "";
        memory_clock_text = "";
        knob_text1_2 = "";
        knob_text2_2 = "";
        knob_text3_2 = "";
        knob_text4_2 = "";
        clock_text2 = "";
        slider_position = 0.0;
        slider_position_me1 = 0.0;
        slider_started = 0;
        slider_started_me1 = 0;
        knob_position1 = 0.0;
        knob_position2 = 0.0;
        knob_position3 = 0.0;
        knob_position4 = 0.0;
        saved_knob_position1 = 0.0;
        knob_position1_2 = 0.0;
        knob_position2_2 = 0.0;
        knob_position3_2 = 0.0;
        knob_position4_2 = 0.0;
        saved_knob_position1_2 = 0.0;
        cur_to_index = 0;
        shift_on = false;
        panel_mode = 0;
        panel_mode2 = 0;
        // Same values as the declarations: 1 for the DVE mode and 160 for each crop mode.
        dve_mode = 1;
        dve_crop_mode = 160;
        chroma_crop_mode = 160;
        cur_text = "";
        last_effects_flex_level = 0;
        last_effects_flex_level_me1 = 0;
        // Both plugin fields are set empty here, not to the nullGuid text they start with.
        cur_plugin = "";
        cur_plugin2 = "";
        is_playing = 0;
        is_playing2 = 0;
        is_reversed = 0;
        is_reversed2 = 0;
        rewind_on = 0;
        rewind_on2 = 0;
        fast_forward_on = 0;
        fast_forward_on2 = 0;
        key_4_controls = false;
        key_5_controls = false;
        key_6_controls = false;
        aux_3_controls = false;
        aux_4_controls = false;
        source_attributes_index = -1;
        source_attributes_index2 = -1;
        // Restores the starting joystick image path.
        cur_joystick_btn_img = "btnimages/empty_L";
        cur_joystick_btn_flex_img = "";
        me1_names_on = false;
        me2_names_on = false;
        hold_a = false;
        hold_b = false;
        // Reset leaves panelType, isScripts, the memory numbers, recall rates, save types and the
        // memory erase, save and copy targets unchanged.
        mem_auto_start = true;
        joystick_device = 1;
        me1_key_priority_mode = 0;
        me2_key_priority_mode = 0;
        inRates = false;
        savingScripts = false;
        runningScripts = false;
        macroPaused = false;
        macroPaused2 = false;
        me1Mem = false;
        me2Mem = false;
        // Main bus ME returns to its starting value of 2.
        main_bus_me = 2;
    }

    // Gets and sets
    public int GetLastFlexLevel(int display, int deviceIndex)
    {
        // Stays 0 when the index is past the list or the display is neither 1 nor 2.
        int retVal = 0;

        // The length test uses the first list for both displays; the constructors build both lists
        // with 15 entries. For example, deviceIndex 15 returns 0, and deviceIndex 3 with display 2
        // returns the fourth entry of flexLevelArray2.
        if (flexLevelArray.Count > deviceIndex)
        {
            switch (display)
            {
                case 1:
                    retVal = (int)flexLevelArray[deviceIndex];
                    break;

                case 2:
                    retVal = (int)flexLevelArray2[deviceIndex];
                    break;
            }
        }

        return retVal;
    }

    public void SetLastFlexLevel(int display, int deviceIndex, int level)
    {
        // An index outside 0 to 14, or a display other than 1 or 2, is ignored without error, so a
        // caller cannot grow the lists through this method.
        switch (display)
        {
            case 1:
                if (deviceIndex >= 0 && deviceIndex < flexLevelArray.Count)
                {
                    flexLevelArray[deviceIndex] = level;
                }

                break;

            case 2:
                if (deviceIndex >= 0 && deviceIndex < flexLevelArray2.Count)
                {
                    flexLevelArray2[deviceIndex] = level;
                }
                break;
        }
    }

    public void SetMainText(int display, string text)
    {
        // Stores the text unless it contains both a tilde and a hyphen. For example, "KEY 1" and
        // "A-B" are stored, while "A~B-C" is dropped and the previous main text stays. A null text
        // throws from Contains before anything is stored.
        if (!text.Contains("~") || !text.Contains("-"))
        {
            switch (display)
            {
                case 1:
                    main_text = text;
                    break;

                case 2:
                    main_text2 = text;
                    break;
            }
        }
    }

    /// <summary>
    /// Every per-display getter below follows this pattern: start from the display-1 field and
    /// replace it only for display 2. For example, GetMainText(0) and GetMainText(3) both return
    /// main_text.
    /// </summary>
    public string GetMainText(int display)
    {
        string retVal = main_text;

        switch (display)
        {
            case 1:
                break;

            case 2:
                retVal = main_text2;
                break;
        }

        return retVal;
    }

    /// <summary>
    /// Every per-display setter from here on writes only for display 1 or 2; any other value leaves
    /// the state as it was.
    /// </summary>
    public void SetClockText(int display, string text)
    {
        switch (display)
        {
            case 1:
                clock_text = text;
                break;

            case 2:
                clock_text2 = text;
                break;
        }
    }

    public string GetClockText(int display)
    {
        string retVal = clock_text;

        switch (display)
        {
            case 1:
                break;

            case 2:
                retVal = clock_text2;
                break;
        }

        return retVal;
    }

    /// <summary>
    /// Line-2 text is stored as given, with no filtering, unlike the main text.
    /// </summary>
    public void SetLine2Text(int display, string text)
    {
        switch (display)
        {
            case 1:
                line2_text = text;
                break;

            case 2:
                line2_text2 = text;
                break;
        }
    }

    public string GetLine2Text(int display)
    {
        string retVal = line2_text;

        switch (display)
        {
            case 1:
                break;

            case 2:
                retVal = line2_text2;
                break;
        }

        return retVal;
    }

    /// <summary>
    /// Knob labels are stored as given here; the blanking of labels equal to the main text happens
    /// only in the XML loader.
    /// </summary>
    public void SetKnobText1(int display, string text)
    {
        switch (display)
        {
            case 1:
                knob_text1 = text;
                break;

            case 2:
                knob_text1_2 = text;
                break;
        }
    }

    public string GetKnob1Text(int display)
    {
        string retVal = knob_text1;

        switch (display)
        {
            case 1:
                break;

            case 2:
                retVal = knob_text1_2;
                break;
        }

        return retVal;
    }

    public void SetKnobText2(int display, string text)
    {
        switch (display)
        {
            case 1:
                knob_text2 = text;
                break;

            case 2:
                knob_text2_2 = text;
                break;
        }
    }

    public string GetKnob2Text(int display)
    {
        string retVal = knob_text2;

        switch (display)
        {
            case 1:
                break;

            case 2:
                retVal = knob_text2_2;
                break;
        }

        return retVal;
    }

    public void SetKnobText3(int display, string text)
    {
        switch (display)
        {
            case 1:
                knob_text3 = text;
                break;

            case 2:
                knob_text3_2 = text;
                break;
        }
    }

    public string GetKnob3Text(int display)
    {
        string retVal = knob_text3;

        switch (display)
        {
            case 1:
                break;

            case 2:
                retVal = knob_text3_2;
                break;
        }

        return retVal;
    }

    public void SetKnobText4(int display, string text)
    {
        switch (display)
        {
            case 1:
                knob_text4 = text;
                break;

            case 2:
                knob_text4_2 = text;
                break;
        }
    }

    public string GetKnob4Text(int display)
    {
        string retVal = knob_text4;

        switch (display)
        {
            case 1:
                break;

            case 2:
                retVal = knob_text4_2;
                break;
        }

        return retVal;
    }

    /// <summary>
    /// The plugin value is a string, although its starting value is the text form of a Guid.
    /// </summary>
    public void SetCurPlugin(int display, string text)
    {
        switch (display)
        {
            case 1:
                cur_plugin = text;
                break;

            case 2:
                cur_plugin2 = text;
                break;
        }
    }

    public string GetCurPlugin(int display)
    {
        string retVal = cur_plugin;

        switch (display)
        {
            case 1:
                break;

            case 2:
                retVal = cur_plugin2;
                break;
        }

        return retVal;
    }

    /// <summary>
    /// Panel mode is stored without any range check, so any int is accepted.
    /// </summary>
    public void SetPanelMode(int display, int mode)
    {
        switch (display)
        {
            case 1:
                panel_mode = mode;
                break;

            case 2:
                panel_mode2 = mode;
                break;
        }
    }

    public int GetPanelMode(int display)
    {
        int retVal = panel_mode;

        switch (display)
        {
            case 1:
                break;

            case 2:
                retVal = panel_mode2;
                break;
        }
        return retVal;
    }

    /// <summary>
    /// Display 2 writes the "_me1" field, matching GetLastEffectsFlexLevel.
    /// </summary>
    public void SetLastEffectsFlexLevel(int display, int mode)
    {
        switch (display)
        {
            case 1:
                last_effects_flex_level = mode;
                break;

            case 2:
                last_effects_flex_level_me1 = mode;
                break;
        }
    }

    public int GetLastEffectsFlexLevel(int display)
    {
        int retVal = last_effects_flex_level;

        switch (display)
        {
            case 1:
                break;

            case 2:
                retVal = last_effects_flex_level_me1;
                break;
        }
        return retVal;
    }

    /// <summary>
    /// The playing flag is an int, so values other than 0 and 1 are stored as given.
    /// </summary>
    public void SetIsPlaying(int display, int playing)
    {
        switch (display)
        {
            case 1:
                is_playing = playing;
                break;

            case 2:
                is_playing2 = playing;
                break;
        }
    }

    public int GetIsPlaying(int display)
    {
        int retVal = is_playing;

        switch (display)
        {
            case 1:
                break;

            case 2:
                retVal = is_playing2;
                break;
        }
        return retVal;
    }

    public void SetIsReversed(int display, int reversed)
    {
        switch (display)
        {
            case 1:
                is_reversed = reversed;
                break;

            case 2:
                is_reversed2 = reversed;
                break;
        }
    }

    public int GetIsReversed(int display)
    {
        int retVal = is_reversed;

        switch (display)
        {
            case 1:
                break;

            case 2:
                retVal = is_reversed2;
                break;
        }
        return retVal;
    }

    public void SetRewindOn(int display, int rewind)
    {
        switch (display)
        {
            case 1:
                rewind_on = rewind;
                break;

            case 2:
                rewind_on2 = rewind;
                break;
        }
    }

    public int GetRewindOn(int display)
    {
        int retVal = rewind_on;

        switch (display)
        {
            case 1:
                break;

            case 2:
                retVal = rewind_on2;
                break;
        }
        return retVal;
    }

    public void SetFastForwardOn(int display, int fastforward)
    {
        switch (display)
        {
            case 1:
                fast_forward_on = fastforward;
                break;

            case 2:
                fast_forward_on2 = fastforward;
                break;
        }
    }

    public int GetFastForwardOn(int display)
    {
        int retVal = fast_forward_on;

        switch (display)
        {
            case 1:
                break;

            case 2:
                retVal = fast_forward_on2;
                break;
        }
        return retVal;
    }

    /// <summary>
    /// Category values are stored without checks; -1 is the starting and reset value.
    /// </summary>
    public void SetCategorySelected(int display, int category)
    {
        switch (display)
        {
            case 1:
                category_selected = category;
                break;

            case 2:
                category_selected2 = category;
                break;
        }
    }

    public int GetCategorySelected(int display)
    {
        int retVal = category_selected;

        switch (display)
        {
            case 1:
                break;

            case 2:
                retVal = category_selected2;
                break;
        }
        return retVal;
    }

    /// <summary>
    /// These are the current flex levels per display, separate from the 15-slot per-device lists
    /// used by Get/SetLastFlexLevel.
    /// </summary>
    public void SetFlexLevel(int display, int level)
    {
        switch (display)
        {
            case 1:
                flex_level = level;
                break;

            case 2:
                flex_level2 = level;
                break;
        }
    }

    public int GetFlexLevel(int display)
    {
        int retVal = flex_level;

        switch (display)
        {
            case 1:
                break;

            case 2:
                retVal = flex_level2;
                break;
        }
        return retVal;
    }

    public void SetFlexSelected(int display, int selected)
    {
        switch (display)
        {
            case 1:
                flex_selected = selected;
                break;

            case 2:
                flex_selected2 = selected;
                break;
        }
    }

    public int GetFlexSelected(int display)
    {
        int retVal = flex_selected;

        switch (display)
        {
            case 1:
                break;

            case 2:
                retVal = flex_selected2;
                break;
        }
        return retVal;
    }

    /// <summary>
    /// Guid is a value type, so the stored id cannot be changed through the caller's variable
    /// afterwards.
    /// </summary>
    public void SetCurMenuId(int display, Guid id)
    {
        switch (display)
        {
            case 1:
                cur_menu_id = id;
                break;

            case 2:
                cur_menu_id2 = id;
                break;
        }
    }

    public Guid GetCurMenuId(int display)
    {
        Guid retVal = cur_menu_id;

        switch (display)
        {
            case 1:
                break;

            case 2:
                retVal = cur_menu_id2;
                break;
        }
        return retVal;
    }

    /// <summary>
    /// Knob positions are doubles stored without clamping; the loader parses them with invariant
    /// culture.
    /// </summary>
    public void SetKnobPosition1(int display, double pos)
    {
        switch (display)
        {
            case 1:
                knob_position1 = pos;
                break;

            case 2:
                knob_position1_2 = pos;
                break;
        }
    }

    public double GetKnobPosition1(int display)
    {
        double retVal = knob_position1;

        switch (display)
        {
            case 1:
                break;

            case 2:
                retVal = knob_position1_2;
                break;
        }
        return retVal;
    }

    public void SetKnobPosition2(int display, double pos)
    {
        switch (display)
        {
            case 1:
                knob_position2 = pos;
                break;

            case 2:
                knob_position2_2 = pos;
                break;
        }
    }

    public double GetKnobPosition2(int display)
    {
        double retVal = knob_position2;

        switch (display)
        {
            case 1:
                break;

            case 2:
                retVal = knob_position2_2;
                break;
        }
        return retVal;
    }

    public void SetKnobPosition3(int display, double pos)
    {
        switch (display)
        {
            case 1:
                knob_position3 = pos;
                break;

            case 2:
                knob_position3_2 = pos;
                break;
        }
    }

    public double GetKnobPosition3(int display)
    {
        double retVal = knob_position3;

        switch (display)
        {
            case 1:
                break;

            case 2:
                retVal = knob_position3_2;
                break;
        }
        return retVal;
    }

    public void SetKnobPosition4(int display, double pos)
    {
        switch (display)
        {
            case 1:
                knob_position4 = pos;
                break;

            case 2:
                knob_position4_2 = pos;
                break;
        }
    }

    public double GetKnobPosition4(int display)
    {
        double retVal = knob_position4;

        switch (display)
        {
            case 1:
                break;

            case 2:
                retVal = knob_position4_2;
                break;
        }
        return retVal;
    }

    /// <summary>
    /// Saved knob-1 positions per display are kept apart from the live knob-1 positions.
    /// </summary>
    public void SetSavedKnobPosition1(int display, double pos)
    {
        switch (display)
        {
            case 1:
                saved_knob_position1 = pos;
                break;

            case 2:
                saved_knob_position1_2 = pos;
                break;
        }
    }

    public double GetSavedKnobPosition1(int display)
    {
        double retVal = saved_knob_position1;

        switch (display)
        {
            case 1:
                break;

            case 2:
                retVal = saved_knob_position1_2;
                break;
        }
        return retVal;
    }

    /// <summary>
    /// Applies each node whose integer ID attribute maps to a handled state, in document order.
    /// Later nodes for the same ID overwrite earlier ones, and states with no node keep their
    /// current values. Only XmlException is caught, so a FormatException from int.Parse,
    /// double.Parse or new Guid, or a node without an ID attribute, passes out to the caller with
    /// the nodes before it already applied.
    /// </summary>
    public void buildStateFromXML(XmlNodeList panelStateNodes)
    {
        try
        {
            // Reused for every node. TryParse sets it to 0 when parsing fails, but such a node is
            // skipped before foundID is read.
            int foundID = -1;
            string innerText = "";

            foreach (XmlNode node in panelStateNodes)
            {
                // A node whose ID text is not an integer is skipped silently, with no message.
                if (int.TryParse(node.Attributes["ID"].Value, out foundID))
                {
                    innerText = node.InnerText;

                    // Casting any integer to the enum succeeds, so an ID with no matching case
                    // reaches the default branch instead of throwing.
                    switch ((PanelStates)foundID)
                    {
                        case PanelStates.CATEGORY_SELECTED:
                            SetCategorySelected(1, int.Parse(innerText));
                            break;

                        case PanelStates.CATEGORY_SELECTED2:
                            SetCategorySelected(2, int.Parse(innerText));
                            break;

                        case PanelStates.FLEX_LEVEL:
                            SetFlexLevel(1, int.Parse(innerText));
                            break;

                        case PanelStates.FLEX_LEVEL2:
                            SetFlexLevel(2, int.Parse(innerText));
                            break;

                        case PanelStates.FLEX_ONDECK:
                            // The shared on-deck value has no display number, so it is set through
                            // its property.
                            FlexOnDeck = int.Parse(innerText);
                            break;

                        case PanelStates.FLEX_SELECTED:
                            SetFlexSelected(1, int.Parse(innerText));
                            break;

                        case PanelStates.FLEX_SELECTED2:
                            SetFlexSelected(2, int.Parse(innerText));
                            break;

                        case PanelStates.CUR_MENU_ID:
                            // new Guid accepts the standard text forms of a Guid and throws
                            // FormatException on anything else, which is not caught below.
                            SetCurMenuId(1, new Guid(innerText));
                            break;

                        case PanelStates.CUR_MENU_ID2:
                            SetCurMenuId(2, new Guid(innerText));
                            break;

                        case PanelStates.MAIN_TEXT:
                            // Goes through SetMainText, so a main text containing both "~" and "-"
                            // is not stored and the earlier main text stays.
                            SetMainText(1, innerText);
                            break;

                        case PanelStates.LINE2_TEXT:
                            SetLine2Text(1, innerText);
                            break;

                        case PanelStates.MEMORY_TEXT_LINE1:
                            // Memory texts are stored as given, with no filtering and no
                            // comparison against the main text.
                            MemoryText1 = innerText;
                            break;

                        case PanelStates.MEMORY_TEXT_LINE2:
                            MemoryText2 = innerText;
                            break;

                        case PanelStates.MEMORY_CLOCK_TEXT:
                            MemoryClockText = innerText;
                            break;

                        case PanelStates.KNOB_TEXT1:
                            // Compares with the main text as stored at this point, so the result
                            // depends on node order. If MAIN_TEXT came earlier with "KEY 1", a
                            // knob text "KEY 1" is stored as " ". If MAIN_TEXT comes later, the
                            // comparison is against the previous main text, which is empty after
                            // the parameterless constructor, so an empty knob text also becomes "
                            // ".
                            if (innerText.Equals(GetMainText(1)))
                            {
                                SetKnobText1(1, " ");
                            }
                            else
                            {
                                SetKnobText1(1, innerText);
                            }
                            break;

                        case PanelStates.KNOB_TEXT2:
                            // Knob 2 follows the same rule as knob 1: a label equal to the current
                            // display-1 main text is stored as a single space.
                            if (innerText.Equals(GetMainText(1)))
                            {
                                SetKnobText2(1, " ");
                            }
                            else
                            {
                                SetKnobText2(1, innerText);
                            }
                            break;

                        case PanelStates.KNOB_TEXT3:
                            if (innerText.Equals(GetMainText(1)))
                            {
                                SetKnobText3(1, " ");
                            }
                            else
                            {
                                SetKnobText3(1, innerText);
                            }
                            break;

                        case PanelStates.KNOB_TEXT4:
                            // Knob 4 follows the same rule, so each of the four display-1 labels
                            // can end up blank this way.
                            if (innerText.Equals(GetMainText(1)))
                            {
                                SetKnobText4(1, " ");
                            }
                            else
                            {
                                SetKnobText4(1, innerText);
                            }
                            break;

                        case PanelStates.CLOCK_TEXT:
                            SetClockText(1, innerText);
                            break;

                        case PanelStates.MAIN_TEXT2:
                            // Display 2 main text goes through the same tilde-and-hyphen filter as
                            // display 1.
                            SetMainText(2, innerText);
                            break;

                        case PanelStates.LINE2_TEXT2:
                            SetLine2Text(2, innerText);
                            break;

                        case PanelStates.KNOB_TEXT1_2:
                            // Display-2 labels are compared with the display-2 main text, not the
                            // display-1 one, so the same label text can survive on one display and
                            // be blanked on the other.
                            if (innerText.Equals(GetMainText(2)))
                            {
                                SetKnobText1(2, " ");
                            }
                            else
                            {
                                SetKnobText1(2, innerText);
                            }
                            break;

                        case PanelStates.KNOB_TEXT2_2:
                            if (innerText.Equals(GetMainText(2)))
                            {
                                SetKnobText2(2, " ");
                            }
                            else
                            {
                                SetKnobText2(2, innerText);
                            }
                            break;

                        case PanelStates.KNOB_TEXT3_2:
                            if (innerText.Equals(GetMainText(2)))
                            {
                                SetKnobText3(2, " ");
                            }
                            else
                            {
                                SetKnobText3(2, innerText);
                            }
                            break;

                        case PanelStates.KNOB_TEXT4_2:
                            if (innerText.Equals(GetMainText(2)))
                            {
                                SetKnobText4(2, " ");
                            }
                            else
                            {
                                SetKnobText4(2, innerText);
                            }
                            break;

                        case PanelStates.CLOCK_TEXT2:
                            SetClockText(2, innerText);
                            break;

                        case PanelStates.SLIDER_POSITION:
                            // Parsing with the invariant number format makes "0.25" read as a
                            // quarter whatever the machine's culture is. "0,25" would throw
                            // FormatException or, with grouping rules, not parse as intended.
                            SliderPosition = double.Parse(innerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                            break;

                        case PanelStates.SLIDER_POSITION_ME1:
                            SliderPositionME1 = double.Parse(innerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                            break;

                        case PanelStates.KNOB_POSITION1:
                            // Each knob position case parses the same way and routes through the
                            // display-1 setter.
                            SetKnobPosition1(1, double.Parse(innerText, System.Globalization.NumberFormatInfo.InvariantInfo));
                            break;

                        case PanelStates.KNOB_POSITION2:
                            SetKnobPosition2(1, double.Parse(innerText, System.Globalization.NumberFormatInfo.InvariantInfo));
                            break;

                        case PanelStates.KNOB_POSITION3:
                            SetKnobPosition3(1, double.Parse(innerText, System.Globalization.NumberFormatInfo.InvariantInfo));
                            break;

                        case PanelStates.KNOB_POSITION4:
                            SetKnobPosition4(1, double.Parse(innerText, System.Globalization.NumberFormatInfo.InvariantInfo));
                            break;

                        case PanelStates.KNOB_POSITION1_2:
                            // Display-2 knob positions use the same invariant parsing and the
                            // display-2 branch of each setter.
                            SetKnobPosition1(2, double.Parse(innerText, System.Globalization.NumberFormatInfo.InvariantInfo));
                            break;

                        case PanelStates.KNOB_POSITION2_2:
                            SetKnobPosition2(2, double.Parse(innerText, System.Globalization.NumberFormatInfo.InvariantInfo));
                            break;

                        case PanelStates.KNOB_POSITION3_2:
                            SetKnobPosition3(2, double.Parse(innerText, System.Globalization.NumberFormatInfo.InvariantInfo));
                            break;

                        case PanelStates.KNOB_POSITION4_2:
                            SetKnobPosition4(2, double.Parse(innerText, System.Globalization.NumberFormatInfo.InvariantInfo));
                            break;

                        case PanelStates.PANEL_MODE:
                            // Panel modes are taken as any integer; no value is rejected here.
                            SetPanelMode(1, int.Parse(innerText));
                            break;

                        case PanelStates.PANEL_MODE2:
                            SetPanelMode(2, int.Parse(innerText));
                            break;

                        case PanelStates.CUR_TO_INDEX:
                            // Whitespace around the number is allowed by int.Parse, but text such
                            // as "1.0" throws.
                            CurToIndex = int.Parse(innerText);
                            break;

                        case PanelStates.SOURCE_ATTRIBUTES_INDEX:
                            SourceAttributesIndex = int.Parse(innerText);
                            break;

                        case PanelStates.SOURCE_ATTRIBUTES_INDEX2:
                            SourceAttributesIndex2 = int.Parse(innerText);
                            break;

                        case PanelStates.DVE_MODE:
                            // DVE and crop modes are display-independent and set through their
                            // properties.
                            DveMode = int.Parse(innerText);
                            break;

                        case PanelStates.DVE_CROP_MODE:
                            DveCropMode = int.Parse(innerText);
                            break;

                        case PanelStates.CHROMA_CROP_MODE:
                            ChromaCropMode = int.Parse(innerText);
                            break;

                        case PanelStates.IS_PLAYING:
                            // Transport flags accept any integer, so "2" is stored as 2 rather
                            // than being folded to true or false.
                            SetIsPlaying(1, int.Parse(innerText));
                            break;

                        case PanelStates.IS_PLAYING2:
                            SetIsPlaying(2, int.Parse(innerText));
                            break;

                        case PanelStates.IS_REVERSED:
                            SetIsReversed(1, int.Parse(innerText));
                            break;

                        case PanelStates.IS_REVERSED2:
                            SetIsReversed(2, int.Parse(innerText));
                            break;

                        case PanelStates.REWIND_ON:
                            SetRewindOn(1, int.Parse(innerText));
                            break;

                        case PanelStates.REWIND_ON2:
                            SetRewindOn(2, int.Parse(innerText));
                            break;

                        case PanelStates.FAST_FORWARD_ON:
                            SetFastForwardOn(1, int.Parse(innerText));
                            break;

                        case PanelStates.FAST_FORWARD_ON2:
                            SetFastForwardOn(2, int.Parse(innerText));
                            break;

                        case PanelStates.KEY_4_CONTROLS:
                            // Only the exact text "1" gives true; "true", "0", " 1" and an empty
                            // string all give false.
                            Key4Controls = (innerText == "1") ? true : false;
                            break;

                        case PanelStates.KEY_5_CONTROLS:
                            Key5Controls = (innerText == "1") ? true : false;
                            break;

                        case PanelStates.KEY_6_CONTROLS:
                            Key6Controls = (innerText == "1") ? true : false;
                            break;

                        case PanelStates.CUR_JOYSTICK_BTN_IMG:
                            // Image paths are stored exactly as written in the node, with no check
                            // that they exist.
                            CurJoystickBtnImg = innerText;
                            break;

                        case PanelStates.CUR_JOYSTICK_BTN_FLEX_IMG:
                            CurJoystickBtnFlexImg = innerText;
                            break;

                        case PanelStates.ME1_NAMES_ON:
                            ME1NamesOn = (innerText == "1") ? true : false;
                            break;

                        case PanelStates.ME2_NAMES_ON:
                            ME2NamesOn = (innerText == "1") ? true : false;
                            break;

                        case PanelStates.MACRO_PAUSED:
                            // Both macro-paused flags are loaded here, while the other script
                            // flags have no case and keep their values.
                            MacroPaused = (innerText == "1") ? true : false;
                            break;

                        case PanelStates.MACRO_PAUSED2:
                            MacroPaused2 = (innerText == "1") ? true : false;
                            break;

                        case PanelStates.HOLD_A:
                            HoldA = (innerText == "1") ? true : false;
                            break;

                        case PanelStates.HOLD_B:
                            HoldB = (innerText == "1") ? true : false;
                            break;

                        case PanelStates.RATES_ON:
                            // RATES_ON feeds the InRates property, with the same "1"-only test as
                            // the other flags.
                            InRates = (innerText == "1") ? true : false;
                            break;

                        case PanelStates.ME1_MEM_ON:
                            ME1Mem = (innerText == "1") ? true : false;
                            break;

                        case PanelStates.ME2_MEM_ON:
                            ME2Mem = (innerText == "1") ? true : false;
                            break;

                        case PanelStates.JOYSTICK_DEVICE:
                            // Any integer is accepted for the joystick device, including 0 or
                            // negative numbers.
                            JoyStickDevice = int.Parse(innerText);
                            break;

                        case PanelStates.ME1_KEY_PRIORITY_MODE:
                            ME1KeyPriorityMode = int.Parse(innerText);
                            break;

                        case PanelStates.ME2_KEY_PRIORITY_MODE:
                            ME2KeyPriorityMode = int.Parse(innerText);
                            break;

                        case PanelStates.MAIN_BUS_ME:
                            // Main bus ME accepts any integer here, with no check against the
                            // values 1 and 2.
                            MainBusME = int.Parse(innerText);
                            break;

                        case PanelStates.SHIFT_ON:
                            // Shift state is the last handled ID and uses the same exact "1" test.
                            ShiftOn = (innerText == "1") ? true : false;
                            break;

                        default:
                            // Reached for integer IDs with no case here. It writes a message to
                            // the console and moves on to the next node.
                            Console.WriteLine("No such panel state");
                            break;
                    }
                }
            }
        }
        catch (XmlException err)
        {
            // Only XML errors are reported this way. The loop stops at the failing node, and the
            // state set by earlier nodes is kept.
            Console.WriteLine("error occured: " + err.Message);
        }
    }
}
