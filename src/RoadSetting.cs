using UnityEngine;

/// <summary>
/// One road segment: its length along z, whether it is in use, and whether it is a rail segment
/// that starts the train producer.
/// </summary>
public class RoadSetting : MonoBehaviour
{
    public float RoadSize = 100f;
    /// <summary>
    /// True while the segment is on the road; LandsSelect hands out only segments with false.
    /// </summary>
    public bool visible = false;
    public RoadType roadType = RoadType.Normal;

    public enum RoadType
    {
        Normal,
        TrainLand
    }
}
