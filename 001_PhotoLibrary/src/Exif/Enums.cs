namespace PhotoLibrary.Exif
{
    using System;
    using System.Drawing.Imaging;
    using System.Xml.Serialization;

    /// <summary>
    /// PropertyTagType values
    /// </summary>
    public enum ExifPropertyTagType : short
    {
        /// <summary>
        /// An 8-bit unsigned integer
        /// </summary>
        PropertyTagTypeByte = 1,
        /// <summary>
        /// A null-terminated ASCII string
        /// </summary>
        PropertyTagTypeASCII = 2,
        /// <summary>
        /// A 16-bit (2-byte) unsigned integer
        /// </summary>
        PropertyTagTypeShort = 3,
        /// <summary>
        /// A 32-bit (4-byte) unsigned integer
        /// </summary>
        PropertyTagTypeLong = 4,
        /// <summary>
        /// Two LONGs. The first LONG is the numerator and the second LONG expresses the denominator
        /// </summary>
        PropertyTagTypeRational = 5,
        /// <summary>
        /// An 8-bit byte that can take any value depending on the field definition
        /// </summary>
        PropertyTagTypeUndefined = 7,
        /// <summary>
        /// A 32-bit (4-byte) signed integer (2's complement notation)
        /// </summary>
        PropertyTagTypeSLong = 9,
        /// <summary>
        /// Two SLONGs. The first SLONG is the numerator and the second SLONG is the denominator
        /// </summary>
        PropertyTagTypeSRational = 10
    }

    /// <summary>
    /// ColorSpace
    /// </summary>
    public enum ColorSpaceOptions : short
    {
        /// <summary>
        /// uncalibrated
        /// </summary>
        Uncalibrated = -1,

        /// <summary>
        /// srgb color space
        /// </summary>
        sRGB = 1,

        /// <summary>
        /// reserved
        /// </summary>
        reserved = 0
    }

    /// <summary>
    /// Orientation - { 0x0112 }
    /// </summary>
    public enum OrientationDirectionOptions : short
    {
        /// <summary>
        /// normal
        /// </summary>
        [XmlEnum(Name = "Normal")]
        Normal = 1,
        /// <summary>
        /// rotated 90 degrees clockwise
        /// </summary>
        [XmlEnum(Name = "Clockwise 90")]
        Clockwise90 = 8,
        /// <summary>
        /// roatated 180 degrees
        /// </summary>
        [XmlEnum(Name = "Clockwise 180")]
        Clockwise180 = 3,
        /// <summary>
        /// rotated 270 degrees clockwise
        /// </summary>
        [XmlEnum(Name = "Clockwise 270")]
        Clockwise270 = 6,
        /// <summary>
        /// unknown
        /// </summary>
        [XmlEnum(Name = "unknown")]
        unknown = 9
    }

    /// <summary>
    /// FileSource - { 0xA300 }
    /// </summary>
    public enum FileSourceOptions : short
    {
        /// <summary>
        /// DSC
        /// </summary>
        DSC = 3,
        /// <summary>
        /// reserved
        /// </summary>
        reserved = 4
    }

    /// <summary>
    /// SceneType
    /// </summary>
    public enum SceneTypeOptions : short
    {
        /// <summary>
        /// A directly photographed image
        /// </summary>
        DirectlyPhotographedImage = 1,
        /// <summary>
        /// reserved
        /// </summary>
        reserved = 4
    }

    /// <summary>
    /// ExifIFD - { 0x8822 }
    /// </summary>
    public enum ExposureProgramOptions : short
    {
        /// <summary>
        /// Not defined
        /// </summary>
        NotDefined = 0,
        /// <summary>
        /// manual
        /// </summary>
        Manual = 1,
        /// <summary>
        /// normal program
        /// </summary>
        NormalProgram = 2,
        /// <summary>
        /// aperture priority
        /// </summary>
        AperturePriority = 3,
        /// <summary>
        /// shutter priority
        /// </summary>
        ShutterPriority = 4,
        /// <summary>
        /// creative program (biased toward depth of field)
        /// </summary>
        CreativeProgram = 5,
        /// <summary>
        /// action program (biased toward fast shutter speed)
        /// </summary>
        ActionProgram = 6,
        /// <summary>
        /// portrait mode(for closeup photos with the background out of focus)
        /// </summary>
        PortraidMode = 7,
        /// <summary>
        /// landscape mode (for landscape photos with the background in focus)
        /// </summary>
        LandscapeMode = 8,
        /// <summary>
        /// reserved
        /// </summary>
        reserved = 9
    }

    /// <summary>
    /// ExifIFD - { 0x9207 }
    /// </summary>
    public enum MeteringModeOptions : short
    {
        /// <summary>
        /// unknown
        /// </summary>
        unknown = 0,
        /// <summary>
        /// average
        /// </summary>
        Average = 1,
        /// <summary>
        /// center weighted average
        /// </summary>
        CenterWeightedAverage = 2,
        /// <summary>
        /// spot
        /// </summary>
        Spot = 3,
        /// <summary>
        /// multi-spot
        /// </summary>
        MultiSpot = 4,
        /// <summary>
        /// pattern
        /// </summary>
        Pattern = 5,
        /// <summary>
        /// partial
        /// </summary>
        Partial = 6,
        /// <summary>
        /// reserved
        /// </summary>
        reserved = 7,
        /// <summary>
        /// other
        /// </summary>
        other = 255
    }

    /// <summary>
    /// ExifIFD - { 0x9209 }
    /// </summary>
    public enum FlashStatusOptions : short
    {
        /// <summary>
        /// flash did not fire
        /// </summary>
        FlashDidNotFire = 0,
        /// <summary>
        /// flash fired
        /// </summary>
        FlashFired = 1,
        /// <summary>
        /// strobe return light not detected
        /// </summary>
        StrobeReturnLightNotDetected = 5,
        /// <summary>
        /// strobe return light detected
        /// </summary>
        StrobeReturnLightDetected = 7,
        /// <summary>
        /// flash fired, compulsory flash mode
        /// </summary>
        FlashFiredCompulsoryFlashMode = 9,
        /// <summary>
        /// flash fired, compulsory flash mode, return light detected
        /// </summary>
        FlashFiredCompulsoryFlashModeReturnLightDetected = 15,
        /// <summary>
        /// flash did not fire, compulsory flash mode
        /// </summary>
        FlashDidNotFireCompulsoryFlashMode = 16,
        /// <summary>
        /// flash did not fire, auto mode
        /// </summary>
        FlashDidNotFireAutoMode = 24,
        /// <summary>
        /// flash fired, auto mode
        /// </summary>
        FlashFiredAutoMode = 25,
        /// <summary>
        /// No flash function
        /// </summary>
        NoFlashFunction = 32,
        /// <summary>
        /// flash fired, auto mode, return light not detected
        /// </summary>
        FlashFiredAutoModeReturnLightNotDetected = 29,
        /// <summary>
        /// flash fired, auto mode, return light detected
        /// </summary>
        FlashFiredAutoModeReturLightDetected = 31,
        /// <summary>
        /// flash fired, red-eye reduction mode
        /// </summary>
        FlashFiredRedEyeReductionMode = 65,
        /// <summary>
        /// flash fired, red-eye reduction mode, return light not detected
        /// </summary>
        FlashFiredRedEyeReductionModeReturnLightNotDetected = 69,
        /// <summary>
        /// flash fired, red-eye reduction mode, return light detected
        /// </summary>
        FlashFiredRedEyeReductionModeReturnLightDetected = 71,
        /// <summary>
        /// flash fired, compulsory flash mode, red-eye reduction mode
        /// </summary>
        FlashFiredCompulsoryFlashModeRedEyeReductionMode = 73,
        /// <summary>
        /// flash fired, compulsory flash mode, red-eye reduction mode, return light not detected
        /// </summary>
        FlashFiredCompulsoryFlashModeRedEyeReductionModeReturnLightNotDetected = 77,
        /// <summary>
        /// flash fired, compulsory flash mode, red-eye reduction mode, return light detected
        /// </summary>
        FlashFiredCompulsoryFlashModeRedEyeReductionModeReturnLightDetected = 79,
        /// <summary>
        /// flash fired, auto mode, red-eye reduction mode
        /// </summary>
        FlashFiredAutoModeRedEyeReductionMode = 89,
        /// <summary>
        /// flash fired, auto mode, return light not detected, red-eye reduction mode
        /// </summary>
        FlashFiredAutoModeReturnLightNotDetectedRedEyeReductionMode = 93,
        /// <summary>
        /// flash fired, auto mode, return light detected, red-eye reduction mode
        /// </summary>
        FlashFiredAutoModeReturnLightDetectedRedEyeReductionMode = 95
    }

    /// <summary>
    /// SubjectDistanceRange
    /// </summary>
    public enum SubjectDistanceRangeOptions : short
    {
        /// <summary>
        /// unknown
        /// </summary>
        unknown = 0,
        /// <summary>
        /// Macro
        /// </summary>
        Macro = 1,
        /// <summary>
        /// Close view
        /// </summary>
        CloseView = 2,
        /// <summary>
        /// Distant view
        /// </summary>
        DistantView = 3,
        /// <summary>
        /// reserved
        /// </summary>
        reserved = 4
    }

    /// <summary>
    /// SceneCaptureType
    /// </summary>
    public enum SceneCaptureTypeOptions : short
    {
        /// <summary>
        /// Standard
        /// </summary>
        Standard = 0,
        /// <summary>
        /// Landscape
        /// </summary>
        Landscape = 1,
        /// <summary>
        /// Portrait
        /// </summary>
        Portrait = 2,
        /// <summary>
        /// Night scene
        /// </summary>
        NightScene = 3,
        /// <summary>
        /// reserved
        /// </summary>
        reserved = 4
    }

    /// <summary>
    /// WhiteBalance
    /// </summary>
    public enum WhiteBalanceOptions : short
    {
        /// <summary>
        /// Auto white balance
        /// </summary>
        Auto = 0,
        /// <summary>
        /// Manual white balance
        /// </summary>
        Manual = 1,
        /// <summary>
        /// reserved
        /// </summary>
        reserved = 2,
        /// <summary>
        /// uknown
        /// </summary>
        uknown = 3
    }

    /// <summary>
    /// ExposureMode
    /// </summary>
    public enum ExposureModeOptions : short
    {
        /// <summary>
        /// Auto exposure
        /// </summary>
        AutoExposure = 0,
        /// <summary>
        /// Manual exposure
        /// </summary>
        ManualExposure = 1,
        /// <summary>
        /// Auto bracket
        /// </summary>
        AutoBracket = 2,
        /// <summary>
        /// reserved
        /// </summary>
        reserved = 3
    }

    /// <summary>
    /// Contrast
    /// </summary>
    public enum ContrastOptions : short
    {
        /// <summary>
        /// normal
        /// </summary>
        Normal = 0,
        /// <summary>
        /// soft
        /// </summary>
        Soft = 1,
        /// <summary>
        /// hard
        /// </summary>
        Hard = 2,
        /// <summary>
        /// reserved
        /// </summary>
        reserved = 3
    }

    /// <summary>
    /// ExifIFD - { 0xA407 }
    /// </summary>
    public enum GainControlOptions : short
    {
        /// <summary>
        /// none
        /// </summary>
        None = 0,
        /// <summary>
        /// low gain up
        /// </summary>
        LowGainUp = 1,
        /// <summary>
        /// high gain up
        /// </summary>
        HighGainUp = 2,
        /// <summary>
        /// low gain down
        /// </summary>
        LowGainDown = 3,
        /// <summary>
        /// high gain down
        /// </summary>
        HighGainDown = 4,
        /// <summary>
        /// reserved
        /// </summary>
        reserved = 5
    }

    /// <summary>
    /// ExifIFD - { 0xA409 }
    /// </summary>
    public enum SaturationOptions : short
    {
        /// <summary>
        /// normal
        /// </summary>
        Normal = 0,
        /// <summary>
        /// LowSaturation
        /// </summary>
        LowSaturation = 1,
        /// <summary>
        /// HighSaturation
        /// </summary>
        HighSaturation = 2,
        /// <summary>
        /// reserved
        /// </summary>
        reserved = 3
    }

    /// <summary>
    /// ExifIFD - { 0xA40A }
    /// </summary>
    public enum SharpnessOptions : short
    {
        /// <summary>
        /// Normal
        /// </summary>
        Normal = 0,
        /// <summary>
        /// Soft
        /// </summary>
        Soft = 1,
        /// <summary>
        /// Hard
        /// </summary>
        Hard = 2,
        /// <summary>
        /// reserved
        /// </summary>
        reserved = 3
    }

    /// <summary>
    /// ResolutionUnit - { 0x128 }
    /// </summary>
    public enum ResolutionUnitOptions : short
    {
        /// <summary>
        /// Measured in inches
        /// </summary>
        Inches = 2,
        /// <summary>
        /// Measured in centimeters
        /// </summary>
        Centemeters = 3,
        /// <summary>
        /// reserved
        /// </summary>
        Reserved = 4
    }

    /// <summary>
    /// Rotate direction
    /// </summary>
    public enum RotateOptions : short
    {
        /// <summary>
        /// Clockwise
        /// </summary>
        Clockwise = 0,
        /// <summary>
        /// CounterClockwise
        /// </summary>
        CounterClockwise = 1
    }

    /// <summary>
    /// Text Annotation Formatting
    /// </summary>
    public enum FormatInstr
    {
        /// <summary>
        /// instruction does nothing
        /// </summary>
        NO_OP = 0,
        /// <summary>
        /// convert decimal to fraction using integer instructions
        /// </summary>
        FRACTION = 1,
        /// <summary>
        /// read all chars
        /// </summary>
        ALLCHAR = 2,
        /// <summary>
        /// write comment with header to comment option
        /// </summary>
        USERCOMMENT = 3,
        /// <summary>
        /// read as unicode string and write comment with header to comment option.
        /// </summary>
        UNICODE = 4,
        /// <summary>
        /// read as string, then decode from default base64 to original value
        /// </summary>
        BASE64 = 5
    }

    /// <summary>
    /// Key Types
    /// </summary>
    public enum OptionKeyType
    {
        /// <summary>
        /// Int
        /// </summary>
        INT = 0,
        /// <summary>
        /// Character
        /// </summary>
        CHAR = 1,
        /// <summary>
        /// String
        /// </summary>
        STRING = 2
    }
}
