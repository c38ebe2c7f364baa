/*
 * Declares the shared enumerations used across the program (colour channels, export flags, drawing
 * shapes, effects, drag modes, element kinds, phases, record types and sign colours) and one
 * SignRecord struct. The SignRecord struct pairs a record type and time with a file name, a file
 * time and the file's bytes.
 */
using System;

/// <summary>
/// Members take implicit values 0, 1, 2 in declaration order, so B is 0 and R is 2.
/// </summary>
public enum ColorChannel
{
    B,
    G,
    R
}

/// <summary>
/// None, RGB and Comp are distinct bits (0, 1, 2), but the enum carries no [Flags] attribute.
/// </summary>
public enum ExportFlags
{
    None = 0,
    RGB = 1,
    Comp = 2
}

namespace SolviTra
{
    public enum ColorMasks
    {
        SweepCircle,
        VerticalBars,
        HorizontalBars
    }

    public enum DragMode
    {
        None,
        Left,
        Right,
        Upper,
        Lower,
        Move
    }

    public enum DrawingShapes
    {
        /// <summary>
        /// Shape values 0x01 to 0x07 all fall inside the low byte that Mask (0xFF) spans, while
        /// Fill (0x100) lies outside that byte.
        /// </summary>
        None    = 0x00,
        Line    = 0x01,
        Circle  = 0x02,
        Ellipse = 0x03,
        Rectangle = 0x04,
        RoundRect = 0x05,
        Square  = 0x06,
        Image   = 0x07,
        Mask    = 0xFF,
        Fill    = 0x100
    }

    public enum Effects
    {
        None,
        Slide_Left,
        Slide_Right,
        Slide_Up,
        Slide_Down,
        Fade_In,
        Fade_Out,
        Shrink_In,
        H_Stretch,
        V_Stretch,
        Zoom_Spin,
        Transparent
    }

    /// <summary>
    /// Values are positional, so inserting a member anywhere but the end renumbers every member
    /// after it.
    /// </summary>
    public enum Elements
    {
        ColorValue,
        ContentColor,
        ContentDraw,
        ContentGrad,
        ContentImage,
        ContentMedia,
        ContentText,
        ContentVideo,
        DrawingFrame,
        DrawingImage,
        DrawingShape,
        DrawingSLine,
        Message,
        Messages,
        Schedule,
        Schedules,
        Sequence,
        SignDevice,
        SignMessage,
        SignProfile,
        TimeLimit,
        TextChars,
        UserColor,
        ContentDynamicText,
        TileSize,
        DynamicTextItem
    }

    public enum MaskEffect
    {
        None,
        Show,
        Hide
    }

    public enum Phases
    {
        Design,
        Wait,
        Load,
        Show,
        Exit
    }

    public enum RecordType
    {
        None,
        Acknowledge,
        MessageList,
        SignImages
    }

    public enum SignColors
    {
        Amber,
        Blue,
        Green,
        Red,
        RGB
    }

    /// <summary>
    /// Being a struct, assignment copies the fields, but FileData is an array reference that stays
    /// shared between copies.
    /// </summary>
    public struct SignRecord
    {
        public RecordType RecordType;
        public uint RecordTime;
        public string FileName;
        public uint FileTime;
        public Byte[] FileData;
    }

    public enum StartAlign
    {
        None,
        PrevStart,
        PrevEnd,
        PrevExit,
        NextStart,
        NextEnd,
        NextExit
    }

    public enum VideoOptions
    {
        Repeat,
        Freeze,
        Adjust
    }
}
