namespace TORLATIX.App.WinCan.VX.PIPEGRAPH
{
    // Keys of the radius-scan file that RadiusScan.RadiusMesh reads, named like the constants.
    public partial class RadiusScan
    {
        private const string XML_SETTING = "Setting";
        private const string XML_SETTING_USEPOINTVALUES = "UsePointValues";
        // Fields of one stack line "Dist:...;MPoints:...".
        private const string XML_STACK_DIST = "Dist";
        private const string XML_STACK_MPOINTS = "MPoints";
        // Scan settings of section "1.0.0".
        private const string SCANSET_ROTATION_ANGLE_GRAD = "RotationAngleGrad";
        private const string SCANSET_MIN_DIST_CM = "MinDistCm";
        private const string SCANSET_MAX_DIST_CM = "MaxDistCm";
        private const string SCANSET_START_DEPTH_CM = "StartDepthCm";
        private const string SCANSET_DEPTH_INCL_CM = "DepthInclCm";

        // Section names of the radius-scan file: its colour maps and its stack lines.
        private static class IniSections
        {
            public const string CS_COLORMAP = "ColorMap";
            public const string RADIUS_SCAN = "RadiusScan";
        }
    }
}
