/// <summary>
/// Declares only enums, with no logic. Every member has an explicit number, so reordering members
/// changes nothing. State stores a VideoStandards value, and its Reset compares the standard it is
/// given to PAL, VS_720P_50 and VS_1080I_50 to choose rate 25 over 30 and height 288 over 243.
/// Reset also casts LayoutSource.Layout_2 and Layout_1 to 2 and 1 for the preview and program
/// sources. Several enums skip numbers or reuse a member name with a different value, so convert
/// through the right enum and not by assuming a run.
/// </summary>
public enum VideoStandards {
    NTSC = 1,
    PAL = 2,
    VS_1080I_50 = 3,
    VS_720P_50 = 4,
    VS_1080I_30 = 5,
    VS_720P_60 = 6
}

/// <summary>
/// Two-value type whose numbering starts at 1, so default(KeyType), which is 0, is not one of its
/// named members.
/// </summary>
public enum KeyType {
    Key = 1,
    Matte = 2
}

/// <summary>
/// Numbering skips 6 and 7, so a cast from int can yield unnamed values in that gap.
/// </summary>
public enum FileType {
    Preset = 1,
    Macro = 2,
    Layout = 3,
    FTBConfig = 4,
    UserConfig = 5,
    ImageStore = 8,
    MediaStore = 9,
    GraphicStore = 10,
    Image = 11,
    Movie = 12,
    Sound = 13,
    Graphic = 14,
    Playlist = 15,
    Shortcut = 16
}

/// <summary>
/// Operation numbers 1 to 6 with no gaps.
/// </summary>
public enum FileOperation {
    Load = 1,
    Save = 2,
    Add = 3,
    Remove = 4,
    Set = 5,
    Update = 6
}

/// <summary>
/// Preset kinds 1 to 4. PresetOperation below has its own, separate numbering.
/// </summary>
public enum PresetType {
    Graphic = 1,
    Media = 2,
    Audio = 3,
    Still = 4
}

public enum PresetOperation {
    Add = 1,
    Remove = 2
}

/// <summary>
/// GraphicOperation and MediaClipOperation share 1 and 2 for Play and Stop, but they are different
/// types.
/// </summary>
public enum GraphicOperation {
    Play = 1,
    Stop = 2,
    Off = 3
}

public enum MediaOperation {
    Load = 1,
    Seek = 2
}

public enum MediaClipOperation {
    Play = 1,
    Stop = 2
}

/// <summary>
/// Numbered 1 to 5 without gaps.
/// </summary>
public enum Operation {
    VE_Fade_Set = 1,
    VE_Fade_Update = 2,
    VE_Transition_Begin = 3,
    VE_Transition_End = 4,
    VE_Macro_Stop = 5
}

/// <summary>
/// Runs 1 to 10 in started/ended pairs, then jumps to 19 for LaunchPlaylistPlayback.
/// </summary>
public enum OperationType {
    AuxEffectStarted = 1,
    AuxEffectEnded = 2,
    FTBEffectStarted = 3,
    FTBEffectEnded = 4,
    MacroEffectStarted = 5,
    MacroEffectEnded = 6,
    MixEffectStarted = 7,
    MixEffectEnded = 8,
    SyncRecordStarted = 9,
    SyncRecordEnded = 10,
    LaunchPlaylistPlayback = 19
}

/// <summary>
/// Inputs 1-13 come first, then streams 14-17, stores 18-25, Title_Maker 26, DDRs 27-38 and VGAs
/// 39-40. Video_Stream_1, DDR_1 and VGA_1 have different numbers here than in AuxOutputType.
/// </summary>
public enum InputSourceType {
    Input_1 = 1,
    Input_2 = 2,
    Input_3 = 3,
    Input_4 = 4,
    Input_5 = 5,
    Input_6 = 6,
    Input_7 = 7,
    Input_8 = 8,
    Input_9 = 9,
    Input_10 = 10,
    Input_11 = 11,
    Input_12 = 12,
    Input_13 = 13,
    Video_Stream_1 = 14,
    Video_Stream_2 = 15,
    Video_Stream_3 = 16,
    Video_Stream_4 = 17,
    Still_Store_1 = 18,
    Still_Store_2 = 19,
    Still_Store_3 = 20,
    Still_Store_4 = 21,
    Still_Store_5 = 22,
    Still_Store_6 = 23,
    Still_Store_7 = 24,
    Still_Store_8 = 25,
    Title_Maker = 26,
    DDR_1 = 27,
    DDR_2 = 28,
    DDR_3 = 29,
    DDR_4 = 30,
    DDR_5 = 31,
    DDR_6 = 32,
    DDR_7 = 33,
    DDR_8 = 34,
    DDR_9 = 35,
    DDR_10 = 36,
    DDR_11 = 37,
    DDR_12 = 38,
    VGA_1 = 39,
    VGA_2 = 40
}

/// <summary>
/// Two values matching the preview/program order of DisplayType.
/// </summary>
public enum ME2OutputType {
    ME2_Preview = 1,
    ME2_Program = 2
}

/// <summary>
/// Same member names as InputSourceType in places with other numbers. For example, Video_Stream_1
/// is 11 here and 14 there, so never convert one to the other by value.
/// </summary>
public enum AuxOutputType {
    Record_1 = 1,
    Record_2 = 2,
    Record_3 = 3,
    Record_4 = 4,
    Record_5 = 5,
    Record_6 = 6,
    Clean_Feed_1 = 7,
    Clean_Feed_2 = 8,
    Main_Program = 9,
    Multiview = 10,
    Video_Stream_1 = 11,
    Video_Stream_2 = 12,
    Video_Stream_3 = 13,
    Video_Stream_4 = 14,
    VGA_1 = 15,
    VGA_2 = 16,
    DSK_1_Fill = 17,
    DSK_1_Key = 18,
    DSK_2_Fill = 19,
    DSK_2_Key = 20,
    DSK_3_Fill = 21,
    DSK_3_Key = 22,
    DSK_4_Fill = 23,
    DSK_4_Key = 24,
    DDR_1 = 25,
    DDR_2 = 26,
    DDR_3 = 27,
    DDR_4 = 28,
    DDR_5 = 29,
    DDR_6 = 30,
    DDR_7 = 31,
    DDR_8 = 32,
    DDR_9 = 33,
    DDR_10 = 34,
    DDR_11 = 35,
    DDR_12 = 36
}

/// <summary>
/// Value = 4 × (fill number − 1) + variant, where Middle is 1, Build 2, Roll 3 and Cut 4. For
/// example, Fill3Roll = 4 × 2 + 3 = 11.
/// </summary>
public enum KeyType2 {
    Fill1Middle = 1,
    Fill1Build = 2,
    Fill1Roll = 3,
    Fill1Cut = 4,
    Fill2Middle = 5,
    Fill2Build = 6,
    Fill2Roll = 7,
    Fill2Cut = 8,
    Fill3Middle = 9,
    Fill3Build = 10,
    Fill3Roll = 11,
    Fill3Cut = 12,
    Fill4Middle = 13,
    Fill4Build = 14,
    Fill4Roll = 15,
    Fill4Cut = 16
}

/// <summary>
/// Preview 1 and Program 2 line up with DisplayTypeExtended's first two members.
/// </summary>
public enum DisplayType {
    Preview = 1,
    Program = 2
}

/// <summary>
/// Aux_n has the value n + 4. For example, Aux_8 is 12.
/// </summary>
public enum DisplayTypeExtended {
    Preview = 1,
    Program = 2,
    ME_2_Preview = 3,
    ME_2_Program = 4,
    Aux_1 = 5,
    Aux_2 = 6,
    Aux_3 = 7,
    Aux_4 = 8,
    Aux_5 = 9,
    Aux_6 = 10,
    Aux_7 = 11,
    Aux_8 = 12
}

/// <summary>
/// Numbering starts at 1001, apart from every other enum here.
/// </summary>
public enum MediaSource {
    VIDEO_STREAM_1 = 1001,
    VIDEO_STREAM_2 = 1002,
    VIDEO_STREAM_3 = 1003,
    VIDEO_STREAM_4 = 1004
}

/// <summary>
/// Reset uses Layout_1 and Layout_2 as program and preview source numbers.
/// </summary>
public enum LayoutSource {
    Layout_1 = 1,
    Layout_2 = 2,
    Layout_3 = 3,
    Layout_4 = 4,
    Layout_5 = 5,
    Layout_6 = 6,
    Layout_7 = 7,
    Layout_8 = 8
}

public enum GfxAction {
    Open = 1,
    Save = 2,
    SetKey = 3,
    ClearKey = 4,
    ClearAll = 5,
    Background = 6,
    GridShow = 7
}

/// <summary>
/// Sparse numbering with large jumps, such as 71 then 22991. Code that iterates over ranges of
/// these values must use the listed members.
/// </summary>
public enum DdrType {
    Main_Program = 1,
    User = 2,
    Multi_View = 4,
    Clean_Feed_1 = 16,
    Clean_Feed_2 = 17,
    Output_5 = 18,
    Output_6 = 19,
    ME_2_Preview = 22,
    ME_2_Program = 23,
    Switcher_Content_1 = 25,
    Switcher_Content_2 = 26,
    Switcher_Content_3 = 27,
    Switcher_Content_4 = 28,
    Switcher_Content_5 = 29,
    Switcher_Content_6 = 30,
    Switcher_Content_7 = 31,
    Switcher_Content_8 = 32,
    Switcher_Content_9 = 33,
    Switcher_Content_10 = 34,
    Switcher_Content_11 = 35,
    Switcher_Content_12 = 36,
    Direct_Stream_In_1 = 37,
    Fill_1A = 38,
    Key_1A = 39,
    Fill_1B = 40,
    Key_1B = 41,
    Fill_2A = 42,
    Key_2A = 43,
    Fill_2B = 44,
    Key_2B = 45,
    Fill_3A = 46,
    Key_3A = 47,
    Fill_4A = 48,
    Key_4A = 49,
    Fill_5A = 50,
    Key_5A = 51,
    Fill_6A = 52,
    Key_6A = 53,
    Process_Mask = 61,
    Background = 71,
    Stream_1_Chroma_Clip = 22991,
    Preview_Chroma_Clip = 22992,
    Program_Chroma_Clip = 22993,
    Stream_2_Chroma_Clip = 22994,
    MVS_Chroma_Clip = 22995,
    Cleanfeed_1_Chroma_Clip = 22996,
    Cleanfeed_2_Chroma_Clip = 22997,
    Cut_1B_4B_Source = 22998,
    Fill_1B_4B_Source = 22999,
    DSK_1_2_Source = 23000,
    DSK_3_4_Source = 23001
}

/// <summary>
/// Input is 0, so default(GPIDeviceType) is GPI_Input.
/// </summary>
public enum GPIDeviceType {
    GPI_Input = 0,
    GPI_Output = 1
}

/// <summary>
/// GPIMappingType and GPIStyleType share names but not numbers. Submix is 1 here and 0 there, Pflv
/// is 2 and 1, and only Solo is 3 in both.
/// </summary>
public enum GPIMappingType {
    NA = 0,
    Submix = 1,
    Pflv = 2,
    Solo = 3
}

public enum GPIStyleType {
    Submix = 0,
    Pflv = 1,
    Solo = 3
}

/// <summary>
/// Latched_Input is 5 and 4 is skipped.
/// </summary>
public enum GPIPortType {
    NotUsed = 0,
    Input = 1,
    Output = 2,
    InputOutput = 3,
    Latched_Input = 5
}

/// <summary>
/// Numbered 0 to 62 with None as 0.
/// </summary>
public enum MackieId {
    None = 0,
    Master_Fader = 1,
    Delay = 2,
    Setup = 3,
    Global = 4,
    View = 5,
    TransKeys = 6,
    XCtrls = 7,
    Sends = 8,
    Telco = 9,
    Fader_X_Bank_Left = 10,
    Fader_X_Bank_Right = 11,
    Fader_X_Flip = 12,
    Fader_X = 13,
    Fader_X_Touch = 14,
    Fader_1_Track_Sel = 15,
    Encoder_X_Rotary = 16,
    Encoder_X_Switch = 17,
    Audio_X = 18,
    Preview_X = 19,
    Program_X = 20,
    Input_X = 21,
    Store_X = 22,
    Mode_X = 23,
    Read = 24,
    Write = 25,
    Trim = 26,
    Touch = 27,
    Latch = 28,
    Fly = 29,
    Global_View = 30,
    Track_View = 31,
    Midi_Track = 32,
    Inputs_Mode = 33,
    Audio_Tracks_Mode = 34,
    Audio_Instruments_Mode = 35,
    Aux_Sends_Mode = 36,
    Busses_Mode = 37,
    Outputs_Mode = 38,
    User_Mode = 39,
    Shift = 40,
    Option = 41,
    Ctrl = 42,
    Cmd_Alt = 43,
    Undo = 44,
    Save_Undo = 45,
    Cancel = 46,
    Enter = 47,
    Marker = 48,
    Region = 49,
    Nudge = 50,
    Rotary_Push = 51,
    LeftArrow = 52,
    RightArrow = 53,
    Up = 54,
    Down = 55,
    Zoom = 56,
    Scrub = 57,
    Suffe = 58,
    Solo = 59,
    Mute = 60,
    Select = 61,
    Master_Select = 62
}

/// <summary>
/// SolidColor is 0, so the default value of this type is SolidColor.
/// </summary>
public enum ChromaKey {
    SolidColor = 0,
    Blue = 1,
    Green = 2,
    Red = 3
}

/// <summary>
/// Codes are grouped in ranges by leading digits. For example, 7001 to 7007 cover the macro and
/// timeline errors.
/// </summary>
public enum FileError {
    NO_SYSTEM_FILES = 101,
    NO_PARENT_DIR_SPECIFIED = 103,
    NO_SOUND_DISPLAY = 2001,
    NO_GRAPHIC_DISPLAY = 3001,
    NO_FILENAME_SPECIFIED = 4001,
    FAILED_FILE_OPERATION = 4002,
    NOT_LOCAL_FILE = 4003,
    NO_TRANSITION_LAYER = 5001,
    TRANSITION_RUNNING = 6001,
    KEYER_RUNNING = 6002,
    INVALID_TRANSITION_EFFECT = 6003,
    NO_MACRO_LOADED = 7001,
    INVALID_MACRO_CLIP_START = 7002,
    INVALID_MACRO_CLIP_END = 7003,
    INVALID_KEYFRAME = 7004,
    INVALID_MACRO_SIZE = 7005,
    INVALID_TIMELINE_FRAME_STORE = 7006,
    MACRO_RECORD_FAILURE = 7007,
    INVALID_WIPE_PATTERN = 8001,
    INVALID_WIPE_PATTERN_X = 8002,
    INVALID_WIPE_PATTERN_Y = 8003,
    INVALID_PLAYBACK_INDEX = 9001,
    INVALID_PLAYBACK_ID = 9002,
    NO_PRESET_LOADED = 10001,
    NO_IMAGESTORE_FILE = 11001,
    IMAGESTORE_NOT_WRITABLE = 11002,
    IMAGESTORE_NOT_ACCESSIBLE = 11003,
    NO_IMAGE_LAYER = 12001,
    INVALID_CHANNEL_MAPPING = 13001,
    NO_GPI_IN_USER_SETTINGS = 20001,
    SNAPSHOT_RECALL_BLOCKED = 30001,
    OPERATION_FAILED_STORE_LOCKED = 40001,
    SEEK_OP_FAILED_REC_RUNNING = 50001
}

/// <summary>
/// Exact is 0 and is the default for this type.
/// </summary>
public enum KeyStretchOption {
    Exact = 0,
    Fit = 1,
    Fill = 2
}

public enum GfxDisplayType {
    GfxClipSound = 0,
    GfxClipDual = 1,
    GfxClipAuto = 2,
    GfxClipManual = 3
}

/// <summary>
/// GfxEndClear is 0 and is the default end mode.
/// </summary>
public enum GraphicClipEndMode {
    GfxEndClear = 0,
    GfxEndAnimOut = 1,
    GfxEndKeyframeOut = 2,
    GfxEndLoop = 3
}

public enum GfxClipAudioMode {
    GfxAudioManual = 0,
    GfxAudioAuto = 1
}

/// <summary>
/// Kind, Path and FileName are numbered 0 to 2.
/// </summary>
public enum GraphicPath {
    Kind = 0,
    Path = 1,
    FileName = 2
}
