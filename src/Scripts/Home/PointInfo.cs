/*
 * A data node for one ring point, linked to its neighbouring points.
 */
using UnityEngine;

/// <summary>
/// 主界面星球环上一个点的信息
/// </summary>
public class PointInfo
{
    public int pointIndex;
    public float scaleValue;
    public Vector3 curPointPos;
    public Vector3 curControlPos;
    public PointInfo nextPointInfo;
    public PointInfo prePointInfo;
}
