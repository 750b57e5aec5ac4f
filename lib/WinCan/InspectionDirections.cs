namespace TORLATIX.WinCan
{
    /// <summary>Direction of a section inspection (INS_InspectionDir): 1 from the start node towards the end node, 2 against it.</summary>
    public enum InsDirection
    {
        ToNode = 1,
        FromNode = 2,
    }

    /// <summary>Direction of an inspection against the flow (INS_InspectionDir): 1 with the flow, 2 against it.</summary>
    public enum InspectionDirection : short
    {
        Downstream = 1,
        Upstream = 2,
    }
}
