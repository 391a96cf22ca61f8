namespace LogSetup
{
    /// <summary>
    /// The settings of a new log: the header the first wizard page edits, the offsets, depth
    /// step and strike sides of the later pages. The wizard form holds them, and the recorder's
    /// StartLog reads them.
    /// </summary>
    public interface ILogSettings
    {
        string FilePath { get; set; }
        string Client { get; set; }
        string ProjectLocation { get; set; }
        string ProjectId { get; set; }
        string Operator { get; set; }
        string Company { get; set; }
        string OffsetUnit { get; set; }
        string DepthUnit { get; set; }
        float XOffset { get; set; }
        float YOffset { get; set; }
        float ZOffset { get; set; }
        float Increment { get; set; }
        bool TakeRightStrike { get; set; }
        bool TakeLeftStrike { get; set; }
    }
}
