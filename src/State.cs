/*
 * Holds one large, mutable set of settings and status values. Many of them appear twice, once for
 * the main bank and once in a second bank whose names end in _me1 or ME1. Six Hashtables sit
 * beside them for menu indexes, aux key assignments and per-Guid playing flags. A State comes from
 * a video standard (field initializers only), from an XmlNodeList whose numeric ID attributes
 * buildStateFromXML maps to properties, or from another State whose tables are cloned. Reset
 * returns most values to defaults and picks rates and DVE heights from the standard it is given.
 * Nearly every other member is a get/set wrapper with no validation, so callers must check ranges
 * themselves.
 */
using System;
using System.Xml;
using System.Collections;
using System.Globalization;

/// <summary>
/// Fields without an initializer start at the C# default (0, false or null). Those initial values,
/// not Reset, are what a State from the standard or XML constructor starts with, and the two do not
/// always agree. For example, the DVE heights start at 243 here, while Reset(VideoStandards.PAL)
/// sets them to 288.
/// </summary>
public class State
{
    /// <summary>
    /// Public. Only the State(VideoStandards) constructor and the copy constructor write it. Reset
    /// takes a parameter with the same name that hides this field, so a Reset never changes the
    /// value stored here. No XML ID sets it either, so a State built from XML keeps NTSC.
    /// </summary>
    public VideoStandards videoStandard = VideoStandards.NTSC;
    /// <summary>
    /// Reached through ShowPath. It has no XML ID and Reset does not assign it, so only the setter
    /// or the copy constructor changes it.
    /// </summary>
    private String show_path = "";


    /// <summary>
    /// Main-bank source numbers start with preview 2 and program 1. Reset writes the same numbers
    /// through LayoutSource.Layout_2 and Layout_1, so a fresh State and a reset one agree.
    /// </summary>
    private int preview_src = 2;
    private int program_src = 1;
    /// <summary>
    /// Held as a long. Reset leaves it alone, so a reset keeps the last background color.
    /// </summary>
    private long background_color=0;
    /// <summary>
    /// Becomes true from XML only when the text parses to exactly 1. Reset sets it to false.
    /// </summary>
    private bool transition_preview;
    /// <summary>
    /// Kept as text, not a number. Reset writes "0", the same as the initializer, and nothing in
    /// this class checks that the text names a valid pattern.
    /// </summary>
    private String wipe_pattern = "0";
    /// <summary>
    /// Main-bank reverse flag, reached only through SetReverseOn and GetReverseOn with display 1.
    /// The ME 1 flag below uses display 2.
    /// </summary>
    private bool wipe_reverse;
    // For ME 1
    private bool wipe_reverse_me1;
    
    /// <summary>
    /// Stored as whole numbers (long). XML values are read with long.Parse, so a fractional value
    /// such as "0.5" throws instead of being rounded. Reset zeroes both.
    /// </summary>
    private long wipe_position_x=0;
    private long wipe_position_y=0;
    /// <summary>
    /// A single softness value, not one per DVE. Reset sets it to 0.
    /// </summary>
    private double dve_border_soft=0;
    /// <summary>
    /// The twelve aux outputs start at -1, and Reset puts every one back to -1. Code that treats 0
    /// as a real source can therefore tell these initial values apart from an assigned 0.
    /// </summary>
    private int aux_output_1 = -1;
    private int aux_output_2 = -1;
    private int aux_output_3 = -1;
    private int aux_output_4 = -1;
    private int aux_output_5 = -1;
    private int aux_output_6 = -1;
    private int aux_output_7 = -1;
    private int aux_output_8 = -1;
    private int aux_output_9 = -1;
    private int aux_output_10 = -1;
    private int aux_output_11 = -1;
    private int aux_output_12 = -1;
    /// <summary>
    /// Index partners of the twelve aux outputs. They also start at -1 and return to -1 on Reset.
    /// </summary>
    private int aux_output_index1 = -1;
    private int aux_output_index2 = -1;
    private int aux_output_index3 = -1;
    private int aux_output_index4 = -1;
    private int aux_output_index5 = -1;
    private int aux_output_index6 = -1;
    private int aux_output_index7 = -1;
    private int aux_output_index8 = -1;
    private int aux_output_index9 = -1;
    private int aux_output_index10 = -1;
    private int aux_output_index11 = -1;
    private int aux_output_index12 = -1;
    /// <summary>
    /// Six overlay sources with matching index fields below. All start at 0 and Reset returns them
    /// to 0.
    /// </summary>
    private int overlay_src1;
    private int overlay_src2;
    private int overlay_src3;
    private int overlay_src4;
    private int overlay_src5;
    private int overlay_src6;
    private int overlay_src_index1;
    private int overlay_src_index2;
    private int overlay_src_index3;
    private int overlay_src_index4;
    private int overlay_src_index5;
    private int overlay_src_index6;
    /// <summary>
    /// Key 4 cut source starts at 0 and fill source at 1, and Reset restores both.
    /// </summary>
    private int key4_cut_src;
    private int key4_fill_src = 1;
    /// <summary>
    /// Reset does not assign key4_on_air, so it keeps its value through a reset.
    /// </summary>
    private int key4_on_air;
    /// <summary>
    /// Six overlay durations as ints, 0 at construction and after Reset. No range check applies, so
    /// negative values are stored as given.
    /// </summary>
    private int overlay_duration1;
    private int overlay_duration2;
    private int overlay_duration3;
    private int overlay_duration4;
    private int overlay_duration5;
    private int overlay_duration6;
    /// <summary>
    /// Only keys 1-3 have an allowed flag. The flags start true, Reset sets them true again, and
    /// XML can turn them false.
    /// </summary>
    private bool key_allowed_1 = true;
    private bool key_allowed_2 = true;
    private bool key_allowed_3 = true;

    /// <summary>
    /// An int rather than a bool, so callers may store values other than 0 and 1. Reset zeroes it
    /// together with is_playing2.
    /// </summary>
    private int is_playing;
    // ME 1 Loop Playback status
    private int is_playing2;

    /// <summary>
    /// Main-bank transition status. The ME 1 bank keeps a separate transition_started_me1 plus a
    /// transition_running_me1 that has no main-bank twin.
    /// </summary>
    private int transition_started;

    /// <summary>
    /// Int status, 0 at construction and after Reset. Its ME 1 twin is fade_to_black_me1.
    /// </summary>
    private int fade_to_black;
    /// <summary>
    /// Main-bank effect index and two image paths. Reset clears the index and cur_effect_btn_img
    /// but does not assign cur_effect_btn_flex_img.
    /// </summary>
    private int cur_effect_index;
    private String cur_effect_btn_img = "";
    private String cur_effect_btn_flex_img = "";

    /// <summary>
    /// Both banks start with the six-character text "123456". XML stores replacement text
    /// unchanged, with no check on length or characters, and Reset restores "123456".
    /// </summary>
    private String key_priority = "123456";
    private String key_priority_me1 = "123456";
    /// <summary>
    /// On flags for six DVEs, all false at construction and after Reset.
    /// </summary>
    private bool dve1_on;
    private bool dve2_on;
    private bool dve3_on;
    private bool dve4_on;
    private bool dve5_on;
    private bool dve6_on;
    /// <summary>
    /// Key 4 gain starts at 10 and clip at 0. Reset restores both values.
    /// </summary>
    private double key4_gain = 10;
    private double key4_clip;
    /// <summary>
    /// DVE 1 starts at width 720 and height 243 with border width 0. Reset keeps the width at 720
    /// and sets the height to 288 for PAL, VS_720P_50 and VS_1080I_50, and to 243 for every other
    /// standard.
    /// </summary>
    private double dve1_border_width;
    private double dve1_width = 720;
    private double dve1_height = 243;
    
    /// <summary>
    /// DVE 2 to DVE 6 repeat the DVE 1 size defaults. Each has its own border width, width and
    /// height.
    /// </summary>
    private double dve2_border_width;
    private double dve2_width = 720;
    private double dve2_height = 243;
    private double dve3_border_width;
    private double dve3_width = 720;
    private double dve3_height = 243;

    private double dve4_border_width;
    private double dve4_width = 720;
    private double dve4_height = 243;

    private double dve5_border_width;
    private double dve5_width = 720;
    private double dve5_height = 243;

    private double dve6_border_width;
    private double dve6_width = 720;
    private double dve6_height = 243;

    /// <summary>
    /// Crop values for six DVEs, four per DVE (left, right, top, bottom). All start at 0 and Reset
    /// zeroes them.
    /// </summary>
    private double dve1_crop_left;
    private double dve1_crop_right;
    private double dve1_crop_top;
    private double dve1_crop_bottom;
    private double dve2_crop_left;
    private double dve2_crop_right;
    private double dve2_crop_top;
    private double dve2_crop_bottom;
    private double dve3_crop_left;
    private double dve3_crop_right;
    private double dve3_crop_top;
    private double dve3_crop_bottom;

    private double dve4_crop_left;
    private double dve4_crop_right;
    private double dve4_crop_top;
    private double dve4_crop_bottom;
    private double dve5_crop_left;
    private double dve5_crop_right;
    private double dve5_crop_top;
    private double dve5_crop_bottom;
    private double dve6_crop_left;
    private double dve6_crop_right;
    private double dve6_crop_top;
    private double dve6_crop_bottom;

    /// <summary>
    /// These border fields are public and also wrapped by properties, so a write through either
    /// path changes the same storage. dve_border_type is one value for all DVEs, while each DVE has
    /// its own RGB triple starting at 0,0,255. Reset restores all of them.
    /// </summary>
    public double dve_border_type = 1;
    public double dve1_border_r = 0, dve1_border_g = 0, dve1_border_b = 255;
    public double dve2_border_r = 0, dve2_border_g = 0, dve2_border_b = 255;
    public double dve3_border_r = 0, dve3_border_g = 0, dve3_border_b = 255;
    public double dve4_border_r = 0, dve4_border_g = 0, dve4_border_b = 255;
    public double dve5_border_r = 0, dve5_border_g = 0, dve5_border_b = 255;
    public double dve6_border_r = 0, dve6_border_g = 0, dve6_border_b = 255;

    /// <summary>
    /// Only DVE 1-3 have 3D flags and rotations. The flags start false and the rotations start at
    /// 0, and Reset restores both.
    /// </summary>
    public bool dve1_3d_on = false, dve2_3d_on = false, dve3_3d_on = false;
    public double dve1_rotation_x = 0, dve1_rotation_y = 0, dve1_rotation_z = 0;
    public double dve2_rotation_x = 0, dve2_rotation_y = 0, dve2_rotation_z = 0;
    public double dve3_rotation_x = 0, dve3_rotation_y = 0, dve3_rotation_z = 0;

    /// <summary>
    /// Softness per bank, 0 at construction and after Reset.
    /// </summary>
    private double transition_softness;
    private double transition_softness_me1;
    /// <summary>
    /// Transition rates start at 30 for both banks. Reset chooses 25 or 30 from its standard
    /// argument, so only a Reset brings these in line with a 50-family standard.
    /// </summary>
    private double cur_trans_rate = 30;
    // Me1 transition rate
    private double cur_trans_rate_me1 = 30;
    /// <summary>
    /// FTB rates start at 30 for both banks. Unlike the transition rates, Reset does not assign
    /// them, so they do not follow a change of standard.
    /// </summary>
    private double cur_ftb_rate = 30;
    private double cur_ftb_rate_me1 = 30;

    /// <summary>
    /// Per-key transition rates for keys 1-6. They start at 1 and Reset restores 1.
    /// </summary>
    private double key1_trans_rate = 1;
    private double key2_trans_rate = 1;
    private double key3_trans_rate = 1;
    private double key4_trans_rate = 1;
    private double key5_trans_rate = 1;
    private double key6_trans_rate = 1;

    /// <summary>
    /// Aspect per bank starts at 1, and Reset restores 1.
    /// </summary>
    private double transition_aspect = 1;
    private double transition_aspect_me1 = 1;

    /// <summary>
    /// Clip mode starts at 1 and Reset restores 1. Nothing here limits it to 0 or 1.
    /// </summary>
    private int clip_mode = 1;
    /// <summary>
    /// Key positions are public fields as well as properties, so code can write them directly
    /// without going through KeyPosX1 and the rest. All start at 0 and Reset zeroes them.
    /// </summary>
    public double key_pos_x1 = 0;
    public double key_pos_y1 = 0;
    public double key_pos_x2 = 0;
    public double key_pos_y2 = 0;
    public double key_pos_x3 = 0;
    public double key_pos_y3 = 0;
    public double key_pos_x4 = 0;
    public double key_pos_y4 = 0;
    public double key_pos_x5 = 0;
    public double key_pos_y5 = 0;
    public double key_pos_x6 = 0;
    public double key_pos_y6 = 0;

    /// <summary>
    /// Transition position. Like the key positions it is public, and Reset zeroes it.
    /// </summary>
    public double trans_pos_x = 0;
    public double trans_pos_y = 0;
    
    /// <summary>
    /// Invert and show flags for keys 1-3. Keys 4-6 have their own fields a few lines below. Every
    /// one starts false and Reset clears them.
    /// </summary>
    private bool key1_invert_on;
    private bool key2_invert_on;
    private bool key3_invert_on;
    /// <summary>
    /// Key 4 shape flag, false at construction and after Reset.
    /// </summary>
    private bool key4_shape_on;
    private bool key1_show_on;
    private bool key2_show_on;
    private bool key3_show_on;

    /// <summary>
    /// Invert flags for keys 4-6, false at construction and after Reset.
    /// </summary>
    private bool key4_invert_on;
    private bool key5_invert_on;
    private bool key6_invert_on;

    /// <summary>
    /// Separate from key4_invert_on. Reset does not assign it, so it survives a reset while
    /// key4_invert_on is cleared.
    /// </summary>
    private bool key4_ext_invert_on;
    /// <summary>
    /// Show flags for keys 4-6, false at construction and after Reset.
    /// </summary>
    private bool key4_show_on;
    private bool key5_show_on;
    private bool key6_show_on;
    /// <summary>
    /// In the main bank only keys 4-6 carry preview and program flags. Reset clears all six.
    /// </summary>
    private bool key4_preview;
    private bool key4_program;
    private bool key5_preview;
    private bool key5_program;
    private bool key6_preview;
    private bool key6_program;

    /// <summary>
    /// One general chroma flag plus one flag per key 1-6. All start false and Reset clears them.
    /// </summary>
    private bool chroma_on;
    private bool chroma_on_key1;
    private bool chroma_on_key2;
    private bool chroma_on_key3;
    private bool chroma_on_key4;
    private bool chroma_on_key5;
    private bool chroma_on_key6;

    /// <summary>
    /// Selected chroma key number. It is 2 at construction and after Reset, and it is stored as a
    /// plain int with no range check.
    /// </summary>
    private int cur_chroma_key = 2;

    /// <summary>
    /// save_type is a long and recall_rate an int. Neither has an XML ID, so only setters or the
    /// copy constructor change them, and Reset sets both to 0.
    /// </summary>
    private long save_type;
    private int recall_rate;

    /// <summary>
    /// Slab, shadow, border and perspective details exist only for DVE 1-3. Each DVE has its own
    /// copy. Slab width starts at 0 and the public slab color starts at 0,0,255.
    /// </summary>
    private double dve1_slab_width;
    public double dve1_slab_color_r = 0, dve1_slab_color_g = 0, dve1_slab_color_b = 255;

    /// <summary>
    /// Shadow offsets start at 0 and the public shadow color starts black (0,0,0).
    /// </summary>
    private double dve1_shadow_offset_x;
    private double dve1_shadow_offset_y;
    public double dve1_shadow_color_r = 0, dve1_shadow_color_g = 0, dve1_shadow_color_b = 0;
    /// <summary>
    /// Shadow opacity starts at 50 for each of DVE 1-3, and Reset restores 50.
    /// </summary>
    private double dve1_shadow_opacity = 50;
    private double dve1_shadow_soft;

    /// <summary>
    /// The border has inner and outer softness and width. Inner width starts at 10 and the other
    /// three at 0, and Reset restores the same values.
    /// </summary>
    private double dve1_border_soft_inner;
    private double dve1_border_soft_outer;
    private double dve1_border_width_inner = 10;
    private double dve1_border_width_outer;
    /// <summary>
    /// The outer border color starts black, unlike the main border color, which starts at 0,0,255.
    /// </summary>
    public double dve1_border_outer_r = 0, dve1_border_outer_g = 0, dve1_border_outer_b = 0;

    /// <summary>
    /// Perspective z starts at 0.3 with x and y at 0, and all axis values start at 0. Reset
    /// restores these values.
    /// </summary>
    public double dve1_perspective_x = 0, dve1_perspective_y = 0, dve1_perspective_z = 0.3;
    public double dve1_axis_x = 0, dve1_axis_y = 0, dve1_axis_z = 0;

    /// <summary>
    /// DVE 2 repeats the DVE 1 detail set with the same starting values.
    /// </summary>
    private double dve2_slab_width;
    public double dve2_slab_color_r = 0, dve2_slab_color_g = 0, dve2_slab_color_b = 255;

    private double dve2_shadow_offset_x;
    private double dve2_shadow_offset_y;
    public double dve2_shadow_color_r = 0, dve2_shadow_color_g = 0, dve2_shadow_color_b = 0;
    private double dve2_shadow_opacity = 50;
    private double dve2_shadow_soft;

    private double dve2_border_soft_inner;
    private double dve2_border_soft_outer;
    private double dve2_border_width_inner = 10;
    private double dve2_border_width_outer;
    public double dve2_border_outer_r = 0, dve2_border_outer_g = 0, dve2_border_outer_b = 0;

    public double dve2_perspective_x = 0, dve2_perspective_y = 0, dve2_perspective_z = 0.3;
    public double dve2_axis_x = 0, dve2_axis_y = 0, dve2_axis_z = 0;

    /// <summary>
    /// DVE 3 repeats the set again, with the same starting values as DVE 1 and DVE 2.
    /// </summary>
    private double dve3_slab_width;
    public double dve3_slab_color_r = 0, dve3_slab_color_g = 0, dve3_slab_color_b = 255;

    private double dve3_shadow_offset_x;
    private double dve3_shadow_offset_y;
    public double dve3_shadow_color_r = 0, dve3_shadow_color_g = 0, dve3_shadow_color_b = 0;
    private double dve3_shadow_opacity = 50;
    private double dve3_shadow_soft;

    private double dve3_border_soft_inner;
    private double dve3_border_soft_outer;
    private double dve3_border_width_inner = 10;
    private double dve3_border_width_outer;
    public double dve3_border_outer_r = 0, dve3_border_outer_g = 0, dve3_border_outer_b = 0;

    public double dve3_perspective_x = 0, dve3_perspective_y = 0, dve3_perspective_z = 0.3;
    public double dve3_axis_x = 0, dve3_axis_y = 0, dve3_axis_z = 0;

    /// <summary>
    /// Two timeline status ints, both 0 at construction and after Reset.
    /// </summary>
    private int timeline_running;
    private int timeline_running2;

    /// <summary>
    /// Background starts on, and mix and all six background keys start off. Reset restores this
    /// pattern.
    /// </summary>
    private bool background_on=true;
    private bool mix_on=false;
    private bool background_key1=false;
    private bool background_key2=false;
    private bool background_key3=false;
    private bool background_key4 = false;
    private bool background_key5 = false;
    private bool background_key6 = false;
    /// <summary>
    /// Int preview status, 0 at construction and after Reset.
    /// </summary>
    private int preview_on;

    /// <summary>
    /// Reset does not assign this flag and no XML ID sets it. It changes only through Key4Enabled
    /// or the copy constructor.
    /// </summary>
    private bool key4_enabled=false;
    /// <summary>
    /// Has no initializer, so it is null until setTimeStamp runs. The copy constructor and Reset do
    /// not assign it, so a copied State starts with null here.
    /// </summary>
    private String time_stamp;

    // ME 1 items

    private int preview_src_me1 = 2;  
    /// <summary>
    /// ME 1 source numbers use the same defaults as the main bank (preview 2, program 1), and Reset
    /// restores them through LayoutSource.
    /// </summary>
    private int program_src_me1 = 1;

    /// <summary>
    /// ME 1 background starts true and Reset sets it true again.
    /// </summary>
    private bool background_on_me1 = true;

    /// <summary>
    /// ME 1 mix and background keys start false. Their XML values go through int.Parse(val) == 1,
    /// so " 1" counts as true here, while the main-bank background flags need the exact text "1".
    /// </summary>
    private bool mix_on_me1 = false;
    private bool background_key1_me1 = false;
    private bool background_key2_me1 = false;
    private bool background_key3_me1 = false;
    private bool background_key4_me1 = false;
    private bool background_key5_me1 = false;
    private bool background_key6_me1 = false;

    /// <summary>
    /// Both link flags start false and Reset sets them false.
    /// </summary>
    private bool me2_preview_link = false;
    private bool me2_program_link = false;

    /// <summary>
    /// The background link starts true while the six key links start false. Reset restores this
    /// pattern.
    /// </summary>
    private bool bgr_link = true;
    private bool key1_link = false;
    private bool key2_link = false;
    private bool key3_link = false;
    private bool key4_link = false;
    private bool key5_link = false;
    private bool key6_link = false;
     
    /// <summary>
    /// ME 1 transition status has a running value as well as a started value. Reset zeroes both,
    /// along with fade_to_black_me1.
    /// </summary>
    private int transition_running_me1;

    private int transition_started_me1;
    private int fade_to_black_me1;

    /// <summary>
    /// ME 1 pattern is text, like wipe_pattern. It is "0" at construction and after Reset.
    /// </summary>
    private String wipe_pattern_me1 = "0";

    /// <summary>
    /// ME 1 has overlay sources 1-6 but no index or duration fields. Reset zeroes the sources.
    /// </summary>
    private int overlay_src1_me1;
    private int overlay_src2_me1;
    private int overlay_src3_me1;
    private int overlay_src4_me1;
    private int overlay_src5_me1;
    private int overlay_src6_me1;

    /// <summary>
    /// ME 1 program flags exist for keys 4-6 only, separate from the main-bank key4_program to
    /// key6_program. Reset clears them.
    /// </summary>
    private bool key4_program_me1;
    private bool key5_program_me1;
    private bool key6_program_me1;

    /// <summary>
    /// ME 1 effect index and image paths. Reset clears the index and the button image but does not
    /// assign the flex image.
    /// </summary>
    private int cur_effect_index_me1;
    private String cur_effect_btn_img_me1 = "";   
    private String cur_effect_btn_flex_img_me1 = "";   

    /// <summary>
    /// Key formats differ by table. auxKeyStates uses "aux,key" strings holding true.
    /// menuIndexTable uses two Guid strings plus a display number and holds an int. The four
    /// playing tables use Guid keys and hold bools. The copy constructor clones all six, and Reset
    /// clears only auxKeyStates and menuIndexTable.
    /// </summary>
    private Hashtable auxKeyStates = new Hashtable();
    private Hashtable menuIndexTable = new Hashtable();
    private Hashtable clipPlayingTable = new Hashtable();
    private Hashtable logoPlayingTable = new Hashtable();
    private Hashtable titlePlayingTable = new Hashtable();
    private Hashtable stillPlayingTable = new Hashtable();

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="standard">VideoStandards</param>
    public State(VideoStandards standard)
    {
        // Only the standard is stored, and every other field keeps its initializer. A State built
        // here for PAL therefore still has DVE heights of 243 and transition rates of 30 until
        // Reset(VideoStandards.PAL) runs.
        videoStandard = standard;
  
    }
    /// <summary>
    /// Starts from the field initializers and then overwrites only the fields whose IDs occur in
    /// the node list. videoStandard stays NTSC because no XML ID sets it.
    /// </summary>
    public State(XmlNodeList stateNodes)
    {
        // A parse failure inside the loader is not caught there, so it escapes this constructor
        // and no State is returned to the caller.
        buildStateFromXML(stateNodes);
    }

    /// <summary>
    /// Copies every value through the other State's properties, except that the reverse flags use
    /// GetReverseOn and the six tables are cloned. Because everything goes through the source's
    /// getters, a null argument throws on the first read.
    /// </summary>
    public State(State state)
    {
        // The standard is copied as stored. Only constructors write this field, so it does not
        // follow any Reset called on the source.
        videoStandard = state.videoStandard;
        show_path = state.ShowPath; 
        preview_src = state.PreviewSource;
        program_src = state.ProgramSource;
        background_color = state.BackgroundColor;
        transition_preview = state.TransitionPreview;
        wipe_pattern = state.WipePattern;
        // Display 1 reads the main-bank reverse flag and display 2 the ME 1 flag, mirroring how
        // SetReverseOn stores them.
        wipe_reverse = state.GetReverseOn(1);  
        wipe_reverse_me1 = state.GetReverseOn(2);  
        wipe_position_x = state.WipePositionX;
        wipe_position_y = state.WipePositionY;
        dve_border_soft = state.DveBorderSoft;
        aux_output_1 = state.AuxOutput1;
        aux_output_2 = state.AuxOutput2;
        aux_output_3 = state.AuxOutput3;
        aux_output_4 = state.AuxOutput4;
        aux_output_5 = state.AuxOutput5;
        aux_output_6 = state.AuxOutput6;
        aux_output_7 = state.AuxOutput7;
        aux_output_8 = state.AuxOutput8;
        aux_output_9 = state.AuxOutput9;
        aux_output_10 = state.AuxOutput10;
        aux_output_11 = state.AuxOutput11;
        aux_output_12 = state.AuxOutput12;
        aux_output_index1 = state.AuxOutputIndex1;
        aux_output_index2 = state.AuxOutputIndex2;
        aux_output_index3 = state.AuxOutputIndex3;
        aux_output_index4 = state.AuxOutputIndex4;
        aux_output_index5 = state.AuxOutputIndex5;
        aux_output_index6 = state.AuxOutputIndex6;
        aux_output_index7 = state.AuxOutputIndex7;
        aux_output_index8 = state.AuxOutputIndex8;
        aux_output_index9 = state.AuxOutputIndex9;
        aux_output_index10 = state.AuxOutputIndex10;
        aux_output_index11 = state.AuxOutputIndex11;
        aux_output_index12 = state.AuxOutputIndex12;
        overlay_src1 = state.OverlaySrc1;
        overlay_src2 = state.OverlaySrc2;
        overlay_src3 = state.OverlaySrc3;
        overlay_src4 = state.OverlaySrc4;
        overlay_src5 = state.OverlaySrc5;
        overlay_src6 = state.OverlaySrc6;
        overlay_src_index1 = state.OverlaySrcIndex1;
        overlay_src_index2 = state.OverlaySrcIndex2;
        overlay_src_index3 = state.OverlaySrcIndex3;
        overlay_src_index4 = state.OverlaySrcIndex4;
        overlay_src_index5 = state.OverlaySrcIndex5;
        overlay_src_index6 = state.OverlaySrcIndex6;
        key4_cut_src = state.Key4CutSrc;
        key4_fill_src = state.Key4FillSrc;
        key4_on_air = state.Key4OnAir;
        overlay_duration1 = state.OverlayDuration1;
        overlay_duration2 = state.OverlayDuration2;
        overlay_duration3 = state.OverlayDuration3;
        overlay_duration4 = state.OverlayDuration4;
        overlay_duration5 = state.OverlayDuration5;
        overlay_duration6 = state.OverlayDuration6;
        key_allowed_1 = state.KeyAllowed1;
        key_allowed_2 = state.KeyAllowed2;
        key_allowed_3 = state.KeyAllowed3;
        is_playing = state.IsPlaying;
        is_playing2 = state.IsPlaying2;
        transition_started = state.TransitionStarted;
        fade_to_black = state.FadeToBlack;
        cur_effect_index = state.CurEffectIndex;
        cur_effect_btn_img = state.CurEffectBtnImg;
        cur_effect_btn_flex_img = state.CurEffectBtnFlexImg;
        dve1_on = state.Dve1On;
        dve2_on = state.Dve2On;
        dve3_on = state.Dve3On;
        dve4_on = state.Dve4On;
        dve5_on = state.Dve5On;
        dve6_on = state.Dve6On;
        dve1_border_width = state.Dve1BorderWidth;
        dve1_width = state.Dve1Width;
        dve1_height = state.Dve1Height;
        dve2_border_width = state.Dve2BorderWidth;
        dve2_width = state.Dve2Width;
        dve2_height = state.Dve2Height;
        dve3_border_width = state.Dve3BorderWidth;
        dve3_width = state.Dve3Width;
        dve3_height = state.Dve3Height;
        dve4_border_width = state.Dve4BorderWidth;
        dve4_width = state.Dve4Width;
        dve4_height = state.Dve4Height;
        dve5_border_width = state.Dve5BorderWidth;
        dve5_width = state.Dve5Width;
        dve5_height = state.Dve5Height;
        dve6_border_width = state.Dve6BorderWidth;
        dve6_width = state.Dve6Width;
        dve6_height = state.Dve6Height;
        dve1_crop_left = state.Dve1CropLeft;
        dve1_crop_right = state.Dve1CropRight;
        dve1_crop_top = state.Dve1CropTop;
        dve1_crop_bottom = state.Dve1CropBottom;
        dve2_crop_left = state.Dve2CropLeft;
        dve2_crop_right = state.Dve2CropRight;
        dve2_crop_top = state.Dve2CropTop;
        dve2_crop_bottom = state.Dve2CropBottom;
        dve3_crop_left = state.Dve3CropLeft;
        dve3_crop_right = state.Dve3CropRight;
        dve3_crop_top = state.Dve3CropTop;
        dve3_crop_bottom = state.Dve3CropBottom;
        dve4_crop_left = state.Dve4CropLeft;
        dve4_crop_right = state.Dve4CropRight;
        dve4_crop_top = state.Dve4CropTop;
        dve4_crop_bottom = state.Dve4CropBottom;
        dve5_crop_left = state.Dve5CropLeft;
        dve5_crop_right = state.Dve5CropRight;
        dve5_crop_top = state.Dve5CropTop;
        dve5_crop_bottom = state.Dve5CropBottom;
        dve6_crop_left = state.Dve6CropLeft;
        dve6_crop_right = state.Dve6CropRight;
        dve6_crop_top = state.Dve6CropTop;
        dve6_crop_bottom = state.Dve6CropBottom;

        // The border type and colors are public fields, but they are copied through their
        // properties. Both routes read the same storage.
        dve_border_type = state.DveBorderType;
        dve1_border_r = state.Dve1BorderR; dve1_border_g = state.Dve1BorderG; dve1_border_b = state.Dve1BorderB;
        dve2_border_r = state.Dve2BorderR; dve2_border_g = state.Dve2BorderG; dve2_border_b = state.Dve2BorderB;
        dve3_border_r = state.Dve3BorderR; dve3_border_g = state.Dve3BorderG; dve3_border_b = state.Dve3BorderB;
        dve4_border_r = state.Dve4BorderR; dve4_border_g = state.Dve4BorderG; dve4_border_b = state.Dve4BorderB;
        dve5_border_r = state.Dve5BorderR; dve5_border_g = state.Dve5BorderG; dve5_border_b = state.Dve5BorderB;
        dve6_border_r = state.Dve6BorderR; dve6_border_g = state.Dve6BorderG; dve6_border_b = state.Dve6BorderB;

        dve1_3d_on = state.Dve13DOn; dve2_3d_on = state.Dve23DOn; dve3_3d_on = state.Dve33DOn;
        dve1_rotation_x = state.Dve1RotationX; dve1_rotation_y = state.Dve1RotationY; dve1_rotation_z = state.Dve1RotationZ;
        dve2_rotation_x = state.Dve2RotationX; dve2_rotation_y = state.Dve2RotationY; dve2_rotation_z = state.Dve2RotationZ;
        dve3_rotation_x = state.Dve3RotationX; dve3_rotation_y = state.Dve3RotationY; dve3_rotation_z = state.Dve3RotationZ;

        transition_softness = state.TransitionSoftness;
        transition_softness_me1 = state.TransitionSoftnessME1;
        cur_trans_rate = state.CurTransRate;
        cur_trans_rate_me1 = state.CurTransRateME1;// ME1 additions
        cur_ftb_rate = state.CurFTBRate;
        cur_ftb_rate_me1 = state.CurFTBRateME1;
        key1_trans_rate = state.Key1TransRate;
        key2_trans_rate = state.Key2TransRate;
        key3_trans_rate = state.Key3TransRate;
        key4_trans_rate = state.Key4TransRate;
        key5_trans_rate = state.Key5TransRate;
        key6_trans_rate = state.Key6TransRate;

        transition_aspect = state.TransitionAspect;
        transition_aspect_me1 = state.TransitionAspectME1;
        clip_mode = state.ClipMode;
        background_on = state.BackgroundOn;
        mix_on = state.MixOn;
        background_key1 = state.BackgroundKey1;
        background_key2 = state.BackgroundKey2;
        background_key3 = state.BackgroundKey3;
        background_key4 = state.BackgroundKey4;
        background_key5 = state.BackgroundKey5;
        background_key6 = state.BackgroundKey6;
        preview_on = state.PreviewOn;
        key_pos_x1 = state.KeyPosX1;
        key_pos_y1 = state.KeyPosY1;
        key_pos_x2 = state.KeyPosX2;
        key_pos_y2 = state.KeyPosY2;
        key_pos_x3 = state.KeyPosX3;
        key_pos_y3 = state.KeyPosY3;
        key_pos_x4 = state.KeyPosX4;
        key_pos_y4 = state.KeyPosY4;
        key_pos_x5 = state.KeyPosX5;
        key_pos_y5 = state.KeyPosY5;
        key_pos_x6 = state.KeyPosX6;
        key_pos_y6 = state.KeyPosY6;

        trans_pos_x = state.TransPosX;
        trans_pos_y = state.TransPosY;
        key1_invert_on = state.Key1InvertOn;
        key2_invert_on = state.Key2InvertOn;
        key3_invert_on = state.Key3InvertOn;
        key4_invert_on = state.Key4InvertOn;
        key5_invert_on = state.Key5InvertOn;
        key6_invert_on = state.Key6InvertOn;
        key4_ext_invert_on = state.Key4ExtInvertOn;
        key4_shape_on=state.Key4ShapeOn;
        key4_clip = state.Key4Clip;
        key4_gain = state.Key4Gain;
        key1_show_on = state.Key1ShowOn;
        key2_show_on = state.Key2ShowOn;
        key3_show_on = state.Key3ShowOn;
        key4_show_on = state.Key4ShowOn;
        key5_show_on = state.Key5ShowOn;
        key6_show_on = state.Key6ShowOn;
        key4_preview = state.Key4Preview;
        key5_preview = state.Key5Preview;
        key6_preview = state.Key6Preview;
        key4_program = state.Key4Program;
        key5_program = state.Key5Program;
        key6_program = state.Key6Program;
        chroma_on = state.ChromaOn;
        chroma_on_key1 = state.ChromaOnKey1;
        chroma_on_key2 = state.ChromaOnKey2;
        chroma_on_key3 = state.ChromaOnKey3;
        chroma_on_key4 = state.ChromaOnKey4;
        chroma_on_key5 = state.ChromaOnKey5;
        chroma_on_key6 = state.ChromaOnKey6;
        cur_chroma_key = state.CurChromaKey;
        save_type = state.SaveType;
        recall_rate = state.RecallRate;
        dve1_slab_width=state.Dve1SlabWidth;
        dve1_slab_color_r=state.Dve1SlabColorR; dve1_slab_color_g=state.Dve1SlabColorG; dve1_slab_color_b=state.Dve1SlabColorB;
        dve1_shadow_offset_x= state.Dve1ShadowOffsetX;
        dve1_shadow_offset_y= state.Dve1ShadowOffsetY;
        dve1_shadow_color_r= state.Dve1ShadowColorR; dve1_shadow_color_g= state.Dve1ShadowColorG; dve1_shadow_color_b= state.Dve1ShadowColorB;
        dve1_shadow_opacity=state.Dve1ShadowOpacity;
        dve1_shadow_soft= state.Dve1ShadowSoft;
        dve1_border_soft_inner=state.Dve1BorderSoftInner;
        dve1_border_soft_outer=state.Dve1BorderSoftOuter;
        dve1_border_width_inner=state.Dve1BorderWidthInner;
        dve1_border_width_outer=state.Dve1BorderWidthOuter;
        dve1_border_outer_r=state.Dve1BorderOuterR; dve1_border_outer_g=state.Dve1BorderOuterG; dve1_border_outer_b=state.Dve1BorderOuterB;
        dve1_perspective_x=state.Dve1PerspectiveX; dve1_perspective_y=state.Dve1PerspectiveY; dve1_perspective_z=state.Dve1PerspectiveZ;
        dve1_axis_x=state.Dve1AxisX; dve1_axis_y=state.Dve1AxisY; dve1_axis_z=state.Dve1AxisZ;

        dve2_slab_width = state.Dve2SlabWidth;
        dve2_slab_color_r = state.Dve2SlabColorR; dve2_slab_color_g = state.Dve2SlabColorG; dve2_slab_color_b = state.Dve2SlabColorB;
        dve2_shadow_offset_x = state.Dve2ShadowOffsetX;
        dve2_shadow_offset_y = state.Dve2ShadowOffsetY;
        dve2_shadow_color_r = state.Dve2ShadowColorR; dve2_shadow_color_g = state.Dve2ShadowColorG; dve2_shadow_color_b = state.Dve2ShadowColorB;
        dve2_shadow_opacity = state.Dve2ShadowOpacity;
        dve2_shadow_soft = state.Dve2ShadowSoft;
        dve2_border_soft_inner = state.Dve2BorderSoftInner;
        dve2_border_soft_outer = state.Dve2BorderSoftOuter;
        dve2_border_width_inner = state.Dve2BorderWidthInner;
        dve2_border_width_outer = state.Dve2BorderWidthOuter;
        dve2_border_outer_r = state.Dve2BorderOuterR; dve2_border_outer_g = state.Dve2BorderOuterG; dve2_border_outer_b = state.Dve2BorderOuterB;
        dve2_perspective_x = state.Dve2PerspectiveX; dve2_perspective_y = state.Dve2PerspectiveY; dve2_perspective_z = state.Dve2PerspectiveZ;
        dve2_axis_x = state.Dve2AxisX; dve2_axis_y = state.Dve2AxisY; dve2_axis_z = state.Dve2AxisZ;

        dve3_slab_width = state.Dve3SlabWidth;
        dve3_slab_color_r = state.Dve3SlabColorR; dve3_slab_color_g = state.Dve3SlabColorG; dve3_slab_color_b = state.Dve3SlabColorB;
        dve3_shadow_offset_x = state.Dve3ShadowOffsetX;
        dve3_shadow_offset_y = state.Dve3ShadowOffsetY;
        dve3_shadow_color_r = state.Dve3ShadowColorR; dve3_shadow_color_g = state.Dve3ShadowColorG; dve3_shadow_color_b = state.Dve3ShadowColorB;
        dve3_shadow_opacity = state.Dve3ShadowOpacity;
        dve3_shadow_soft = state.Dve3ShadowSoft;
        dve3_border_soft_inner = state.Dve3BorderSoftInner;
        dve3_border_soft_outer = state.Dve3BorderSoftOuter;
        dve3_border_width_inner = state.Dve3BorderWidthInner;
        dve3_border_width_outer = state.Dve3BorderWidthOuter;
        dve3_border_outer_r = state.Dve3BorderOuterR; dve3_border_outer_g = state.Dve3BorderOuterG; dve3_border_outer_b = state.Dve3BorderOuterB;
        dve3_perspective_x = state.Dve3PerspectiveX; dve3_perspective_y = state.Dve3PerspectiveY; dve3_perspective_z = state.Dve3PerspectiveZ;
        dve3_axis_x = state.Dve3AxisX; dve3_axis_y = state.Dve3AxisY; dve3_axis_z = state.Dve3AxisZ;

        // Timeline values and key4_enabled are copied here. key4_enabled has no XML ID, so this
        // constructor and its setter are the only ways it reaches a new State.
        timeline_running =  state.TimelineRunning;
        timeline_running2 = state.TimelineRunning2;

        key4_enabled = state.Key4Enabled;

        // me1 items

        preview_src_me1 = state.PreviewSourceME1;
        program_src_me1 = state.ProgramSourceME1;

        background_on_me1 = state.BackgroundOnME1;

        mix_on_me1 = state.MixOnME1;

        background_key1_me1 = state.BackgroundKey1ME1;
        background_key2_me1 = state.BackgroundKey2ME1;
        background_key3_me1 = state.BackgroundKey3ME1;
        background_key4_me1 = state.BackgroundKey4ME1;
        background_key5_me1 = state.BackgroundKey5ME1;
        background_key6_me1 = state.BackgroundKey6ME1;
        
        me2_preview_link = state.ME2PreviewLink;
        me2_program_link = state.ME2ProgramLink;

        bgr_link = state.BgrLink;
        key1_link = state.Key1Link;
        key2_link = state.Key2Link;
        key3_link = state.Key3Link;
        key4_link = state.Key4Link;
        key5_link = state.Key5Link;
        key6_link = state.Key6Link;
        transition_running_me1 = state.TransitionRunningME1;
        wipe_pattern_me1 = state.WipePatternME1;
        transition_started_me1 = state.TransitionStartedME1;
        fade_to_black_me1 = state.FadeToBlackME1;
        overlay_src1_me1 = state.OverlaySrc1ME1;
        overlay_src2_me1 = state.OverlaySrc2ME1;
        overlay_src3_me1 = state.OverlaySrc3ME1;
        overlay_src4_me1 = state.OverlaySrc4ME1;
        overlay_src5_me1 = state.OverlaySrc5ME1;
        overlay_src6_me1 = state.OverlaySrc6ME1;

        key4_program_me1 = state.Key4ProgramME1;
        key5_program_me1 = state.Key5ProgramME1;
        key6_program_me1 = state.Key6ProgramME1;
        cur_effect_index_me1 = state.CurEffectIndexME1;
        cur_effect_btn_img_me1 = state.CurEffectBtnImgME1;
        cur_effect_btn_flex_img_me1 = state.CurEffectBtnFlexImgME1;

        // Strings cannot change in place, so sharing the key priority references between the two
        // States links nothing.
        key_priority = state.KeyPriority;
        key_priority_me1 = state.KeyPriorityME1;

        // Hashtable.Clone makes a shallow copy. The stored values are boxed ints and bools, so the
        // copy and the source share no value that either can change in place, and adding or
        // removing entries on one does not affect the other.
        menuIndexTable = (Hashtable)state.getMenuIndexTable().Clone();
        clipPlayingTable = (Hashtable)state.getClipPlayingTable().Clone();
        logoPlayingTable = (Hashtable)state.getLogoPlayingTable().Clone();
        auxKeyStates = (Hashtable)state.getAuxKeyStates().Clone();
        titlePlayingTable = (Hashtable)state.getTitlePlayingTable().Clone();
        stillPlayingTable = (Hashtable)state.getStillPlayingTable().Clone();
    }
    /// <summary>
    /// Remembers one index for each panel, menu and display combination. Storing again under the
    /// same three values replaces the earlier index.
    /// </summary>
    public void SetLastSelectedIndex(Guid panelId, Guid menuId, int display, int index)
    {
        // Both Guids print in their fixed-length default form and the display number is appended
        // as text. For example, display 3 adds "3" at the end. The fixed length keeps different
        // Guid pairs from producing the same key.
        String key = panelId.ToString() + menuId.ToString() + display;
        menuIndexTable[key] = index;
    }
    /// <summary>
    /// Returns -1 when nothing was stored for the combination. That includes every combination
    /// after Reset, which empties this table.
    /// </summary>
    public int GetLastSelectedIndex(Guid panelId, Guid menuId, int display)
    {
        int ret = -1;
        // The key must be built exactly as SetLastSelectedIndex builds it, or lookups miss.
        String key = panelId.ToString() + menuId.ToString() + display;
        if (menuIndexTable.ContainsKey(key))
        {
            // The cast assumes an int entry, which is what SetLastSelectedIndex stores.
            ret = (int)menuIndexTable[key];
        }
        return ret;
    }

    /// <summary>
    /// The parameter hides the videoStandard field, so the field keeps its old value and the
    /// parameter only picks the transition rates and DVE heights. Values Reset does not assign keep
    /// what they held. These include show_path, background_color, key4_on_air, key4_ext_invert_on,
    /// key4_enabled, both FTB rates, both flex image paths, time_stamp and the four playing tables.
    /// </summary>
    public void Reset(VideoStandards videoStandard)
    {
        // Reset all DVE's and Transition effects
        
        preview_src = (int)LayoutSource.Layout_2;
        // Layout_2 and Layout_1 cast to 2 and 1, the same numbers the field initializers use.
        program_src = (int)LayoutSource.Layout_1;

        // The wipe settings and both reverse flags return to their initial values.
        transition_preview = false;
        wipe_pattern = "0";
        wipe_reverse = false;
        wipe_reverse_me1 = false;
        wipe_position_x = 0;
        wipe_position_y = 0;
        dve_border_soft = 0;

        // All twelve aux outputs and indexes go back to -1, the value they start with.
        aux_output_1 = -1;
        aux_output_2 = -1;
        aux_output_3 = -1;
        aux_output_4 = -1;
        aux_output_5 = -1;
        aux_output_6 = -1;
        aux_output_7 = -1;
        aux_output_8 = -1;
        aux_output_9 = -1;
        aux_output_10 = -1;
        aux_output_11 = -1;
        aux_output_12 = -1;
        aux_output_index1 = -1;
        aux_output_index2 = -1;
        aux_output_index3 = -1;
        aux_output_index4 = -1;
        aux_output_index5 = -1;
        aux_output_index6 = -1;
        aux_output_index7 = -1;
        aux_output_index8 = -1;
        aux_output_index9 = -1;
        aux_output_index10 = -1;
        aux_output_index11 = -1;
        aux_output_index12 = -1;
        // Overlay sources and indexes for slots 1-6 go back to 0.
        overlay_src1 = 0;
        overlay_src2 = 0;
        overlay_src3 = 0;
        overlay_src4 = 0;
        overlay_src5 = 0;
        overlay_src6 = 0;
        overlay_src_index1 = 0;
        overlay_src_index2 = 0;
        overlay_src_index3 = 0;
        overlay_src_index4 = 0;
        overlay_src_index5 = 0;
        overlay_src_index6 = 0;
        key4_cut_src = 0;
        // Fill source goes back to 1, not 0, matching its initializer.
        key4_fill_src = 1;

        // All six overlay durations are cleared.
        overlay_duration1 = 0;
        overlay_duration2 = 0;
        overlay_duration3 = 0;
        overlay_duration4 = 0;
        overlay_duration5 = 0;
        overlay_duration6 = 0;

        // The allowed flags go back to true rather than false.
        key_allowed_1 = true;
        key_allowed_2 = true;
        key_allowed_3 = true;
        // PAL, VS_720P_50 and VS_1080I_50 give 25 for both banks. Every other standard, including
        // VS_1080I_30 and VS_720P_60, gives 30. For example, Reset(VideoStandards.VS_1080I_50)
        // sets CurTransRate and CurTransRateME1 to 25.
        if (videoStandard == VideoStandards.PAL || videoStandard == VideoStandards.VS_720P_50 || videoStandard == VideoStandards.VS_1080I_50)
        {
            cur_trans_rate = 25;
            cur_trans_rate_me1 = 25;
        }
        else
        {
            cur_trans_rate = 30;
            cur_trans_rate_me1 = 30;
        }
       
        
        // The status ints and the main-bank effect values go back to 0 or "", and the flex image
        // path is left as it is.
        is_playing = 0;
        is_playing2 = 0;
        transition_started = 0;
        fade_to_black = 0;
        cur_effect_index = 0;
        cur_effect_btn_img = "";
        key_priority = "123456";
        key_priority_me1 = "123456";

        // All six DVEs are switched off before their geometry is reset.
        dve1_on = false;
        dve2_on = false;
        dve3_on = false;
        dve4_on = false;
        dve5_on = false;
        dve6_on = false;
        
        // The same three standards that choose a rate of 25 give all six DVEs height 288, and the
        // rest get 243. Example: Reset(VideoStandards.NTSC) gives 243.
        if (videoStandard == VideoStandards.PAL || videoStandard == VideoStandards.VS_1080I_50
            || videoStandard == VideoStandards.VS_720P_50)
        {
            dve1_height = 288;
            dve2_height = 288;
            dve3_height = 288;           
            dve4_height = 288;
            dve5_height = 288;
            dve6_height = 288;
        }
        else
        {
            dve1_height = 243;
            dve2_height = 243;
            dve3_height = 243;
            dve4_height = 243;
            dve5_height = 243;
            dve6_height = 243;
        }
        // Widths go back to 720 and border widths to 0 whatever the standard.
        dve1_border_width = 0;
        dve1_width = 720;
        dve2_border_width = 0;
        dve2_width = 720;
        dve3_border_width = 0;
        dve3_width = 720;
        dve4_border_width = 0;
        dve4_width = 720;
        dve5_border_width = 0;
        dve5_width = 720;
        dve6_border_width = 0;
        dve6_width = 720;
        // All twenty-four crop values go back to 0.
        dve1_crop_left = 0;
        dve1_crop_right = 0;
        dve1_crop_top = 0;
        dve1_crop_bottom = 0;
        dve2_crop_left = 0;
        dve2_crop_right = 0;
        dve2_crop_top = 0;
        dve2_crop_bottom = 0;
        dve3_crop_left = 0;
        dve3_crop_right = 0;
        dve3_crop_top = 0;
        dve3_crop_bottom = 0;
        dve4_crop_left = 0;
        dve4_crop_right = 0;
        dve4_crop_top = 0;
        dve4_crop_bottom = 0;
        dve5_crop_left = 0;
        dve5_crop_right = 0;
        dve5_crop_top = 0;
        dve5_crop_bottom = 0;
        dve6_crop_left = 0;
        dve6_crop_right = 0;
        dve6_crop_top = 0;
        dve6_crop_bottom = 0;

        // Border type 1 and the 0,0,255 border colors match the field initializers.
        dve_border_type = 1; dve1_border_r = 0; dve1_border_g = 0; dve1_border_b = 255;
        dve2_border_r = 0; dve2_border_g = 0; dve2_border_b = 255;
        dve3_border_r = 0; dve3_border_g = 0; dve3_border_b = 255;
        dve4_border_r = 0; dve4_border_g = 0; dve4_border_b = 255;
        dve5_border_r = 0; dve5_border_g = 0; dve5_border_b = 255;
        dve6_border_r = 0; dve6_border_g = 0; dve6_border_b = 255;

        // 3D flags and rotations for DVE 1-3 go back to off and 0.
        dve1_3d_on = false; dve2_3d_on = false; dve3_3d_on = false;
        dve1_rotation_x = 0; dve1_rotation_y = 0; dve1_rotation_z = 0;
        dve2_rotation_x = 0; dve2_rotation_y = 0; dve2_rotation_z = 0;
        dve3_rotation_x = 0; dve3_rotation_y = 0; dve3_rotation_z = 0;

        // Softness goes back to 0, key transition rates to 1, and aspects to 1.
        transition_softness = 0;
        transition_softness_me1 = 0;
        key1_trans_rate = 1;
        key2_trans_rate = 1;
        key3_trans_rate = 1;
        key4_trans_rate = 1;
        key5_trans_rate = 1;
        key6_trans_rate = 1;

        transition_aspect = 1;
        transition_aspect_me1 = 1;
        clip_mode = 1;
        // Background goes back on, with mix and all six background keys off, matching the
        // initializers.
        background_on =    true;
        mix_on = false;
        background_key1 =  false;
        background_key2 =  false;
        background_key3 =  false;
        background_key4 =  false;
        background_key5 =  false;
        background_key6 =  false;
        preview_on = 0;
        // Every key position and the transition position go back to 0.
        key_pos_x1 = 0;
        key_pos_y1 = 0;
        key_pos_x2 = 0;
        key_pos_y2 = 0;
        key_pos_x3 = 0;
        key_pos_y3 = 0;
        key_pos_x4 = 0;
        key_pos_y4 = 0;
        key_pos_x5 = 0;
        key_pos_y5 = 0;
        key_pos_x6 = 0;
        key_pos_y6 = 0;

        trans_pos_x = 0;
        trans_pos_y = 0;
        // Invert flags for keys 1-6 are cleared, but key4_ext_invert_on is not in this list.
        key1_invert_on = false;
        key2_invert_on = false;
        key3_invert_on = false;
        key4_invert_on = false;
        key5_invert_on = false;
        key6_invert_on = false;
        key4_shape_on = false;
        // Gain 10 and clip 0 are the key 4 initializer values.
        key4_gain = 10;
        key4_clip = 0;
        // Show, preview and program flags for all keys go off.
        key1_show_on =     false;
        key2_show_on =     false;
        key3_show_on =     false;
        key4_show_on =     false;
        key5_show_on =     false;
        key6_show_on =     false;
        key4_preview =     false;
        key5_preview =     false;
        key6_preview =     false;
        key4_program =     false;
        key5_program =     false;
        key6_program =     false;
        chroma_on = false;
        chroma_on_key1 = false;
        chroma_on_key2 = false;
        chroma_on_key3 = false;
        chroma_on_key4 = false;
        chroma_on_key5 = false;
        chroma_on_key6 = false;
        // Chroma key number returns to 2 with every chroma flag off.
        cur_chroma_key = 2;

        // save_type and recall_rate have no other reset path, since no XML ID sets them.
        save_type = 0;
        recall_rate = 0;
        // DVE 1-3 details go back to their initializers. Slab width becomes 0 with color 0,0,255,
        // the shadow goes black at opacity 50, and inner border width becomes 10. Perspective z
        // becomes 0.3 and everything else 0.
        dve1_slab_width=0;
        dve1_slab_color_r=0; dve1_slab_color_g=0; dve1_slab_color_b=255;
        dve1_shadow_offset_x=0;
        dve1_shadow_offset_y=0;
        dve1_shadow_color_r=0; dve1_shadow_color_g=0; dve1_shadow_color_b=0;
        dve1_shadow_opacity=50;
        dve1_shadow_soft=0;
        dve1_border_soft_inner = 0;
        dve1_border_soft_outer = 0;
        dve1_border_width_inner=10;
        dve1_border_width_outer = 0;
        dve1_border_outer_r=0; dve1_border_outer_g=0; dve1_border_outer_b=0;
        dve1_perspective_x = 0; dve1_perspective_y = 0; dve1_perspective_z = 0.3;
        dve1_axis_x = 0; dve1_axis_y = 0; dve1_axis_z = 0;

        dve2_slab_width = 0;
        dve2_slab_color_r = 0; dve2_slab_color_g = 0; dve2_slab_color_b = 255;
        dve2_shadow_offset_x = 0;
        dve2_shadow_offset_y = 0;
        dve2_shadow_color_r = 0; dve2_shadow_color_g = 0; dve2_shadow_color_b = 0;
        dve2_shadow_opacity = 50;
        dve2_shadow_soft = 0;
        dve2_border_soft_inner = 0;
        dve2_border_soft_outer = 0;
        dve2_border_width_inner = 10;
        dve2_border_width_outer = 0;
        dve2_border_outer_r = 0; dve2_border_outer_g = 0; dve2_border_outer_b = 0;
        dve2_perspective_x = 0; dve2_perspective_y = 0; dve2_perspective_z = 0.3;
        dve2_axis_x = 0; dve2_axis_y = 0; dve2_axis_z = 0;

        dve3_slab_width = 0;
        dve3_slab_color_r = 0; dve3_slab_color_g = 0; dve3_slab_color_b = 255;
        dve3_shadow_offset_x = 0;
        dve3_shadow_offset_y = 0;
        dve3_shadow_color_r = 0; dve3_shadow_color_g = 0; dve3_shadow_color_b = 0;
        dve3_shadow_opacity = 50;
        dve3_shadow_soft = 0;
        dve3_border_soft_inner = 0;
        dve3_border_soft_outer = 0;
        dve3_border_width_inner = 10;
        dve3_border_width_outer = 0;
        dve3_border_outer_r = 0; dve3_border_outer_g = 0; dve3_border_outer_b = 0;
        dve3_perspective_x = 0; dve3_perspective_y = 0; dve3_perspective_z = 0.3;
        dve3_axis_x = 0; dve3_axis_y = 0; dve3_axis_z = 0;

        // ME2
        timeline_running = 0;
        // Both timeline status ints are cleared along with the ME 1 bank values that follow.
        timeline_running2 = 0;

        // ME 1 sources return to the same layout numbers as the main bank.
        preview_src_me1 = (int)LayoutSource.Layout_2;
        program_src_me1 = (int)LayoutSource.Layout_1;

        // ME 1 background and mix return to the same pattern as the main bank.
        background_on_me1 = true;

        mix_on_me1 = false;

        background_key1_me1 = false;
        background_key2_me1 = false;
        background_key3_me1 = false;
        background_key4_me1 = false;
        background_key5_me1 = false;
        background_key6_me1 = false;

        // Both link flags are cleared.
        me2_preview_link = false;
        me2_program_link = false;

        // The background link is the only link flag that resets to true.
        bgr_link = true;
        key1_link = false;
        key2_link = false;
        key3_link = false;
        key4_link = false;
        key5_link = false;
        key6_link = false;

        // ME 1 transition status, pattern, overlays and effect values go back to their
        // initializers. The ME 1 flex image path is left unchanged.
        transition_running_me1 = 0;
        wipe_pattern_me1 = "0";
        transition_started_me1 = 0;
        fade_to_black_me1 = 0;
        overlay_src1_me1 = 0;
        overlay_src2_me1 = 0;
        overlay_src3_me1 = 0;
        overlay_src4_me1 = 0;
        overlay_src5_me1 = 0;
        overlay_src6_me1 = 0;

        key4_program_me1 = false;
        key5_program_me1 = false;
        key6_program_me1 = false;
        cur_effect_index_me1 = 0;
        cur_effect_btn_img_me1 = "";
        key_priority = "123456";
        key_priority_me1 = "123456";

        // Only these two tables are emptied. Entries in the clip, logo, title and still tables
        // stay, so IsClipPlaying and its siblings can still return true after Reset.
        menuIndexTable.Clear();
        auxKeyStates.Clear();
    }

    /// <summary>
    /// Records whether a key is assigned to an aux. Only pairs that are on are kept, so the table's
    /// count equals the number of assigned pairs.
    /// </summary>
    public void SetAuxKeyState(int auxIndex, int keyIndex, bool on)
    {
        // The comma keeps pairs apart. (1,12) gives "1,12" and (11,2) gives "11,2", which would
        // both be "112" without it.
        String key = auxIndex + "," + keyIndex;
        if (on)
        {
            auxKeyStates[key] =  true;
        }
        else
        {
            // The check keeps Remove from being called for an absent key. Turning off a pair that
            // was never on leaves the table unchanged.
            if (auxKeyStates.ContainsKey(key))
            {
                auxKeyStates.Remove(key);
            }
        }
    }

    /// <summary>
    /// Presence alone decides the answer and the stored value is never read, so the table never
    /// needs false entries.
    /// </summary>
    public bool GetAuxKeyState(int auxIndex, int keyIndex)
    {
        bool ret = false;
        // The key must match SetAuxKeyState's "aux,key" format exactly.
        String key = auxIndex + "," + keyIndex;
        if (auxKeyStates.ContainsKey(key))
        {
            ret = true;
        }
        return ret;
    }

    /// <summary>
    /// Reports whether the key is assigned on any aux numbered 1 to 8 and stops at the first match.
    /// Assignments on higher aux numbers are not seen here. buildStateFromXML only ever sets aux 1
    /// to 4.
    /// </summary>
    public bool IsKeyOnAux(int keyIndex)
    {
        bool ret = false;
        for (int i = 1; i <= 8; i++)
        {
            if (GetAuxKeyState(i, keyIndex))
            {
                ret = true;
                break;
            }
        }
        return ret;
    }
    /// <summary>
    /// These four methods forward to the CurEffectBtnImg and CurEffectBtnImgME1 properties. The
    /// flex image paths have no method pair.
    /// </summary>
    public void SetCurEffectBtnImg(String img)
    {
        CurEffectBtnImg = img;
    }

    public String GetCurEffectBtnImg()
    {
        return CurEffectBtnImg;
    }

    public void SetCurEffectBtnImgME1(String img)
    {
        CurEffectBtnImgME1 = img;
    }

    public String GetCurEffectBtnImgME1()
    {
        return CurEffectBtnImgME1;
    }

    /// <summary>
    /// Stores the given flag for the clip id and creates the entry if it is missing. Guid keys
    /// compare by value, so two equal Guid instances address the same entry.
    /// </summary>
    public void SetClipPlaying(Guid storeID, bool playing)
    {
        clipPlayingTable[storeID] = playing;
    }
    /// <summary>
    /// This overload toggles instead of setting. A new id becomes true and an existing one flips.
    /// It returns the new value, so successive calls give true, false, true.
    /// </summary>
    public bool SetClipPlaying(Guid storeID)
    {
        if (clipPlayingTable.ContainsKey(storeID))
        {
            clipPlayingTable[storeID] = !(bool)clipPlayingTable[storeID];
        }else{
            clipPlayingTable[storeID] = true;
        }
        // The entry was just written, so this read cannot miss.
        return (bool)clipPlayingTable[storeID];
    }
    /// <summary>
    /// Unknown ids read as false, so a clip that was never set and one that was stopped look the
    /// same.
    /// </summary>
    public bool IsClipPlaying(Guid storeID)
    {
        bool ret=false;
        if (clipPlayingTable.ContainsKey(storeID))
        {
            ret = (bool)clipPlayingTable[storeID];
        }
        return ret;
    }
    /// <summary>
    /// Logo flags follow the clip pattern: a plain set, a toggle that returns the new value, and a
    /// read that gives false for unknown ids.
    /// </summary>
    public void SetLogoPlaying(Guid storeID, bool playing)
    {
        logoPlayingTable[storeID] = playing;
    }
    /// <summary>
    /// Toggles a logo id. A first call for a new id stores and returns true.
    /// </summary>
    public bool SetLogoPlaying(Guid storeID)
    {
        if (logoPlayingTable.ContainsKey(storeID))
        {
            logoPlayingTable[storeID] = !(bool)logoPlayingTable[storeID];
        }
        else
        {
            logoPlayingTable[storeID] = true;
        }
        return (bool)logoPlayingTable[storeID];
    }
    public bool IsLogoPlaying(Guid storeID)
    {
        bool ret = false;
        if (logoPlayingTable.ContainsKey(storeID))
        {
            ret = (bool)logoPlayingTable[storeID];
        }
        return ret;
    }

    /// <summary>
    /// Title flags follow the same three-method pattern, and Reset does not clear this table.
    /// </summary>
    public void SetTitlePlaying(Guid storeID, bool playing)
    {
        titlePlayingTable[storeID] = playing;
    }
    /// <summary>
    /// Toggles a title id and returns its new value.
    /// </summary>
    public bool SetTitlePlaying(Guid storeID)
    {
        if (titlePlayingTable.ContainsKey(storeID))
        {
            titlePlayingTable[storeID] = !(bool)titlePlayingTable[storeID];
        }
        else
        {
            titlePlayingTable[storeID] = true;
        }
        return (bool)titlePlayingTable[storeID];
    }
    public bool IsTitlePlaying(Guid storeID)
    {
        bool ret = false;
        if (titlePlayingTable.ContainsKey(storeID))
        {
            ret = (bool)titlePlayingTable[storeID];
        }
        return ret;
    }

    /// <summary>
    /// Still flags follow the same pattern, and the copy constructor clones this table like the
    /// others.
    /// </summary>
    public void SetStillPlaying(Guid storeID, bool playing)
    {
        stillPlayingTable[storeID] = playing;
    }
    /// <summary>
    /// Toggles a still id and returns its new value.
    /// </summary>
    public bool SetStillPlaying(Guid storeID)
    {
        if (stillPlayingTable.ContainsKey(storeID))
        {
            stillPlayingTable[storeID] = !(bool)stillPlayingTable[storeID];
        }
        else
        {
            stillPlayingTable[storeID] = true;
        }
        return (bool)stillPlayingTable[storeID];
    }
    public bool IsStillPlaying(Guid storeID)
    {
        bool ret = false;
        if (stillPlayingTable.ContainsKey(storeID))
        {
            ret = (bool)stillPlayingTable[storeID];
        }
        return ret;
    }

    /// <summary>
    /// Returns null until a time stamp is stored, because the field has no initializer.
    /// </summary>
    public String getTimeStamp()
    {
        return time_stamp;
    }

    /// <summary>
    /// buildStateFromXML calls this for XML ID 0 with the node's text as it is.
    /// </summary>
    public void setTimeStamp(String ts)
    {
        time_stamp = ts;
    }
    /// <summary>
    /// These getters return the live tables, not copies, so a caller that changes one changes this
    /// State. The copy constructor clones what they return, so a copied State does not share them.
    /// </summary>
    public Hashtable getMenuIndexTable()
    {
        return menuIndexTable;
    }
    public Hashtable getClipPlayingTable()
    {
        return clipPlayingTable;
    }
    public Hashtable getLogoPlayingTable()
    {
        return logoPlayingTable;
    }
    public Hashtable getTitlePlayingTable()
    {
        return titlePlayingTable;
    }
    public Hashtable getStillPlayingTable()
    {
        return stillPlayingTable;
    }

    /// <summary>
    /// Returns the live aux table that SetAuxKeyState and Reset change.
    /// </summary>
    public Hashtable getAuxKeyStates()
    {
        return auxKeyStates;
    }

    /// <summary>
    /// Walks every node, reads its ID attribute as an int and assigns the node's text through the
    /// matching property. IDs decide the meaning and node order does not, except that a repeated ID
    /// is applied again and the last value wins. IDs not matched by any case print a line and the
    /// loop continues, and nodes whose ID is not an integer are skipped. Only XmlException is
    /// caught, so a Parse failure stops the loop and leaves the fields set so far.
    /// </summary>
    public void buildStateFromXML(XmlNodeList stateNodes)
    {
        // The try wraps the whole loop, so one failing node ends processing of all later nodes.
        try{
            // id starts at -1, but TryParse writes 0 when it fails. The if around the switch keeps
            // that 0 from reaching case 0.
            int id = -1;
            String val = "";
            foreach (XmlNode node in stateNodes)
            {
                // Every node needs an ID attribute. If it is absent the indexer gives null and
                // reading Value throws NullReferenceException, which the handler below does not
                // catch. The same happens for nodes whose Attributes is null, such as text nodes.
                if (int.TryParse(node.Attributes["ID"].Value, out id))
                {
                    // InnerText joins all descendant text without trimming, so surrounding spaces
                    // reach the parsers and the string comparisons below.
                    val = node.InnerText;
                    switch (id)
                    {
                        // A literal ID of -1 is accepted and ignored rather than reaching the
                        // default branch.
                        case -1:
                            break;
                        // The time stamp is kept as text and never parsed.
                        case 0:
                            setTimeStamp(val);
                            break;
                        // Sources are parsed with int.Parse under the current culture, unlike the
                        // doubles below, which use the invariant culture. Text such as "2.0"
                        // throws.
                        case 2:
                            PreviewSource = int.Parse(val);
                            break;
                        case 1:
                            ProgramSource = int.Parse(val);
                            break;
                        // The background color goes through long.Parse, so values beyond the int
                        // range are accepted.
                        case 3:
                            BackgroundColor = long.Parse(val);
                            break;
                        // Booleans come in two styles in this switch. int.Parse(val) == 1 accepts
                        // " 1", gives false for "2" and throws on "true". val == "1" needs the
                        // exact text and never throws.
                        case 4:
                            TransitionPreview = ((int.Parse(val) == 1) ? true : false);
                            break;
                        case 7:
                            WipePattern = val;
                            break;
                        // Display 1 is the main-bank reverse flag. ID 387 below sets display 2 for
                        // ME 1.
                        case 8:
                            SetReverseOn(1, (int.Parse(val) == 1 ? true : false));
                            break;
                        case 387:
                            SetReverseOn(2, (int.Parse(val) == 1 ? true : false));
                            break;
                        // long.Parse rejects a decimal point, so these positions must be whole
                        // numbers in the XML.
                        case 10:
                            WipePositionX = long.Parse(val);
                            break;
                        case 11:
                            WipePositionY = long.Parse(val);
                            break;
                        // InvariantInfo makes "0.5" parse as one half whatever the machine's
                        // culture. "0,5" parses as 5, because the invariant culture treats the
                        // comma as a group separator.
                        case 21:
                            DveBorderSoft = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        // Aux output IDs come in three runs: 27-30 for outputs 1-4, 346-349 for
                        // 5-8 and 395-398 for 9-12. An XML value of -1 puts an output back to its
                        // initial value.
                        case 27:
                            AuxOutput1 = int.Parse(val);
                            break;
                        case 28:
                            AuxOutput2 = int.Parse(val);
                            break;
                        case 29:
                            AuxOutput3 = int.Parse(val);
                            break;
                        case 30:
                            AuxOutput4 = int.Parse(val);
                            break;
                        case 346:
                            AuxOutput5 = int.Parse(val);
                            break;
                        case 347:
                            AuxOutput6 = int.Parse(val);
                            break;
                        case 348:
                            AuxOutput7 = int.Parse(val);
                            break;
                        case 349:
                            AuxOutput8 = int.Parse(val);
                            break;
                        case 395:
                            AuxOutput9 = int.Parse(val);
                            break;
                        case 396:
                            AuxOutput10 = int.Parse(val);
                            break;
                        case 397:
                            AuxOutput11 = int.Parse(val);
                            break;
                        case 398:
                            AuxOutput12 = int.Parse(val);
                            break;
                        // Aux index IDs run 67-70, 350-353 and 391-394 for indexes 1-4, 5-8 and
                        // 9-12.
                        case 67:
                            AuxOutputIndex1 = int.Parse(val);
                            break;
                        case 68:
                            AuxOutputIndex2 = int.Parse(val);
                            break;
                        case 69:
                            AuxOutputIndex3 = int.Parse(val);
                            break;
                        case 70:
                            AuxOutputIndex4 = int.Parse(val);
                            break;
                        case 350:
                            AuxOutputIndex5 = int.Parse(val);
                            break;
                        case 351:
                            AuxOutputIndex6 = int.Parse(val);
                            break;
                        case 352:
                            AuxOutputIndex7 = int.Parse(val);
                            break;
                        case 353:
                            AuxOutputIndex8 = int.Parse(val);
                            break;
                        case 391:
                            AuxOutputIndex9 = int.Parse(val);
                            break;
                        case 392:
                            AuxOutputIndex10 = int.Parse(val);
                            break;
                        case 393:
                            AuxOutputIndex11 = int.Parse(val);
                            break;
                        case 394:
                            AuxOutputIndex12 = int.Parse(val);
                            break;
                        // Only the main-bank play status has an ID. is_playing2 is never loaded
                        // from XML.
                        case 43:
                            IsPlaying = int.Parse(val);
                            break;
                        // Overlay sources 1-3 use IDs 44-46 and 4-6 use 223-225. Their indexes use
                        // 47-49 and 226-228.
                        case 44:
                            OverlaySrc1 = int.Parse(val);
                            break;
                        case 45:
                            OverlaySrc2 = int.Parse(val);
                            break;
                        case 46:
                            OverlaySrc3 = int.Parse(val);
                            break;
                        case 223:
                            OverlaySrc4 = int.Parse(val);
                            break;
                        case 224:
                            OverlaySrc5 = int.Parse(val);
                            break;
                        case 225:
                            OverlaySrc6 = int.Parse(val);
                            break;
                        case 47:
                            OverlaySrcIndex1 = int.Parse(val);
                            break;
                        case 48:
                            OverlaySrcIndex2 = int.Parse(val);
                            break;
                        case 49:
                            OverlaySrcIndex3 = int.Parse(val);
                            break;
                        case 226:
                            OverlaySrcIndex4 = int.Parse(val);
                            break;
                        case 227:
                            OverlaySrcIndex5 = int.Parse(val);
                            break;
                        case 228:
                            OverlaySrcIndex6 = int.Parse(val);
                            break;
                        // Key 4 cut, fill and on-air values use IDs 217-219.
                        case 217:
                            Key4CutSrc = int.Parse(val);
                            break;
                        case 218:
                            Key4FillSrc = int.Parse(val);
                            break;
                        case 219:
                            Key4OnAir = int.Parse(val);
                            break;
                        // Overlay durations 1-3 use IDs 51-53 and 4-6 use 220-222.
                        case 51:
                            OverlayDuration1 = int.Parse(val);
                            break;
                        case 52:
                            OverlayDuration2 = int.Parse(val);
                            break;
                        case 53:
                            OverlayDuration3 = int.Parse(val);
                            break;
                        case 220:
                            OverlayDuration4 = int.Parse(val);
                            break;
                        case 221:
                            OverlayDuration5 = int.Parse(val);
                            break;
                        case 222:
                            OverlayDuration6 = int.Parse(val);
                            break;
                        // Exact string comparison: "1" gives true and anything else, including
                        // "true" or " 1", gives false.
                        case 71:
                            KeyAllowed1 = (val == "1" ? true : false);
                            break;
                        case 72:
                            KeyAllowed2 = (val == "1" ? true : false);
                            break;
                        case 73:
                            KeyAllowed3 = (val == "1" ? true : false);
                            break;
                        // Effect index 55 and button image 56 sit here, while the flex image uses
                        // ID 66 further down.
                        case 55:
                            CurEffectIndex = int.Parse(val);
                            break;
                        case 56:
                            CurEffectBtnImg = val;
                            break;
                        case 57:
                            TransitionStarted = int.Parse(val);
                            break;
                        // The fade status uses ID 403, far from the neighbouring transition ID 57.
                        case 403:
                            FadeToBlack = int.Parse(val);
                            break;
                        // Background, mix and keys 1-3 use IDs 59, 60 and 62-64, and keys 4-6 use
                        // 332-334, all by exact "1" comparison.
                        case 59:
                            BackgroundOn = (val == "1" ? true : false);
                            break;
                        case 60:
                            MixOn = (val == "1" ? true : false);
                            break;
                        case 62:
                            BackgroundKey1 = (val == "1" ? true : false);
                            break;
                        case 63:
                            BackgroundKey2 = (val == "1" ? true : false);
                            break;
                        case 64:
                            BackgroundKey3 = (val == "1" ? true : false);
                            break;
                        case 332:
                            BackgroundKey4 = (val == "1" ? true : false);
                            break;
                        case 333:
                            BackgroundKey5 = (val == "1" ? true : false);
                            break;
                        case 334:
                            BackgroundKey6 = (val == "1" ? true : false);
                            break;
                        // Preview status is an int, so any integer text is stored unchanged.
                        case 65:
                            PreviewOn = int.Parse(val);
                            break;
                        // Key positions for keys 1-3 use IDs 74-79, x before y per key. Keys 4-6
                        // use 229-234 in the same order.
                        case 74:
                            KeyPosX1 = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 75:
                            KeyPosY1 = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 76:
                            KeyPosX2 = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 77:
                            KeyPosY2 = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 78:
                            KeyPosX3 = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 79:
                            KeyPosY3 = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 229:
                            KeyPosX4 = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 230:
                            KeyPosY4 = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 231:
                            KeyPosX5 = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 232:
                            KeyPosY5 = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 233:
                            KeyPosX6 = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 234:
                            KeyPosY6 = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        // The transition position uses IDs 80 and 81.
                        case 80:
                            TransPosX = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 81:
                            TransPosY = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        // DVE on flags use IDs 82-84 for DVE 1-3 and 235-237 for DVE 4-6.
                        case 82:
                            Dve1On = (val == "1" ? true : false);
                            break;
                        case 83:
                            Dve2On = (val == "1" ? true : false);
                            break;
                        case 84:
                            Dve3On = (val == "1" ? true : false);
                            break;
                        case 235:
                            Dve4On = (val == "1" ? true : false);
                            break;
                        case 236:
                            Dve5On = (val == "1" ? true : false);
                            break;
                        case 237:
                            Dve6On = (val == "1" ? true : false);
                            break;

                        // 3D flags exist only for DVE 1-3, under IDs 141-143.
                        case 141:
                            Dve13DOn = (val == "1" ? true : false);
                            break;
                        case 142:
                            Dve23DOn = (val == "1" ? true : false);
                            break;
                        case 143:
                            Dve33DOn = (val == "1" ? true : false);
                            break;
                        // DVE 1-3 sizes use IDs 85-93, three per DVE (border width, width,
                        // height). DVE 4-6 continue with 238-246.
                        case 85:
                            Dve1BorderWidth = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 86:
                            Dve1Width = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 87:
                            Dve1Height = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 88:
                            Dve2BorderWidth = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        // The shared border type uses ID 144 and sits among the per-DVE size IDs.
                        case 144:
                            DveBorderType = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 89:
                            Dve2Width = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 90:
                            Dve2Height = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 91:
                            Dve3BorderWidth = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 92:
                            Dve3Width = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 93:
                            Dve3Height = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 238:
                            Dve4BorderWidth = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 239:
                            Dve4Width = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 240:
                            Dve4Height = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 241:
                            Dve5BorderWidth = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 242:
                            Dve5Width = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 243:
                            Dve5Height = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 244:
                            Dve6BorderWidth = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 245:
                            Dve6Width = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 246:
                            Dve6Height = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        // Crop IDs run four per DVE (left, right, top, bottom): 94-105 for DVE 1-3
                        // and 247-258 for DVE 4-6.
                        case 94:
                            Dve1CropLeft = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 95:
                            Dve1CropRight = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 96:
                            Dve1CropTop = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 97:
                            Dve1CropBottom = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 98:
                            Dve2CropLeft = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 99:
                            Dve2CropRight = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 100:
                            Dve2CropTop = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 101:
                            Dve2CropBottom = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 102:
                            Dve3CropLeft = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 103:
                            Dve3CropRight = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 104:
                            Dve3CropTop = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 105:
                            Dve3CropBottom = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 247:
                            Dve4CropLeft = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 248:
                            Dve4CropRight = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 249:
                            Dve4CropTop = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 250:
                            Dve4CropBottom = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 251:
                            Dve5CropLeft = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 252:
                            Dve5CropRight = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 253:
                            Dve5CropTop = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 254:
                            Dve5CropBottom = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 255:
                            Dve6CropLeft = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 256:
                            Dve6CropRight = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 257:
                            Dve6CropTop = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 258:
                            Dve6CropBottom = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        
                        // Border colors use three IDs per DVE (R, G, B): 106-114 for DVE 1-3 and
                        // 259-267 for DVE 4-6.
                        case 106:
                            Dve1BorderR = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 107:
                            Dve1BorderG = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 108:
                            Dve1BorderB = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 109:
                            Dve2BorderR = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 110:
                            Dve2BorderG = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 111:
                            Dve2BorderB = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 112:
                            Dve3BorderR = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 113:
                            Dve3BorderG = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 114:
                            Dve3BorderB = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 259:
                            Dve4BorderR = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 260:
                            Dve4BorderG = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 261:
                            Dve4BorderB = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 262:
                            Dve5BorderR = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 263:
                            Dve5BorderG = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 264:
                            Dve5BorderB = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 265:
                            Dve6BorderR = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 266:
                            Dve6BorderG = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 267:
                            Dve6BorderB = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;

                        // Rotations use IDs 132-140, x, y and z per DVE for DVE 1-3.
                        case 132:
                            Dve1RotationX = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 133:
                            Dve1RotationY = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 134:
                            Dve1RotationZ = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 135:
                            Dve2RotationX = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 136:
                            Dve2RotationY = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 137:
                            Dve2RotationZ = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 138:
                            Dve3RotationX = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 139:
                            Dve3RotationY = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 140:
                            Dve3RotationZ = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;

                        // Softness uses ID 115 for the main bank and 401 for ME 1.
                        case 115:
                            TransitionSoftness = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 401:
                            TransitionSoftnessME1 = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        // Transition rates use ID 116 for the main bank and 341 for ME 1. They
                        // override whatever rate the initializers gave.
                        case 116:
                            CurTransRate = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 341:
                            CurTransRateME1 = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        // FTB rates use IDs 405 and 406. This is the only way besides setters and
                        // the copy constructor to change them, since Reset does not assign them.
                        case 405:
                            CurFTBRate = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 406:                            
                            CurFTBRateME1 = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        // Key transition rates use IDs 117-119 for keys 1-3 and 268-270 for keys
                        // 4-6.
                        case 117:
                            Key1TransRate = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 118:
                            Key2TransRate = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 119:
                            Key3TransRate = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 268:
                            Key4TransRate = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 269:
                            Key5TransRate = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 270:
                            Key6TransRate = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;

                        // Aspect uses ID 120 for the main bank and 402 for ME 1.
                        case 120:
                            TransitionAspect = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 402:
                            TransitionAspectME1 = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        // Clip mode goes through int.Parse, so any integer is accepted.
                        case 121:
                            ClipMode = int.Parse(val);
                            break;
                        // The main-bank flex image path is stored as raw text.
                        case 66:
                            CurEffectBtnFlexImg = val;
                            break;
                        // Invert flags use IDs 122-124 for keys 1-3 and 271-273 for keys 4-6.
                        case 122:
                            Key1InvertOn = (val == "1" ? true : false);
                            break;
                        case 123:
                            Key2InvertOn = (val == "1" ? true : false);
                            break;
                        case 124:
                            Key3InvertOn = (val == "1" ? true : false);
                            break;
                        case 271:
                            Key4InvertOn = (val == "1" ? true : false);
                            break;
                        case 272:
                            Key5InvertOn = (val == "1" ? true : false);
                            break;
                        case 273:
                            Key6InvertOn = (val == "1" ? true : false);
                            break;
                        // Key 4 has extra values under IDs 342-345: shape flag 342, clip 343, gain
                        // 344 and external invert 345.
                        case 345:
                            Key4ExtInvertOn = (val == "1" ? true : false);
                            break;
                        case 342:
                            Key4ShapeOn = (val == "1" ? true : false);
                            break;
                        case 343:
                            Key4Clip = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 344:
                            Key4Gain = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        // Show flags use IDs 125-127 for keys 1-3 and 274-276 for keys 4-6.
                        case 125:
                            Key1ShowOn = (val == "1" ? true : false);
                            break;
                        case 126:
                            Key2ShowOn = (val == "1" ? true : false);
                            break;
                        case 127:
                            Key3ShowOn = (val == "1" ? true : false);
                            break;
                        case 274:
                            Key4ShowOn = (val == "1" ? true : false);
                            break;
                        case 275:
                            Key5ShowOn = (val == "1" ? true : false);
                            break;
                        case 276:
                            Key6ShowOn = (val == "1" ? true : false);
                            break;
                        // Main-bank preview flags for keys 4-6 use IDs 277-279 and program flags
                        // use 280-282.
                        case 277:
                            Key4Preview = (val == "1" ? true : false);
                            break;
                        case 278:
                            Key5Preview = (val == "1" ? true : false);
                            break;
                        case 279:
                            Key6Preview = (val == "1" ? true : false);
                            break;
                        case 280:
                            Key4Program = (val == "1" ? true : false);
                            break;
                        case 281:
                            Key5Program = (val == "1" ? true : false);
                            break;
                        case 282:
                            Key6Program = (val == "1" ? true : false);
                            break;
                        // The general chroma flag uses ID 128 and per-key flags use 307-312.
                        case 128:
                            ChromaOn = (val == "1" ? true : false);
                            break;
                        case 307:
                            ChromaOnKey1 = (val == "1" ? true : false);
                            break;
                        case 308:
                            ChromaOnKey2 = (val == "1" ? true : false);
                            break;
                        case 309:
                            ChromaOnKey3 = (val == "1" ? true : false);
                            break;
                        case 310:
                            ChromaOnKey4 = (val == "1" ? true : false);
                            break;
                        case 311:
                            ChromaOnKey5 = (val == "1" ? true : false);
                            break;
                        case 312:
                            ChromaOnKey6 = (val == "1" ? true : false);
                            break;
                        // The chroma key number is parsed with no range check.
                        case 129:
                            CurChromaKey = int.Parse(val);
                            break;
                       
                       
                        // Most DVE 1 details use the contiguous IDs 145-161, in the order slab
                        // width, slab RGB, shadow X, shadow RGB, opacity, shadow soft, inner and
                        // outer softness, inner and outer width, and outer RGB.
                        case 145:
                            Dve1SlabWidth = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 146:
                            Dve1SlabColorR = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 147:
                            Dve1SlabColorG = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 148:
                            Dve1SlabColorB = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 149:
                            Dve1ShadowOffsetX = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        // Shadow Y uses ID 205, outside the 145-161 run that holds shadow X.
                        case 205:
                            Dve1ShadowOffsetY = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 150:
                            Dve1ShadowColorR = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 151:
                            Dve1ShadowColorG = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 152:
                            Dve1ShadowColorB = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 153:
                            Dve1ShadowOpacity = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 154:
                            Dve1ShadowSoft = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 155:
                            Dve1BorderSoftInner = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 156:
                            Dve1BorderSoftOuter = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 157:
                            Dve1BorderWidthInner = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 158:
                            Dve1BorderWidthOuter = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 159:
                            Dve1BorderOuterR = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 160:
                            Dve1BorderOuterG = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 161:
                            Dve1BorderOuterB = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;

                        // DVE 1 perspective uses IDs 196-198.
                        case 196:
                            Dve1PerspectiveX = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 197:
                            Dve1PerspectiveY = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 198:
                            Dve1PerspectiveZ = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        // DVE 1 axis uses IDs 208-210.
                        case 208:
                            Dve1AxisX = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 209:
                            Dve1AxisY = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 210:
                            Dve1AxisZ = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        // DVE 2 repeats the DVE 1 layout with IDs 162-178. Shadow Y is 206,
                        // perspective 199-201 and axis 211-213.
                        case 162:
                            Dve2SlabWidth = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 163:
                            Dve2SlabColorR = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 164:
                            Dve2SlabColorG = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 165:
                            Dve2SlabColorB = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 166:
                            Dve2ShadowOffsetX = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 206:
                            Dve2ShadowOffsetY = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 167:
                            Dve2ShadowColorR = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 168:
                            Dve2ShadowColorG = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 169:
                            Dve2ShadowColorB = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 170:
                            Dve2ShadowOpacity = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 171:
                            Dve2ShadowSoft = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 172:
                            Dve2BorderSoftInner = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 173:
                            Dve2BorderSoftOuter = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 174:
                            Dve2BorderWidthInner = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 175:
                            Dve2BorderWidthOuter = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 176:
                            Dve2BorderOuterR = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 177:
                            Dve2BorderOuterG = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 178:
                            Dve2BorderOuterB = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;

                        case 199:
                            Dve2PerspectiveX = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 200:
                            Dve2PerspectiveY = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 201:
                            Dve2PerspectiveZ = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 211:
                            Dve2AxisX = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 212:
                            Dve2AxisY = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 213:
                            Dve2AxisZ = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        // DVE 3 uses IDs 179-195. Shadow Y is 207, perspective 202-204 and axis
                        // 214-216.
                        case 179:
                            Dve3SlabWidth = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 180:
                            Dve3SlabColorR = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 181:
                            Dve3SlabColorG = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 182:
                            Dve3SlabColorB = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 183:
                            Dve3ShadowOffsetX = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 207:
                            Dve3ShadowOffsetY = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 184:
                            Dve3ShadowColorR = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 185:
                            Dve3ShadowColorG = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 186:
                            Dve3ShadowColorB = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 187:
                            Dve3ShadowOpacity = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 188:
                            Dve3ShadowSoft = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 189:
                            Dve3BorderSoftInner = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 190:
                            Dve3BorderSoftOuter = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 191:
                            Dve3BorderWidthInner = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 192:
                            Dve3BorderWidthOuter = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 193:
                            Dve3BorderOuterR = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 194:
                            Dve3BorderOuterG = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 195:
                            Dve3BorderOuterB = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;

                        case 202:
                            Dve3PerspectiveX = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 203:
                            Dve3PerspectiveY = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 204:
                            Dve3PerspectiveZ = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 214:
                            Dve3AxisX = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 215:
                            Dve3AxisY = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        case 216:
                            Dve3AxisZ = double.Parse(val, NumberFormatInfo.InvariantInfo);
                            break;
                        // IDs 283-306 map to aux (id - 283) / 6 + 1 and key (id - 283) % 6 + 1.
                        // For example, 297 gives aux 3, key 3. Only the ID matters: the node text
                        // is ignored, so even "0" turns the pair on, and XML never turns a pair
                        // off.
                        case 283:
                            SetAuxKeyState(1, 1, true);
                            break;
                        case 284:
                            SetAuxKeyState(1, 2, true);
                            break;
                        case 285:
                            SetAuxKeyState(1, 3, true);
                            break;
                        case 286:
                            SetAuxKeyState(1, 4, true);
                            break;
                        case 287:
                            SetAuxKeyState(1, 5, true);
                            break;
                        case 288:
                            SetAuxKeyState(1, 6, true);
                            break;
                        case 289:
                            SetAuxKeyState(2, 1, true);
                            break;
                        case 290:
                            SetAuxKeyState(2, 2, true);
                            break;
                        case 291:
                            SetAuxKeyState(2, 3, true);
                            break;
                        case 292:
                            SetAuxKeyState(2, 4, true);
                            break;
                        case 293:
                            SetAuxKeyState(2, 5, true);
                            break;
                        case 294:
                            SetAuxKeyState(2, 6, true);
                            break;
                        case 295:
                            SetAuxKeyState(3, 1, true);
                            break;
                        case 296:
                            SetAuxKeyState(3, 2, true);
                            break;
                        case 297:
                            SetAuxKeyState(3, 3, true);
                            break;
                        case 298:
                            SetAuxKeyState(3, 4, true);
                            break;
                        case 299:
                            SetAuxKeyState(3, 5, true);
                            break;
                        case 300:
                            SetAuxKeyState(3, 6, true);
                            break;
                        case 301:
                            SetAuxKeyState(4, 1, true);
                            break;
                        case 302:
                            SetAuxKeyState(4, 2, true);
                            break;
                        case 303:
                            SetAuxKeyState(4, 3, true);
                            break;
                        case 304:
                            SetAuxKeyState(4, 4, true);
                            break;
                        case 305:
                            SetAuxKeyState(4, 5, true);
                            break;
                        case 306:
                            SetAuxKeyState(4, 6, true);
                            break;

                        // ME1 Items
                       case 314:
                            // ME 1 source IDs follow the main bank's order, with the lower number
                            // for program: 313 is program and 314 is preview, as 1 and 2 are in
                            // the main bank.
                            PreviewSourceME1 = int.Parse(val);
                            break;
                        case 313:
                            ProgramSourceME1 = int.Parse(val);
                            break;

                        // ME 1 background and key flags use int.Parse(val) == 1, so non-numeric
                        // text throws here, where the main-bank flags would just read false.
                        case 315:
                            BackgroundOnME1 = (int.Parse(val) == 1 ? true : false);
                            break;
                        case 316:
                            BackgroundKey1ME1 = (int.Parse(val) == 1 ? true : false);
                            break;
                        case 317:
                            BackgroundKey2ME1 = (int.Parse(val) == 1 ? true : false);
                            break;
                        case 318:
                            BackgroundKey3ME1 = (int.Parse(val) == 1 ? true : false);
                            break;
                        case 329:
                            BackgroundKey4ME1 = (int.Parse(val) == 1 ? true : false);
                            break;
                        case 330:
                            BackgroundKey5ME1 = (int.Parse(val) == 1 ? true : false);
                            break;
                        case 331:
                            BackgroundKey6ME1 = (int.Parse(val) == 1 ? true : false);
                            break;
                        // Link IDs run 378 and 379 for the preview and program links, then 380-386
                        // for the background and keys 1-6 links.
                        case 378:
                            ME2PreviewLink = (int.Parse(val) == 1 ? true : false);
                            break;
                        case 379:
                            ME2ProgramLink = (int.Parse(val) == 1 ? true : false);
                            break;
                        case 380:
                            BgrLink = (int.Parse(val) == 1 ? true : false);
                            break;
                        case 381:
                            Key1Link = (int.Parse(val) == 1 ? true : false);
                            break;
                        case 382:
                            Key2Link = (int.Parse(val) == 1 ? true : false);
                            break;
                        case 383:
                            Key3Link = (int.Parse(val) == 1 ? true : false);
                            break;
                        case 384:
                            Key4Link = (int.Parse(val) == 1 ? true : false);
                            break;
                        case 385:
                            Key5Link = (int.Parse(val) == 1 ? true : false);
                            break;
                        case 386:
                            Key6Link = (int.Parse(val) == 1 ? true : false);
                            break;
                        // The ME 1 mix flag uses ID 319, between the key 3 and key 4 background
                        // IDs of that bank.
                        case 319:
                            MixOnME1 = (int.Parse(val) == 1 ? true : false);
                            break;
                        // The running and started values for ME 1 come from separate IDs, 320 and
                        // 322.
                        case 320:
                            TransitionRunningME1 = int.Parse(val);
                            break;
                        // The ME 1 pattern is stored as raw text, like the main-bank pattern.
                        case 321:
                            WipePatternME1 = val;
                            break;
                        case 322:
                            TransitionStartedME1 = int.Parse(val);
                            break;
                        case 404:
                            FadeToBlackME1 = int.Parse(val);
                            break;
                        // ME 1 overlay sources use IDs 323-328 and have no index IDs.
                        case 323:
                            OverlaySrc1ME1 = int.Parse(val);
                            break;
                        case 324:
                            OverlaySrc2ME1 = int.Parse(val);
                            break;
                        case 325:
                            OverlaySrc3ME1 = int.Parse(val);
                            break;
                        case 326:
                            OverlaySrc4ME1 = int.Parse(val);
                            break;
                        case 327:
                            OverlaySrc5ME1 = int.Parse(val);
                            break;
                        case 328:
                            OverlaySrc6ME1 = int.Parse(val);
                            break;
                        // These three use exact "1" comparison, unlike the other ME 1 flags.
                        case 335:
                            Key4ProgramME1 = (val == "1" ? true : false);
                            break;
                        case 336:
                            Key5ProgramME1 = (val == "1" ? true : false);
                            break;
                        case 337:
                            Key6ProgramME1 = (val == "1" ? true : false);
                            break;
                        // ME 1 effect values use IDs 338-340.
                        case 338:
                            CurEffectIndexME1 = int.Parse(val);
                            break;
                        case 339:
                            CurEffectBtnImgME1 = val;
                            break;
                        case 340:
                            CurEffectBtnFlexImgME1 = val;
                            break;

                        // Both timeline ints are stored as parsed, without a range check.
                        case 388:
                            TimelineRunning = int.Parse(val);
                            break;
                        case 389:
                            TimelineRunning2 = int.Parse(val);
                            break;

                         // Key priority text is stored as is, so a shorter or non-numeric string
                         // replaces "123456" unchanged.
                         case 399:
                            KeyPriority = val;
                            break;
                        case 400:
                            KeyPriorityME1 = val;
                            break;

                        // IDs without a case only write a console line. The value is dropped and
                        // the loop continues with the next node.
                        default:
                            Console.WriteLine("No such state");
                            break;
                    }
                }

            }
        }
        catch (XmlException e)
        {
            // Only XmlException ends up here. The message is printed and the State keeps whatever
            // was loaded before the failure.
            Console.WriteLine("error occured: " + e.Message);
            
        }
    }
    /// <summary>
    /// Key 1-3 invert flags are loaded from XML, copied by the copy constructor and cleared by
    /// Reset. Setting one does not affect the others.
    /// </summary>
    public bool Key1InvertOn
    {
        get { 
            return key1_invert_on; 
        }
        set { 
            key1_invert_on = value; 
        }
    }

    public bool Key2InvertOn
    {
        get
        {
            return key2_invert_on;
        }
        set
        {
            key2_invert_on = value;
        }
    }

    public bool Key3InvertOn
    {
        get
        {
            return key3_invert_on;
        }
        set
        {
            key3_invert_on = value;
        }
    }

    /// <summary>
    /// Keys 4-6 take their invert flags from XML IDs 271-273 instead of continuing the 122-124 run
    /// used by keys 1-3.
    /// </summary>
    public bool Key4InvertOn
    {
        get
        {
            return key4_invert_on;
        }
        set
        {
            key4_invert_on = value;
        }
    }

    public bool Key5InvertOn
    {
        get
        {
            return key5_invert_on;
        }
        set
        {
            key5_invert_on = value;
        }
    }

    public bool Key6InvertOn
    {
        get
        {
            return key6_invert_on;
        }
        set
        {
            key6_invert_on = value;
        }
    }

    /// <summary>
    /// Independent of Key4InvertOn. Setting one leaves the other unchanged, and only this one
    /// survives Reset.
    /// </summary>
    public bool Key4ExtInvertOn
    {
        get
        {
            return key4_ext_invert_on;
        }
        set
        {
            key4_ext_invert_on = value;
        }
    }

    /// <summary>
    /// Key 4 shape flag. Reset clears it, and the copy constructor carries it over.
    /// </summary>
    public bool Key4ShapeOn
    {
        get { 
            return key4_shape_on; 
        }
        set { 
            key4_shape_on = value; 
        }
    }

    /// <summary>
    /// No range check, so any double from XML ID 343 or a caller is stored. Reset returns it to 0.
    /// </summary>
    public double Key4Clip
    {
        get
        {
            return key4_clip;
        }
        set
        {
            key4_clip = value;
        }
    }

    /// <summary>
    /// Starts at 10 and Reset restores 10. XML ID 344 can replace it with any double.
    /// </summary>
    public double Key4Gain
    {
        get
        {
            return key4_gain;
        }
        set
        {
            key4_gain = value;
        }
    }
    /// <summary>
    /// Show flags for keys 1-3 come from XML IDs 125-127 and are cleared by Reset.
    /// </summary>
    public bool Key1ShowOn
    {
        get { 
            return key1_show_on; 
        }
        set { 
            key1_show_on = value; 
        }
    }

    public bool Key2ShowOn
    {
        get
        {
            return key2_show_on;
        }
        set
        {
            key2_show_on = value;
        }
    }
    public bool Key3ShowOn
    {
        get
        {
            return key3_show_on;
        }
        set
        {
            key3_show_on = value;
        }
    }
    /// <summary>
    /// Show flags for keys 4-6 come from XML IDs 274-276.
    /// </summary>
    public bool Key4ShowOn
    {
        get
        {
            return key4_show_on;
        }
        set
        {
            key4_show_on = value;
        }
    }
    public bool Key5ShowOn
    {
        get
        {
            return key5_show_on;
        }
        set
        {
            key5_show_on = value;
        }
    }
    public bool Key6ShowOn
    {
        get
        {
            return key6_show_on;
        }
        set
        {
            key6_show_on = value;
        }
    }

    /// <summary>
    /// Main-bank preview flags exist only for keys 4-6 (XML IDs 277-279), and Reset clears them.
    /// </summary>
    public bool Key4Preview
    {
        get
        {
            return key4_preview;
        }
        set
        {
            key4_preview = value;
        }
    }

    public bool Key5Preview
    {
        get
        {
            return key5_preview;
        }
        set
        {
            key5_preview = value;
        }
    }
    public bool Key6Preview
    {
        get
        {
            return key6_preview;
        }
        set
        {
            key6_preview = value;
        }
    }
    /// <summary>
    /// Main-bank program flags for keys 4-6 (XML IDs 280-282). The ME 1 bank keeps its own copies
    /// in Key4ProgramME1 to Key6ProgramME1, and setting one does not change the other.
    /// </summary>
    public bool Key4Program
    {
        get
        {
            return key4_program;
        }
        set
        {
            key4_program = value;
        }
    }
    public bool Key5Program
    {
        get
        {
            return key5_program;
        }
        set
        {
            key5_program = value;
        }
    }
    public bool Key6Program
    {
        get
        {
            return key6_program;
        }
        set
        {
            key6_program = value;
        }
    }
    /// <summary>
    /// The general chroma flag is stored apart from the six per-key flags. Neither one changes the
    /// other.
    /// </summary>
    public bool ChromaOn
    {
        get
        {
            return chroma_on;
        }
        set
        {
            chroma_on = value;
        }
    }
    /// <summary>
    /// Per-key chroma flags for keys 1-6 come from XML IDs 307-312 and are cleared by Reset.
    /// </summary>
    public bool ChromaOnKey1
    {
        get
        {
            return chroma_on_key1;
        }
        set
        {
            chroma_on_key1 = value;
        }
    }
    public bool ChromaOnKey2
    {
        get
        {
            return chroma_on_key2;
        }
        set
        {
            chroma_on_key2 = value;
        }
    }
    public bool ChromaOnKey3
    {
        get
        {
            return chroma_on_key3;
        }
        set
        {
            chroma_on_key3 = value;
        }
    }
    public bool ChromaOnKey4
    {
        get
        {
            return chroma_on_key4;
        }
        set
        {
            chroma_on_key4 = value;
        }
    }
    public bool ChromaOnKey5
    {
        get
        {
            return chroma_on_key5;
        }
        set
        {
            chroma_on_key5 = value;
        }
    }
    public bool ChromaOnKey6
    {
        get
        {
            return chroma_on_key6;
        }
        set
        {
            chroma_on_key6 = value;
        }
    }

    /// <summary>
    /// Plain int with no range check. It starts at 2 and Reset restores 2.
    /// </summary>
    public int CurChromaKey
    {
        get { 
            return cur_chroma_key; 
        }
        set { 
            cur_chroma_key = value; 
        }
    }

    /// <summary>
    /// No XML ID sets this long. It changes through this setter or the copy constructor, and Reset
    /// sets 0.
    /// </summary>
    public long SaveType
    {
        get { 
            return save_type; 
        }
        set { 
            save_type = value;
        }
    }
    /// <summary>
    /// Like SaveType, it has no XML ID and Reset sets it to 0.
    /// </summary>
    public int RecallRate
    {
        get { 
            return recall_rate;
        }
        set { 
            recall_rate = value; 
        }
    }
    /// <summary>
    /// DVE 1 slab width, XML ID 145, 0 at construction and after Reset.
    /// </summary>
    public double Dve1SlabWidth
    {
        get
        {
            return dve1_slab_width;
        }
        set
        {
            dve1_slab_width = value;
        }
    }
    /// <summary>
    /// The slab color components are public fields too, so this property and direct field writes
    /// hit the same value. They are doubles with no clamp.
    /// </summary>
    public double Dve1SlabColorR
    {
        get
        {
            return dve1_slab_color_r;
        }
        set
        {
            dve1_slab_color_r = value;
        }
    }
    public double Dve1SlabColorG
    {
        get
        {
            return dve1_slab_color_g;
        }
        set
        {
            dve1_slab_color_g = value;
        }
    }
    public double Dve1SlabColorB
    {
        get
        {
            return dve1_slab_color_b;
        }
        set
        {
            dve1_slab_color_b = value;
        }
    }
    /// <summary>
    /// X comes from XML ID 149 but Y from 205, outside the run that holds most DVE 1 detail values.
    /// </summary>
    public double Dve1ShadowOffsetX
    {
        get
        {
            return dve1_shadow_offset_x;
        }
        set
        {
            dve1_shadow_offset_x = value;
        }
    }
    public double Dve1ShadowOffsetY
    {
        get
        {
            return dve1_shadow_offset_y;
        }
        set
        {
            dve1_shadow_offset_y = value;
        }
    }
    public double Dve1ShadowColorR
    {
        get
        {
            return dve1_shadow_color_r;
        }
        set
        {
            dve1_shadow_color_r = value;
        }
    }
    public double Dve1ShadowColorG
    {
        get
        {
            return dve1_shadow_color_g;
        }
        set
        {
            dve1_shadow_color_g = value;
        }
    }
    public double Dve1ShadowColorB
    {
        get
        {
            return dve1_shadow_color_b;
        }
        set
        {
            dve1_shadow_color_b = value;
        }
    }
    /// <summary>
    /// Starts at 50 and Reset restores 50. XML ID 153 can store any double.
    /// </summary>
    public double Dve1ShadowOpacity
    {
        get
        {
            return dve1_shadow_opacity;
        }
        set
        {
            dve1_shadow_opacity = value;
        }
    }
    public double Dve1ShadowSoft
    {
        get
        {
            return dve1_shadow_soft;
        }
        set
        {
            dve1_shadow_soft = value;
        }
    }
    /// <summary>
    /// Inner and outer border softness for DVE 1 come from XML IDs 155 and 156, both 0 after Reset.
    /// </summary>
    public double Dve1BorderSoftInner
    {
        get
        {
            return dve1_border_soft_inner;
        }
        set
        {
            dve1_border_soft_inner = value;
        }
    }
    public double Dve1BorderSoftOuter
    {
        get
        {
            return dve1_border_soft_outer;
        }
        set
        {
            dve1_border_soft_outer = value;
        }
    }
    /// <summary>
    /// The only DVE 1 border width with a non-zero default: it starts at 10 and Reset restores 10.
    /// </summary>
    public double Dve1BorderWidthInner
    {
        get
        {
            return dve1_border_width_inner;
        }
        set
        {
            dve1_border_width_inner = value;
        }
    }
    public double Dve1BorderWidthOuter
    {
        get
        {
            return dve1_border_width_outer;
        }
        set
        {
            dve1_border_width_outer = value;
        }
    }
    /// <summary>
    /// The outer border color is public and starts black. XML IDs 159-161 fill its components.
    /// </summary>
    public double Dve1BorderOuterR
    {
        get
        {
            return dve1_border_outer_r;
        }
        set
        {
            dve1_border_outer_r = value;
        }
    }
    public double Dve1BorderOuterG
    {
        get
        {
            return dve1_border_outer_g;
        }
        set
        {
            dve1_border_outer_g = value;
        }
    }
    public double Dve1BorderOuterB
    {
        get
        {
            return dve1_border_outer_b;
        }
        set
        {
            dve1_border_outer_b = value;
        }
    }
    /// <summary>
    /// Perspective components come from XML IDs 196-198. Z alone starts at 0.3.
    /// </summary>
    public double Dve1PerspectiveX
    {
        get
        {
            return dve1_perspective_x;
        }
        set
        {
            dve1_perspective_x = value;
        }
    }
    public double Dve1PerspectiveY
    {
        get
        {
            return dve1_perspective_y;
        }
        set
        {
            dve1_perspective_y = value;
        }
    }
    public double Dve1PerspectiveZ
    {
        get
        {
            return dve1_perspective_z;
        }
        set
        {
            dve1_perspective_z = value;
        }
    }
    /// <summary>
    /// Axis components come from XML IDs 208-210 and start at 0.
    /// </summary>
    public double Dve1AxisX
    {
        get
        {
            return dve1_axis_x;
        }
        set
        {
            dve1_axis_x = value;
        }
    }
    public double Dve1AxisY
    {
        get
        {
            return dve1_axis_y;
        }
        set
        {
            dve1_axis_y = value;
        }
    }
    public double Dve1AxisZ
    {
        get
        {
            return dve1_axis_z;
        }
        set
        {
            dve1_axis_z = value;
        }
    }
    /// <summary>
    /// DVE 2 details mirror DVE 1 with XML IDs 162-178, the same starting values and the same Reset
    /// values.
    /// </summary>
    public double Dve2SlabWidth
    {
        get
        {
            return dve2_slab_width;
        }
        set
        {
            dve2_slab_width = value;
        }
    }
    public double Dve2SlabColorR
    {
        get
        {
            return dve2_slab_color_r;
        }
        set
        {
            dve2_slab_color_r = value;
        }
    }
    public double Dve2SlabColorG
    {
        get
        {
            return dve2_slab_color_g;
        }
        set
        {
            dve2_slab_color_g = value;
        }
    }
    public double Dve2SlabColorB
    {
        get
        {
            return dve2_slab_color_b;
        }
        set
        {
            dve2_slab_color_b = value;
        }
    }
    /// <summary>
    /// DVE 2 shadow X uses XML ID 166 and shadow Y uses 206.
    /// </summary>
    public double Dve2ShadowOffsetX
    {
        get
        {
            return dve2_shadow_offset_x;
        }
        set
        {
            dve2_shadow_offset_x = value;
        }
    }
    public double Dve2ShadowOffsetY
    {
        get
        {
            return dve2_shadow_offset_y;
        }
        set
        {
            dve2_shadow_offset_y = value;
        }
    }
    public double Dve2ShadowColorR
    {
        get
        {
            return dve2_shadow_color_r;
        }
        set
        {
            dve2_shadow_color_r = value;
        }
    }
    public double Dve2ShadowColorG
    {
        get
        {
            return dve2_shadow_color_g;
        }
        set
        {
            dve2_shadow_color_g = value;
        }
    }
    public double Dve2ShadowColorB
    {
        get
        {
            return dve2_shadow_color_b;
        }
        set
        {
            dve2_shadow_color_b = value;
        }
    }
    /// <summary>
    /// DVE 2 shadow opacity starts at 50 and returns to 50 on Reset.
    /// </summary>
    public double Dve2ShadowOpacity
    {
        get
        {
            return dve2_shadow_opacity;
        }
        set
        {
            dve2_shadow_opacity = value;
        }
    }
    public double Dve2ShadowSoft
    {
        get
        {
            return dve2_shadow_soft;
        }
        set
        {
            dve2_shadow_soft = value;
        }
    }
    public double Dve2BorderSoftInner
    {
        get
        {
            return dve2_border_soft_inner;
        }
        set
        {
            dve2_border_soft_inner = value;
        }
    }
    public double Dve2BorderSoftOuter
    {
        get
        {
            return dve2_border_soft_outer;
        }
        set
        {
            dve2_border_soft_outer = value;
        }
    }
    public double Dve2BorderWidthInner
    {
        get
        {
            return dve2_border_width_inner;
        }
        set
        {
            dve2_border_width_inner = value;
        }
    }
    public double Dve2BorderWidthOuter
    {
        get
        {
            return dve2_border_width_outer;
        }
        set
        {
            dve2_border_width_outer = value;
        }
    }
    public double Dve2BorderOuterR
    {
        get
        {
            return dve2_border_outer_r;
        }
        set
        {
            dve2_border_outer_r = value;
        }
    }
    public double Dve2BorderOuterG
    {
        get
        {
            return dve2_border_outer_g;
        }
        set
        {
            dve2_border_outer_g = value;
        }
    }
    public double Dve2BorderOuterB
    {
        get
        {
            return dve2_border_outer_b;
        }
        set
        {
            dve2_border_outer_b = value;
        }
    }
    /// <summary>
    /// DVE 2 perspective uses XML IDs 199-201, and z starts at 0.3.
    /// </summary>
    public double Dve2PerspectiveX
    {
        get
        {
            return dve2_perspective_x;
        }
        set
        {
            dve2_perspective_x = value;
        }
    }
    public double Dve2PerspectiveY
    {
        get
        {
            return dve2_perspective_y;
        }
        set
        {
            dve2_perspective_y = value;
        }
    }
    public double Dve2PerspectiveZ
    {
        get
        {
            return dve2_perspective_z;
        }
        set
        {
            dve2_perspective_z = value;
        }
    }
    /// <summary>
    /// DVE 2 axis uses XML IDs 211-213.
    /// </summary>
    public double Dve2AxisX
    {
        get
        {
            return dve2_axis_x;
        }
        set
        {
            dve2_axis_x = value;
        }
    }
    public double Dve2AxisY
    {
        get
        {
            return dve2_axis_y;
        }
        set
        {
            dve2_axis_y = value;
        }
    }
    public double Dve2AxisZ
    {
        get
        {
            return dve2_axis_z;
        }
        set
        {
            dve2_axis_z = value;
        }
    }    
    /// <summary>
    /// DVE 3 details mirror DVE 1 with XML IDs 179-195.
    /// </summary>
    public double Dve3SlabWidth
    {
        get
        {
            return dve3_slab_width;
        }
        set
        {
            dve3_slab_width = value;
        }
    }
    public double Dve3SlabColorR
    {
        get
        {
            return dve3_slab_color_r;
        }
        set
        {
            dve3_slab_color_r = value;
        }
    }
    public double Dve3SlabColorG
    {
        get
        {
            return dve3_slab_color_g;
        }
        set
        {
            dve3_slab_color_g = value;
        }
    }
    public double Dve3SlabColorB
    {
        get
        {
            return dve3_slab_color_b;
        }
        set
        {
            dve3_slab_color_b = value;
        }
    }
    /// <summary>
    /// DVE 3 shadow X uses XML ID 183 and shadow Y uses 207.
    /// </summary>
    public double Dve3ShadowOffsetX
    {
        get
        {
            return dve3_shadow_offset_x;
        }
        set
        {
            dve3_shadow_offset_x = value;
        }
    }
    public double Dve3ShadowOffsetY
    {
        get
        {
            return dve3_shadow_offset_y;
        }
        set
        {
            dve3_shadow_offset_y = value;
        }
    }
    public double Dve3ShadowColorR
    {
        get
        {
            return dve3_shadow_color_r;
        }
        set
        {
            dve3_shadow_color_r = value;
        }
    }
    public double Dve3ShadowColorG
    {
        get
        {
            return dve3_shadow_color_g;
        }
        set
        {
            dve3_shadow_color_g = value;
        }
    }
    public double Dve3ShadowColorB
    {
        get
        {
            return dve3_shadow_color_b;
        }
        set
        {
            dve3_shadow_color_b = value;
        }
    }
    /// <summary>
    /// DVE 3 shadow opacity starts at 50 and returns to 50 on Reset.
    /// </summary>
    public double Dve3ShadowOpacity
    {
        get
        {
            return dve3_shadow_opacity;
        }
        set
        {
            dve3_shadow_opacity = value;
        }
    }
    public double Dve3ShadowSoft
    {
        get
        {
            return dve3_shadow_soft;
        }
        set
        {
            dve3_shadow_soft = value;
        }
    }
    public double Dve3BorderSoftInner
    {
        get
        {
            return dve3_border_soft_inner;
        }
        set
        {
            dve3_border_soft_inner = value;
        }
    }
    public double Dve3BorderSoftOuter
    {
        get
        {
            return dve3_border_soft_outer;
        }
        set
        {
            dve3_border_soft_outer = value;
        }
    }
    public double Dve3BorderWidthInner
    {
        get
        {
            return dve3_border_width_inner;
        }
        set
        {
            dve3_border_width_inner = value;
        }
    }
    public double Dve3BorderWidthOuter
    {
        get
        {
            return dve3_border_width_outer;
        }
        set
        {
            dve3_border_width_outer = value;
        }
    }
    public double Dve3BorderOuterR
    {
        get
        {
            return dve3_border_outer_r;
        }
        set
        {
            dve3_border_outer_r = value;
        }
    }
    public double Dve3BorderOuterG
    {
        get
        {
            return dve3_border_outer_g;
        }
        set
        {
            dve3_border_outer_g = value;
        }
    }
    public double Dve3BorderOuterB
    {
        get
        {
            return dve3_border_outer_b;
        }
        set
        {
            dve3_border_outer_b = value;
        }
    }
    /// <summary>
    /// DVE 3 perspective uses XML IDs 202-204, and z starts at 0.3.
    /// </summary>
    public double Dve3PerspectiveX
    {
        get
        {
            return dve3_perspective_x;
        }
        set
        {
            dve3_perspective_x = value;
        }
    }
    public double Dve3PerspectiveY
    {
        get
        {
            return dve3_perspective_y;
        }
        set
        {
            dve3_perspective_y = value;
        }
    }
    public double Dve3PerspectiveZ
    {
        get
        {
            return dve3_perspective_z;
        }
        set
        {
            dve3_perspective_z = value;
        }
    }
    /// <summary>
    /// DVE 3 axis uses XML IDs 214-216.
    /// </summary>
    public double Dve3AxisX
    {
        get
        {
            return dve3_axis_x;
        }
        set
        {
            dve3_axis_x = value;
        }
    }
    public double Dve3AxisY
    {
        get
        {
            return dve3_axis_y;
        }
        set
        {
            dve3_axis_y = value;
        }
    }
    public double Dve3AxisZ
    {
        get
        {
            return dve3_axis_z;
        }
        set
        {
            dve3_axis_z = value;
        }
    }

    /// <summary>
    /// Timeline status from XML ID 388, 0 after Reset.
    /// </summary>
    public int TimelineRunning
    {
        get { 
            return timeline_running; 
        }
        set { 
            timeline_running = value; 
        }
    }

    /// <summary>
    /// Second timeline status from XML ID 389, 0 after Reset.
    /// </summary>
    public int TimelineRunning2
    {
        get
        {
            return timeline_running2;
        }
        set
        {
            timeline_running2 = value;
        }
    }
    
    /// <summary>
    /// No XML ID and no Reset line touch this value. It persists until a caller sets it.
    /// </summary>
    public bool Key4Enabled
    {
        get
        {
            return key4_enabled;
        }
        set
        {
            key4_enabled = value;
        }
    }
    /// <summary>
    /// TC show path
    /// </summary>
    public String ShowPath
    {
        // Reset and the XML loader never set this, so it stays "" until a caller stores a path.
        get { 
            return show_path; 
        }
        set { 
            show_path = value; 
        }
    }
    /// <summary>
    /// Current preview input source
    /// </summary>
    public int PreviewSource
    {
        // Set from XML ID 2, and Reset returns it to 2.
        get { 
            return preview_src; 
        }
        set { 
            preview_src = value; 
        }
    }
    /// <summary>
    /// Current program input source
    /// </summary>
    public int ProgramSource
    {
        // Set from XML ID 1, and Reset returns it to 1.
        get { 
            return program_src; 
        }
        set { 
            program_src = value; 
        }
    }
    /// <summary>
    /// Background color
    /// </summary>
    public long BackgroundColor
    {
        // Set from XML ID 3 as a long, and kept through Reset.
        get { 
            return background_color; 
        }
        set { 
            background_color = value; 
        }
    }
    /// <summary>
    /// Transition state of Preview bus
    /// </summary>
    public bool TransitionPreview
    {
        // Set from XML ID 4, where only the parsed value 1 gives true.
        get { 
            return transition_preview; 
        }
        set { 
            transition_preview = value; 
        }
    }  
    /// <summary>
    /// Current transition pattern index
    /// </summary>
    public String WipePattern
    {
        // Set from XML ID 7 as raw text. Reset returns it to "0".
        get { 
            return wipe_pattern; 
        }
        set { 
            wipe_pattern = value;
        }
    }
    /// <summary>
    /// Current X pos of transition pattern
    /// </summary>
    public long WipePositionX
    {
        // Positions come from XML IDs 10 and 11 and must be whole numbers.
        get { 
            return wipe_position_x; 
        }
        set { 
            wipe_position_x = value; 
        }
    }
    /// <summary>
    /// Current Y pos of transition pattern
    /// </summary>
    public long WipePositionY
    {
        get { 
            return wipe_position_y; 
        }
        set { 
            wipe_position_y = value; 
        }
    }
    /// <summary>
    /// Shared DVE border softness from XML ID 21, 0 after Reset.
    /// </summary>
    public double DveBorderSoft
    {
        get { 
            return dve_border_soft; 
        }
        set { 
            dve_border_soft = value; 
        }
    }

    /// <summary>
    /// standard definition aux output source
    /// </summary>
    public int AuxOutput1
    {
        // Aux outputs 1-4 come from XML IDs 27-30. Each returns to -1 on Reset.
        get { 
            return aux_output_1; 
        }
        set { 
            aux_output_1 = value; 
        }
    }
    public int AuxOutput2
    {
        get { 
            return aux_output_2; 
        }
        set { 
            aux_output_2 = value; 
        }
    }
    public int AuxOutput3
    {
        get { 
            return aux_output_3; 
        }
        set { 
            aux_output_3 = value;
        }
    }
    public int AuxOutput4
    {
        get { 
            return aux_output_4;
        }
        set { 
            aux_output_4 = value; 
        }
    }
    /// <summary>
    /// Aux outputs 5-8 come from XML IDs 346-349.
    /// </summary>
    public int AuxOutput5
    {
        get
        {
            return aux_output_5;
        }
        set
        {
            aux_output_5 = value;
        }
    }
    public int AuxOutput6
    {
        get
        {
            return aux_output_6;
        }
        set
        {
            aux_output_6 = value;
        }
    }
    public int AuxOutput7
    {
        get
        {
            return aux_output_7;
        }
        set
        {
            aux_output_7 = value;
        }
    }
    public int AuxOutput8
    {
        get
        {
            return aux_output_8;
        }
        set
        {
            aux_output_8 = value;
        }
    }

    /// <summary>
    /// Aux outputs 9-12 come from XML IDs 395-398.
    /// </summary>
    public int AuxOutput9
    {
        get
        {
            return aux_output_9;
        }
        set
        {
            aux_output_9 = value;
        }
    }
    public int AuxOutput10
    {
        get
        {
            return aux_output_10;
        }
        set
        {
            aux_output_10 = value;
        }
    }
    public int AuxOutput11
    {
        get
        {
            return aux_output_11;
        }
        set
        {
            aux_output_11 = value;
        }
    }
    public int AuxOutput12
    {
        get
        {
            return aux_output_12;
        }
        set
        {
            aux_output_12 = value;
        }
    }
    /// <summary>
    /// Aux indexes 1-4 come from XML IDs 67-70 and start at -1 like the outputs.
    /// </summary>
    public int AuxOutputIndex1
    {
        get
        {
            return aux_output_index1;
        }
        set
        {
            aux_output_index1 = value;
        }
    }
    public int AuxOutputIndex2
    {
        get
        {
            return aux_output_index2;
        }
        set
        {
            aux_output_index2 = value;
        }
    }
    public int AuxOutputIndex3
    {
        get
        {
            return aux_output_index3;
        }
        set
        {
            aux_output_index3 = value;
        }
    }
    public int AuxOutputIndex4
    {
        get
        {
            return aux_output_index4;
        }
        set
        {
            aux_output_index4 = value;
        }
    }
    /// <summary>
    /// Aux indexes 5-8 come from XML IDs 350-353.
    /// </summary>
    public int AuxOutputIndex5
    {
        get
        {
            return aux_output_index5;
        }
        set
        {
            aux_output_index5 = value;
        }
    }
    public int AuxOutputIndex6
    {
        get
        {
            return aux_output_index6;
        }
        set
        {
            aux_output_index6 = value;
        }
    }
    public int AuxOutputIndex7
    {
        get
        {
            return aux_output_index7;
        }
        set
        {
            aux_output_index7 = value;
        }
    }
    public int AuxOutputIndex8
    {
        get
        {
            return aux_output_index8;
        }
        set
        {
            aux_output_index8 = value;
        }
    }
    /// <summary>
    /// Aux indexes 9-12 come from XML IDs 391-394.
    /// </summary>
    public int AuxOutputIndex9
    {
        get
        {
            return aux_output_index9;
        }
        set
        {
            aux_output_index9 = value;
        }
    }
    public int AuxOutputIndex10
    {
        get
        {
            return aux_output_index10;
        }
        set
        {
            aux_output_index10 = value;
        }
    }
    public int AuxOutputIndex11
    {
        get
        {
            return aux_output_index11;
        }
        set
        {
            aux_output_index11 = value;
        }
    }
    public int AuxOutputIndex12
    {
        get
        {
            return aux_output_index12;
        }
        set
        {
            aux_output_index12 = value;
        }
    }

    /// <summary>
    /// Overlay sources 1-3 come from XML IDs 44-46 and return to 0 on Reset.
    /// </summary>
    public int OverlaySrc1
    {
        get { 
            return overlay_src1;
        }
        set { 
            overlay_src1 = value; 
        }
    }
   
    public int OverlaySrc2
    {
        get { 
            return overlay_src2;
        }
        set { 
            overlay_src2 = value; 
        }
    }

    public int OverlaySrc3
    {
        get { 
            return overlay_src3;
        }
        set { 
            overlay_src3 = value; 
        }
    }
    
    /// <summary>
    /// Overlay sources 4-6 come from XML IDs 223-225.
    /// </summary>
    public int OverlaySrc4
    {
        get
        {
            return overlay_src4;
        }
        set
        {
            overlay_src4 = value;
        }
    }

    public int OverlaySrc5
    {
        get
        {
            return overlay_src5;
        }
        set
        {
            overlay_src5 = value;
        }
    }
    public int OverlaySrc6
    {
        get
        {
            return overlay_src6;
        }
        set
        {
            overlay_src6 = value;
        }
    }
    /// <summary>
    /// Overlay indexes 1-3 come from XML IDs 47-49.
    /// </summary>
    public int OverlaySrcIndex1
    {
        get { 
            return overlay_src_index1; 
        }
        set { 
            overlay_src_index1 = value; 
        }
    }
    public int OverlaySrcIndex2
    {
        get { 
            return overlay_src_index2; 
        }
        set { 
            overlay_src_index2 = value; 
        }
    }
    public int OverlaySrcIndex3
    {
        get { 
            return overlay_src_index3; 
        }
        set { 
            overlay_src_index3 = value; 
        }
    }

    /// <summary>
    /// Overlay indexes 4-6 come from XML IDs 226-228.
    /// </summary>
    public int OverlaySrcIndex4
    {
        get
        {
            return overlay_src_index4;
        }
        set
        {
            overlay_src_index4 = value;
        }
    }
    public int OverlaySrcIndex5
    {
        get
        {
            return overlay_src_index5;
        }
        set
        {
            overlay_src_index5 = value;
        }
    }
    public int OverlaySrcIndex6
    {
        get
        {
            return overlay_src_index6;
        }
        set
        {
            overlay_src_index6 = value;
        }
    }
    /// <summary>
    /// Key 4 cut source from XML ID 217, 0 after Reset.
    /// </summary>
    public int Key4CutSrc
    {
        get
        {
            return key4_cut_src;
        }
        set
        {
            key4_cut_src = value;
        }
    }
    /// <summary>
    /// Key 4 fill source from XML ID 218. It is 1, not 0, at construction and after Reset.
    /// </summary>
    public int Key4FillSrc
    {
        get
        {
            return key4_fill_src;
        }
        set
        {
            key4_fill_src = value;
        }
    }
    /// <summary>
    /// Key 4 on-air value from XML ID 219. Reset leaves it as it is.
    /// </summary>
    public int Key4OnAir
    {
        get
        {
            return key4_on_air;
        }
        set
        {
            key4_on_air = value;
        }
    }

    /// <summary>
    /// Overlay durations 1-3 come from XML IDs 51-53.
    /// </summary>
    public int OverlayDuration1
    {
        get { 
            return overlay_duration1; 
        }
        set { 
            overlay_duration1 = value; 
        }
    }

    public int OverlayDuration2
    {
        get { 
            return overlay_duration2; 
        }
        set { 
            overlay_duration2 = value; 
        }
    }

    public int OverlayDuration3
    {
        get { 
            return overlay_duration3; 
        }
        set { 
            overlay_duration3 = value; 
        }
    }

    /// <summary>
    /// Overlay durations 4-6 come from XML IDs 220-222.
    /// </summary>
    public int OverlayDuration4
    {
        get
        {
            return overlay_duration4;
        }
        set
        {
            overlay_duration4 = value;
        }
    }

    public int OverlayDuration5
    {
        get
        {
            return overlay_duration5;
        }
        set
        {
            overlay_duration5 = value;
        }
    }
    public int OverlayDuration6
    {
        get
        {
            return overlay_duration6;
        }
        set
        {
            overlay_duration6 = value;
        }
    }

    /// <summary>
    /// The allowed flags start true. XML IDs 71-73 make them false for any text other than exactly
    /// "1".
    /// </summary>
    public bool KeyAllowed1
    {
        get { 
            return key_allowed_1; 
        }
        set { 
            key_allowed_1 = value; 
        }
    }
    public bool KeyAllowed2
    {
        get { 
            return key_allowed_2; 
        }
        set { 
            key_allowed_2 = value; 
        }
    }
    public bool KeyAllowed3
    {
        get { 
            return key_allowed_3; 
        }
        set { 
            key_allowed_3 = value; 
        }
    }
    /// <summary>
    /// Media clip playback file load status.
    /// </summary>
    public int IsPlaying
    {
        // XML ID 43 sets this, and Reset zeroes it.
        get { 
            return is_playing; 
        }
        set { 
            is_playing = value; 
        }
    }
    /// <summary>
    /// ME 1 Media clip playback file load status.
    /// </summary>
    public int IsPlaying2
    {
        // No XML ID sets this, so after loading from XML it holds 0 unless a caller sets it.
        get { 
            return is_playing2; 
        }
        set { 
            is_playing2 = value; 
        }
    }
    /// <summary>
    /// Transition busy status.
    /// </summary>
    public int TransitionStarted
    {
        // XML ID 57 sets this, and Reset zeroes it.
        get { 
            return transition_started; 
        }
        set { 
            transition_started = value; 
        }
    }
    /// <summary>
    /// Fade to black status.
    /// </summary>
    public int FadeToBlack
    {
        // XML ID 403 sets this, and Reset zeroes it.
        get { 
            return fade_to_black; 
        }
        set { 
            fade_to_black = value; 
        }
    }
    /// <summary>
    /// Current transition effect index.
    /// </summary>
    public int CurEffectIndex
    {
        // XML ID 55 sets this, and Reset zeroes it.
        get { 
            return cur_effect_index; 
        }
        set { 
            cur_effect_index = value; 
        }
    }
    /// <summary>
    /// Current transition effect button image path.
    /// </summary>
    public String CurEffectBtnImg
    {
        // XML ID 56 sets this. Reset and SetCurEffectBtnImg also write it.
        get { 
            return cur_effect_btn_img; 
        }
        set { 
            cur_effect_btn_img = value; 
        }
    }

    /// <summary>
    /// Current flex button image path.
    /// </summary>
    public String CurEffectBtnFlexImg
    {
        // XML ID 66 sets this. Reset does not clear it.
        get
        {
            return cur_effect_btn_flex_img;
        }
        set
        {
            cur_effect_btn_flex_img = value;
        }
    }

    /// <summary>
    /// Current key priority
    /// </summary>
     
    public String KeyPriority{
        // XML ID 399 replaces the text unchanged, and Reset restores "123456".
        get
        {
            return key_priority;
        }
        set
        {
            key_priority = value;
        }
     }

    /// <summary>
    /// XML ID 400 replaces the text unchanged, and Reset restores "123456".
    /// </summary>
    public String KeyPriorityME1
    {
         get
        {
            return key_priority_me1;
        }
        set
        {
            key_priority_me1 = value;
        }
     }
   
    /// <summary>
    /// DVE 1 border width from XML ID 85, 0 after Reset.
    /// </summary>
    public double Dve1BorderWidth
    {
        get
        {
            return dve1_border_width;
        }
        set
        {
            dve1_border_width = value;
        }
    }
    /// <summary>
    /// Current dve1 width
    /// </summary>
    public double Dve1Width
    {
        // XML ID 86 sets this, and Reset returns it to 720.
        get { 
            return dve1_width; 
        }
        set { 
            dve1_width = value; 
        }
    }
    /// <summary>
    /// Current dve1 height
    /// </summary>
    public double Dve1Height
    {
        // XML ID 87 sets this. Reset makes it 288 or 243 depending on the standard passed in.
        get { 
            return dve1_height;
        }
        set {
            dve1_height = value; 
        }
    }

    /// <summary>
    /// DVE 2 size uses XML IDs 88-90, with the same Reset rules as DVE 1.
    /// </summary>
    public double Dve2BorderWidth
    {
        get
        {
            return dve2_border_width;
        }
        set
        {
            dve2_border_width = value;
        }
    }
    /// <summary>
    /// Current dve2 width
    /// </summary>
    public double Dve2Width
    {
        get { 
            return dve2_width; 
        }
        set { 
            dve2_width = value;
        }
    }
    /// <summary>
    /// Current dve2 height
    /// </summary>
    public double Dve2Height
    {
        get { 
            return dve2_height; 
        }
        set { 
            dve2_height = value; 
        }
    }

    /// <summary>
    /// DVE 3 size uses XML IDs 91-93.
    /// </summary>
    public double Dve3BorderWidth
    {
        get
        {
            return dve3_border_width;
        }
        set
        {
            dve3_border_width = value;
        }
    }
    /// <summary>
    /// Current dve3 width
    /// </summary>
    public double Dve3Width
    {
        get { 
            return dve3_width; 
        }
        set { 
            dve3_width = value; 
        }
    }
    /// <summary>
    /// Current dve3 height
    /// </summary>
    public double Dve3Height
    {
        get { 
            return dve3_height; 
        }
        set { 
            dve3_height = value;
        }
    }

    /// <summary>
    /// DVE 4 size uses XML IDs 238-240.
    /// </summary>
    public double Dve4BorderWidth
    {
        get
        {
            return dve4_border_width;
        }
        set
        {
            dve4_border_width = value;
        }
    }
    /// <summary>
    /// Current dve4 width
    /// </summary>
    public double Dve4Width
    {
        get
        {
            return dve4_width;
        }
        set
        {
            dve4_width = value;
        }
    }
    /// <summary>
    /// Current dve4 height
    /// </summary>
    public double Dve4Height
    {
        get
        {
            return dve4_height;
        }
        set
        {
            dve4_height = value;
        }
    }

    /// <summary>
    /// DVE 5 size uses XML IDs 241-243.
    /// </summary>
    public double Dve5BorderWidth
    {
        get
        {
            return dve5_border_width;
        }
        set
        {
            dve5_border_width = value;
        }
    }
    /// <summary>
    /// Current dve5 width
    /// </summary>
    public double Dve5Width
    {
        get
        {
            return dve5_width;
        }
        set
        {
            dve5_width = value;
        }
    }
    /// <summary>
    /// Current dve5 height
    /// </summary>
    public double Dve5Height
    {
        get
        {
            return dve5_height;
        }
        set
        {
            dve5_height = value;
        }
    }

    /// <summary>
    /// DVE 6 size uses XML IDs 244-246.
    /// </summary>
    public double Dve6BorderWidth
    {
        get
        {
            return dve6_border_width;
        }
        set
        {
            dve6_border_width = value;
        }
    }
    /// <summary>
    /// Current dve6 width
    /// </summary>
    public double Dve6Width
    {
        get
        {
            return dve6_width;
        }
        set
        {
            dve6_width = value;
        }
    }
    /// <summary>
    /// Current dve6 height
    /// </summary>
    public double Dve6Height
    {
        get
        {
            return dve6_height;
        }
        set
        {
            dve6_height = value;
        }
    }

    /// <summary>
    /// Current DVE1 left cropping ratio
    /// </summary>
    public double Dve1CropLeft
    {
        // DVE 1 crops come from XML IDs 94-97. No code here limits the values or checks that left
        // plus right stays within any bound.
        get { 
            return dve1_crop_left; 
        }
        set { 
            dve1_crop_left = value;
        }
    }
    /// <summary>
    /// Current DVE1 right cropping ratio
    /// </summary>
    public double Dve1CropRight
    {
        get{
            return dve1_crop_right; 
        }
        set { 
            dve1_crop_right = value; 
        }
    }
    /// <summary>
    /// Current DVE1 top cropping ratio
    /// </summary>
    public double Dve1CropTop
    {
        get {
            return dve1_crop_top;
        }
        set {
            dve1_crop_top = value; 
        }
    }
    /// <summary>
    /// Current DVE1 bottom cropping ratio
    /// </summary>
    public double Dve1CropBottom
    {
        get {
            return dve1_crop_bottom; 
        }
        set {
            dve1_crop_bottom = value;
        }
    }
    /// <summary>
    /// Current DVE2 left cropping ratio
    /// </summary>
    public double Dve2CropLeft
    {
        // DVE 2 crops come from XML IDs 98-101.
        get {
            return dve2_crop_left; 
        }
        set { 
            dve2_crop_left = value;
        }
    }
    /// <summary>
    /// Current DVE2 right cropping ratio
    /// </summary>
    public double Dve2CropRight
    {
        get {
            return dve2_crop_right; 
        }
        set {
            dve2_crop_right = value; 
        }
    }
    /// <summary>
    /// Current DVE2 top cropping ratio
    /// </summary>
    public double Dve2CropTop
    {
        get {
            return dve2_crop_top; 
        }
        set { 
            dve2_crop_top = value;
        }
    }
    /// <summary>
    /// Current DVE2 bottom cropping ratio
    /// </summary>
    public double Dve2CropBottom
    {
        get {
            return dve2_crop_bottom;
        }
        set {
            dve2_crop_bottom = value; 
        }
    }
    /// <summary>
    /// Current DVE3 left cropping ratio
    /// </summary>
    public double Dve3CropLeft
    {
        // DVE 3 crops come from XML IDs 102-105.
        get {
            return dve3_crop_left; 
        }
        set {
            dve3_crop_left = value;
        }
    }
    /// <summary>
    /// Current DVE3 right cropping ratio
    /// </summary>
    public double Dve3CropRight
    {
        get {
            return dve3_crop_right; 
        }
        set { 
            dve3_crop_right = value; 
        }
    }
    /// <summary>
    /// Current DVE3 top cropping ratio
    /// </summary>
    public double Dve3CropTop
    {
        get{
            return dve3_crop_top; 
        }
        set { 
            dve3_crop_top = value;
        }
    }
    /// <summary>
    /// Current DVE3 bottom cropping ratio
    /// </summary>
    public double Dve3CropBottom
    {
        get { 
            return dve3_crop_bottom; 
        }
        set {
            dve3_crop_bottom = value; 
        }
    }
    /// <summary>
    /// DVE 4 crops come from XML IDs 247-250.
    /// </summary>
    public double Dve4CropLeft
    {
        get
        {
            return dve4_crop_left;
        }
        set
        {
            dve4_crop_left = value;
        }
    }
    public double Dve4CropRight
    {
        get
        {
            return dve4_crop_right;
        }
        set
        {
            dve4_crop_right = value;
        }
    }
    /// <summary>
    /// Current DVE4 top cropping ratio
    /// </summary>
    public double Dve4CropTop
    {
        get
        {
            return dve4_crop_top;
        }
        set
        {
            dve4_crop_top = value;
        }
    }
    /// <summary>
    /// Current DVE4 bottom cropping ratio
    /// </summary>
    public double Dve4CropBottom
    {
        get
        {
            return dve4_crop_bottom;
        }
        set
        {
            dve4_crop_bottom = value;
        }
    }
    /// <summary>
    /// DVE 5 crops come from XML IDs 251-254.
    /// </summary>
    public double Dve5CropLeft
    {
        get
        {
            return dve5_crop_left;
        }
        set
        {
            dve5_crop_left = value;
        }
    }
    public double Dve5CropRight
    {
        get
        {
            return dve5_crop_right;
        }
        set
        {
            dve5_crop_right = value;
        }
    }
    /// <summary>
    /// Current DVE5 top cropping ratio
    /// </summary>
    public double Dve5CropTop
    {
        get
        {
            return dve5_crop_top;
        }
        set
        {
            dve5_crop_top = value;
        }
    }
    /// <summary>
    /// Current DVE5 bottom cropping ratio
    /// </summary>
    public double Dve5CropBottom
    {
        get
        {
            return dve5_crop_bottom;
        }
        set
        {
            dve5_crop_bottom = value;
        }
    }
    /// <summary>
    /// DVE 6 crops come from XML IDs 255-258.
    /// </summary>
    public double Dve6CropLeft
    {
        get
        {
            return dve6_crop_left;
        }
        set
        {
            dve6_crop_left = value;
        }
    }
    public double Dve6CropRight
    {
        get
        {
            return dve6_crop_right;
        }
        set
        {
            dve6_crop_right = value;
        }
    }
    /// <summary>
    /// Current DVE6 top cropping ratio
    /// </summary>
    public double Dve6CropTop
    {
        get
        {
            return dve6_crop_top;
        }
        set
        {
            dve6_crop_top = value;
        }
    }
    /// <summary>
    /// Current DVE6 bottom cropping ratio
    /// </summary>
    public double Dve6CropBottom
    {
        get
        {
            return dve6_crop_bottom;
        }
        set
        {
            dve6_crop_bottom = value;
        }
    }

    /// <summary>
    /// Current transition key softness
    /// </summary>
    public double TransitionSoftness
    {
        // Main-bank softness from XML ID 115, 0 after Reset.
        get { 
            return transition_softness; 
        }
        set { 
            transition_softness = value; 
        }
    }

    /// <summary>
    /// ME 1 softness from XML ID 401, 0 after Reset.
    /// </summary>
    public double TransitionSoftnessME1
    {
        get
        {
            return transition_softness_me1;
        }
        set
        {
            transition_softness_me1 = value;
        }
    }

    /// <summary>
    /// One border type for all DVEs, from XML ID 144. It starts at 1 and Reset restores 1.
    /// </summary>
    public double DveBorderType
    {
        get
        {
            return dve_border_type;
        }
        set
        {
            dve_border_type = value;
        }
    }
    /// <summary>
    /// DVE 1-3 border colors come from XML IDs 106-114. Each triple starts at 0,0,255 and is
    /// restored by Reset.
    /// </summary>
    public double Dve1BorderR
    {
        get
        {
            return dve1_border_r;
        }
        set
        {
            dve1_border_r = value;
        }
    }
    public double Dve1BorderG
    {
        get
        {
            return dve1_border_g;
        }
        set
        {
            dve1_border_g = value;
        }
    }
    public double Dve1BorderB
    {
        get
        {
            return dve1_border_b;
        }
        set
        {
            dve1_border_b = value;
        }
    }
    public double Dve2BorderR
    {
        get
        {
            return dve2_border_r;
        }
        set
        {
            dve2_border_r = value;
        }
    }
    public double Dve2BorderG
    {
        get
        {
            return dve2_border_g;
        }
        set
        {
            dve2_border_g = value;
        }
    }
    public double Dve2BorderB
    {
        get
        {
            return dve2_border_b;
        }
        set
        {
            dve2_border_b = value;
        }
    }
    public double Dve3BorderR
    {
        get
        {
            return dve3_border_r;
        }
        set
        {
            dve3_border_r = value;
        }
    }
    public double Dve3BorderG
    {
        get
        {
            return dve3_border_g;
        }
        set
        {
            dve3_border_g = value;
        }
    }
    public double Dve3BorderB
    {
        get
        {
            return dve3_border_b;
        }
        set
        {
            dve3_border_b = value;
        }
    }
    /// <summary>
    /// DVE 4-6 border colors come from XML IDs 259-267.
    /// </summary>
    public double Dve4BorderR
    {
        get
        {
            return dve4_border_r;
        }
        set
        {
            dve4_border_r = value;
        }
    }
    public double Dve4BorderG
    {
        get
        {
            return dve4_border_g;
        }
        set
        {
            dve4_border_g = value;
        }
    }
    public double Dve4BorderB
    {
        get
        {
            return dve4_border_b;
        }
        set
        {
            dve4_border_b = value;
        }
    }
    public double Dve5BorderR
    {
        get
        {
            return dve5_border_r;
        }
        set
        {
            dve5_border_r = value;
        }
    }
    public double Dve5BorderG
    {
        get
        {
            return dve5_border_g;
        }
        set
        {
            dve5_border_g = value;
        }
    }
    public double Dve5BorderB
    {
        get
        {
            return dve5_border_b;
        }
        set
        {
            dve5_border_b = value;
        }
    }
    public double Dve6BorderR
    {
        get
        {
            return dve6_border_r;
        }
        set
        {
            dve6_border_r = value;
        }
    }
    public double Dve6BorderG
    {
        get
        {
            return dve6_border_g;
        }
        set
        {
            dve6_border_g = value;
        }
    }
    public double Dve6BorderB
    {
        get
        {
            return dve6_border_b;
        }
        set
        {
            dve6_border_b = value;
        }
    }
    /// <summary>
    /// The 3D flags for DVE 1-3 come from XML IDs 141-143 and are cleared by Reset.
    /// </summary>
    public bool Dve13DOn
    {
        get
        {
            return dve1_3d_on;
        }
        set
        {
            dve1_3d_on = value;
        }
    }
    public bool Dve23DOn
    {
        get
        {
            return dve2_3d_on;
        }
        set
        {
            dve2_3d_on = value;
        }
    }
    public bool Dve33DOn
    {
        get
        {
            return dve3_3d_on;
        }
        set
        {
            dve3_3d_on = value;
        }
    }
    /// <summary>
    /// Rotations come from XML IDs 132-140 and are zeroed by Reset.
    /// </summary>
    public double Dve1RotationX
    {
        get
        {
            return dve1_rotation_x;
        }
        set
        {
            dve1_rotation_x = value;
        }
    }
    public double Dve1RotationY
    {
        get
        {
            return dve1_rotation_y;
        }
        set
        {
            dve1_rotation_y = value;
        }
    }
    public double Dve1RotationZ
    {
        get
        {
            return dve1_rotation_z;
        }
        set
        {
            dve1_rotation_z = value;
        }
    }
    public double Dve2RotationX
    {
        get
        {
            return dve2_rotation_x;
        }
        set
        {
            dve2_rotation_x = value;
        }
    }
    public double Dve2RotationY
    {
        get
        {
            return dve2_rotation_y;
        }
        set
        {
            dve2_rotation_y = value;
        }
    }
    public double Dve2RotationZ
    {
        get
        {
            return dve2_rotation_z;
        }
        set
        {
            dve2_rotation_z = value;
        }
    }
    public double Dve3RotationX
    {
        get
        {
            return dve3_rotation_x;
        }
        set
        {
            dve3_rotation_x = value;
        }
    }
    public double Dve3RotationY
    {
        get
        {
            return dve3_rotation_y;
        }
        set
        {
            dve3_rotation_y = value;
        }
    }
    public double Dve3RotationZ
    {
        get
        {
            return dve3_rotation_z;
        }
        set
        {
            dve3_rotation_z = value;
        }
    }
    
    /// <summary>
    /// Current transition rate
    /// </summary>
    public double CurTransRate
    {
        // XML ID 116 sets this. Reset sets 25 for PAL, VS_720P_50 and VS_1080I_50 and 30
        // otherwise.
        get { 
            return cur_trans_rate; 
        }
        set { 
            cur_trans_rate = value; 
        }
    }
    /// <summary>
    /// XML ID 341 sets this, and Reset chooses 25 or 30 the same way as for the main bank.
    /// </summary>
    public double CurTransRateME1
    {
        get 
        { 
            return cur_trans_rate_me1;
        }
        set { 
            cur_trans_rate_me1 = value; 
        }
    }
    /// <summary>
    /// Current FTB rate
    /// </summary>
    public double CurFTBRate
    {
        // XML ID 405 sets this. Reset does not assign it.
        get { 
            return cur_ftb_rate; 
        }
        set { 
            cur_ftb_rate = value; 
        }
    }
    /// <summary>
    /// XML ID 406 sets this. Reset does not assign it.
    /// </summary>
    public double CurFTBRateME1
    {
        get
        {
            return cur_ftb_rate_me1;
        }
        set
        {
            cur_ftb_rate_me1 = value;
        }
    }

    /// <summary>
    /// Key 1-3 transition rates come from XML IDs 117-119 and start at 1.
    /// </summary>
    public double Key1TransRate
    {
        get { 
            return key1_trans_rate; 
        }
        set { 
            key1_trans_rate = value; 
        }
    }
    public double Key2TransRate
    {
        get { 
            return key2_trans_rate; 
        }
        set { 
            key2_trans_rate = value; 
        }
    }
    public double Key3TransRate
    {
        get { 
            return key3_trans_rate; 
        }
        set { 
            key3_trans_rate = value; 
        }
    }
    /// <summary>
    /// Key 4-6 transition rates come from XML IDs 268-270.
    /// </summary>
    public double Key4TransRate
    {
        get
        {
            return key4_trans_rate;
        }
        set
        {
            key4_trans_rate = value;
        }
    }
    public double Key5TransRate
    {
        get
        {
            return key5_trans_rate;
        }
        set
        {
            key5_trans_rate = value;
        }
    }
    public double Key6TransRate
    {
        get
        {
            return key6_trans_rate;
        }
        set
        {
            key6_trans_rate = value;
        }
    }

    /// <summary>
    /// Main-bank aspect from XML ID 120, 1 after Reset.
    /// </summary>
    public double TransitionAspect
    {
        get { 
            return transition_aspect; 
        }
        set { 
            transition_aspect = value; 
        }
    }

    /// <summary>
    /// ME 1 aspect from XML ID 402, 1 after Reset.
    /// </summary>
    public double TransitionAspectME1
    {
        get
        {
            return transition_aspect_me1;
        }
        set
        {
            transition_aspect_me1 = value;
        }
    }
    /// <summary>
    /// 1:control clip playback based on transition effect duration, 0:independently
    /// </summary>
    public int ClipMode
    {
        // XML ID 121 sets this, and Reset restores 1. Values other than 0 and 1 are stored
        // unchanged.
        get { 
            return clip_mode; 
        }
        set { 
            clip_mode = value; 
        }
    }
    /// <summary>
    /// True:dve1 is active
    /// </summary>
    public bool Dve1On
    {
        // DVE 1-3 on flags come from XML IDs 82-84 and are cleared by Reset.
        get { 
            return dve1_on; 
        }
        set { 
            dve1_on = value; 
        }
    }
    /// <summary>
    /// True:dve2 is active
    /// </summary>
    public bool Dve2On
    {
        get { 
            return dve2_on;
        }
        set { 
            dve2_on = value; 
        }
    }
    /// <summary>
    /// True:dve3 is active
    /// </summary>
    public bool Dve3On
    {
        get { 
            return dve3_on; 
        }
        set { 
            dve3_on = value; 
        }
    }
    /// <summary>
    /// DVE 4-6 on flags come from XML IDs 235-237.
    /// </summary>
    public bool Dve4On
    {
        get
        {
            return dve4_on;
        }
        set
        {
            dve4_on = value;
        }
    }
    public bool Dve5On
    {
        get
        {
            return dve5_on;
        }
        set
        {
            dve5_on = value;
        }
    }
    public bool Dve6On
    {
        get
        {
            return dve6_on;
        }
        set
        {
            dve6_on = value;
        }
    }
    
    /// <summary>
    /// Current X position of key1
    /// </summary>
    public double KeyPosX1
    {
        // Backed by a public field. XML ID 74 sets it, and Reset zeroes it.
        get { 
            return key_pos_x1; 
        }
        set { 
            key_pos_x1 = value; 
        }
    }
    /// <summary>
    /// Current Y position of key1
    /// </summary>
    public double KeyPosY1
    {
        get { 
            return key_pos_y1; 
        }
        set { 
            key_pos_y1 = value; 
        }
    }
    /// <summary>
    /// Current X position of key2
    /// </summary>
    public double KeyPosX2
    {
        get { 
            return key_pos_x2; 
        }
        set { 
            key_pos_x2 = value;
        }
    }
    /// <summary>
    /// Current Y position of key2
    /// </summary>
    public double KeyPosY2
    {
        get { 
            return key_pos_y2; 
        }
        set { 
            key_pos_y2 = value; 
        }
    }
    /// <summary>
    /// Current X position of key3
    /// </summary>
    public double KeyPosX3
    {
        get { 
            return key_pos_x3; 
        }
        set { 
            key_pos_x3 = value; 
        }
    }
    /// <summary>
    /// Current Y position of key3
    /// </summary>
    public double KeyPosY3
    {
        get { 
            return key_pos_y3; 
        }
        set { 
            key_pos_y3 = value; 
        }
    }
    /// <summary>
    /// Key 4-6 positions come from XML IDs 229-234, x before y for each key.
    /// </summary>
    public double KeyPosX4
    {
        get
        {
            return key_pos_x4;
        }
        set
        {
            key_pos_x4 = value;
        }
    }
    public double KeyPosY4
    {
        get
        {
            return key_pos_y4;
        }
        set
        {
            key_pos_y4 = value;
        }
    }

    public double KeyPosX5
    {
        get
        {
            return key_pos_x5;
        }
        set
        {
            key_pos_x5 = value;
        }
    }
    public double KeyPosY5
    {
        get
        {
            return key_pos_y5;
        }
        set
        {
            key_pos_y5 = value;
        }
    }
    public double KeyPosX6
    {
        get
        {
            return key_pos_x6;
        }
        set
        {
            key_pos_x6 = value;
        }
    }
    public double KeyPosY6
    {
        get
        {
            return key_pos_y6;
        }
        set
        {
            key_pos_y6 = value;
        }
    }

    /// <summary>
    /// Transition position from XML IDs 80 and 81, 0 after Reset.
    /// </summary>
    public double TransPosX
    {
        get 
        { 
            return trans_pos_x; 
        }
        set
        { 
            trans_pos_x = value;
        }
    }
    public double TransPosY
    {
        get
        { 
            return trans_pos_y; 
        }
        set
        { 
            trans_pos_y = value; 
        }
    }
    /// <summary>
    /// True:background is visible
    /// </summary>
    public bool BackgroundOn
    {
        // XML ID 59 sets this by exact "1" comparison. Reset returns it to true.
        get { 
            return background_on; 
        }
        set { 
            background_on = value; 
        }
    }
    /// <summary>
    /// True:key1 on air
    /// </summary>
    public bool BackgroundKey1
    {
        // Background keys 1-3 come from XML IDs 62-64 and are cleared by Reset.
        get { 
            return background_key1; 
        }
        set { 
            background_key1 = value; 
        }
    }
    /// <summary>
    /// True:key2 on air
    /// </summary>
    public bool BackgroundKey2
    {
        get { 
            return background_key2; 
        }
        set { 
            background_key2 = value; 
        }
    }
    /// <summary>
    /// True:key3 on air
    /// </summary>
    public bool BackgroundKey3
    {
        get { 
            return background_key3; 
        }
        set { 
            background_key3 = value; 
        }
    }
    /// <summary>
    /// Background keys 4-6 come from XML IDs 332-334.
    /// </summary>
    public bool BackgroundKey4
    {
        get
        {
            return background_key4;
        }
        set
        {
            background_key4 = value;
        }
    }
    public bool BackgroundKey5
    {
        get
        {
            return background_key5;
        }
        set
        {
            background_key5 = value;
        }
    }
    public bool BackgroundKey6
    {
        get
        {
            return background_key6;
        }
        set
        {
            background_key6 = value;
        }
    }
    /// <summary>
    /// XML ID 60 sets this, and Reset clears it.
    /// </summary>
    public bool MixOn
    {
        get
        {
            return mix_on;
        }
        set
        {
            mix_on = value;
        }
    }
    /// <summary>
    /// XML ID 65 sets this, and Reset zeroes it.
    /// </summary>
    public int PreviewOn
    {
        get
        {
            return preview_on;
        }
        set
        {
            preview_on = value;
        }
    }
    ////////////////////////////////////////
    // ME1 ITEMS
    //////////
    public int PreviewSourceME1
    {
        // XML ID 314 sets this, and Reset returns it to 2.
        get
        {
            return preview_src_me1;
        }
        set {
            preview_src_me1 = value;
        }
    }
    /// <summary>
    /// XML ID 313 sets this, and Reset returns it to 1.
    /// </summary>
    public int ProgramSourceME1
    {
        get
        {
            return program_src_me1;
        }
        set
        {
            program_src_me1 = value;
        }
    }
    
    /// <summary>
    /// True:background is visible
    /// </summary>
    public bool BackgroundOnME1
    {
        // XML ID 315 sets this through int.Parse. Reset returns it to true.
        get
        {
            return background_on_me1;
        }
        set
        {
            background_on_me1 = value;
        }
    }

    /// <summary>
    /// XML ID 319 sets this, and Reset clears it.
    /// </summary>
    public bool MixOnME1
    {
        get
        {
            return mix_on_me1;
        }
        set
        {
            mix_on_me1 = value;
        }
    }
   
    /// <summary>
    /// True:key1 on air
    /// </summary>
    public bool BackgroundKey1ME1
    {
        // ME 1 background keys 1-3 come from XML IDs 316-318.
        get
        {
            return background_key1_me1;
        }
        set
        {
            background_key1_me1 = value;
        }
    }
     /// <summary>
     /// True:key2 on air
     /// </summary>
    public bool BackgroundKey2ME1
    {
        get
        {
            return background_key2_me1;
        }
        set
        {
            background_key2_me1 = value;
        }
    }
    /// <summary>
    /// True:key3 on air
    /// </summary>
    public bool BackgroundKey3ME1
    {
        get
        {
            return background_key3_me1;
        }
        set
        {
            background_key3_me1 = value;
        }
    }
    /// <summary>
    /// ME 1 background keys 4-6 come from XML IDs 329-331.
    /// </summary>
    public bool BackgroundKey4ME1
    {
        get
        {
            return background_key4_me1;
        }
        set
        {
            background_key4_me1 = value;
        }
    }
    public bool BackgroundKey5ME1
    {
        get
        {
            return background_key5_me1;
        }
        set
        {
            background_key5_me1 = value;
        }
    }
    public bool BackgroundKey6ME1
    {
        get
        {
            return background_key6_me1;
        }
        set
        {
            background_key6_me1 = value;
        }
    }
    /// <summary>
    /// XML ID 378 sets this, and Reset clears it.
    /// </summary>
    public bool ME2PreviewLink
    {
        get { return me2_preview_link; }
        set { me2_preview_link = value; }
    }

    /// <summary>
    /// XML ID 379 sets this, and Reset clears it.
    /// </summary>
    public bool ME2ProgramLink
    {
        get { return me2_program_link; }
        set { me2_program_link = value; }
    }

    /// <summary>
    /// XML ID 380 sets this. It is the one link that starts true and returns to true on Reset.
    /// </summary>
    public bool BgrLink
    {
        get { return bgr_link; }
        set { bgr_link = value; }
    }

    /// <summary>
    /// Key links 1-6 come from XML IDs 381-386 and are cleared by Reset.
    /// </summary>
    public bool Key1Link
    {
        get { return key1_link; }
        set { key1_link = value; }
    }

    public bool Key2Link
    {
        get { return key2_link; }
        set { key2_link = value; }
    }

    public bool Key3Link
    {
        get { return key3_link; }
        set { key3_link = value; }
    }

    public bool Key4Link
    {
        get { return key4_link; }
        set { key4_link = value; }
    }

    public bool Key5Link
    {
        get { return key5_link; }
        set { key5_link = value; }
    }

    public bool Key6Link
    {
        get { return key6_link; }
        set { key6_link = value; }
    }
    /// <summary>
    /// Transition busy status.
    /// </summary>
    public int TransitionRunningME1
    {
        // XML ID 320 sets this. The main bank has no running counterpart.
        get
        {
            return transition_running_me1;
        }
        set
        {
            transition_running_me1 = value;
        }
    }
    /// <summary>
    /// Current transition pattern index
    /// </summary>
    public String WipePatternME1
    {
        // XML ID 321 sets this as raw text, and Reset returns it to "0".
        get
        {
            return wipe_pattern_me1;
        }
        set
        {
            wipe_pattern_me1 = value;
        }
    }
    /// <summary>
    /// Transition busy status.
    /// </summary>
    public int TransitionStartedME1
    {
        // XML ID 322 sets this, and Reset zeroes it.
        get
        {
            return transition_started_me1;
        }
        set
        {
            transition_started_me1 = value;
        }
    }
    /// <summary>
    /// Fade to black status.
    /// </summary>
    public int FadeToBlackME1
    {
        // XML ID 404 sets this, and Reset zeroes it.
        get
        {
            return fade_to_black_me1;
        }
        set
        {
            fade_to_black_me1 = value;
        }
    }
    /// <summary>
    /// ME 1 overlay sources 1-6 come from XML IDs 323-328.
    /// </summary>
    public int OverlaySrc1ME1
    {
        get
        {
            return overlay_src1_me1;
        }
        set
        {
            overlay_src1_me1 = value;
        }
    }
    public int OverlaySrc2ME1
    {
        get
        {
            return overlay_src2_me1;
        }
        set
        {
            overlay_src2_me1 = value;
        }
    }
    public int OverlaySrc3ME1
    {
        get
        {
            return overlay_src3_me1;
        }
        set
        {
            overlay_src3_me1 = value;
        }
    }
    public int OverlaySrc4ME1
    {
        get
        {
            return overlay_src4_me1;
        }
        set
        {
            overlay_src4_me1 = value;
        }
    }
    public int OverlaySrc5ME1
    {
        get
        {
            return overlay_src5_me1;
        }
        set
        {
            overlay_src5_me1 = value;
        }
    }
    public int OverlaySrc6ME1
    {
        get
        {
            return overlay_src6_me1;
        }
        set
        {
            overlay_src6_me1 = value;
        }
    }
    /// <summary>
    /// ME 1 program flags for keys 4-6 come from XML IDs 335-337 by exact "1" comparison.
    /// </summary>
    public bool Key4ProgramME1
    {
        get
        {
            return key4_program_me1;
        }
        set
        {
            key4_program_me1 = value;
        }
    }
    public bool Key5ProgramME1
    {
        get
        {
            return key5_program_me1;
        }
        set
        {
            key5_program_me1 = value;
        }
    }
    public bool Key6ProgramME1
    {
        get
        {
            return key6_program_me1;
        }
        set
        {
            key6_program_me1 = value;
        }
    }
    /// <summary>
    /// Current transition effect index.
    /// </summary>
    public int CurEffectIndexME1
    {
        // XML ID 338 sets this, and Reset zeroes it.
        get
        {
            return cur_effect_index_me1;
        }
        set
        {
            cur_effect_index_me1 = value;
        }
    }
    /// <summary>
    /// Current transition effect button image path.
    /// </summary>
    public String CurEffectBtnImgME1
    {
        // XML ID 339 sets this. SetCurEffectBtnImgME1 and Reset also write it.
        get
        {
            return cur_effect_btn_img_me1;
        }
        set
        {
            cur_effect_btn_img_me1 = value;
        }
    }
    /// <summary>
    /// XML ID 340 sets this. Reset does not clear it.
    /// </summary>
    public String CurEffectBtnFlexImgME1
    {
        get
        {
            return cur_effect_btn_flex_img_me1;
        }
        set
        {
            cur_effect_btn_flex_img_me1 = value;
        }
    }

    /// <summary>
    /// Display 1 writes the main-bank flag and display 2 the ME 1 flag. Any other display number is
    /// ignored without error.
    /// </summary>
    public void SetReverseOn(int display, bool reverse)
    {
        switch (display)
        {
            case 1:
                wipe_reverse = reverse;
                break;
            case 2:
                wipe_reverse_me1 = reverse;
                break;
        }
    }

    /// <summary>
    /// Any display other than 1 or 2 reads as false, so an unknown display looks like "not
    /// reversed".
    /// </summary>
    public bool GetReverseOn(int display)
    {
        bool ret=false;
        switch (display)
        {
            case 1:
                ret = wipe_reverse;
                break;
            case 2:
                ret = wipe_reverse_me1;
                break;
        }
        return ret;
    }
}
